/*
 * Scripted scenarios drive the game's main menu with a simulated gamepad and check its state
 * through private fields. Each public static iterator is a script that receives an Escenario and
 * yields steps: opening the menu, pressing buttons, or waiting for a named game state. Between
 * steps, it checks conditions with Escenario.Comprobar. The [Fact] methods start each script by
 * passing its "Class.Method" name to Escenario.Ejecutar.
 */
using System.Collections;
using Microsoft.Xna.Framework.Input;
using Nene_Minigames.Configuracion;
using Xunit;

namespace Pruebas
{
    public class MenuPrincipalTests
    {
        /// <summary>
        /// Start en la pantalla de inicio: inicia sesión y abre el menú principal del jugador 1.
        /// </summary>
        public static IEnumerable StartIniciaSesionYAbreMenu(Escenario e)
        {
            yield return e.AbrirMenuPrincipal();
            InfoJugador jugador = e.Jugador(0);
            Escenario.Comprobar(jugador.GetControladoPorUsr(), "el jugador 1 lo controla un usuario");
            Escenario.Comprobar(Microsoft.Xna.Framework.GamerServices.Gamer.SignedInGamers[Microsoft.Xna.Framework.PlayerIndex.One] != null, "sesión iniciada");
            Escenario.Comprobar(jugador.GetNombreUsuario() == Microsoft.Xna.Framework.GamerServices.Gamer.SignedInGamers[0].Gamertag, "nombre = gamertag");
            // Reads the private infoJugador field of the options screen and compares it by
            // reference with player 0's info.
            Escenario.Comprobar(Escenario.Campo<InfoJugador>(e.Campo<object>("pantallaOpciones"), "infoJugador") == jugador, "el menú es del mando 1");
        }

        /// <summary>
        /// B en el menú principal vuelve a la pantalla de inicio.
        /// </summary>
        public static IEnumerable VolverConB(Escenario e)
        {
            yield return e.AbrirMenuPrincipal();
            yield return e.Pulsar(0, Buttons.B);
            // Passes only if the game leaves the menu for the start screen within the given limit
            // of 5.
            yield return e.EsperarEstado("PANTALLA_INICIO", 5);
        }

        /// <summary>
        /// Jugar → entrenamiento → dos jugadores eligen colores distintos y pasan a elegir minijuego.
        /// </summary>
        public static IEnumerable DosJugadoresEligenColor(Escenario e)
        {
            yield return e.IrAModo(2);
            yield return e.ElegirPersonajes(2);
            // Unlike the other waits, this one gives no limit, so the helper's default applies.
            yield return e.EsperarEstado("PANTALLA_SELECCION_MINIJUEGO");
            InfoJugadores jugadores = e.Campo<InfoJugadores>("infoJugadores");
            Escenario.Comprobar(jugadores.GetNumJugadoresControladosPorUsrs() == 2, "dos jugadores");
            Escenario.Comprobar(jugadores.GetInfoJugador(0).GetColor() != jugadores.GetInfoJugador(1).GetColor(), "colores distintos");
        }

        /// <summary>
        /// The string must match the script's class and method name, so renaming a script means
        /// updating it here.
        /// </summary>
        [Fact] public void DosJugadoresEligenColorYPasanAlModo() { Escenario.Ejecutar("MenuPrincipalTests.DosJugadoresEligenColor"); }
        [Fact] public void StartIniciaSesionYAbreElMenuPrincipal() { Escenario.Ejecutar("MenuPrincipalTests.StartIniciaSesionYAbreMenu"); }
        [Fact] public void BEnElMenuPrincipalVuelveAlInicio() { Escenario.Ejecutar("MenuPrincipalTests.VolverConB"); }
    }
}
