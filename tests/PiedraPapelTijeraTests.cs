using System.Collections;
using System.IO;
using Microsoft.Xna.Framework.Input;
using Nene_Minigames.Configuracion;
using Xunit;

namespace Pruebas
{
    /// <summary>
    /// Piedra, papel o tijera, en sus dos usos: dos jugadores del mismo color, y dos empatados en el primer
    /// puesto de un minijuego. El jugador 1 (a la izquierda, el de menor índice) saca piedra (X) y el 2
    /// tijera (B): gana el 1.
    /// </summary>
    public class PiedraPapelTijeraTests
    {
        /// <summary>
        /// Los dos aceptan el aviso con A y juegan su combate; espera a que el combate acabe.
        /// </summary>
        static IEnumerable Combate(Escenario e, string estadoCombate)
        {
            object ppt = e.Campo<object>("minijuegoPiedraPapelTijera");
            for (int i = 0; Escenario.EstadoDe(ppt) != estadoCombate; i++)
            {
                Escenario.Comprobar(i < 100, "aviso aceptado");
                yield return e.Pulsar(0, Buttons.A);
                yield return e.Pulsar(1, Buttons.A);
            }
            object combate = Escenario.Campo<object>(ppt, "combatePiedraPapelTijera");
            yield return e.Esperar(() => Escenario.EstadoDe(combate) == "PENSANDO_JUGADA", "combate", 5);
            e.mandos.SetBoton(0, Buttons.X, true);
            e.mandos.SetBoton(1, Buttons.B, true);
            yield return e.Esperar(() => Escenario.EstadoDe(combate) != "PENSANDO_JUGADA", "jugadas", 5);
            e.mandos.SetBoton(0, Buttons.X, false);
            e.mandos.SetBoton(1, Buttons.B, false);
            yield return e.Esperar(() => Escenario.EstadoDe(combate) == "FIN" || Escenario.EstadoDe(ppt) != estadoCombate, "fin del combate", 20);
        }

        /// <summary>
        /// El jugador 1 pasa de azul a rojo, el color del 2, y los dos aceptan: el 2 pierde el combate y elige
        /// otro color, el primero libre (verde); luego se elige minijuego.
        /// </summary>
        public static IEnumerable ConflictoColor(Escenario e)
        {
            yield return e.IrAModo(2);
            InfoJugadores jugadores = e.Campo<InfoJugadores>("infoJugadores");
            yield return Escenario.FPS / 2;
            // El primer Start inicia la sesión del mando 2; el siguiente lo une.
            for (int i = 0; !jugadores.GetInfoJugador(1).GetControladoPorUsr(); i++)
            {
                Escenario.Comprobar(i < 20, "el jugador 2 se une");
                yield return e.Pulsar(1, Buttons.Start, 1);
            }
            yield return Escenario.FPS / 4;
            for (int i = 0; jugadores.GetInfoJugador(0).GetColor() != InfoJugador.ColorJugador.ROJO; i++)
            {
                Escenario.Comprobar(i < 8, "el jugador 1 pasa a rojo");
                yield return e.Pulsar(0, Buttons.DPadRight, 1);
            }
            yield return e.Pulsar(0, Buttons.A, 1);
            yield return e.Pulsar(1, Buttons.A, 1);
            yield return e.EsperarEstado("RESOLVIENDO_CONFLICTO_COLOR_JUGADORES");
            Escenario.Comprobar(jugadores.GetCuantosJugadoresActivosHayDeColor(InfoJugador.ColorJugador.ROJO) == 2, "los dos en rojo");
            yield return Combate(e, "RESOLVIENDO_CONFLICTO_COLOR");
            object ppt = e.Campo<object>("minijuegoPiedraPapelTijera");
            Escenario.Comprobar(Escenario.EstadoDe(ppt) == "MOSTRANDO_SELECTOR_PERSONAJE", "el perdedor elige color");
            Escenario.Comprobar(jugadores.GetInfoJugador(1).GetColor() == InfoJugador.ColorJugador.VERDE, "al jugador 2 se le ofrece verde");
            // El botón del selector sólo cuenta la A después de verla suelta.
            yield return Escenario.FPS / 4;
            yield return e.Pulsar(1, Buttons.A, 1);
            yield return e.EsperarEstado("PANTALLA_SELECCION_MINIJUEGO");
            Escenario.Comprobar(jugadores.GetInfoJugador(0).GetColor() == InfoJugador.ColorJugador.ROJO &&
                jugadores.GetInfoJugador(1).GetColor() == InfoJugador.ColorJugador.VERDE, "el 1 sigue rojo, el 2 verde");
        }

        /// <summary>
        /// Contar con dos jugadores que aciertan y aceptan a la vez: los mismos puntos, los dos primeros. Tras el
        /// podio juegan su combate; el 2 baja al segundo puesto y el 1 elige el minijuego siguiente.
        /// </summary>
        public static IEnumerable EmpatePrimerPuesto(Escenario e)
        {
            yield return MinijuegosDesbloqueadosTests.Jugar(e, 5, 2);
            yield return MinijuegosDesbloqueadosTests.MarcarCifras(e, 2);
            yield return e.EsperarEstado("PANTALLA_MOSTRAR_RESULTADOS_MINIJUEGO", 30);
            InfoJugadores jugadores = e.Campo<InfoJugadores>("infoJugadores");
            InfoResultadoMinijuego r1 = jugadores.GetInfoJugador(0).GetInfoUltimoMinijuegoJugado(), r2 = jugadores.GetInfoJugador(1).GetInfoUltimoMinijuegoJugado();
            Escenario.Comprobar(r1.GetMinijuegoSuperado() && r2.GetMinijuegoSuperado() && r1.GetIncrementoPuntuacion() == r2.GetIncrementoPuntuacion(), "los dos ganan con los mismos puntos");
            yield return e.PulsarHastaSalirDe("PANTALLA_MOSTRAR_RESULTADOS_MINIJUEGO", Buttons.A, 2);
            yield return e.EsperarEstado("PANTALLA_MOSTRAR_PODIO");
            Escenario.Comprobar(jugadores.GetNumJugadoresEnPrimerPuestoEnUltimoMinijuegoJugado() == 2, "dos primeros");
            yield return e.PulsarHastaSalirDe("PANTALLA_MOSTRAR_PODIO", Buttons.A, 2);
            Escenario.Comprobar(e.Estado() == "RESOLVER_EMPATE_1ER_PUESTO", "desempate tras el podio");
            yield return Combate(e, "RESOLVIENDO_CONFLICTO_1A_POSICION");
            yield return e.EsperarEstado("PANTALLA_SELECCION_MINIJUEGO", 10);
            int[] posiciones = jugadores.GetPosicionJugadoresEnUltimoMinijuegoJugado();
            Escenario.Comprobar(posiciones[0] == 0 && posiciones[1] == 1, "el 1 primero, el 2 segundo");
            Escenario.Comprobar(Escenario.Campo<InfoJugador>(e.Pantalla("pantallaSeleccionMinijuego"), "infoJugador") == jugadores.GetInfoJugador(0), "elige el ganador");
        }

        [Fact] public void MismoColorSeResuelveConUnCombate() { Escenario.Ejecutar("PiedraPapelTijeraTests.ConflictoColor"); }

        [Fact]
        public void EmpateEnPrimerPuestoSeResuelveAntesDelSiguienteMinijuego()
        {
            // Elige minijuego uno de los dos al azar: los dos tienen Contar desbloqueado.
            string carpeta = Escenario.CarpetaConPartida(MinijuegosDesbloqueadosTests.PARTIDA_DESBLOQUEADA);
            string contenedor = Directory.CreateDirectory(Path.Combine(carpeta, "NeneMinigames Perfil2 data")).FullName;
            File.WriteAllText(Path.Combine(contenedor, "Perfil2.sav"), MinijuegosDesbloqueadosTests.PARTIDA_DESBLOQUEADA);
            Escenario.Ejecutar("PiedraPapelTijeraTests.EmpatePrimerPuesto", carpeta);
        }
    }
}
