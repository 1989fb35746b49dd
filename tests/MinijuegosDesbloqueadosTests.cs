using System;
using System.Collections;
using System.IO;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Nene_Minigames.Configuracion;
using Nene_Minigames.Minijuegos;
using Nene_Minigames.Minijuegos.Callejero;
using Nene_Minigames.Minijuegos.Contar;
using Nene_Minigames.Minijuegos.Pajaritos;
using Nene_Minigames.Resultados;
using RenteRa.objetosDibujables;
using Xunit;
using Tipo = Nene_Minigames.Configuracion.InfoMinijuegos.TipoMinijuego;

namespace Pruebas
{
    /// <summary>
    /// Los minijuegos 5 a 9, en entrenamiento y nivel 0. Están bloqueados para un jugador nuevo y fuera de los
    /// cinco de la prueba: la partida de Perfil1 los desbloquea ("días|minijuegos", como en GestorFicheros) y
    /// cada escenario deja la prueba en su primer paso. Se juegan con la información que ve el jugador en
    /// pantalla (leída por reflexión) hasta ganar, y se comprueba el resultado mostrado y archivado.
    /// </summary>
    public class MinijuegosDesbloqueadosTests
    {
        public const string PARTIDA_DESBLOQUEADA = "0|9";

        public static IEnumerable Jugar(Escenario e, int idMinijuego, int numJugadores = 1)
        {
            Guide.SimulateTrialMode = false;
            yield return e.IrAMinijuego(idMinijuego, 0, numJugadores);
        }

        static IEnumerable StickVisto(Escenario e, int mando, Vector2 valor)
        {
            e.mandos.SetStick(mando, true, valor);
            Func<Vector2> leido = () => GamePad.GetState((PlayerIndex)mando).ThumbSticks.Left;
            do yield return 1; while (Math.Sign(Math.Round(leido().X, 1)) != Math.Sign(valor.X) || Math.Sign(Math.Round(leido().Y, 1)) != Math.Sign(valor.Y));
        }

        static object Minijuego(Escenario e) { return e.Campo<object>("minijuegoActual"); }

        static T Campo<T>(object o, string nombre) { return Escenario.Campo<T>(o, nombre); }

        /// <summary>
        /// Cada jugador cuenta en el tablero su pieza y lleva su cifra (empieza en 3) con toques del stick, y
        /// todos aceptan a la vez. Cada toque empieza al comienzo de un segundo de juego: el juego lo ve con la
        /// parte de milisegundos del tiempo total por debajo de 200, donde comparar .Milliseconds lo perdía.
        /// </summary>
        public static IEnumerable MarcarCifras(Escenario e, int numJugadores)
        {
            object m = Minijuego(e);
            ControlObtenerCifras[] controles = Campo<ControlObtenerCifras[]>(m, "controlesObtenerCifras");
            Pieza[] piezas = Campo<Pieza[]>(m, "piezas").Take(Campo<int>(m, "numPiezas")).ToArray();
            int[] cifras = new int[numJugadores];
            for (int j = 0; j < numJugadores; j++)
                cifras[j] = piezas.Count(p => p.EsIgual(controles[j].GetPieza()));
            for (int toque = 0; toque < 8 && Enumerable.Range(0, numJugadores).Any(j => controles[j].GetNumeroSeleccionado() != cifras[j]); toque++)
            {
                while (Campo<GameTime>(e.juego, "_gameTime").TotalGameTime.Milliseconds > 25) yield return 1;
                for (int j = 0; j < numJugadores; j++)
                {
                    int d = (cifras[j] - controles[j].GetNumeroSeleccionado() + 10) % 10;
                    yield return StickVisto(e, j, d == 0 ? Vector2.Zero : new Vector2(0, d <= 5 ? 1 : -1));
                }
                for (int j = 0; j < numJugadores; j++) yield return StickVisto(e, j, Vector2.Zero);
            }
            for (int j = 0; j < numJugadores; j++)
                Escenario.Comprobar(controles[j].GetNumeroSeleccionado() == cifras[j], "el jugador " + (j + 1) + " marca " + cifras[j]);
            // El botón cuenta la A sólo después de verla suelta.
            yield return Escenario.FPS / 4;
            for (int j = 0; j < numJugadores; j++) e.mandos.SetBoton(j, Buttons.A, true);
            yield return e.Esperar(() => controles.Take(numJugadores).All(c => c.GetHaFinalizadoSeleccion()), "cifras aceptadas", 5);
            for (int j = 0; j < numJugadores; j++) e.mandos.SetBoton(j, Buttons.A, false);
        }

        /// <summary>
        /// Contar (5): marca cuántas veces sale su pieza. Gana 1000 y hasta 1000 más por el tiempo que le sobra.
        /// </summary>
        public static IEnumerable Contar(Escenario e)
        {
            yield return Jugar(e, 5);
            ControlObtenerCifras control = Campo<ControlObtenerCifras[]>(Minijuego(e), "controlesObtenerCifras")[0];
            yield return MarcarCifras(e, 1);
            yield return MinijuegosTests.GanaYGuarda(e, InfoMinijuegos.TipoMinijuegoToInt(Tipo.CONTAR), p => p == 1000 + (int)(1000.0 * control.GetTiempoCronometro() / 7000));
        }

        /// <summary>
        /// Peonza (6): dos vueltas al stick enrollan la cuerda (de 9 a 11 vueltas) y A lanza con la fuerza justa.
        /// </summary>
        public static IEnumerable Peonza(Escenario e)
        {
            yield return Jugar(e, 6);
            object peonza = Campo<object[]>(Minijuego(e), "minijuegosPeonzaIndividuales")[0];
            // Arriba, arriba-derecha, derecha... en el sentido de las agujas del reloj.
            for (int i = 0; i < 16; i++)
            {
                double angulo = Math.PI / 2 - i * Math.PI / 4;
                yield return StickVisto(e, 0, new Vector2((float)Math.Round(Math.Cos(angulo)), (float)Math.Round(Math.Sin(angulo))));
            }
            yield return StickVisto(e, 0, Vector2.Zero);
            yield return e.Esperar(() => Escenario.EstadoDe(peonza) == "MOSTRANDO_BARRA_FUERZA", "peonza enrollada", 5);
            object barra = Campo<object>(peonza, "barraFuerza");
            // La barra sube 6 por actualización desde 0; la franja justa va de 66 a 126: A pulsado a 60 cae
            // dentro si el juego lo ve entre 1 y 11 actualizaciones después.
            yield return e.Esperar(() => Campo<int>(barra, "incrementoFuerza") > 0 && Campo<int>(barra, "nivelFuerzaActual") == 60, "fuerza 60", 5);
            yield return e.Pulsar(0, Buttons.A, 1);
            Cronometro cronometro = Campo<Cronometro>(peonza, "cronometro");
            yield return MinijuegosTests.GanaYGuarda(e, InfoMinijuegos.TipoMinijuegoToInt(Tipo.PEONZA), p => p == 1000 + (int)(1000 * cronometro.GetTiempoRestanteJuego() / 5000));
        }

        /// <summary>
        /// Lleva con la cruceta algo que acelera (a por paso) hacia un punto: empuja mientras aún pueda frenar
        /// a tiempo soltando, si no suelta.
        /// </summary>
        static void Dirigir(Escenario e, Vector2 error, Vector2 velocidad, float a)
        {
            Eje(e, error.X, velocidad.X, a, Buttons.DPadLeft, Buttons.DPadRight);
            Eje(e, error.Y, velocidad.Y, a, Buttons.DPadUp, Buttons.DPadDown);
        }

        static void Eje(Escenario e, float error, float v, float a, Buttons menos, Buttons mas)
        {
            float hacia = v * Math.Sign(error), siguiente = Math.Max(hacia, 0) + a;
            bool empujar = Math.Abs(error) > 8 && Math.Abs(error) > 2 * siguiente + siguiente * siguiente / (2 * a);
            empujar |= Math.Abs(error) > 8 && hacia < 0;
            e.mandos.SetBoton(0, menos, empujar && error < 0);
            e.mandos.SetBoton(0, mas, empujar && error > 0);
        }

        static IEnumerable Soltar(Escenario e)
        {
            e.mandos.SetBoton(0, Buttons.DPadLeft | Buttons.DPadRight | Buttons.DPadUp | Buttons.DPadDown | Buttons.A, false);
            yield return 1;
        }

        /// <summary>
        /// Callejero (7): con A pulsado, la mano pasa por los puntos 2, 3 y 4 en orden.
        /// </summary>
        public static IEnumerable Callejero(Escenario e)
        {
            yield return Jugar(e, 7);
            object m = Minijuego(e);
            PuntoControl[] puntos = Campo<PuntoControl[]>(m, "puntosControl");
            VisorPuntoControl visor = Campo<VisorPuntoControl[]>(m, "visoresPtoControl")[0];
            object mano = Campo<object[]>(m, "manos")[0];
            Fotograma fotograma = Campo<Fotograma>(mano, "fotogramaMano");
            e.mandos.SetBoton(0, Buttons.A, true);
            for (int i = 0; !visor.GetHaFinalizado(); i++)
            {
                Escenario.Comprobar(i < 12 * Escenario.FPS, "la mano llega a tiempo");
                // La mano choca con un cuadrado de 20 px cuyo centro está 5 px a la derecha y 55 px por debajo de su esquina.
                Point centro = puntos[visor.GetNumPtoActual() + 1].GetRectanguloColision().Center;
                Dirigir(e, new Vector2(centro.X - 5, centro.Y - 55) - fotograma.GetPosicion(), Campo<Vector2>(mano, "velocidadMano"), 3);
                yield return 1;
            }
            yield return Soltar(e);
            yield return MinijuegosTests.GanaYGuarda(e, InfoMinijuegos.TipoMinijuegoToInt(Tipo.CALLEJERO), p => p == 1000 + (int)(1000 * visor.GetTiempoCronometro() / 12000));
        }

        /// <summary>
        /// Pajaritos (8): el pájaro va a por el bicho vivo más cercano de su color hasta comerse 9; el
        /// minijuego dura 25 s. Gana 1000 y 30 por bicho.
        /// </summary>
        public static IEnumerable Pajaritos(Escenario e)
        {
            yield return Jugar(e, 8);
            object m = Minijuego(e);
            InfoJugador jugador = e.Jugador(0);
            Bicho[] bichos = Campo<Bicho[]>(m, "bichos").Take(Campo<int>(m, "numBichosMinijuego")).ToArray();
            Pajarito pajarito = Campo<Pajarito[]>(m, "pajaritos")[0];
            ContadorBichos contador = Campo<ContadorBichos[]>(m, "contadorBichos")[0];
            while (contador.GetNumBichos() < 9)
            {
                Escenario.Comprobar(Escenario.EstadoDe(m) == "MOVER_PAJARITOS", "9 bichos a tiempo");
                Vector2 centro = pajarito.GetRectanguloColision().Center.ToVector2();
                Vector2[] vivos = bichos.Where(b => b.GetColor() == jugador.GetColor() && b.GetRectanguloRecibeColision() != Rectangle.Empty)
                    .Select(b => b.GetRectanguloRecibeColision().Center.ToVector2()).OrderBy(c => Vector2.Distance(c, centro)).ToArray();
                if (vivos.Length > 0) Dirigir(e, vivos[0] - centro, pajarito.GetVelocidad(), 1.5f);
                yield return 1;
            }
            yield return Soltar(e);
            yield return MinijuegosTests.GanaYGuarda(e, InfoMinijuegos.TipoMinijuegoToInt(Tipo.PAJARITOS), p => p == 1000 + 30 * contador.GetNumBichos());
        }

        /// <summary>
        /// HincharGlobo (9): X toma aire (+20) y A gasta 50 en hinchar, si hay más de 50; nueve soplidos lo llenan.
        /// </summary>
        public static IEnumerable HincharGlobo(Escenario e)
        {
            yield return Jugar(e, 9);
            var nene = Campo<Nene_Minigames.Minijuegos.HincharGlobo.Nene[]>(Minijuego(e), "nenes")[0];
            object barra = Campo<object>(nene, "barraAire");
            for (int i = 0; !nene.GetHaHinchadoGloboCompletamente(); i++)
            {
                Escenario.Comprobar(i < 60, "globo hinchado");
                yield return e.Pulsar(0, Campo<int>(barra, "nivelAireActual") > 56 ? Buttons.A : Buttons.X, 1);
            }
            yield return MinijuegosTests.GanaYGuarda(e, InfoMinijuegos.TipoMinijuegoToInt(Tipo.HINCHAR_GLOBOS), p => p == 1000 + (int)(1000 * nene.GetTiempoCronometro() / 15000));
        }

        [Fact] public void ContarSeGana() { Escenario.Ejecutar("MinijuegosDesbloqueadosTests.Contar", Escenario.CarpetaConPartida(PARTIDA_DESBLOQUEADA)); }
        [Fact] public void PeonzaSeGana() { Escenario.Ejecutar("MinijuegosDesbloqueadosTests.Peonza", Escenario.CarpetaConPartida(PARTIDA_DESBLOQUEADA)); }
        [Fact] public void CallejeroSeGana() { Escenario.Ejecutar("MinijuegosDesbloqueadosTests.Callejero", Escenario.CarpetaConPartida(PARTIDA_DESBLOQUEADA)); }
        [Fact] public void PajaritosSeGana() { Escenario.Ejecutar("MinijuegosDesbloqueadosTests.Pajaritos", Escenario.CarpetaConPartida(PARTIDA_DESBLOQUEADA)); }
        [Fact] public void HincharGloboSeGana() { Escenario.Ejecutar("MinijuegosDesbloqueadosTests.HincharGlobo", Escenario.CarpetaConPartida(PARTIDA_DESBLOQUEADA)); }
    }
}
