using System;
using System.Collections;
using System.IO;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Nene_Minigames;
using RenteRa.objetosDibujables;
using Xunit;

namespace Pruebas
{
    public class MenusTests
    {
        //--- Ayudas ---

        private static object Opciones(Escenario e) { return e.Pantalla("pantallaOpciones"); }

        private static int Seleccionado(Escenario e) { return Escenario.Campo<int>(Opciones(e), "numTextoSeleccionado"); }

        /// <summary>
        /// Mueve la selección del menú de opciones con la cruceta, comprueba que llega a la opción y la acepta con A.
        /// </summary>
        private static IEnumerable Elegir(Escenario e, Buttons direccion, int veces, int opcion)
        {
            for (int i = 0; i < veces; i++)
                yield return e.Pulsar(0, direccion);
            Escenario.Comprobar(Seleccionado(e) == opcion, "opción " + opcion + " seleccionada (está la " + Seleccionado(e) + ")");
            yield return e.Pulsar(0, Buttons.A);
        }

        /// <summary>
        /// El juego sale por sí mismo (Exit): el código 0 se pone antes del paso que lo hace salir; si no sale, el guion falla.
        /// </summary>
        private static IEnumerable SaleElPrograma(Escenario e, IEnumerable paso)
        {
            e.codigoSalida = 0;
            yield return paso;
            yield return e.Esperar(() => false, "el programa termina", 10);
        }

        //--- Escenarios ---

        /// <summary>
        /// Menú principal, opción 2: créditos; B vuelve al menú principal.
        /// </summary>
        public static IEnumerable Creditos(Escenario e)
        {
            yield return e.AbrirMenuPrincipal();
            yield return Elegir(e, Buttons.DPadDown, 2, 2);
            yield return e.EsperarEstado("PANTALLA_CREDITOS", 5);
            yield return e.Pulsar(0, Buttons.B);
            yield return e.EsperarEstado("PANTALLA_OPCIONES", 5);
            Escenario.Comprobar(Escenario.EstadoDe(Opciones(e)) == "MENU_PRINCIPAL", "de vuelta en el menú principal");
        }

        /// <summary>
        /// Menú jugar, opción 3: mejores puntuaciones. Izquierda/derecha pasan de minijuego (con vuelta);
        /// el récord de la partida guardada (Duelo, nivel 4: 77) sale en su tabla; B vuelve al menú jugar.
        /// </summary>
        public static IEnumerable Ranking(Escenario e)
        {
            yield return e.AbrirMenuPrincipal();
            yield return Elegir(e, Buttons.DPadDown, 0, 0); // Jugar
            yield return Elegir(e, Buttons.DPadUp, 1, 3);
            yield return e.EsperarEstado("PANTALLA_RANKING", 5);
            object ranking = e.Pantalla("pantallaRanking");
            Func<int, string> primeraDeNivel4 = minijuego =>
            {
                Escenario.Comprobar(Escenario.Campo<int>(ranking, "numMinijuegoSeleccionado") == minijuego, "minijuego " + minijuego);
                object tabla = Escenario.Campo<Array>(ranking, "rankingPuntuaciones").GetValue(3);
                return Escenario.Campo<Texto[]>(tabla, "textosPuntuaciones")[0].GetTexto() + " " + Escenario.Campo<Texto[]>(tabla, "textosPuntuacionesNombre")[0].GetTexto();
            };
            Escenario.Comprobar(primeraDeNivel4(0) == "0 ?", "Topos sin récords");
            yield return e.Pulsar(0, Buttons.DPadLeft);
            Escenario.Comprobar(primeraDeNivel4(9) == "0 ?", "de Topos a la izquierda, el último minijuego");
            yield return e.Pulsar(0, Buttons.DPadRight);
            yield return e.Pulsar(0, Buttons.DPadRight);
            yield return e.Pulsar(0, Buttons.DPadRight);
            Escenario.Comprobar(primeraDeNivel4(2) == "77 Perfil1", "el récord guardado en Duelo, nivel 4");
            yield return e.Pulsar(0, Buttons.B);
            yield return e.EsperarEstado("PANTALLA_OPCIONES", 5);
            Escenario.Comprobar(Escenario.EstadoDe(Opciones(e)) == "MENU_JUGAR", "de vuelta en el menú jugar");
        }

        /// <summary>
        /// En prueba, menú principal, opción 3: el jugador sólo tiene sesión local, así que recibe el aviso
        /// "DebesIniciarSesionXboxLive"; lo acepta con A y el juego sigue en prueba, en el menú principal.
        /// </summary>
        public static IEnumerable DesbloquearSinXboxLive(Escenario e)
        {
            yield return e.AbrirMenuPrincipal();
            TextWriter consola = Console.Out;
            StringWriter avisos = new StringWriter();
            Console.SetOut(avisos);
            yield return Elegir(e, Buttons.DPadUp, 2, 3);
            yield return e.Esperar(() => Guide.IsVisible, "cuadro de mensaje", 5);
            Console.SetOut(consola);
            Escenario.Comprobar(avisos.ToString().Contains("Perfil1, " + Escenario.Traducir("DebesIniciarSesionXboxLive")), "aviso de iniciar sesión en Xbox LIVE");
            yield return e.Pulsar(0, Buttons.A);
            yield return e.Esperar(() => !Guide.IsVisible && Escenario.EstadoDe(Opciones(e)) == "MENU_PRINCIPAL", "vuelta al menú principal", 5);
            Escenario.Comprobar(Guide.IsTrialMode, "sigue en prueba");
            Escenario.Comprobar(Escenario.Campo<Texto[]>(Opciones(e), "textosMenuPrincipal").Length == 5, "menú de prueba");
        }

        /// <summary>
        /// En prueba, "SalirJuego" (opción 4) → Sí → la tienda → B → el programa termina.
        /// </summary>
        public static IEnumerable SalirEnPrueba(Escenario e)
        {
            yield return e.AbrirMenuPrincipal();
            yield return Elegir(e, Buttons.DPadUp, 1, 4);
            yield return e.Esperar(() => Guide.IsVisible, "cuadro de mensaje", 5);
            yield return e.Pulsar(0, Buttons.DPadUp);
            yield return e.Pulsar(0, Buttons.A);
            yield return e.EsperarEstado("PANTALLA_MARKET_PLACE", 5);
            yield return e.Esperar(() => Escenario.EstadoDe(e.Pantalla("pantallaMarketPlace")) == "ESPERAR_JUGADOR_PULSE_BOTON", "la tienda espera un botón", 5);
            yield return SaleElPrograma(e, e.Pulsar(0, Buttons.B));
        }

        /// <summary>
        /// Juego completo: "SalirJuego" es la opción 3; No deja el menú; Sí termina el programa.
        /// </summary>
        public static IEnumerable SalirJuegoCompleto(Escenario e)
        {
            Guide.SimulateTrialMode = false;
            yield return e.AbrirMenuPrincipal();
            yield return Elegir(e, Buttons.DPadUp, 1, 3);
            yield return e.Esperar(() => Guide.IsVisible, "cuadro de mensaje", 5);
            yield return e.Pulsar(0, Buttons.A);
            yield return e.Esperar(() => !Guide.IsVisible && Escenario.EstadoDe(Opciones(e)) == "MENU_PRINCIPAL", "No: vuelta al menú principal", 5);
            Escenario.Comprobar(e.Estado() == "PANTALLA_OPCIONES", "sigue en el menú");
            yield return Elegir(e, Buttons.DPadUp, 1, 3);
            yield return e.Esperar(() => Guide.IsVisible, "cuadro de mensaje", 5);
            yield return e.Pulsar(0, Buttons.DPadUp);
            yield return SaleElPrograma(e, e.Pulsar(0, Buttons.A));
        }

        /// <summary>
        /// Start en un minijuego abre la pausa; "ReanudarJuego" sigue el mismo minijuego;
        /// "VoverMenuPpal" → Sí lleva al menú jugar.
        /// </summary>
        public static IEnumerable Pausa(Escenario e)
        {
            yield return e.IrAMinijuego(0, 0);
            object minijuego = e.Campo<object>("minijuegoActual");
            yield return e.Pulsar(0, Buttons.Start);
            yield return e.EsperarEstado("PANTALLA_PAUSA", 5);
            Escenario.Comprobar(Escenario.EstadoDe(Opciones(e)) == "MENU_PAUSA", "menú de pausa");
            yield return Elegir(e, Buttons.DPadDown, 0, 0); // ReanudarJuego
            yield return e.EsperarEstado("JUGANDO_MINIJUEGO", 5);
            Escenario.Comprobar(e.Campo<object>("minijuegoActual") == minijuego && Escenario.EstadoDe(minijuego) == "JUGANDO", "el mismo minijuego, en juego");
            yield return e.Pulsar(0, Buttons.Start);
            yield return e.EsperarEstado("PANTALLA_PAUSA", 5);
            yield return Elegir(e, Buttons.DPadDown, 1, 1);
            yield return e.Esperar(() => Guide.IsVisible, "cuadro de mensaje", 5);
            yield return e.Pulsar(0, Buttons.DPadUp);
            yield return e.Pulsar(0, Buttons.A);
            yield return e.Esperar(() => Escenario.EstadoDe(Opciones(e)) == "MENU_JUGAR", "menú jugar", 5);
        }

        /// <summary>
        /// Toques cortos seguidos en el menú: cada uno mueve la selección (8 abajo en el menú de prueba de 5 opciones: la 3).
        /// </summary>
        public static IEnumerable ToquesCortos(Escenario e)
        {
            yield return e.AbrirMenuPrincipal();
            for (int i = 0; i < 8; i++)
                yield return e.Pulsar(0, Buttons.DPadDown);
            Escenario.Comprobar(Seleccionado(e) == 3, "8 toques llegan a la opción 3 (está la " + Seleccionado(e) + ")");
        }

        [Fact] public void CreditosYVuelta() { Escenario.Ejecutar("MenusTests.Creditos"); }
        [Fact] public void MejoresPuntuacionesMuestraElRecordGuardado() { Escenario.Ejecutar("MenusTests.Ranking", Escenario.CarpetaConPartida("1|1##||!!!77")); }
        [Fact] public void DesbloquearSinXboxLiveSigueEnPrueba() { Escenario.Ejecutar("MenusTests.DesbloquearSinXboxLive"); }
        [Fact] public void SalirEnPruebaPasaPorLaTienda() { Escenario.Ejecutar("MenusTests.SalirEnPrueba"); }
        [Fact] public void SalirDelJuegoCompleto() { Escenario.Ejecutar("MenusTests.SalirJuegoCompleto"); }
        [Fact] public void PausaReanudaYVuelveAlMenu() { Escenario.Ejecutar("MenusTests.Pausa"); }
        [Fact] public void ToquesCortosMuevenElMenu() { Escenario.Ejecutar("MenusTests.ToquesCortos"); }
    }
}
