using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Nene_Minigames.Configuracion;
using Nene_Minigames.Minijuegos;
using Nene_Minigames.Minijuegos.Duelo;
using Nene_Minigames.Minijuegos.Hamburguesas;
using Nene_Minigames.Minijuegos.SeBusca;
using Nene_Minigames.Minijuegos.Topos;
using Nene_Minigames.Minijuegos.Trileros;
using Nene_Minigames.Resultados;
using RenteRa.objetosDibujables;
using Xunit;
using static Pruebas.Escenario;

namespace Pruebas
{
    /// <summary>
    /// Cada minijuego de la prueba, en entrenamiento a nivel 0 con un jugador: se gana leyendo lo que el
    /// jugador ve en pantalla (el estado privado) y se comprueba el resultado que se muestra y se guarda.
    /// </summary>
    public class MinijuegosTests
    {
        static Minijuego Actual(Escenario e) { return e.Campo<Minijuego>("minijuegoActual"); }

        /// <summary>
        /// El jugador 1 ha ganado el nivel 0: la pantalla de resultados lo muestra (nivel 1, +1000), y al aceptarla sus puntos quedan como
        /// récord del nivel 0 (suyo y global) y en su partida guardada.
        /// </summary>
        public static IEnumerable GanaYGuarda(Escenario e, int idMinijuego, Func<double, bool> puntosEsperados)
        {
            yield return e.EsperarEstado("PANTALLA_MOSTRAR_RESULTADOS_MINIJUEGO", 60);
            InfoJugador jugador = e.Jugador(0);
            InfoResultadoMinijuego resultado = jugador.GetInfoUltimoMinijuegoJugado();
            double puntos = resultado.GetIncrementoPuntuacion();
            Comprobar(resultado.GetMinijuegoSuperado() && puntosEsperados(puntos), "ganado con los puntos esperados: " + puntos);
            var control = Campo<ControlResultadoPersonajeMinijuego[]>(e.Pantalla("pantallaMostrarResultados"), "controlResultadosPersonajes")[0];
            string texto = Campo<Texto>(control, "textoLinea1").GetTexto();
            Comprobar(texto == resultado.GetTextoComentarioResultado() && texto.StartsWith(Escenario.Traducir("Win")) && texto.EndsWith(" 1.   (+1000)"), "se muestra: " + texto);
            yield return e.PulsarHastaSalirDe("PANTALLA_MOSTRAR_RESULTADOS_MINIJUEGO", Buttons.A);
            InfoMinijuegos.TipoMinijuego tipo = InfoMinijuegos.IntoToTipoMinijuego(idMinijuego);
            GrupoPuntuaciones propio = jugador.GetMaximasPuntuacionesMinijuego(tipo, 0);
            GrupoPuntuaciones global = e.Campo<InfoMinijuegos>("infoMinijuegos").GetMaximasPuntuacionesMinijuego(tipo, 0);
            Comprobar(propio.GetPuntuacion(0) == puntos && global.GetPuntuacion(0) == puntos && global.GetAutor(0) == jugador.GetNombreUsuario(), "récord del nivel 0");
            string partida = File.ReadAllText(Path.Combine(Environment.GetEnvironmentVariable("XDG_DATA_HOME"), "NeneMinigames Perfil1 data", "Perfil1.sav"));
            Comprobar(partida.Split('#')[2].Split('|')[idMinijuego].Split('!')[0].Split(',')[0] == puntos.ToString(), "partida guardada: " + partida);
        }

        /// <summary>
        /// Lleva un cursor de una rejilla que da la vuelta (filas de 'ancho') hasta 'destino' por el camino más corto.
        /// </summary>
        static IEnumerable Llevar(Escenario e, Func<int> posicion, int destino, int ancho)
        {
            for (int i = 0; posicion() != destino; i++)
            {
                Comprobar(i < 10, "cursor en " + destino + ", no en " + posicion());
                int p = posicion(), columnas = (destino % ancho - p % ancho + ancho) % ancho;
                yield return e.Pulsar(0, p / ancho != destino / ancho ? Buttons.DPadDown : columnas <= ancho / 2 ? Buttons.DPadRight : Buttons.DPadLeft, 1);
            }
        }

        /// <summary>
        /// Topos a nivel 0 se puede ganar: el mazo apunta al agujero de cada nene de su color que asoma y golpea,
        /// hasta los 10 golpes que pide el nivel (1000 + 30 por golpe).
        /// </summary>
        public static IEnumerable Topos(Escenario e)
        {
            yield return e.IrAMinijuego(0, 0);
            Minijuego topos = Actual(e);
            Agujero[] agujeros = Campo<Agujero[]>(topos, "agujeros");
            int[] marcadores = Campo<int[]>(topos, "marcadoresPuntuacion");
            Maza maza = Campo<Maza[]>(topos, "mazas")[0];
            var color = e.Jugador(0).GetModulacionColor();
            while (marcadores[0] < 10)
            {
                Comprobar(EstadoDe(topos) == "JUGANDO", "10 golpes antes del fin del tiempo (van " + marcadores[0] + ")");
                int i = Array.FindIndex(agujeros, a => a.GetEstadoNene() == Nene_Minigames.Minijuegos.Topos.Nene.Estado.SALIENDO_AGUJERO && a.GetModulacionColorNene() == color);
                if (i < 0) { yield return 1; continue; }
                Buttons direccion = (i % 3 == 0 ? Buttons.DPadLeft : i % 3 == 2 ? Buttons.DPadRight : 0) | (i / 3 == 0 ? Buttons.DPadUp : i / 3 == 2 ? Buttons.DPadDown : 0);
                e.mandos.SetBoton(0, direccion, true);
                yield return 2;
                e.mandos.SetBoton(0, Buttons.A, true);
                yield return e.Esperar(() => Campo<object>(maza, "estadoMaza").ToString() != "REPOSO", "golpe", 5);
                e.mandos.SetBoton(0, Buttons.A, false);
                yield return e.Esperar(() => Campo<object>(maza, "estadoMaza").ToString() == "REPOSO", "mazo en reposo", 5);
                e.mandos.SetBoton(0, direccion, false);
            }
            yield return GanaYGuarda(e, 0, p => p == 1300);
        }

        /// <summary>
        /// Trileros: cuando se puede señalar, la mano va al vaso con el premio de su color y lo elige.
        /// </summary>
        public static IEnumerable Trileros(Escenario e)
        {
            yield return e.IrAMinijuego(1, 0);
            Minijuego trileros = Actual(e);
            yield return e.Esperar(() => EstadoDe(trileros) == "SELECCIONAR_VASOS", "elegir vaso", 60);
            string color = e.Jugador(0).GetColor().ToString();
            int vaso = Array.FindIndex(Campo<Vaso[]>(trileros, "vasos"), v => v.GetContenido().ToString() == color);
            Nene_Minigames.Minijuegos.Trileros.Mano mano = Campo<Nene_Minigames.Minijuegos.Trileros.Mano[]>(trileros, "manos")[0];
            yield return Llevar(e, mano.GetNumVasoSenyalado, vaso, 5);
            yield return e.Pulsar(0, Buttons.A, 1);
            yield return GanaYGuarda(e, 1, p => p == 1000);
        }

        /// <summary>
        /// Duelo: se pulsa el botón que dice el juez. El juez responde cuando el globo ya se muestra, y la ronda
        /// pasa por OCULTAR_GLOBO antes del globazo.
        /// </summary>
        public static IEnumerable Duelo(Escenario e)
        {
            yield return e.IrAMinijuego(2, 0);
            Minijuego_DueloIndividual duelo = Campo<Minijuego_DueloIndividual[]>(Actual(e), "minijuegosDueloIndividuales")[0];
            yield return e.Esperar(() => EstadoDe(duelo) == "ESPERAR_RESPUESTA_NENES", "el juez habla", 20);
            Buttons boton = Enum.Parse<Buttons>(Campo<Juez>(duelo, "juez").GetBotonDicho().ToString());
            var nene = Campo<Nene_Minigames.Minijuegos.Duelo.Nene>(duelo, "nene_izda");
            var estados = new List<string>();
            string neneAlVeredicto = null;
            e.mandos.SetBoton(0, boton, true);
            for (int i = 0; EstadoDe(duelo) != "FIN"; i++)
            {
                Comprobar(i < 60 * FPS, "fin del duelo");
                if (nene.GetHaElegidoSuJugada()) e.mandos.SetBoton(0, boton, false);
                string estado = EstadoDe(duelo);
                if (!estados.Contains(estado)) estados.Add(estado);
                if (estado == "ESPERAR_VEREDICTO_JUEZ" && neneAlVeredicto == null) neneAlVeredicto = EstadoDe(nene);
                yield return 1;
            }
            Comprobar(neneAlVeredicto == "MOSTRANDO_GLOBO", "el juez responde con el globo ya mostrado, no en " + neneAlVeredicto);
            Comprobar(estados.Contains("OCULTAR_GLOBO"), "pasa por OCULTAR_GLOBO: " + string.Join(" ", estados));
            yield return GanaYGuarda(e, 2, p => p >= 1000 && p < 2000);
        }

        /// <summary>
        /// Hamburguesas: se pulsa el botón de cada ingrediente del pedido, en orden.
        /// </summary>
        public static IEnumerable Hamburguesas(Escenario e)
        {
            yield return e.IrAMinijuego(3, 0);
            var individual = Campo<Minijuego_HamburguesasIndividual[]>(Actual(e), "minijuegosIndividuales")[0];
            yield return 2;
            foreach (var ingrediente in Campo<Minijuego_HamburguesasIndividual.Ingrediente[]>(individual, "ingredientes"))
                yield return e.Pulsar(0, ingrediente == Minijuego_HamburguesasIndividual.Ingrediente.LECHUGA ? Buttons.A :
                    ingrediente == Minijuego_HamburguesasIndividual.Ingrediente.TOMATE ? Buttons.B :
                    ingrediente == Minijuego_HamburguesasIndividual.Ingrediente.CEBOLLA ? Buttons.X : Buttons.Y, 1);
            yield return GanaYGuarda(e, 3, p => p >= 1000 && p < 2000);
        }

        /// <summary>
        /// Se busca: la mano (en la cara 0 de una rejilla de 5 por fila) va a la cara igual a la buscada y la elige.
        /// </summary>
        public static IEnumerable SeBusca(Escenario e)
        {
            yield return e.IrAMinijuego(4, 0);
            Minijuego seBusca = Actual(e);
            Cara buscada = Campo<Cara[]>(seBusca, "carasABuscar")[0];
            int cara = Array.FindIndex(Campo<Cara[]>(seBusca, "caras"), 0, Campo<int>(seBusca, "numCarasMostradas"), c => c.EsCaraIgualA(buscada));
            Nene_Minigames.Minijuegos.SeBusca.Mano mano = Campo<Nene_Minigames.Minijuegos.SeBusca.Mano[]>(seBusca, "manos")[0];
            yield return Llevar(e, mano.GetNumCaraSeleccionada, cara, 5);
            yield return e.Pulsar(0, Buttons.A, 1);
            yield return GanaYGuarda(e, 4, p => p >= 1000 && p < 2000);
        }

        /// <summary>
        /// En prueba, con los diez minijuegos desbloqueados por la partida, elegir el sexto (Contar) abre el aviso
        /// de desbloqueo en vez de empezarlo.
        /// </summary>
        public static IEnumerable PruebaSoloCinco(Escenario e)
        {
            yield return e.IrAModo(2);
            yield return e.ElegirPersonajes(1);
            yield return e.EsperarEstado("PANTALLA_SELECCION_MINIJUEGO");
            Comprobar(Guide.IsTrialMode && e.Jugador(0).GetNumMinijuegosDesbloqueados() == 9, "en prueba, con todo desbloqueado");
            TextWriter consola = Console.Out;
            StringWriter avisos = new StringWriter();
            Console.SetOut(avisos);
            yield return e.ElegirMinijuego(5, 0);
            yield return e.Esperar(() => Guide.IsVisible, "el aviso", 5);
            yield return FPS;
            Console.SetOut(consola);
            Comprobar(avisos.ToString().Contains(Escenario.Traducir("AlertaSoloDisponibles5Minijuegos")), "texto del aviso: " + avisos);
            var seleccion = (Nene_Minigames.SeleccionMinijuego.PantallaSeleccionMinijuego)e.Pantalla("pantallaSeleccionMinijuego");
            Comprobar(e.Estado() == "PANTALLA_SELECCION_MINIJUEGO" && !seleccion.GetJugadorHaSeleccionadoJuego() && Guide.IsVisible, "sigue eligiendo con el aviso abierto");
        }

        [Fact] public void ToposSeGanaANivel0() { Ejecutar("MinijuegosTests.Topos"); }
        [Fact] public void TrilerosSeGanaEligiendoElVasoDeSuColor() { Ejecutar("MinijuegosTests.Trileros"); }
        [Fact] public void DueloSeGanaConElBotonDelJuez() { Ejecutar("MinijuegosTests.Duelo"); }
        [Fact] public void HamburguesasSeGanaConElPedido() { Ejecutar("MinijuegosTests.Hamburguesas"); }
        [Fact] public void SeBuscaSeGanaEligiendoLaCaraBuscada() { Ejecutar("MinijuegosTests.SeBusca"); }
        [Fact] public void EnPruebaElSextoMinijuegoAbreElAviso() { Ejecutar("MinijuegosTests.PruebaSoloCinco", CarpetaConPartida("0|9#")); }
    }
}
