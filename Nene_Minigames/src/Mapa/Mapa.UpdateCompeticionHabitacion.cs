/*
 * Runs the board map that the players walk along: Update moves a state machine that scrolls the
 * board one square at a time, and Draw paints a window of squares around the current one and then
 * the characters. The two builders fill the squares array for competition mode or for a two-square
 * room map, and both set numCasillasMapaActual, which Draw reads to bound its loop. A move goes
 * PASAR_ESTADO_AVANZANDO_CASILLA, AVANZANDO_CASILLA, PARAR_SOBRE_CASILLA and then
 * PARADO_SOBRE_CASILLA. Along the way it shares estado, numCasillaActual,
 * desplazamientoXCasillaActual and ultimoInstante between frames.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using RenteRa.objetosDibujables;
using Nene_Minigames.Competicion;

namespace Nene_Minigames.Mapa
{
    public partial class Mapa : RenteRa.objetosDibujables.ObjetoDibujable
    {
        /// <summary>
        /// Called once per frame, and each state does its work and may set the next state for the
        /// following frame. CARGANDO and PARADO_SOBRE_CASILLA do nothing here, so nothing in this
        /// method leaves PARADO_SOBRE_CASILLA or enters PASAR_ESTADO_AVANZANDO_CASILLA.
        /// </summary>
        public void Update(GameTime gameTime)
        {
            // Only the angels-wait state uses this flag, and it is reset at the start of that case
            // every frame, so no value carries over between frames.
            bool hayAlgunNeneSinPararse;
            switch (estado)
            {
                case Estado.CARGANDO:
                    break;
                case Estado.ESPERAR_DESAPAREZCAN_ANGELITOS:
                    hayAlgunNeneSinPararse = false;
                    // Only players marked as user-controlled are updated and checked. If no player
                    // is user-controlled, the flag stays false and the state changes on the first
                    // frame.
                    for (int i = 0; i < nenes.Length; ++i)
                    {
                        if (infoJugadores.GetInfoJugador(i).GetControladoPorUsr())
                        {
                            this.nenes[i].Update(gameTime);
                            // One moving nene is enough to keep the map waiting for another frame.
                            if (!this.nenes[i].GetEstaNeneQuieto())
                                hayAlgunNeneSinPararse = true;
                        }
                    }
                    if (!hayAlgunNeneSinPararse)
                    {
                        // Goes straight to the idle state without recentering the board, because
                        // no scroll took place in this state.
                        this.estado = Estado.PARADO_SOBRE_CASILLA;
                    }
                    break;
                case Estado.PASAR_ESTADO_AVANZANDO_CASILLA:
                    // The scroll offset starts from zero, so the AVANZANDO_CASILLA steps measure
                    // movement from the current square's centered position.
                    this.desplazamientoXCasillaActual = 0;
                    this.ActualizarEstadoPersonajesSecundarios();
                    // Every nene is set walking here, including players not controlled by a user,
                    // unlike the angels-wait case, which only looks at user-controlled ones.
                    for(int i = 0; i < nenes.Length; ++i)
                    {
                        nenes[i].SetEstado(PersonajeSecundario.Estado.ANDANDO);
                    }
                    for (int i = 0; i < personajesSecundarios.Length; ++i)
                    {
                        // Hidden secondary characters keep whatever state they had, and only
                        // visible ones start walking.
                        if(personajesSecundarios[i].GetVisible())
                            personajesSecundarios[i].SetEstado(PersonajeSecundario.Estado.ANDANDO);
                    }
                    // Stores the start instant so that the first scroll step waits for the time
                    // threshold instead of firing at once.
                    this.ultimoInstante = gameTime.TotalGameTime;
                    this.estado = Estado.AVANZANDO_CASILLA;
                    break;
                case Estado.AVANZANDO_CASILLA:
                    // Time since the last scroll step, or since the move began. A step is taken
                    // only when the Milliseconds part of this span is over 60, so the scroll speed
                    // does not depend on the frame rate.
                    TimeSpan diferenciaInstantes = gameTime.TotalGameTime;
                    diferenciaInstantes = diferenciaInstantes.Subtract(this.ultimoInstante);
                    if (diferenciaInstantes.Milliseconds > 60)
                    {
                        // Each step moves the board 5 pixels. With a square width of 100, a move
                        // takes twenty steps of more than 60 ms each, which is well over a second.
                        this.desplazamientoXCasillaActual += 5;
                        // Once the offset reaches a full square width, the current square index
                        // goes up by one. The last step does not recenter here, because
                        // PARAR_SOBRE_CASILLA snaps to the new square with zero offset on the next
                        // frame.
                        if (this.desplazamientoXCasillaActual >= ANCHO_CASILLA)
                        {
                            this.numCasillaActual++;
                            this.estado = Estado.PARAR_SOBRE_CASILLA;
                        }
                        else
                        {
                            // Positions the board between the current square and the next by the
                            // partial offset.
                            this.CentrarTablero(this.numCasillaActual, this.desplazamientoXCasillaActual);
                        }
                        // The timestamp only moves when a step is taken, so the elapsed time
                        // builds up across frames that do not step.
                        this.ultimoInstante = gameTime.TotalGameTime;
                    }
                    break;
                case Estado.PARAR_SOBRE_CASILLA:
                    // Snaps the board to the square just reached, with no residual offset.
                    this.CentrarTablero(this.numCasillaActual, 0);
                    // All nenes stop, mirroring the walking setup. Only visible secondary
                    // characters are set still, just as only visible ones were set walking.
                    for (int i = 0; i < nenes.Length; ++i)
                    {
                        nenes[i].SetEstado(PersonajeSecundario.Estado.QUIETO);
                    }
                    for (int i = 0; i < personajesSecundarios.Length; ++i)
                    {
                        if (personajesSecundarios[i].GetVisible())
                            personajesSecundarios[i].SetEstado(PersonajeSecundario.Estado.QUIETO);
                    }
                    // This state lasts a single frame before going idle.
                    this.estado = Estado.PARADO_SOBRE_CASILLA;
                    break;
                case Estado.PARADO_SOBRE_CASILLA:
                    break;
            }
        }

        /// <summary>
        /// Nothing is drawn while loading. The window runs from numCasillaActual-7 up to
        /// numCasillaActual+6, which is 14 squares. For example, at square 3 the indices run from
        /// -4 to 9, and the negative ones are skipped.
        /// </summary>
        public override void Draw(SpriteBatch spriteBatch, GameTime gameTime, Rectangle regionEnPantalla)
        {
            if (this.estado != Estado.CARGANDO)
            {
                for (int i = this.numCasillaActual - 7; i < this.numCasillaActual + 7; i++)
                {
                    // Squares inside the playable range draw in full. Indices between
                    // numCasillasMapaActual and numCasillasMapaActualConFondo draw only their
                    // background. Both builders here set those two counts equal, so that
                    // background-only range is empty for their maps.
                    if ((i >= 0) && (i < this.numCasillasMapaActual))
                        this.casillas[i].Draw(spriteBatch, gameTime, regionEnPantalla);
                    else
                    {
                        if ((i >= this.numCasillasMapaActual) && (i < this.numCasillasMapaActualConFondo))
                            this.casillas[i].DrawFondo(spriteBatch, gameTime, regionEnPantalla);
                    }
                }

                // The nenes are drawn after every square and before the secondary characters, and
                // that order decides the layering when sprites are drawn in call order.
                for (int i = 0; i < this.nenes.Length; ++i)
                    this.nenes[i].Draw(spriteBatch, gameTime, regionEnPantalla);

                for (int i = 0; i < this.personajesSecundarios.Length; ++i)
                    this.personajesSecundarios[i].Draw(spriteBatch, gameTime, regionEnPantalla);
            }
        }

        /// <summary>
        /// Builds the competition board: a start square, the squares chosen on the selection
        /// screen, and a goal square. The builder then scatters minigame squares at random, adds a
        /// park with a podium at the end, places themed areas backwards from there, and attaches
        /// the start, park and final events. It assumes that casillas already holds enough squares
        /// and that the squares to be scattered over start as JUGABLE.
        /// </summary>
        private void CrearMapaModoCompeticion(RenteRa.MotorGrafico2D motorGrafico, Nene_Minigames.Competicion.PantallaSeleccionCasillas pantallaSeleccionCasillas)
        {
            // Adds 2 to the selected count for the start square at index 0 and the goal square at
            // the last index. For example, 30 selected squares give 32 squares, with indices 0 to
            // 31.
            this.numCasillasMapaActual = pantallaSeleccionCasillas.GetNumCasillasTotalMapa() + 2;
            this.numCasillasMapaActualConFondo = pantallaSeleccionCasillas.GetNumCasillasTotalMapa() + 2;
            // The start and goal squares become NO_JUGABLE. The random draw below never picks
            // index 0 or the last index anyway.
            this.casillas[0].SetTipoCasilla(Casilla.TipoCasilla.NO_JUGABLE);
            this.casillas[0].SetTituloCasilla(Nene_Minigames.Idiomas.Idioma.Traducir("Salida"));
            this.casillas[numCasillasMapaActual - 1].SetTipoCasilla(Casilla.TipoCasilla.NO_JUGABLE);
            this.casillas[numCasillasMapaActual - 1].SetTituloCasilla(Nene_Minigames.Idiomas.Idioma.Traducir("Meta"));
            Random generadorAleatorios = new Random();
            int numCasillaMinijuegoActual = 0;
            Casilla.TipoCasilla tipoCasillaActual = Casilla.TipoCasilla.JUGABLE;
            for (int i = 0; i < Configuracion.InfoMinijuegos.NUM_MAX_MINIJUEGOS; ++i)
            {
                int numCasillasMinijuegoARepartir = pantallaSeleccionCasillas.GetNumCasillasMinijuego(i);
                // Keeps drawing random squares until this minigame's count is placed. Squares
                // already typed are rejected, so the counts added up over all minigames must not
                // exceed the JUGABLE squares among 1..n-2, or this loop never ends.
                while (numCasillasMinijuegoARepartir > 0)
                {
                    // The upper bound of Next is exclusive, so with 32 squares this picks from 1
                    // to 30, which excludes both the start and the goal.
                    numCasillaMinijuegoActual = generadorAleatorios.Next(1, numCasillasMapaActual - 1);
                    if (this.casillas[numCasillaMinijuegoActual].GetTipoCasilla() == Casilla.TipoCasilla.JUGABLE)
                    {
                        // Maps the minigame index to its square type. An index with no case keeps
                        // the type from the previous assignment, which starts as JUGABLE.
                        switch (i)
                        {
                            case (int)MinijuegosCompeticion.Topos:
                                tipoCasillaActual = Casilla.TipoCasilla.JUGADO_TOPOS;
                                break;
                            case (int)MinijuegosCompeticion.Trileros:
                                tipoCasillaActual = Casilla.TipoCasilla.JUGADO_TRILEROS;
                                break;
                            case (int)MinijuegosCompeticion.Duelo:
                                tipoCasillaActual = Casilla.TipoCasilla.JUGADO_DUELO;
                                break;
                            case (int)MinijuegosCompeticion.Hamburguesas:
                                tipoCasillaActual = Casilla.TipoCasilla.JUGADO_HAMBURGUESAS;
                                break;
                            case (int)MinijuegosCompeticion.Caras:
                                tipoCasillaActual = Casilla.TipoCasilla.JUGADO_CARAS;
                                break;
                            case (int)MinijuegosCompeticion.Contar:
                                tipoCasillaActual = Casilla.TipoCasilla.JUGADO_CONTAR;
                                break;
                            case (int)MinijuegosCompeticion.Peonza:
                                tipoCasillaActual = Casilla.TipoCasilla.JUGADO_PEONZA;
                                break;
                            case (int)MinijuegosCompeticion.Callejero:
                                tipoCasillaActual = Casilla.TipoCasilla.JUGADO_CALLEJERO;
                                break;
                            case (int)MinijuegosCompeticion.Pajaritos:
                                tipoCasillaActual = Casilla.TipoCasilla.JUGADO_PAJARITOS;
                                break;
                            case (int)MinijuegosCompeticion.HincharGlobos:
                                tipoCasillaActual = Casilla.TipoCasilla.JUGADO_HINCHAR_GLOBOS;
                                break;
                        }
                        this.casillas[numCasillaMinijuegoActual].SetTipoCasilla(tipoCasillaActual);
                        numCasillasMinijuegoARepartir--;
                    }
                }
            }

            // This is the fallback background for the intro scenes if no themed area gets placed.
            // Otherwise it ends up as the area placed last, which sits closest to the start.
            Escena.ImagenEscenario imagenEscenarioActual = Escena.ImagenEscenario.PARQUE_BANDERAS;
            // The last six squares form the final park, with the podium on the goal square. The
            // shopkeeper there is mirrored, while the one on the start square is not.
            this.casillas[numCasillasMapaActual - 6].SetAspectoFondoCasilla(Casilla.AspectoFondoCasilla.ARBOLES_BANDERAS, motorGrafico);
            this.casillas[numCasillasMapaActual - 5].SetAspectoFondoCasilla(Casilla.AspectoFondoCasilla.BALANCIN_BANDERAS, motorGrafico);
            this.casillas[numCasillasMapaActual - 4].SetAspectoFondoCasilla(Casilla.AspectoFondoCasilla.ARBOLES_BANDERAS, motorGrafico);
            this.casillas[numCasillasMapaActual - 3].SetAspectoFondoCasilla(Casilla.AspectoFondoCasilla.TOBOGAN_BANDERAS, motorGrafico);
            this.casillas[numCasillasMapaActual - 2].SetAspectoFondoCasilla(Casilla.AspectoFondoCasilla.ARBOLES_BANDERAS, motorGrafico);
            this.casillas[numCasillasMapaActual - 1].SetAspectoFondoCasilla(Casilla.AspectoFondoCasilla.PODIO, motorGrafico);
            this.casillas[numCasillasMapaActual - 1].SetPersonajeAncladoCasilla(Casilla.Personaje.TENDERO, new Vector2(133, 14), SpriteEffects.FlipHorizontally, 0.9f);


            // Tints the floor of the same six park squares, from n-1 down to n-6, green.
            for (int i = 1; i < 7; ++i)
            {
                this.casillas[numCasillasMapaActual - i].SetModulacionColorSuelo(new Color(50, 200, 0));
            }

            // Squares left for themed areas, counted back from the park. For example, with 32
            // squares this gives 32-7-5 = 20, and each placed area then uses its own size plus a
            // gap of 5.
            int numCasillasMapeadas = this.numCasillasMapaActual- 7 - 5;
            // Marks which of the six themed areas are still unused. Each area can be placed at
            // most once.
            bool[] parajesDisponibles = new bool[6];
            for(int i = 0; i < parajesDisponibles.Length; i++)
            {
                parajesDisponibles[i] = true;
            }
            bool mapaLleno = false;
            // Stops when no room is left or when every area has been tried. Drawing an area that
            // was already used just repeats the loop.
            while((numCasillasMapeadas > 0) && (!mapaLleno))
            {
                // Area sizes are 3 for areas 0, 3 and 5, 5 for area 1, 2 for area 2, and 4 for
                // area 4.
                int numCasillasPorParaje = 3;
                int paraje = generadorAleatorios.Next(0, parajesDisponibles.Length);
                if (parajesDisponibles[paraje])
                {
                    switch (paraje)
                    {
                        case 1:
                            numCasillasPorParaje = 5;
                            break;
                        case 2:
                            numCasillasPorParaje = 2;
                            break;
                        case 3:
                            break;
                        case 4:
                            numCasillasPorParaje = 4;
                            break;
                    }
                    // An area only goes in if it fits. It starts at numCasillasMapeadas minus its
                    // size, so areas are laid down from the park backwards toward the start. For
                    // example, with 20 left, the school (size 5) is built at 15 and 20-10 = 10
                    // remain. Then the waste ground (size 4) is built at 6, leaving 1.
                    if (numCasillasMapeadas >= numCasillasPorParaje)
                    {
                        switch (paraje)
                        {
                            case 0:
                                this.CrearCasaNene(numCasillasMapeadas - numCasillasPorParaje, motorGrafico);
                                imagenEscenarioActual = Escena.ImagenEscenario.CASA_NENE;
                                break;
                            case 1:
                                this.CrearColegio(numCasillasMapeadas - numCasillasPorParaje, motorGrafico);
                                imagenEscenarioActual = Escena.ImagenEscenario.COLEGIO;
                                break;
                            case 2:
                                this.CrearTienda(numCasillasMapeadas - numCasillasPorParaje, motorGrafico);
                                imagenEscenarioActual = Escena.ImagenEscenario.TIENDA;
                                break;
                            case 3:
                                this.CrearCasaNini(numCasillasMapeadas - numCasillasPorParaje, motorGrafico);
                                imagenEscenarioActual = Escena.ImagenEscenario.CASA_NINI;
                                break;
                            case 4:
                                this.CrearDescampado(numCasillasMapeadas - numCasillasPorParaje, motorGrafico);
                                imagenEscenarioActual = Escena.ImagenEscenario.DESCAMPADO;
                                break;
                            case 5:
                                this.CrearCasaAbuelo(numCasillasMapeadas - numCasillasPorParaje, motorGrafico);
                                imagenEscenarioActual = Escena.ImagenEscenario.CASA_ABUELO;
                                break;
                        }
                        // Removes the area's size plus a 5-square gap. The result can drop to zero
                        // or below, and that ends the loop.
                        numCasillasMapeadas -= (numCasillasPorParaje + 5);
                    }
                    // The area is marked as used even when it did not fit. With 1 square left,
                    // every later pick fails, and the loop ends once all six have been tried.
                    parajesDisponibles[paraje] = false;
                    mapaLleno = true;
                    for (int i = 0; i < parajesDisponibles.Length; ++i)
                    {
                        if (parajesDisponibles[i])
                        {
                            mapaLleno = false;
                        }
                    }
                }

            }

            // The start square's shopkeeper faces the other way from the one on the goal square.
            this.casillas[0].SetPersonajeAncladoCasilla(Casilla.Personaje.TENDERO, new Vector2(133, 14), SpriteEffects.None, 0.9f);

            // Five shopkeeper scenes play before the first turn on the start square. Their
            // background is the area placed nearest the start, or the park if none was placed.
            Escena[] escenasInicio = new Escena[5];

            escenasInicio[0] = new Escena(this.infoJugadores, motorGrafico, imagenEscenarioActual, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.TENDERO, Escena.ImagenObjeto.NULL,
                Nene_Minigames.Idiomas.Idioma.Traducir("c_00_00"), Escena.Personaje.TENDERO);
            escenasInicio[1] = new Escena(this.infoJugadores, motorGrafico, imagenEscenarioActual, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.TENDERO, Escena.ImagenObjeto.NULL,
                Nene_Minigames.Idiomas.Idioma.Traducir("c_00_01"), Escena.Personaje.TENDERO);
            escenasInicio[2] = new Escena(this.infoJugadores, motorGrafico, imagenEscenarioActual, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.TENDERO, Escena.ImagenObjeto.NULL,
                Nene_Minigames.Idiomas.Idioma.Traducir("c_00_02"), Escena.Personaje.TENDERO);
            escenasInicio[3] = new Escena(this.infoJugadores, motorGrafico, imagenEscenarioActual, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.TENDERO, Escena.ImagenObjeto.NULL,
                Nene_Minigames.Idiomas.Idioma.Traducir("c_00_03"), Escena.Personaje.TENDERO);
            escenasInicio[4] = new Escena(this.infoJugadores, motorGrafico, imagenEscenarioActual, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.TENDERO, Escena.ImagenObjeto.NULL,
                Nene_Minigames.Idiomas.Idioma.Traducir("c_00_04"), Escena.Personaje.TENDERO);
            this.casillas[0].SetEventoAntesDeJugar(new Evento(escenasInicio));

            Escena[] escenasFinParaje = new Escena[1];
            escenasFinParaje[0] = new Escena(this.infoJugadores, motorGrafico, Escena.ImagenEscenario.PARQUE_BANDERAS, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.TENDERO, Escena.ImagenObjeto.NULL,
                Nene_Minigames.Idiomas.Idioma.Traducir("c_01_00"), Escena.Personaje.TENDERO);
            // The park scene is attached to the square just before the goal, which is the last
            // park square players step on before the podium.
            this.casillas[numCasillasMapaActual - 2].SetEventoAntesDeJugar(new Evento(escenasFinParaje));


            Escena[] escenasFinal = new Escena[1];
            escenasFinal[0] = new Escena(this.infoJugadores, motorGrafico, Escena.ImagenEscenario.PARQUE_BANDERAS, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.TENDERO, Escena.ImagenObjeto.NULL,
                Nene_Minigames.Idiomas.Idioma.Traducir("c_02_00"), Escena.Personaje.TENDERO);
            // Unlike the other events, the closing event is kept in a field instead of being
            // attached to a square.
            this.eventoFinalMapa = new Evento(escenasFinal);
        }

        /// <summary>
        /// Builds a two-square room map: the nene's room is set up from square 0, and one of three
        /// intro sequences is chosen at random for the start square. Square 1 gets a closing scene.
        /// In every sequence, each scene's color tint moves closer to white, so the intro brightens
        /// as it plays.
        /// </summary>
        private void CrearMapaTipoHabitacion(RenteRa.MotorGrafico2D motorGrafico2D)
        {
            this.numCasillasMapaActual = 2;
            this.numCasillasMapaActualConFondo = 2;

            this.CrearHabitacionNene(0, motorGrafico2D);

            Escena[] escenasInicio;
            Random rand = new Random();
            // Next(0, 3) returns 0, 1 or 2. Cases 1 and 2 have their own sequences, and 0 falls to
            // the default.
            int numIntro = rand.Next(0, 3);
            switch (numIntro)
            {
                case 1:
                    escenasInicio = new Escena[4];
                    escenasInicio[0] = new Escena(this.infoJugadores, motorGrafico2D, Escena.ImagenEscenario.HABITACION, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.SOL,
                        Nene_Minigames.Idiomas.Idioma.Traducir("Intro_1_0"), Escena.Personaje.NULL);
                    // In this four-scene sequence, the reddish tint climbs from (255,180,180) to
                    // (255,240,240) across the scenes.
                    escenasInicio[0].SetModulacionColor(new Color(255, 180, 180), true);
                    escenasInicio[1] = new Escena(this.infoJugadores, motorGrafico2D, Escena.ImagenEscenario.HABITACION, Escena.ImagenPersonaje.NENE, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL,
                        Nene_Minigames.Idiomas.Idioma.Traducir("Intro_1_1"), Escena.Personaje.NENE);
                    escenasInicio[1].SetModulacionColor(new Color(255, 200, 200), true);
                    escenasInicio[2] = new Escena(this.infoJugadores, motorGrafico2D, Escena.ImagenEscenario.HABITACION, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL,
                        Nene_Minigames.Idiomas.Idioma.Traducir("Intro_1_2"), Escena.Personaje.NULL);
                    escenasInicio[2].SetModulacionColor(new Color(255, 220, 220), true);
                    escenasInicio[3] = new Escena(this.infoJugadores, motorGrafico2D, Escena.ImagenEscenario.HABITACION, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL,
                        Nene_Minigames.Idiomas.Idioma.Traducir("Intro_1_3"), Escena.Personaje.NULL);
                    escenasInicio[3].SetModulacionColor(new Color(255, 240, 240), true);
                    break;
                case 2:
                    // Thirteen scenes with a bluish tint that rises step by step from
                    // (140,140,255) to plain white on the last scene.
                    escenasInicio = new Escena[13];
                    escenasInicio[0] = new Escena(this.infoJugadores, motorGrafico2D, Escena.ImagenEscenario.CASA_NENE, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.CHUCHO_SOMBRA, Escena.ImagenObjeto.LUNA,
                        Nene_Minigames.Idiomas.Idioma.Traducir("Intro_2_0"), Escena.Personaje.NULL);
                    escenasInicio[0].SetModulacionColor(new Color(140, 140, 255), true);
                    escenasInicio[1] = new Escena(this.infoJugadores, motorGrafico2D, Escena.ImagenEscenario.HABITACION, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.CHUCHO_SOMBRA, Escena.ImagenObjeto.NULL,
                        Nene_Minigames.Idiomas.Idioma.Traducir("Intro_2_1"), Escena.Personaje.NULL);
                    escenasInicio[1].SetModulacionColor(new Color(150, 150, 255), true);
                    escenasInicio[2] = new Escena(this.infoJugadores, motorGrafico2D, Escena.ImagenEscenario.HABITACION, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.CHUCHO_SOMBRA, Escena.ImagenObjeto.NULL,
                        Nene_Minigames.Idiomas.Idioma.Traducir("Intro_2_2"), Escena.Personaje.NULL);
                    escenasInicio[2].SetModulacionColor(new Color(160, 160, 255), true);
                    escenasInicio[3] = new Escena(this.infoJugadores, motorGrafico2D, Escena.ImagenEscenario.HABITACION, Escena.ImagenPersonaje.NENE, Escena.ImagenPersonaje.CHUCHO_SOMBRA, Escena.ImagenObjeto.NULL,
                        Nene_Minigames.Idiomas.Idioma.Traducir("Intro_2_3"), Escena.Personaje.NENE);
                    escenasInicio[3].SetModulacionColor(new Color(170, 170, 255), true);
                    // This scene's dialogue is a literal ellipsis rather than a text key.
                    escenasInicio[4] = new Escena(this.infoJugadores, motorGrafico2D, Escena.ImagenEscenario.HABITACION, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.CHUCHO, Escena.ImagenObjeto.NULL,
                        "...", Escena.Personaje.CHUCHO);
                    escenasInicio[4].SetModulacionColor(new Color(180, 180, 255), true);
                    escenasInicio[5] = new Escena(this.infoJugadores, motorGrafico2D, Escena.ImagenEscenario.HABITACION, Escena.ImagenPersonaje.NENE, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL,
                        Nene_Minigames.Idiomas.Idioma.Traducir("Intro_2_4"), Escena.Personaje.NENE);
                    escenasInicio[5].SetModulacionColor(new Color(190, 190, 255), true);
                    // The same scene object is shown again in slot 6, so it keeps scene 4's tint.
                    escenasInicio[6] = escenasInicio[4];
                    escenasInicio[7] = new Escena(this.infoJugadores, motorGrafico2D, Escena.ImagenEscenario.CASA_NENE, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL,
                        Nene_Minigames.Idiomas.Idioma.Traducir("Intro_2_5"), Escena.Personaje.NULL);
                    escenasInicio[7].SetModulacionColor(new Color(200, 200, 255), true);
                    escenasInicio[8] = new Escena(this.infoJugadores, motorGrafico2D, Escena.ImagenEscenario.CASA_NENE, Escena.ImagenPersonaje.NENE, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL,
                        Nene_Minigames.Idiomas.Idioma.Traducir("Intro_2_6"), Escena.Personaje.NENE);
                    escenasInicio[8].SetModulacionColor(new Color(210, 210, 255), true);
                    escenasInicio[9] = new Escena(this.infoJugadores, motorGrafico2D, Escena.ImagenEscenario.CASA_NENE, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.CHUCHO, Escena.ImagenObjeto.NULL,
                        "...", Escena.Personaje.CHUCHO);
                    escenasInicio[9].SetModulacionColor(new Color(220, 220, 255), true);
                    escenasInicio[10] = new Escena(this.infoJugadores, motorGrafico2D, Escena.ImagenEscenario.HABITACION, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL,
                        Nene_Minigames.Idiomas.Idioma.Traducir("Intro_2_7"), Escena.Personaje.NULL);
                    escenasInicio[10].SetModulacionColor(new Color(230, 230, 255), true);
                    escenasInicio[11] = new Escena(this.infoJugadores, motorGrafico2D, Escena.ImagenEscenario.HABITACION, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.SOL,
                        Nene_Minigames.Idiomas.Idioma.Traducir("Intro_2_8"), Escena.Personaje.NULL);
                    escenasInicio[11].SetModulacionColor(new Color(240, 240, 255), true);
                    escenasInicio[12] = new Escena(this.infoJugadores, motorGrafico2D, Escena.ImagenEscenario.HABITACION, Escena.ImagenPersonaje.NENE, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL,
                        Nene_Minigames.Idiomas.Idioma.Traducir("Intro_2_9"), Escena.Personaje.NENE);
                    escenasInicio[12].SetModulacionColor(new Color(255, 255, 255), true);
                    break;
                default:
                    // Only this intro anchors the mother character on square 1, matching the
                    // mother who appears in its scenes.
                    this.casillas[1].SetPersonajeAncladoCasilla(Casilla.Personaje.MAMA, new Vector2(95, 14), SpriteEffects.FlipHorizontally, 1f);

                    escenasInicio = new Escena[5];

                    // Five scenes in which the tint rises from (255,180,180) to (255,240,240). The
                    // last scene gets no tint call.
                    escenasInicio[0] = new Escena(this.infoJugadores, motorGrafico2D, Escena.ImagenEscenario.HABITACION, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.SOL,
                        Nene_Minigames.Idiomas.Idioma.Traducir("Intro_0_0"), Escena.Personaje.NULL);
                    escenasInicio[0].SetModulacionColor(new Color(255, 180, 180), true);
                    escenasInicio[1] = new Escena(this.infoJugadores, motorGrafico2D, Escena.ImagenEscenario.HABITACION, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.MAMA, Escena.ImagenObjeto.NULL,
                        Nene_Minigames.Idiomas.Idioma.Traducir("Intro_0_1"), Escena.Personaje.MAMA);
                    escenasInicio[1].SetModulacionColor(new Color(255, 200, 200), true);
                    escenasInicio[2] = new Escena(this.infoJugadores, motorGrafico2D, Escena.ImagenEscenario.HABITACION, Escena.ImagenPersonaje.NENE_MOSQUEO, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL,
                        Nene_Minigames.Idiomas.Idioma.Traducir("Intro_0_2"), Escena.Personaje.NENE);
                    escenasInicio[2].SetModulacionColor(new Color(255, 220, 220), true);
                    escenasInicio[3] = new Escena(this.infoJugadores, motorGrafico2D, Escena.ImagenEscenario.HABITACION, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.MAMA_SENYALANDO, Escena.ImagenObjeto.NULL,
                        Nene_Minigames.Idiomas.Idioma.Traducir("Intro_0_3"), Escena.Personaje.MAMA);
                    escenasInicio[3].SetModulacionColor(new Color(255, 240, 240), true);
                    escenasInicio[4] = new Escena(this.infoJugadores, motorGrafico2D, Escena.ImagenEscenario.HABITACION, Escena.ImagenPersonaje.NENE, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL,
                        Nene_Minigames.Idiomas.Idioma.Traducir("Intro_0_4"), Escena.Personaje.NENE);
                    break;
            }
            // The chosen intro plays before the first turn on square 0, whichever case built it.
            this.casillas[0].SetEventoAntesDeJugar(new Evento(escenasInicio));

            Escena[] escenasFinJuego = new Escena[1];
            escenasFinJuego[0] = new Escena(this.infoJugadores, motorGrafico2D, Escena.ImagenEscenario.HABITACION, Escena.ImagenPersonaje.NENE, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL,
                        Nene_Minigames.Idiomas.Idioma.Traducir("Intro_A"), Escena.Personaje.NENE);
            // A single scene is attached to square 1, which is the room map's last square.
            this.casillas[1].SetEventoAntesDeJugar(new Evento(escenasFinJuego));
        }
    }
}
