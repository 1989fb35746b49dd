/*
 * Drives the game through its arcade, competition and training modes with scripted controller
 * input, and checks what each mode does along the way. Each public static IEnumerable is a
 * scenario that a fact starts by name through Escenario.Ejecutar; it yields nested enumerables,
 * waits or frame counts. The small helpers read private game state by reflection, and Jugada and
 * Eleccion use that state to choose each controller's button. Guiar repeats rounds of pressing and
 * releasing those buttons until a condition holds, or throws on timeout. Toque checks that a
 * single short press counts at once and only once, and PulsarHasta repeats one press until a
 * condition holds. The last fact checks tied rankings on an InfoJugadores object alone, without
 * running a scenario.
 */
using System;
using System.Collections;
using System.Linq;
using System.Reflection;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Nene_Minigames.Configuracion;
using Nene_Minigames.Mapa;
using Xunit;

namespace Pruebas
{
    /// <summary>
    /// Los modos de juego: tablero de historia (arcade), tablero de competición y entrenamiento.
    /// </summary>
    public class ModosJuegoTests
    {
        /// <summary>
        /// Reads a named field through Escenario.Campo; the helpers chain it to reach nested state,
        /// as in C(C(duelo, "juez"), "botonMostrarBocadillo").
        /// </summary>
        static object C(object o, string campo) { return Escenario.Campo<object>(o, campo); }
        /// <summary>
        /// Gets element i of an array field; the per-player arrays are indexed by the controller
        /// number j.
        /// </summary>
        static object Elem(object o, string campo, int i) { return ((Array)C(o, campo)).GetValue(i); }
        /// <summary>
        /// Gives the object's state as a string, which is compared with enum member names such as
        /// "JUGANDO".
        /// </summary>
        static string Est(object o) { return Escenario.EstadoDe(o); }
        static void Ok(bool condicion, string que) { Escenario.Comprobar(condicion, que); }
        static object Mapa(Escenario e) { return C(e.Pantalla("pantallaMapa"), "mapa"); }
        static string TipoMapa(Escenario e) { return C(Mapa(e), "tipoMapa").ToString(); }
        static int CasillaActual(Escenario e) { return (int)C(Mapa(e), "numCasillaActual"); }
        static Casilla[] Casillas(Escenario e) { return (Casilla[])C(Mapa(e), "casillas"); }
        /// <summary>
        /// True only when the game itself is on the map screen and the map screen's own state also
        /// matches.
        /// </summary>
        static bool EnMapa(Escenario e, string estado) { return e.Estado() == "PANTALLA_MAPA" && Est(e.Pantalla("pantallaMapa")) == estado; }
        /// <summary>
        /// Returns a predicate that reads the state again on every call, so it can be passed as
        /// 'hasta'.
        /// </summary>
        static Func<bool> Es(Escenario e, string estado) { return () => e.Estado() == estado; }
        /// <summary>
        /// Builds the snapshot used in timeout messages. With no map screen it is just the game
        /// state; otherwise it looks like "PANTALLA_MAPA / ESPERAR_JUGADORES_PULSEN_A DIA_1_1 c2".
        /// </summary>
        static string Foto(Escenario e) { return e.Estado() + (e.Pantalla("pantallaMapa") == null ? "" : " / " + Est(e.Pantalla("pantallaMapa")) + " " + TipoMapa(e) + " c" + CasillaActual(e)); }

        /// <summary>Lo que pulsa el mando j para ganar (o perder) el minijuego en curso, leído de su estado; null: nada (Topos; perder por tiempo).</summary>
        static Buttons? Jugada(Escenario e, int j, bool ganar)
        {
            // 'mano' is shared by the Trileros and SeBusca branches.
            object mj = e.Campo<object>("minijuegoActual"), mano;
            // Chooses by the runtime type name of the current minigame; unlisted types, Topos
            // among them, reach the final return null.
            switch (mj.GetType().Name)
            {
                case "Minijuego_Trileros":
                    mano = Elem(mj, "manos", j);
                    // Acts only while cups are being chosen and before this hand has chosen, so a
                    // confirmed choice is never pressed again.
                    if (Est(mj) != "SELECCIONAR_VASOS" || (bool)C(mano, "seleccionadoVaso")) return null;
                    // A pick counts as right when the contents of the pointed cup, as a string,
                    // equal the player's colour.
                    bool acierta = C(Elem(mj, "vasos", (int)C(mano, "numVasoSenyalado")), "contenido").ToString() == e.Jugador(j).GetColor().ToString();
                    // A confirms when the pick's outcome matches ganar; otherwise DPadRight moves
                    // on and the next round checks again. With ganar false and the player's own
                    // colour under the hand, it moves right.
                    return acierta == ganar ? Buttons.A : Buttons.DPadRight;
                case "Minijuego_Duelo":
                    object duelo = Elem(mj, "minijuegosDueloIndividuales", j);
                    // Each player's zone intro is passed with A, whether the player is meant to
                    // win or lose.
                    if (Est(duelo) == "MOSTRAR_ZONAS_DE_JUEGO") return Buttons.A;
                    // Nothing is pressed when losing, outside the wait for answers, or once
                    // nene_izda has made its move.
                    if (!ganar || Est(duelo) != "ESPERAR_RESPUESTA_NENES" || (bool)C(C(duelo, "nene_izda"), "jugadaSeleccionada")) return null;
                    // Answers with the button the judge shows, parsed from its name into Buttons.
                    return (Buttons)Enum.Parse(typeof(Buttons), C(C(duelo, "juez"), "botonMostrarBocadillo").ToString());
                case "Minijuego_Hamburguesas":
                    object h = Elem(mj, "minijuegosIndividuales", j);
                    if (Est(h) == "MOSTRAR_ZONAS_DE_JUEGO") return Buttons.A;
                    if (!ganar || Est(h) != "JUGANDO") return null;
                    // Reads the ingredient at the current index and maps it to a face button:
                    // LECHUGA A, TOMATE B, CEBOLLA X, anything else Y.
                    string ingrediente = Elem(h, "ingredientes", (int)C(h, "numIngredienteActual")).ToString();
                    return ingrediente == "LECHUGA" ? Buttons.A : ingrediente == "TOMATE" ? Buttons.B : ingrediente == "CEBOLLA" ? Buttons.X : Buttons.Y;
                case "Minijuego_SeBusca":
                    mano = Elem(mj, "manos", j);
                    if (Est(mj) != "SELECCION_CARAS" || (bool)C(mano, "jugadorHaSeleccionadoCara")) return null;
                    // 'fila' is faces per row and 'actual' is the face the hand points at.
                    int fila = (int)C(mano, "numCarasFila"), actual = (int)C(mano, "numCaraApuntadaPorMano");
                    // The target is this player's wanted face, or the one after it when losing,
                    // wrapped by the number shown: with 6 shown and target 5, losing aims at (5 +
                    // 1) % 6 = 0.
                    int cara = ((int)Elem(mj, "posicionCarasABuscar", j) + (ganar ? 0 : 1)) % (int)C(mano, "numCarasMostradas");
                    // Rows are compared by integer division. With fila 4, actual 1 and cara 6,
                    // rows 0 and 1 differ, so DPadDown; on the same row it is DPadRight until they
                    // match, then A.
                    return actual / fila != cara / fila ? Buttons.DPadDown : actual != cara ? Buttons.DPadRight : Buttons.A;
                case "Minijuego_Contar":
                    object control = Elem(mj, "controlesObtenerCifras", j);
                    // No answer is given when losing, or unless the game is running and this
                    // player's control is choosing a digit.
                    if (!ganar || Est(mj) != "JUGANDO" || Est(control) != "ELIGIENDO_CIFRA") return null;
                    // The private method ContarNumeroApariciones is called by reflection with the
                    // searched piece to get the true count.
                    MethodInfo contar = mj.GetType().GetMethod("ContarNumeroApariciones", BindingFlags.Instance | BindingFlags.NonPublic);
                    int cuantas = (int)contar.Invoke(mj, new[] { C(control, "piezaBuscada") }), cifra = (int)C(control, "numeroSeleccionado");
                    // Digits wrap modulo 10, and the direction follows the distance. With cuantas
                    // 2 and cifra 8, (2 - 8 + 10) % 10 = 4 ≤ 5 gives DPadUp; with cuantas 7 and
                    // cifra 1, 16 % 10 = 6 gives DPadDown.
                    return cifra == cuantas ? Buttons.A : (cuantas - cifra + 10) % 10 <= 5 ? Buttons.DPadUp : Buttons.DPadDown;
            }
            return null;
        }

        /// <summary>Selección de minijuego: en un tablero, quien elige va a la carta que mejor se gana (SeBusca, Duelo, Hamburguesas, Trileros).</summary>
        static Buttons? Eleccion(Escenario e, int j)
        {
            object pantalla = e.Pantalla("pantallaSeleccionMinijuego");
            // Only the player whose InfoJugador the screen holds as chooser presses; this is a
            // reference comparison, and the others get null.
            if (C(pantalla, "infoJugador") != e.Jugador(j)) return null;
            int[] cartas = (int[])C(pantalla, "numRotulosMinijuegos");
            // Tries card numbers in the order 4, 2, 3, 1 and takes the index of the first one
            // present; if none is shown, First throws. For cartas {1, 3, 2}, 4 gives -1, so 2 wins
            // at index 2.
            int elegida = new[] { 4, 2, 3, 1 }.Select(m => Array.IndexOf(cartas, m)).First(i => i >= 0);
            // DPadRight moves on until the selected card index equals the chosen one, then A.
            return (int)C(pantalla, "numRotuloSeleccionadoPorJugador") == elegida ? Buttons.A : Buttons.DPadRight;
        }

        /// <summary>
        /// Lleva a los mandos 0..n-1 hasta que se cumple 'hasta': A en tablero, escenas, instrucciones, resultados y podio;
        /// en los minijuegos, el mando j juega para ganar si gana(j) (por defecto, todos).
        /// </summary>
        static IEnumerable Guiar(Escenario e, int n, Func<bool> hasta, Func<int, bool> gana = null, int segundos = 120)
        {
            // Each round adds 6 to f, matching its three down yields and three up yields, and f is
            // compared in those units.
            for (int f = 0; !hasta(); f += 6)
            {
                // The limit is segundos * Escenario.FPS, with 120 seconds by default; the
                // exception message carries Foto.
                if (f > segundos * Escenario.FPS) throw new TimeoutException("Guiar, parado en " + Foto(e));
                string estado = e.Estado();
                // Buttons are chosen once per round from the state at its start. A null gana means
                // every controller plays to win, and every other state gets A.
                Buttons?[] botones = Enumerable.Range(0, n).Select(j => estado == "JUGANDO_MINIJUEGO" ? Jugada(e, j, gana == null || gana(j))
                    : estado == "PANTALLA_SELECCION_MINIJUEGO" ? Eleccion(e, j) : Buttons.A).ToArray();
                // A round presses, then releases. Null entries leave that controller untouched in
                // both halves.
                foreach (bool abajo in new[] { true, false })
                {
                    for (int j = 0; j < n; j++) if (botones[j] != null) e.mandos.SetBoton(j, botones[j].Value, abajo);
                    // Stops yielding as soon as 'hasta' holds, even halfway through a round.
                    for (int k = 0; k < 3 && !hasta(); k++) yield return 1;
                }
            }
        }

        /// <summary>
        /// Un toque corto al empezar un segundo de juego, con la parte de milisegundos del tiempo total por debajo de 200
        /// (comparar .Milliseconds lo retrasaba hasta pasarla): la pantalla lo cuenta al momento y una sola vez.
        /// </summary>
        static IEnumerable Toque(Escenario e, int mando, Buttons boton, Func<bool> hecho, string que)
        {
            // Reads the total time of the game's private _gameTime.
            Func<TimeSpan> ahora = () => e.Campo<GameTime>("_gameTime").TotalGameTime;
            while (ahora().Milliseconds > 25) yield return 1;
            TimeSpan inicio = ahora();
            e.mandos.SetBoton(mando, boton, true);
            // Waits for the effect with a limit of 5 passed to Esperar.
            yield return e.Esperar(hecho, que, 5);
            // The effect must appear within 175 ms of game time after the press.
            Ok(ahora().Subtract(inicio).TotalMilliseconds < 175, que + ": al momento");
            e.mandos.SetBoton(mando, boton, false);
            // Waits until the gamepad really reports the button up before the last check.
            yield return e.Esperar(() => GamePad.GetState((PlayerIndex)mando).IsButtonUp(boton), "soltar " + boton, 5);
            // The condition is checked again after release. It compares an exact value, so a
            // second count of the same press would move the value past it and fail.
            Ok(hecho(), que + ": una sola vez");
        }

        /// <summary>Pulsa y suelta hasta que se cumple la condición: con el equipo cargado, el juego puede no ver una pulsación corta.</summary>
        static IEnumerable PulsarHasta(Escenario e, int mando, Buttons boton, Func<bool> hasta, string que)
        {
            for (int i = 0; !hasta(); i++)
            {
                // Allows 151 press-and-release rounds before giving up.
                if (i > 150) throw new TimeoutException("Sin llegar a: " + que + " (" + Foto(e) + ")");
                foreach (bool abajo in new[] { true, false })
                {
                    e.mandos.SetBoton(mando, boton, abajo);
                    for (int k = 0; k < 3 && !hasta(); k++) yield return 1;
                }
            }
        }

        /// <summary>Menú principal → Jugar → modo (0 arcade, 1 competición, 2 entrenamiento) → n jugadores; en arcade, hasta la intro.</summary>
        static IEnumerable Entrar(Escenario e, int modo, int n)
        {
            yield return e.IrAModo(modo);
            yield return e.ElegirPersonajes(n);
            // Only arcade waits here, until the room intro event is showing.
            if (modo == 0) yield return e.Esperar(() => EnMapa(e, "MOSTRAR_EVENTO_CASILLA_ACTUAL") && TipoMapa(e) == "HABITACION", "intro de la habitación");
        }

        /// <summary>
        /// 1. Arcade: intro → día 1 → escenas de las casillas 0 y 1 → la casilla 2 lanza Topos → perdido: una vida menos y el
        /// tablero sigue → se ganan las casillas 3 a 6 → la casilla libre 8 abre la selección de minijuego.
        /// </summary>
        public static IEnumerable ArcadeTableroDia1(Escenario e)
        {
            yield return Entrar(e, 0, 1);
            yield return Guiar(e, 1, () => EnMapa(e, "MOSTRAR_PANTALLA_SELECCION_DIA"));
            // The selected day is zero-based: 0 is day 1.
            Ok(((PantallaSeleccionDia)C(e.Pantalla("pantallaMapa"), "pantallaSeleccionDia")).GetNumDiaSeleccionado() == 0, "cursor en el día 1");
            // Passes every scene with A until square 2 of DIA_1_1 is waiting for A.
            yield return Guiar(e, 1, () => TipoMapa(e) == "DIA_1_1" && CasillaActual(e) == 2 && EnMapa(e, "ESPERAR_JUGADORES_PULSEN_A"));
            // Scene index 4 is the fifth scene.
            Ok((int)C(Casillas(e)[0].GetEventoAntesDeJugar(), "numEscenaActual") == 4, "las 5 escenas de la casilla 0, pasadas con A");
            Ok(Casillas(e)[1].GetEventoAntesDeJugar().EsEscenaActualLaUltimaDelEvento(), "y las de la casilla 1");
            yield return Guiar(e, 1, Es(e, "PANTALLA_INSTRUCCIONES"));
            Ok(e.Campo<object>("minijuegoActual").GetType().Name == "Minijuego_Topos", "la casilla 2 lanza Topos");
            // Every controller plays to lose; in Topos Jugada presses nothing anyway.
            yield return Guiar(e, 1, Es(e, "PANTALLA_MAPA"), j => false);
            Ok(e.Jugador(0).GetNumVidas() == 2, "Topos perdido: 2 vidas");
            // The rest of the board gets 240 seconds.
            yield return Guiar(e, 1, () => CasillaActual(e) == 8 && EnMapa(e, "ESPERAR_JUGADORES_PULSEN_A"), null, 240);
            // Still 2 lives, so the squares up to 8 cost none.
            Ok(e.Jugador(0).GetNumVidas() == 2, "casillas 3 a 6 ganadas");
            yield return Guiar(e, 1, Es(e, "PANTALLA_SELECCION_MINIJUEGO"));
            Ok(Est(e.Pantalla("pantallaMapa")) == "TODOS_JUGADORES_PULSADO_A", "la casilla libre espera la elección");
        }

        /// <summary>
        /// 2. Arcade, fin del día 1 (el camino más corto: el día entero, ganando todo salvo Topos): récord del día, día 2 y Contar
        /// desbloqueados y avisados, y el jugador guardado en su fichero.
        /// </summary>
        public static IEnumerable ArcadeFinDia1(Escenario e)
        {
            yield return ArcadeTableroDia1(e);
            // The whole day may take up to 600 seconds.
            yield return Guiar(e, 1, () => TipoMapa(e) == "DIA_1_2" && EnMapa(e, "MOSTRAR_EVENTO_FIN_MAPA"), null, 600);
            InfoJugador jugador = e.Jugador(0);
            double puntuacion = jugador.GetPuntuacion();
            // At the end-of-map event nothing has been unlocked yet; the unlocks come with the
            // alerts that follow.
            Ok(puntuacion > 0 && jugador.GetNumDiasDesbloqueados() == 0, "día jugado con puntos");
            yield return Guiar(e, 1, () => EnMapa(e, "MOSTRAR_ALERTA_DESBLOQUEADO_DIA"));
            yield return Guiar(e, 1, () => EnMapa(e, "MOSTRAR_ALERTA_DESBLOQUEADO_MINIJUEGO"));
            yield return Guiar(e, 1, () => TipoMapa(e) == "HABITACION");
            Ok(jugador.GetNumDiasDesbloqueados() == 1 && jugador.GetNumMinijuegosDesbloqueados() == 5, "desbloqueados el día 2 y Contar (5)");
            Ok(jugador.GetMaximasPuntuacionesDia(0).GetPuntuacion(0) == puntuacion, "récord del día 1");
            // Reads the whole save file for profile 1 under XDG_DATA_HOME.
            string guardado = System.IO.File.ReadAllText(System.IO.Path.Combine(Environment.GetEnvironmentVariable("XDG_DATA_HOME"), "NeneMinigames Perfil1 data", "Perfil1.sav"));
            // The file must begin with "1|5#", then the string form of the day 1 records, then
            // "|", matching 1 unlocked day and 5 minigames.
            Ok(guardado.StartsWith("1|5#" + jugador.GetMaximasPuntuacionesDia(0) + "|"), "guardado: " + guardado);
        }

        /// <summary>3. En prueba, con el día 2 desbloqueado: elegirlo abre el aviso "sólo el día 1" y se sigue en la selección de día.</summary>
        public static IEnumerable ArcadePruebaSoloDia1(Escenario e)
        {
            yield return Entrar(e, 0, 1);
            yield return Guiar(e, 1, () => EnMapa(e, "MOSTRAR_PANTALLA_SELECCION_DIA"));
            var seleccion = (PantallaSeleccionDia)C(e.Pantalla("pantallaMapa"), "pantallaSeleccionDia");
            // The fact loads the save "1|4", one day unlocked, so the cursor starts on index 1,
            // day 2.
            Ok(e.Jugador(0).GetNumDiasDesbloqueados() == 1 && seleccion.GetNumDiaSeleccionado() == 1, "partida cargada: cursor en el día 2");
            // A on day 2 is pressed until the Guide box shows.
            yield return Guiar(e, 1, () => Guide.IsVisible);
            // Guide's private static field 'cuadro' holds the box; its text is compared with the
            // translation of "AlertaSoloDisponibleDia1", called statically by reflection.
            object cuadro = typeof(Guide).GetField("cuadro", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
            object idioma = typeof(InfoJugador).Assembly.GetType("Nene_Minigames.Idiomas.Idioma");
            Ok((string)C(cuadro, "texto") == (string)((Type)idioma).GetMethod("Traducir").Invoke(null, new object[] { "AlertaSoloDisponibleDia1" }), "aviso: sólo el día 1");
            yield return PulsarHasta(e, 0, Buttons.B, () => !Guide.IsVisible, "aviso cancelado");
            // Waits Escenario.FPS yields before checking that nothing moved on after cancelling.
            yield return Escenario.FPS;
            Ok(EnMapa(e, "MOSTRAR_PANTALLA_SELECCION_DIA") && Est(seleccion) == "SELECCIONANDO_DIA" && TipoMapa(e) == "HABITACION", "sigue en la selección de día");
        }

        /// <summary>
        /// 4. Competición, 2 jugadores: 5 casillas (en prueba, 10 como mucho): 3 del 1 a SeBusca, 2 del 2 a Hamburguesas; un toque corto cuenta al momento → cada casilla
        /// lanza su minijuego a un nivel de 0 a 5 (gana el 1) → el podio final ordena por puntuación total → pantalla de inicio.
        /// </summary>
        public static IEnumerable Competicion(Escenario e)
        {
            yield return Entrar(e, 1, 2);
            yield return e.EsperarEstado("PANTALLA_EDICION_CASILLAS_MAPA");
            var pantalla = (Nene_Minigames.Competicion.PantallaSeleccionCasillas)e.Pantalla("pantallaSeleccionCasillas");
            // Reads the number chosen in the nested control again on every call.
            Func<int> numCasillas = () => (int)C(C(pantalla, "controlObtenerNumCasillas"), "numeroSeleccionado");
            yield return e.Esperar(() => Est(pantalla) == "SELECCIONANDO_NUM_CASILLAS_MAPA", "número de casillas");
            yield return Toque(e, 0, Buttons.DPadDown, () => numCasillas() == 9, "9 casillas");
            // Up is held for Escenario.FPS * 3 / 2 yields; the count must stop at 10.
            e.mandos.SetBoton(0, Buttons.DPadUp, true);
            yield return Escenario.FPS * 3 / 2;
            e.mandos.SetBoton(0, Buttons.DPadUp, false);
            Ok(numCasillas() == 10, "arriba sostenido: en prueba, como mucho 10");
            yield return PulsarHasta(e, 0, Buttons.DPadDown, () => numCasillas() == 5, "5 casillas");
            yield return PulsarHasta(e, 0, Buttons.A, () => Est(pantalla) == "SELECCIONANDO_TIPO_CASILLAS", "reparto");
            // Index of the minigame selected by hand j.
            Func<int, int> minijuegoMano = j => (int)C(Elem(pantalla, "manos", j), "numMinijuegoSeleccionado");
            // Left from the first minigame wraps to index 4.
            yield return Toque(e, 0, Buttons.DPadLeft, () => minijuegoMano(0) == 4, "izquierda desde el primero: en prueba, el quinto");
            yield return PulsarHasta(e, 0, Buttons.DPadUp, () => pantalla.GetNumCasillasMinijuego(4) == 3, "3 casillas del 1 a SeBusca");
            yield return Toque(e, 1, Buttons.DPadRight, () => minijuegoMano(1) == 1, "derecha");
            // Player 2's hand moves right from 1 to 3.
            yield return PulsarHasta(e, 1, Buttons.DPadRight, () => minijuegoMano(1) == 3, "mano del 2 en Hamburguesas");
            yield return PulsarHasta(e, 1, Buttons.DPadUp, () => pantalla.GetNumCasillasMinijuego(3) == 2, "las 2 casillas que quedan, del 2 a Hamburguesas");
            // One tap down, then one tap up, each must change the count by exactly one.
            yield return Toque(e, 1, Buttons.DPadDown, () => pantalla.GetNumCasillasMinijuego(3) == 1, "abajo");
            yield return Toque(e, 1, Buttons.DPadUp, () => pantalla.GetNumCasillasMinijuego(3) == 2, "arriba");
            yield return Guiar(e, 2, Es(e, "PANTALLA_MAPA"));
            // Takes the types of the first 7 squares: the 5 chosen plus 2 more.
            Casilla.TipoCasilla[] tipos = Casillas(e).Take(7).Select(c => c.GetTipoCasilla()).ToArray();
            Ok(TipoMapa(e) == "MAPA_MODO_COMPETICION" && (int)C(Mapa(e), "numCasillasMapaActual") == 7, "tablero de 5 + 2 casillas");
            Ok(tipos.Count(t => t == Casilla.TipoCasilla.MINIJUEGO_SE_BUSCA) == 3 && tipos.Count(t => t == Casilla.TipoCasilla.MINIJUEGO_HAMBURGUESAS) == 2, "minijuegos repartidos");
            for (int jugados = 0; jugados < 5; jugados++)
            {
                // Only player 0 plays to win.
                yield return Guiar(e, 2, Es(e, "PANTALLA_INSTRUCCIONES"), j => j == 0);
                var tipo = e.Campo<InfoMinijuegos>("infoMinijuegos").GetUltimoMinijuegoJugado();
                float nivel = InfoMinijuegos.GetNivelDificultad(tipo);
                // The square's type must equal MINIJUEGO_TOPOS plus the minigame's number, and the
                // level must be a whole number from 0 to 5.
                Ok((int)tipos[CasillaActual(e)] == (int)Casilla.TipoCasilla.MINIJUEGO_TOPOS + InfoMinijuegos.TipoMinijuegoToInt(tipo) && nivel >= 0 && nivel <= 5 && nivel == (int)nivel, tipo + " al nivel " + nivel);
                yield return Guiar(e, 2, Es(e, "PANTALLA_MAPA"), j => j == 0);
            }
            yield return Guiar(e, 2, Es(e, "PANTALLA_MOSTRAR_PODIO_MODO_COMPETICION"));
            int[] puestos = e.Campo<InfoJugadores>("infoJugadores").GetPosicionJugadoresEnUltimoMinijuegoJugado();
            Ok(e.Jugador(0).GetPuntuacion() > 0 && e.Jugador(1).GetPuntuacion() == 0, "el 1 lo gana todo; el 2, nada");
            // The last increment equals the whole score, so the podium ranks by total; player 0 is
            // first and player 1 is not.
            Ok(e.Jugador(0).GetInfoUltimoMinijuegoJugado().GetIncrementoPuntuacion() == e.Jugador(0).GetPuntuacion() && puestos[0] == 0 && puestos[1] != 0, "podio por puntuación total");
            yield return Guiar(e, 2, Es(e, "PANTALLA_INICIO"));
        }

        /// <summary>5. Entrenamiento: Hamburguesas al nivel 2 → instrucciones → se juega al nivel 2 → resultados → podio → selección.</summary>
        public static IEnumerable Entrenamiento(Escenario e)
        {
            yield return Entrar(e, 2, 1);
            yield return e.EsperarEstado("PANTALLA_SELECCION_MINIJUEGO");
            var seleccion = (Nene_Minigames.SeleccionMinijuego.PantallaSeleccionMinijuego)e.Pantalla("pantallaSeleccionMinijuego");
            yield return PulsarHasta(e, 0, Buttons.DPadRight, () => seleccion.GetMinijuegoSeleccionado() == InfoMinijuegos.TipoMinijuego.HAMBURGUESAS, "Hamburguesas");
            // DPadUp raises the level until it is 2.
            yield return PulsarHasta(e, 0, Buttons.DPadUp, () => seleccion.GetNivelDificultadMinijuegoSeleccionado() == 2, "nivel 2");
            yield return PulsarHasta(e, 0, Buttons.A, Es(e, "PANTALLA_INSTRUCCIONES"), "instrucciones");
            yield return Guiar(e, 1, Es(e, "JUGANDO_MINIJUEGO"));
            object minijuego = e.Campo<object>("minijuegoActual");
            // The individual game's nivelDificultad field, a float, must be exactly 2.
            Ok(minijuego.GetType().Name == "Minijuego_Hamburguesas" && (float)C(Elem(minijuego, "minijuegosIndividuales", 0), "nivelDificultad") == 2, "se juega lo elegido, al nivel 2");
            yield return Guiar(e, 1, Es(e, "PANTALLA_MOSTRAR_RESULTADOS_MINIJUEGO"));
            Ok(e.Jugador(0).GetInfoUltimoMinijuegoJugado().GetMinijuegoSuperado(), "hamburguesa completa");
            yield return Guiar(e, 1, Es(e, "PANTALLA_MOSTRAR_PODIO"));
            yield return Guiar(e, 1, Es(e, "PANTALLA_SELECCION_MINIJUEGO"));
            // After the podium, the selection must still point at Hamburguesas.
            Ok(seleccion.GetMinijuegoSeleccionado() == InfoMinijuegos.TipoMinijuego.HAMBURGUESAS, "la selección vuelve al último jugado");
        }

        /// <summary>6. Arcade, 2 jugadores: una escena espera la A de los dos; los dos pierden Topos; en Trileros sólo falla el 2.</summary>
        public static IEnumerable ArcadeDosJugadores(Escenario e)
        {
            yield return Entrar(e, 0, 2);
            // The intro event is captured before any press so that its scene index can be read
            // later.
            object intro = C(e.Pantalla("pantallaMapa"), "eventoActual");
            // Keeps the array reference; the lambda below reads its entries as they change.
            bool[] pulsado = (bool[])C(C(e.Pantalla("pantallaMapa"), "botonMultipleA"), "haSidoPulsadoBotonPorJugador");
            yield return PulsarHasta(e, 0, Buttons.A, () => pulsado[0], "A del jugador 1");
            // Waits Escenario.FPS yields so a wrongly passed scene would have time to show.
            yield return Escenario.FPS;
            Ok((int)C(intro, "numEscenaActual") == 0, "con A sólo del jugador 1 la escena no pasa");
            yield return PulsarHasta(e, 1, Buttons.A, () => (int)C(intro, "numEscenaActual") == 1, "con A de los dos pasa");
            // Both players play to lose until square 3.
            yield return Guiar(e, 2, () => TipoMapa(e) == "DIA_1_1" && CasillaActual(e) == 3, j => false);
            Ok(e.Jugador(0).GetNumVidas() == 2 && e.Jugador(1).GetNumVidas() == 2, "Topos perdido por los dos");
            yield return Guiar(e, 2, Es(e, "JUGANDO_MINIJUEGO"));
            // Only player 0 wins this minigame, so only player 1 loses a life.
            yield return Guiar(e, 2, Es(e, "PANTALLA_MAPA"), j => j == 0);
            Ok(e.Jugador(0).GetNumVidas() == 2 && e.Jugador(1).GetNumVidas() == 1, "cada uno pierde sus vidas");
        }

        /// <summary>El tablero del día 3 (juego completo, día 3 desbloqueado) da a la casilla 8 sus ocho escenas en orden.</summary>
        public static IEnumerable Dia3Casilla8(Escenario e)
        {
            // Trial mode is set to false for this run.
            Guide.SimulateTrialMode = false;
            yield return Entrar(e, 0, 1);
            yield return Guiar(e, 1, () => TipoMapa(e) == "DIA_3_1");
            Array escenas = (Array)C(Casillas(e)[8].GetEventoAntesDeJugar(), "escenas");
            // For each scene, joins the texts of its textosDialogo array and trims the result.
            string[] textos = escenas.Cast<object>().Select(s => string.Concat(((Array)C(s, "textosDialogo")).Cast<RenteRa.objetosDibujables.Texto>().Select(t => t.GetTexto())).Trim()).ToArray();
            // Expects "d03_c08_00" to "d03_c08_07", in order.
            Ok(textos.SequenceEqual(Enumerable.Range(0, 8).Select(i => "d03_c08_0" + i)), "escenas: " + string.Join(" ", textos));
        }

        /// <summary>
        /// Each fact runs a scenario named "ModosJuegoTests.&lt;method&gt;", with null or a folder
        /// from Escenario.CarpetaConPartida and, for some, a third number.
        /// </summary>
        [Fact] public void ArcadeTableroDelDia1() { Escenario.Ejecutar("ModosJuegoTests.ArcadeTableroDia1", null, 400); }
        [Fact] public void ArcadeFinDelDia1() { Escenario.Ejecutar("ModosJuegoTests.ArcadeFinDia1", null, 900); }
        /// <summary>
        /// "1|4" follows the save layout of "1|5" above: one day and four minigames unlocked.
        /// </summary>
        [Fact] public void ArcadeEnPruebaSoloElDia1() { Escenario.Ejecutar("ModosJuegoTests.ArcadePruebaSoloDia1", Escenario.CarpetaConPartida("1|4")); }
        [Fact] public void CompeticionHastaElPodioFinal() { Escenario.Ejecutar("ModosJuegoTests.Competicion", null, 300); }
        [Fact] public void EntrenamientoAlNivelElegido() { Escenario.Ejecutar("ModosJuegoTests.Entrenamiento"); }
        [Fact] public void ArcadeDosJugadoresVidasPropias() { Escenario.Ejecutar("ModosJuegoTests.ArcadeDosJugadores"); }
        /// <summary>
        /// "2|5" unlocks two days, so day 3 can be chosen.
        /// </summary>
        [Fact] public void Dia3Casilla8ConOchoEscenas() { Escenario.Ejecutar("ModosJuegoTests.Dia3Casilla8", Escenario.CarpetaConPartida("2|5")); }

        /// <summary>Dos empatados en cabeza comparten el puesto 0 y el siguiente queda en el 2; quien no gana nada no tiene puesto.</summary>
        [Fact]
        public void PuestosConEmpateSaltanElPuestoSiguiente()
        {
            InfoJugadores jugadores = new InfoJugadores();
            double[] ganancias = { 500, 500, 300, 0 };
            // The internal Add of SignedInGamerCollection is reached by reflection to sign in each
            // player index.
            MethodInfo iniciarSesion = typeof(SignedInGamerCollection).GetMethod("Add", BindingFlags.NonPublic | BindingFlags.Instance);
            for (int i = 0; i < ganancias.Length; i++)
            {
                iniciarSesion.Invoke(Gamer.SignedInGamers, new object[] { jugadores.GetInfoJugador(i).GetPlayerIndex() });
                // Each player is marked as user-controlled and its last result is reset with its
                // own gain.
                jugadores.GetInfoJugador(i).SetControladoPorUsr(true);
                jugadores.GetInfoJugador(i).GetInfoUltimoMinijuegoJugado().Reset(true, "", "", ganancias[i]);
            }
            jugadores.ActualizarPosicionesJugadoresEnUltimoMinijuegoJugado();
            // The two players on 500 share place 0, the one on 300 gets 2, and the one on 0 gets
            // int.MaxValue.
            Assert.Equal(new[] { 0, 0, 2, int.MaxValue }, jugadores.GetPosicionJugadoresEnUltimoMinijuegoJugado());
        }
    }
}
