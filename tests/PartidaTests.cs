using System;
using System.Collections;
using System.IO;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Nene_Minigames.Configuracion;
using Nene_Minigames.Minijuegos;
using Nene_Minigames.Minijuegos.Duelo;
using RenteRa.objetosDibujables;
using Xunit;

namespace Pruebas
{
    public class PartidaTests
    {
        /// <summary>
        /// Topos de entrenamiento: desconectar el mando 1 muestra el diálogo con su nombre y para el reloj;
        /// al reconectarlo (vuelve a ser PlayerIndex.One) el minijuego sigue donde estaba.
        /// </summary>
        public static IEnumerable Desconexion(Escenario e)
        {
            yield return e.IrAMinijuego(0, 0);
            object topos = e.Campo<object>("minijuegoActual");
            Cronometro reloj = Escenario.Campo<Cronometro>(topos, "cronometro");
            yield return Escenario.FPS / 2;
            double antes = reloj.GetTiempoRestanteJuego();
            e.mandos.Desconectar(0);
            yield return e.EsperarEstado("MOSTRANDO_DIALOGO_DESCONEXION_MANDOS", 5);
            yield return 2 * Escenario.FPS;
            Escenario.Comprobar(e.Estado() == "MOSTRANDO_DIALOGO_DESCONEXION_MANDOS", "el diálogo espera al mando");
            string texto = Escenario.Campo<Texto[]>(e.Campo<object>("dialogo"), "textosExplicativos")[0].GetTexto();
            Escenario.Comprobar(texto.Contains(e.Jugador(0).GetNombreUsuario()), "el diálogo nombra al jugador: " + texto);
            e.mandos.Conectar(0);
            yield return e.Esperar(() => GamePad.GetState(PlayerIndex.One).IsConnected, "mando 1 reconectado", 5);
            yield return e.EsperarEstado("JUGANDO_MINIJUEGO", 5);
            yield return 2;
            Escenario.Comprobar(e.Campo<object>("minijuegoActual") == topos && Escenario.EstadoDe(topos) == "JUGANDO", "sigue el mismo minijuego");
            Escenario.Comprobar(Math.Abs(antes - reloj.GetTiempoRestanteJuego()) < 1000,
                "el reloj no cuenta el diálogo: " + antes + " → " + reloj.GetTiempoRestanteJuego());
        }

        /// <summary>
        /// Dos jugadores pierden el mando en el mismo fotograma: al reconectar ambos, el juego vuelve al minijuego.
        /// Lo mismo si el mando se pierde con la pausa abierta: no se queda en la pausa.
        /// </summary>
        public static IEnumerable DesconexionDosMandos(Escenario e)
        {
            yield return e.IrAMinijuego(0, 0, 2);
            e.mandos.Desconectar(0);
            e.mandos.Desconectar(1);
            yield return e.EsperarEstado("MOSTRANDO_DIALOGO_DESCONEXION_MANDOS", 5);
            yield return Escenario.FPS / 2;
            e.mandos.Conectar(0);
            e.mandos.Conectar(1);
            yield return e.EsperarEstado("JUGANDO_MINIJUEGO", 5);
            yield return e.Pulsar(0, Buttons.Start);
            yield return e.EsperarEstado("PANTALLA_PAUSA", 5);
            e.mandos.Desconectar(0);
            yield return e.EsperarEstado("MOSTRANDO_DIALOGO_DESCONEXION_MANDOS", 5);
            e.mandos.Conectar(0);
            yield return e.EsperarEstado("JUGANDO_MINIJUEGO", 5);
        }

        /// <summary>
        /// Primera ejecución: gana un duelo de entrenamiento (nivel 0) y acepta el resultado, que se guarda como récord.
        /// </summary>
        public static IEnumerable GuardarRecord(Escenario e)
        {
            yield return e.IrAMinijuego(2, 0);
            object duelo = Escenario.Campo<object[]>(e.Campo<object>("minijuegoActual"), "minijuegosDueloIndividuales")[0];
            yield return e.Esperar(() => Escenario.EstadoDe(duelo) == "ESPERAR_RESPUESTA_NENES", "el juez habla", 10);
            // Se mantiene el botón que dice el juez hasta que el duelo lo ve (un toque corto se puede perder).
            Buttons boton = Enum.Parse<Buttons>(Escenario.Campo<Juez>(duelo, "juez").GetBotonDicho().ToString());
            e.mandos.SetBoton(0, boton, true);
            yield return e.Esperar(() => Escenario.EstadoDe(duelo) != "ESPERAR_RESPUESTA_NENES", "respuesta", 5);
            e.mandos.SetBoton(0, boton, false);
            yield return e.EsperarEstado("PANTALLA_MOSTRAR_RESULTADOS_MINIJUEGO", 30);
            yield return e.PulsarHastaSalirDe("PANTALLA_MOSTRAR_RESULTADOS_MINIJUEGO", Buttons.A);
            Escenario.Comprobar(RecordDuelo(e, 0) >= 1000, "récord registrado");
            Escenario.Comprobar(File.Exists(Path.Combine(Environment.GetEnvironmentVariable("XDG_DATA_HOME"), "NeneMinigames Perfil1 data", "Perfil1.sav")), "partida guardada");
        }

        /// <summary>
        /// Segunda ejecución: al iniciar sesión el mismo jugador, su récord se carga en sus puntuaciones y en las del minijuego.
        /// </summary>
        public static IEnumerable CargarRecord(Escenario e)
        {
            yield return e.AbrirMenuPrincipal();
            Escenario.Comprobar(RecordDuelo(e, 0) >= 1000, "récord cargado: " + RecordDuelo(e, 0));
            GrupoPuntuaciones global = e.Campo<InfoMinijuegos>("infoMinijuegos").GetMaximasPuntuacionesMinijuego(InfoMinijuegos.TipoMinijuego.DUELO, 0);
            Escenario.Comprobar(global.GetPuntuacion(0) == RecordDuelo(e, 0) && global.GetAutor(0) == e.Jugador(0).GetNombreUsuario(), "récord en la tabla del minijuego");
        }

        /// <summary>
        /// Partida corta y estropeada (un número ilegible, faltan los minijuegos del 3 en adelante): se carga lo que trae.
        /// </summary>
        public static IEnumerable CargarPartidaEstropeada(Escenario e)
        {
            yield return e.AbrirMenuPrincipal();
            InfoJugador jugador = e.Jugador(0);
            Escenario.Comprobar(jugador.GetNumDiasDesbloqueados() == 5 && jugador.GetNumMinijuegosDesbloqueados() == 8, "desbloqueos " + jugador.GetNumDiasDesbloqueados() + " " + jugador.GetNumMinijuegosDesbloqueados());
            GrupoPuntuaciones dia = jugador.GetMaximasPuntuacionesDia(0);
            Escenario.Comprobar(dia.GetPuntuacion(0) == 100 && dia.GetPuntuacion(1) == 40 && dia.GetPuntuacion(2) == 0, "día 1 sin la pieza ilegible");
            Escenario.Comprobar(RecordDuelo(e, 0) == 1500 && RecordDuelo(e, 1) == 0, "duelo");
        }

        /// <summary>
        /// En el menú principal suena una canción lenta; al acabar (dura medio segundo) empieza otra.
        /// </summary>
        public static IEnumerable MusicaLenta(Escenario e)
        {
            yield return e.AbrirMenuPrincipal();
            Song primera = null;
            Func<bool> suenaLenta = () => MediaPlayer.State == MediaState.Playing && MediaPlayer.Queue.ActiveSong.Name.StartsWith("arpegios");
            yield return e.Esperar(suenaLenta, "primera canción lenta", 10);
            primera = MediaPlayer.Queue.ActiveSong;
            yield return e.Esperar(() => MediaPlayer.State == MediaState.Stopped, "fin de la primera canción", 10);
            yield return e.Esperar(suenaLenta, "otra canción lenta", 10);
            Escenario.Comprobar(MediaPlayer.Queue.ActiveSong != primera, "otra canción: " + MediaPlayer.Queue.ActiveSong.Name);
        }

        private static double RecordDuelo(Escenario e, int nivel)
        {
            return e.Jugador(0).GetMaximasPuntuacionesMinijuego(InfoMinijuegos.TipoMinijuego.DUELO, nivel).GetPuntuacion(0);
        }

        [Fact] public void DesconectarElMandoMuestraElDialogoYReconectarloReanuda() { Escenario.Ejecutar("PartidaTests.Desconexion"); }
        [Fact] public void DosMandosDesconectadosALaVezOEnPausaReanudanAlReconectar() { Escenario.Ejecutar("PartidaTests.DesconexionDosMandos"); }
        [Fact] public void MusicaLentaSigueTrasLaPrimeraCancion() { Escenario.Ejecutar("PartidaTests.MusicaLenta"); }

        [Fact]
        public void UnRecordSeGuardaYSeCargaEnOtraEjecucion()
        {
            string carpeta = Directory.CreateTempSubdirectory("nene").FullName;
            Escenario.Ejecutar("PartidaTests.GuardarRecord", carpeta);
            Escenario.Ejecutar("PartidaTests.CargarRecord", carpeta);
        }

        [Fact]
        public void UnaPartidaEstropeadaCargaLoQueTrae()
        {
            Escenario.Ejecutar("PartidaTests.CargarPartidaEstropeada", Escenario.CarpetaConPartida("5|8#100,x,40#0|0|1500!zz"));
        }
    }
}
