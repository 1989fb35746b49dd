/*
 * Builds and drives the horizontal board of tiles for one map type, and places the players' nenes
 * and eight secondary characters over the tile the board is centred on. The constructor creates
 * every drawable once. Reset reuses them for a given TipoMapa: it builds the tiles, centres the
 * board, lays out the characters and decides who is visible. The public methods then read or
 * change two shared values: numCasillaActual, which CentrarTablero sets, and estado, a state value
 * that the state-changing methods switch and GetMapaParadoSobreCasilla reports.
 * ActualizarEstadoPersonajesSecundarios turns the pair (map type, current tile) into character
 * visibility, characters anchored to tiles, medals and, on one map, randomly chosen tile types
 * ahead.
 */
#region Using directives

using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Storage;


using RenteRa;
using RenteRa.objetosDibujables;
using Nene_Minigames.Configuracion;


#endregion

namespace Nene_Minigames.Mapa
{
    public partial class Mapa : ObjetoDibujable
    {
        /// <summary>
        /// Horizontal spacing in pixels between neighbouring tiles: CentrarTablero puts tile i at
        /// 547 + (i - current) * 185, and the scroll offset is clamped to this width.
        /// </summary>
        private const int ANCHO_CASILLA = 185;
        private InfoJugadores infoJugadores = null;
        private InfoMinijuegos infoMinijuegos = null;

        private TipoMapa tipoMapa = TipoMapa.HABITACION;
        /// <summary>
        /// Reset holds CARGANDO while it rebuilds and leaves PARAR_SOBRE_CASILLA when done; the
        /// other public methods move it on from there.
        /// </summary>
        private Estado estado = Estado.CARGANDO;
        /// <summary>
        /// One pool of tiles reused by every map; only the first numCasillasMapaActualConFondo are
        /// positioned or tinted, and numCasillasMapaActual marks where play ends.
        /// </summary>
        private Casilla[] casillas = null;
        private int numCasillasMapaActual = 0;
        private int numCasillasMapaActualConFondo = 0;

        /// <summary>
        /// One nene per possible player index, so nenes[i] always stands for InfoJugadores player
        /// i, whether or not a user controls it.
        /// </summary>
        private Nene[] nenes = null;

        private PersonajeSecundario nini = null;
        private PersonajeSecundario pupas = null;
        private PersonajeSecundario nina = null;
        private PersonajeSecundario catalejos = null;
        private PersonajeSecundario risas = null;
        private PersonajeSecundario abuelo = null;
        private PersonajeSecundario tendero = null;
        private PersonajeSecundario chucho = null;

        /// <summary>
        /// The same eight objects as the named fields, gathered so they can be handled in a single
        /// loop.
        /// </summary>
        private PersonajeSecundario[] personajesSecundarios = null;

        // Indica cual es el estado y las características actual del tablero
        private int numCasillaActual = 0;
        private int desplazamientoXCasillaActual = 0;
        private TimeSpan ultimoInstante = TimeSpan.Zero;

        /// <summary>
        /// Reset sets this to null, and GetEventoFinalMapa returns it unchanged.
        /// </summary>
        private Evento eventoFinalMapa = null;

        /// <summary>
        /// The tile array always has 55 entries, and each tile is built knowing its own index; all
        /// objects made here are kept and reused by every later Reset.
        /// </summary>
        public Mapa(ContentManager content, MotorGrafico2D motorGrafico2D, InfoJugadores infoJugadores, InfoMinijuegos infoMinijuegos, int numCasillas)
        {
            this.infoJugadores = infoJugadores;
            this.infoMinijuegos = infoMinijuegos;

            // Creo objetos.
            casillas = new Casilla[55];
            for (int i = 0; i < casillas.Length; i++) casillas[i] = new Casilla(motorGrafico2D, i);

            nenes = new Nene[InfoJugadores.NUM_MAX_JUGADORES];
            for (int i = 0; i < nenes.Length; i++) nenes[i] = new Nene(motorGrafico2D);

            nini = new PersonajeSecundario(motorGrafico2D, PersonajeSecundario.TipoPersonaje.NINI);
            abuelo = new PersonajeSecundario(motorGrafico2D, PersonajeSecundario.TipoPersonaje.ABUELO);
            tendero = new PersonajeSecundario(motorGrafico2D, PersonajeSecundario.TipoPersonaje.TENDERO);
            chucho = new PersonajeSecundario(motorGrafico2D, PersonajeSecundario.TipoPersonaje.CHUCHO);
            pupas = new PersonajeSecundario(motorGrafico2D, PersonajeSecundario.TipoPersonaje.PUPAS);
            nina = new PersonajeSecundario(motorGrafico2D, PersonajeSecundario.TipoPersonaje.NINA);
            catalejos = new PersonajeSecundario(motorGrafico2D, PersonajeSecundario.TipoPersonaje.CATALEJOS);
            risas = new PersonajeSecundario(motorGrafico2D, PersonajeSecundario.TipoPersonaje.RISAS);

            personajesSecundarios = new PersonajeSecundario[8];
            personajesSecundarios[0] = nini;
            personajesSecundarios[1] = abuelo;
            personajesSecundarios[2] = tendero;
            personajesSecundarios[3] = chucho;
            personajesSecundarios[4] = nina;
            personajesSecundarios[5] = risas;
            personajesSecundarios[6] = pupas;
            personajesSecundarios[7] = catalejos;
        }

        /// <summary>
        /// Order matters: every tile is reset before the map builder runs, the board is centred
        /// after it, and characters are positioned before visibility is decided, because
        /// ActualizarEstadoPersonajesSecundarios reads the numCasillaActual that CentrarTablero
        /// sets.
        /// </summary>
        public void Reset(Juego juego, MotorGrafico2D motorGrafico2D, TipoMapa tipoMapa)
        {
            estado = Estado.CARGANDO;

            this.tipoMapa = tipoMapa;
            // All 55 tiles are reset, not only those the previous map used.
            for (int i = 0; i < casillas.Length; i++) casillas[i].Reset(i);
            eventoFinalMapa = null;

            // Passed to CentrarTablero as the starting tile index, not as a pixel offset: DIA_2_3
            // starts on tile 2, every other map on tile 0.
            int desplazamiento = 0;

            switch (this.tipoMapa)
            {
                case TipoMapa.MAPA_MODO_COMPETICION: CrearMapaModoCompeticion(motorGrafico2D, juego.GetPantallaSeleccionCasillas()); break;
                case TipoMapa.HABITACION: CrearMapaTipoHabitacion(motorGrafico2D); break;

                case TipoMapa.DIA_1_1: CrearMapaTipoDia1_1(motorGrafico2D); break;
                case TipoMapa.DIA_1_2: CrearMapaTipoDia1_2(motorGrafico2D); break;

                case TipoMapa.DIA_2_1: CrearMapaTipoDia2_1(motorGrafico2D); break;
                case TipoMapa.DIA_2_2: CrearMapaTipoDia2_2(motorGrafico2D); break;
                case TipoMapa.DIA_2_3: CrearMapaTipoDia2_3(motorGrafico2D); desplazamiento = 2; break;

                case TipoMapa.DIA_3_1: CrearMapaTipoDia3_1(motorGrafico2D); break;
                case TipoMapa.DIA_3_2: CrearMapaTipoDia3_2(motorGrafico2D); break;

                case TipoMapa.DIA_4_1: CrearMapaTipoDia4_1(motorGrafico2D); break;

                case TipoMapa.DIA_5_1: CrearMapaTipoDia5_1(motorGrafico2D); break;

                case TipoMapa.DIA_6_1: CrearMapaTipoDia6_1(motorGrafico2D); break;

                case TipoMapa.DIA_7_1: CrearMapaTipoDia7_1(motorGrafico2D); break;
                case TipoMapa.DIA_7_2: CrearMapaTipoDia7_2(motorGrafico2D); break;
                case TipoMapa.DIA_7_3: CrearMapaTipoDia7_3(motorGrafico2D); break;
                case TipoMapa.DIA_7_4: CrearMapaTipoDia7_4(motorGrafico2D); break;
            }

            CentrarTablero(desplazamiento, 0);

            // Con esto es que voy a indicar que personajes van a aparecer sobre la casilla.
            int numJugadoresControladosPorUsr = infoJugadores.GetNumJugadoresControladosPorUsrs();
            // One slot per user-controlled player; the layout depends only on how many there are,
            // not on which player indices they have.
            Vector2[] posPersonajesSobreCasilla = new Vector2[numJugadoresControladosPorUsr];
            float[] escalaPersonajesSobreCasilla = new float[numJugadoresControladosPorUsr];

            // Two or more players alternate between a front row (y 220, scale 1) and a slightly
            // raised, smaller back row (y 200, scale 0.9).
            switch (numJugadoresControladosPorUsr)
            {
                case 1:
                    posPersonajesSobreCasilla[0] = new Vector2(660, 208);
                    escalaPersonajesSobreCasilla[0] = 1f;
                    break;

                case 2:
                    posPersonajesSobreCasilla[0] = new Vector2(645, 220);
                    escalaPersonajesSobreCasilla[0] = 1f;

                    posPersonajesSobreCasilla[1] = new Vector2(710, 200);
                    escalaPersonajesSobreCasilla[1] = 0.9f;
                    break;

                case 3:
                case 4:
                    for (int i = 0; i < posPersonajesSobreCasilla.Length; i++)
                    {
                        // Worked values for four players: i=0 gives (582, 220); i=1 gives (642,
                        // 200) at 0.9; i=2 gives (694, 220); i=3 gives (754, 200) at 0.9. With
                        // three players only the first three are filled.
                        posPersonajesSobreCasilla[i] = new Vector2(582 + i * 56 + 4 * (i % 2), 220 - 20 * (i % 2));
                        escalaPersonajesSobreCasilla[i] = 1f - 0.1f * (i % 2);
                    }
                    break;
            }

            // Estos son los nenes.
            for (int i = 0; i < nenes.Length; i++) nenes[i].SetVisible(false);

            int indiceNeneControladoPorUsr = 0;
            for (int i = 0; i < nenes.Length; i++)
            {
                if (infoJugadores.GetInfoJugador(i).GetControladoPorUsr())
                {
                    // The slot index advances only for players controlled by a user, so the
                    // visible nenes take consecutive slots whatever their player index is.
                    nenes[i].Reset(infoJugadores.GetInfoJugador(i), posPersonajesSobreCasilla[indiceNeneControladoPorUsr], escalaPersonajesSobreCasilla[indiceNeneControladoPorUsr]);
                    nenes[i].SetVisible(true);
                    // Medals are cleared on every visible nene, so a medal handed out on an
                    // earlier map does not carry over.
                    nenes[i].SetMedalla(PersonajeSecundario.TipoMedalla.NULL, Vector2.Zero);

                    indiceNeneControladoPorUsr++;
                }
                else
                {
                    nenes[i].SetVisible(false);
                }
            }

            // Nini, abuelo, tendero and chucho are placed to the right of the last player slot,
            // the others to the left of the first. With one player (last X 660), nini goes to 710,
            // abuelo to 760, tendero to 755 and chucho to 735 on y 273.
            nini.Reset(new Vector2(posPersonajesSobreCasilla[posPersonajesSobreCasilla.Length - 1].X + 50, 200), 0.9f);
            nini.SetEstado(PersonajeSecundario.Estado.QUIETO);
            nini.SetMedalla(PersonajeSecundario.TipoMedalla.NULL, Vector2.Zero);

            // Left-hand characters with one player (first X 660): pupas at 595, nina at 545,
            // catalejos at 483, risas at 430.
            pupas.Reset(new Vector2(posPersonajesSobreCasilla[0].X - 65, 220), 1f);
            pupas.SetEstado(PersonajeSecundario.Estado.QUIETO);

            nina.Reset(new Vector2(posPersonajesSobreCasilla[0].X - 115, 200), 0.9f);
            nina.SetEstado(PersonajeSecundario.Estado.QUIETO);

            catalejos.Reset(new Vector2(posPersonajesSobreCasilla[0].X - 177, 220), 1f);
            catalejos.SetEstado(PersonajeSecundario.Estado.QUIETO);

            risas.Reset(new Vector2(posPersonajesSobreCasilla[0].X - 230, 200), 0.9f);
            risas.SetEstado(PersonajeSecundario.Estado.QUIETO);

            abuelo.Reset(new Vector2(posPersonajesSobreCasilla[posPersonajesSobreCasilla.Length - 1].X + 100, 181), 1f);
            nini.SetEstado(PersonajeSecundario.Estado.QUIETO);

            tendero.Reset(new Vector2(posPersonajesSobreCasilla[posPersonajesSobreCasilla.Length - 1].X + 95, 181), 1f);
            nini.SetEstado(PersonajeSecundario.Estado.QUIETO);

            chucho.Reset(new Vector2(posPersonajesSobreCasilla[posPersonajesSobreCasilla.Length - 1].X + 75, 273), 1f);
            chucho.SetEstado(PersonajeSecundario.Estado.QUIETO);

            // Hidden first; the call below then gives each one its visibility for this map and its
            // starting tile.
            for (int i = 0; i < personajesSecundarios.Length; i++) personajesSecundarios[i].SetVisible(false);

            this.ActualizarEstadoPersonajesSecundarios();

            // This is PARAR_SOBRE_CASILLA, not PARADO_SOBRE_CASILLA, so GetMapaParadoSobreCasilla
            // still returns false right after Reset.
            estado = Estado.PARAR_SOBRE_CASILLA;
        }

        public Evento GetEventoFinalMapa()
        {
            return eventoFinalMapa;
        }

        /// <summary>
        /// Plays the life-lost animation on every user-controlled nene whose last minigame was not
        /// passed. On a NO_JUGABLE tile nothing is checked. If nobody lost, estado is left as it
        /// was, so callers cannot rely on a wait state after this call.
        /// </summary>
        public void MostrarAngelitosNenesHanPerdidoVida()
        {
            bool angelitoPintado = false;
            if (casillas[numCasillaActual].GetTipoCasilla() != Casilla.TipoCasilla.NO_JUGABLE)
            {
                for (int i = 0; i < InfoJugadores.NUM_MAX_JUGADORES; i++)
                {
                    if (infoJugadores.GetInfoJugador(i).GetControladoPorUsr())
                    {
                        if (!infoJugadores.GetInfoJugador(i).GetInfoUltimoMinijuegoJugado().GetMinijuegoSuperado())
                        {
                            nenes[i].SetEstado(PersonajeSecundario.Estado.PIERDE_VIDA);
                            angelitoPintado = true;
                        }
                    }
                }
            }

            if (angelitoPintado) estado = Estado.ESPERAR_DESAPAREZCAN_ANGELITOS;
        }

        /// <summary>
        /// Only plays the drum roll and switches estado; numCasillaActual is not changed here.
        /// </summary>
        public void AvanzarCasilla(MotorGrafico2D motorGrafico2D)
        {
            GestorMusica.ReproducirSonido(GestorMusica.TipoSonido.REDOBLE_TAMBORES, 0.8f, 0f, 0f);
            estado = Estado.PASAR_ESTADO_AVANZANDO_CASILLA;
        }

        /// <summary>
        /// Only tiles that have a background are tinted, so tiles beyond
        /// numCasillasMapaActualConFondo keep their colour.
        /// </summary>
        public void SetModulacionFondoMapa(Color modulacionColor)
        {
            for (int i = 0; i < numCasillasMapaActualConFondo; i++) casillas[i].SetModulacionFondoCasilla(modulacionColor);
        }

        /// <summary>
        /// Marks the current tile with the minigame InfoMinijuegos reports as last played, whatever
        /// the players' results. A NO_JUGABLE tile is never changed.
        /// </summary>
        public void PintarMinijuegoGanado(MotorGrafico2D motorGrafico2D, Color modulacionColorCasilla)
        {
            if (casillas[numCasillaActual].GetTipoCasilla() != Casilla.TipoCasilla.NO_JUGABLE)
            {
                // A minigame not in the switch leaves the tile as JUGABLE, though it is still
                // tinted. SE_BUSCA maps to JUGADO_CARAS.
                Casilla.TipoCasilla tipoCasilla = Casilla.TipoCasilla.JUGABLE;

                switch (infoMinijuegos.GetUltimoMinijuegoJugado())
                {
                    case InfoMinijuegos.TipoMinijuego.TOPOS: tipoCasilla = Casilla.TipoCasilla.JUGADO_TOPOS; break;
                    case InfoMinijuegos.TipoMinijuego.TRILEROS: tipoCasilla = Casilla.TipoCasilla.JUGADO_TRILEROS; break;
                    case InfoMinijuegos.TipoMinijuego.DUELO: tipoCasilla = Casilla.TipoCasilla.JUGADO_DUELO; break;
                    case InfoMinijuegos.TipoMinijuego.HAMBURGUESAS: tipoCasilla = Casilla.TipoCasilla.JUGADO_HAMBURGUESAS; break;
                    case InfoMinijuegos.TipoMinijuego.SE_BUSCA: tipoCasilla = Casilla.TipoCasilla.JUGADO_CARAS; break;
                    case InfoMinijuegos.TipoMinijuego.PEONZA: tipoCasilla = Casilla.TipoCasilla.JUGADO_PEONZA; break;
                    case InfoMinijuegos.TipoMinijuego.CONTAR: tipoCasilla = Casilla.TipoCasilla.JUGADO_CONTAR; break;
                    case InfoMinijuegos.TipoMinijuego.PAJARITOS: tipoCasilla = Casilla.TipoCasilla.JUGADO_PAJARITOS; break;
                    case InfoMinijuegos.TipoMinijuego.CALLEJERO: tipoCasilla = Casilla.TipoCasilla.JUGADO_CALLEJERO; break;
                    case InfoMinijuegos.TipoMinijuego.HINCHAR_GLOBOS: tipoCasilla = Casilla.TipoCasilla.JUGADO_HINCHAR_GLOBOS; break;
                }

                casillas[numCasillaActual].SetTipoCasilla(tipoCasilla);
                casillas[numCasillaActual].SetModulacionColorSuelo(modulacionColorCasilla);
            }
        }

        /// <summary>
        /// True only in PARADO_SOBRE_CASILLA; every other state, including PARAR_SOBRE_CASILLA,
        /// returns false.
        /// </summary>
        public bool GetMapaParadoSobreCasilla()
        {
            return (estado == Estado.PARADO_SOBRE_CASILLA);
        }

        public Casilla GetCasillaActual()
        {
            return casillas[numCasillaActual];
        }

        /// <summary>
        /// True once the current tile is the last one of the map: with 20 tiles, index 19 gives 20
        /// &gt;= 20 (true) and index 18 gives false.
        /// </summary>
        public bool GetSeHaTerminadoMapa()
        {
            return (numCasillaActual + 1 >= numCasillasMapaActual);
        }

        public TipoMapa GetTipoMapa()
        {
            return tipoMapa;
        }

        /// <summary>
        /// Also records numCasillaActual, which the other methods read. The pixel offset is clamped
        /// to 0..185, so -10 becomes 0 and 300 becomes 185. The current tile is drawn at 547 minus
        /// the offset, at y 270.
        /// </summary>
        public void CentrarTablero(int numCasillaActual, int desplazamientoX)
        {
            this.numCasillaActual = numCasillaActual;
            desplazamientoX = Math.Max(desplazamientoX, 0);
            desplazamientoX = Math.Min(desplazamientoX, ANCHO_CASILLA);

            int x = 547; // Esto es el suelo de donde se pone el jugador en el medio (inicial de la casilla)

            casillas[numCasillaActual].SetPosicion(new Vector2(x - desplazamientoX, 270));
            // At most seven neighbours on each side are moved; tiles further away keep their old
            // position. Example: current 3, offset 40 puts tile 3 at 507, tile 0 at -48 and tile
            // 10 at 1802. The left side stops at index 0 and the right side at
            // numCasillasMapaActualConFondo.
            for (int i = 1; i <= 7; i++)
            {
                if (numCasillaActual - i >= 0)
                    casillas[numCasillaActual - i].SetPosicion(new Vector2(x - i * ANCHO_CASILLA - desplazamientoX, 270));

                if (numCasillaActual + i < numCasillasMapaActualConFondo)
                    casillas[numCasillaActual + i].SetPosicion(new Vector2(x + i * ANCHO_CASILLA - desplazamientoX, 270));
            }
        }

        /// <summary>
        /// Sets every secondary character's visibility from scratch on each call, using only
        /// tipoMapa and numCasillaActual. It also sets or clears characters drawn as part of
        /// specific tiles, and on DIA_6_1 picks the type of the next tile. Anchors are often set on
        /// tiles ahead of the current one, so they are already in place when the board scrolls to
        /// them.
        /// </summary>
        public void ActualizarEstadoPersonajesSecundarios()
        {
            // Los jugadores se actualizan al principio.
            for (int i = 0; i < nenes.Length; i++) nenes[i].SetVisible(infoJugadores.GetInfoJugador(i).GetControladoPorUsr());

            if (tipoMapa == TipoMapa.MAPA_MODO_COMPETICION)
            {
                // Competition mode shows a fixed cast and returns early, so none of the per-day
                // tile anchoring below runs.
                chucho.SetVisible(true);

                nini.SetVisible(true);
                pupas.SetVisible(true);
                nina.SetVisible(true);
                catalejos.SetVisible(true);
                risas.SetVisible(true);

                abuelo.SetVisible(false);
                tendero.SetVisible(false);
                return;
            }
            else if ((tipoMapa == TipoMapa.DIA_1_1) || (tipoMapa == TipoMapa.DIA_2_1) || (tipoMapa == TipoMapa.DIA_2_2) || (tipoMapa == TipoMapa.DIA_2_3) ||
                (tipoMapa == TipoMapa.DIA_3_1) || (tipoMapa == TipoMapa.DIA_4_1) || (tipoMapa == TipoMapa.DIA_5_1) ||
                ((tipoMapa == TipoMapa.DIA_6_1) && (numCasillaActual < 8)) || ((tipoMapa == TipoMapa.DIA_7_3) && (numCasillaActual < 6)) ||
                (tipoMapa == TipoMapa.DIA_7_4))
            {
                // Nini is shown on the listed days; on DIA_6_1 only before tile 8 and on DIA_7_3
                // only before tile 6, so nini disappears past those tiles. On DIA_5_1 tile 1 nini
                // is given the gold medal.
                if (tipoMapa == TipoMapa.DIA_5_1 && numCasillaActual == 1)
                {
                    nini.SetMedalla(PersonajeSecundario.TipoMedalla.ORO, new Vector2(30, 59));
                }

                if (tipoMapa == TipoMapa.DIA_6_1 && numCasillaActual == 8) casillas[8].SetPersonajeAncladoCasilla(Casilla.Personaje.NULL, Vector2.Zero, SpriteEffects.None, 1.0f);

                nini.SetVisible(true);
            }
            else nini.SetVisible(false);

            // On DIA_3_1 from tile 17 on, the free abuelo is shown and the figure anchored to tile
            // 17 is hidden.
            if ((tipoMapa == TipoMapa.DIA_3_1) && (numCasillaActual > 16))
            {
                casillas[17].OcultarPersonajeAncladoCasilla();
                abuelo.SetVisible(true);
            }
            else abuelo.SetVisible(false);

            // On DIA_4_1 tendero is free on tiles 16 to 20. On tile 20 he is hidden and drawn
            // flipped as an anchor on tile 21 instead.
            if ((tipoMapa == TipoMapa.DIA_4_1) && (numCasillaActual > 15) && (numCasillaActual < 21))
            {
                casillas[16].OcultarPersonajeAncladoCasilla();
                tendero.SetVisible(true);

                if (numCasillaActual == 20)
                {
                    casillas[21].SetPersonajeAncladoCasilla(Casilla.Personaje.TENDERO, new Vector2(-55, 14), SpriteEffects.FlipHorizontally, 0.9f);
                    tendero.SetVisible(false);
                }
            }
            else
            {
                // On DIA_5_1, tile 26 clears its anchor and shows the free tendero. Tile 27
                // anchors a flipped tendero, while the free one is hidden by the branch above.
                if (tipoMapa == TipoMapa.DIA_5_1 && numCasillaActual == 26)
                {
                    casillas[26].SetPersonajeAncladoCasilla(Casilla.Personaje.NULL, new Vector2(133, 14), SpriteEffects.FlipHorizontally, 0.9f);
                    tendero.SetVisible(true);
                }
                else tendero.SetVisible(false);

                if (tipoMapa == TipoMapa.DIA_5_1 && numCasillaActual == 27)
                {
                    casillas[27].SetPersonajeAncladoCasilla(Casilla.Personaje.TENDERO, new Vector2(133, 14), SpriteEffects.FlipHorizontally, 0.9f);
                }
            }

            // Chucho follows from tile 1 on DIA_6_1 and DIA_7_3, and on all of DIA_7_4; reaching
            // tile 1 clears that tile's anchored figure.
            if (((tipoMapa == TipoMapa.DIA_6_1 && numCasillaActual > 0) || (tipoMapa == TipoMapa.DIA_7_3 && numCasillaActual > 0) || (tipoMapa == TipoMapa.DIA_7_4)))
            {
                if (numCasillaActual == 1) casillas[1].SetPersonajeAncladoCasilla(Casilla.Personaje.NULL, Vector2.Zero, SpriteEffects.None, 1.0f);

                chucho.SetVisible(true);
            }
            else
            {
                chucho.SetVisible(false);
            }

            // Pupas appears on DIA_5_1 from tile 16, on DIA_6_1 only on tiles 21 to 24, on DIA_7_3
            // from tile 6, and on all of DIA_7_4. Arriving on DIA_5_1 tile 16 clears the anchored
            // figure there.
            if (((tipoMapa == TipoMapa.DIA_5_1) && (numCasillaActual >= 16)) ||
                ((tipoMapa == TipoMapa.DIA_6_1) && (numCasillaActual >= 21) && (numCasillaActual < 25)) ||
                ((tipoMapa == TipoMapa.DIA_7_3) && (numCasillaActual >= 6)) ||
                (tipoMapa == TipoMapa.DIA_7_4))
            {
                if (numCasillaActual == 16 && tipoMapa == TipoMapa.DIA_5_1)
                    casillas[16].SetPersonajeAncladoCasilla(Casilla.Personaje.NULL, new Vector2(75, 17), SpriteEffects.FlipHorizontally, 0.9f);

                pupas.SetVisible(true);
            }
            else pupas.SetVisible(false);

            // Nina uses the same windows as pupas except DIA_5_1.
            if (((tipoMapa == TipoMapa.DIA_6_1) && (numCasillaActual >= 21) && (numCasillaActual < 25)) ||
                ((tipoMapa == TipoMapa.DIA_7_3) && (numCasillaActual >= 6)) ||
                (tipoMapa == TipoMapa.DIA_7_4))
            {
                if (numCasillaActual == 16) casillas[16].SetPersonajeAncladoCasilla(Casilla.Personaje.NULL, new Vector2(75, 17), SpriteEffects.FlipHorizontally, 0.9f);
                nina.SetVisible(true);
            }
            else nina.SetVisible(false);

            // On DIA_7_3 both appear from tile 6; on arrival at tile 6 the anchored figures on
            // tiles 6 through 11 are cleared together.
            if ((tipoMapa == TipoMapa.DIA_7_3) && (numCasillaActual >= 6))
            {
                if (numCasillaActual == 6)
                {
                    for (int i = 6; i <= 11; i++)
                        casillas[i].SetPersonajeAncladoCasilla(Casilla.Personaje.NULL, Vector2.Zero, SpriteEffects.None, 1.0f);
                }

                catalejos.SetVisible(true);
                risas.SetVisible(true);
            }
            else
            {
                catalejos.SetVisible(false);
                risas.SetVisible(false);
            }

            // On DIA_4_1 characters are anchored ahead of the player. At tile 17: risas on 17 and
            // catalejos on 18. At tile 18: nina on 19 and pupas on 20. At tile 20: medals are
            // handed out and the pupas on tile 20 is swapped for its medal version. At tile 26:
            // abuelo.
            if (tipoMapa == TipoMapa.DIA_4_1)
            {
                if (numCasillaActual == 17)
                {
                    casillas[17].SetPersonajeAncladoCasilla(Casilla.Personaje.RISAS, new Vector2(75, 17), SpriteEffects.None, 0.9f);
                    casillas[18].SetPersonajeAncladoCasilla(Casilla.Personaje.CATALEJOS, new Vector2(-55, 17), SpriteEffects.None, 0.9f);
                }

                if (numCasillaActual == 18)
                {
                    casillas[19].SetPersonajeAncladoCasilla(Casilla.Personaje.NINA, new Vector2(-110, 17), SpriteEffects.None, 0.9f);
                    casillas[20].SetPersonajeAncladoCasilla(Casilla.Personaje.PUPAS, new Vector2(-240, 17), SpriteEffects.None, 0.9f);
                }

                if (numCasillaActual == 20)
                {
                    // Every nene gets silver, including hidden ones, and nini gets gold.
                    for (int i = 0; i < nenes.Length; i++) nenes[i].SetMedalla(PersonajeSecundario.TipoMedalla.PLATA, new Vector2(22, 65));
                    nini.SetMedalla(PersonajeSecundario.TipoMedalla.ORO, new Vector2(30, 59));

                    casillas[20].SetPersonajeAncladoCasilla(Casilla.Personaje.PUPAS_MEDALLA, new Vector2(15, 17), SpriteEffects.None, 0.9f);
                }

                if (numCasillaActual == 26)
                {
                    casillas[26].SetPersonajeAncladoCasilla(Casilla.Personaje.ABUELO, new Vector2(135, 14), SpriteEffects.None, 0.9f);
                }
            }

            // On DIA_6_1, reaching tile 21 clears the anchors on 21 and 22, and reaching tile 25
            // anchors flipped nina and pupas on 25 and 26.
            if (tipoMapa == TipoMapa.DIA_6_1)
            {
                if (numCasillaActual == 21)
                {
                    casillas[21].SetPersonajeAncladoCasilla(Casilla.Personaje.NULL, Vector2.Zero, SpriteEffects.None, 1.0f);
                    casillas[22].SetPersonajeAncladoCasilla(Casilla.Personaje.NULL, Vector2.Zero, SpriteEffects.None, 1.0f);
                }

                if (numCasillaActual == 25)
                {
                    casillas[25].SetPersonajeAncladoCasilla(Casilla.Personaje.NINA, new Vector2(135, 17), SpriteEffects.FlipHorizontally, 0.9f);
                    casillas[26].SetPersonajeAncladoCasilla(Casilla.Personaje.PUPAS, new Vector2(-110, 17), SpriteEffects.FlipHorizontally, 0.9f);
                }

                // From tile 9 on, the next tile gets a random played-minigame look, but only if it
                // is still plain JUGABLE; already marked or NO_JUGABLE tiles keep their type. The
                // bound is the 55-entry array, not the map length.
                if ((numCasillaActual >= 9) && (numCasillaActual + 1 < casillas.Length))
                {
                    if (casillas[numCasillaActual + 1].GetTipoCasilla() == Casilla.TipoCasilla.JUGABLE)
                    {
                        Random rnd = new Random();
                        int indice = 0;
                        
                        // Next excludes its upper bound. After tile 14 it yields 0 to 8, one case
                        // each. Up to tile 14 it yields 0 to 9, and 9 matches no case and keeps
                        // JUGADO_TOPOS, so TOPOS comes up 2 times in 10.
                        if(numCasillaActual > 14)
                            indice = rnd.Next(0, 9);
                        else
                            indice = rnd.Next(0, 10);

                        Casilla.TipoCasilla tipoCasilla = Casilla.TipoCasilla.JUGADO_TOPOS;

                        switch (indice)
                        {
                            case 0: tipoCasilla = Casilla.TipoCasilla.JUGADO_TOPOS; break;
                            case 1: tipoCasilla = Casilla.TipoCasilla.JUGADO_TRILEROS; break;
                            case 2: tipoCasilla = Casilla.TipoCasilla.JUGADO_DUELO; break;
                            case 3: tipoCasilla = Casilla.TipoCasilla.JUGADO_HAMBURGUESAS; break;
                            case 4: tipoCasilla = Casilla.TipoCasilla.JUGADO_CARAS; break;
                            case 5: tipoCasilla = Casilla.TipoCasilla.JUGADO_CONTAR; break;
                            case 6: tipoCasilla = Casilla.TipoCasilla.JUGADO_PEONZA; break;
                            case 7: tipoCasilla = Casilla.TipoCasilla.JUGADO_PAJARITOS; break;
                            case 8: tipoCasilla = Casilla.TipoCasilla.JUGADO_CALLEJERO; break;
                        }

                        casillas[numCasillaActual + 1].SetTipoCasilla(tipoCasilla);
                    }
                }
            }
        }

        /// <summary>
        /// Depends only on tipoMapa; the current tile is not read. Each day group maps to one
        /// minigame's integer id. HABITACION, competition mode and any unlisted type keep the
        /// SE_BUSCA default.
        /// </summary>
        public int GetNumMaxMinijuegoJugablesHastaCasillaActual()
        {
            int identMinijuego = InfoMinijuegos.TipoMinijuegoToInt(InfoMinijuegos.TipoMinijuego.SE_BUSCA);

            switch (tipoMapa)
            {
                case TipoMapa.DIA_1_1:
                case TipoMapa.DIA_1_2:
                    identMinijuego = InfoMinijuegos.TipoMinijuegoToInt(InfoMinijuegos.TipoMinijuego.SE_BUSCA);
                    break;

                case TipoMapa.DIA_2_1:
                case TipoMapa.DIA_2_2:
                case TipoMapa.DIA_2_3:
                case TipoMapa.DIA_3_1:
                case TipoMapa.DIA_3_2:
                    identMinijuego = InfoMinijuegos.TipoMinijuegoToInt(InfoMinijuegos.TipoMinijuego.CONTAR);
                    break;

                case TipoMapa.DIA_4_1:
                    identMinijuego = InfoMinijuegos.TipoMinijuegoToInt(InfoMinijuegos.TipoMinijuego.PEONZA);
                    break;

                case TipoMapa.DIA_5_1:
                    identMinijuego = InfoMinijuegos.TipoMinijuegoToInt(InfoMinijuegos.TipoMinijuego.CALLEJERO);
                    break;

                case TipoMapa.DIA_6_1:
                    identMinijuego = InfoMinijuegos.TipoMinijuegoToInt(InfoMinijuegos.TipoMinijuego.PAJARITOS);
                    break;
                case TipoMapa.DIA_7_1:
                case TipoMapa.DIA_7_2:
                case TipoMapa.DIA_7_3:
                case TipoMapa.DIA_7_4:
                    identMinijuego = InfoMinijuegos.TipoMinijuegoToInt(InfoMinijuegos.TipoMinijuego.HINCHAR_GLOBOS);
                    break;
            }

            return identMinijuego;
        }
    }
}
