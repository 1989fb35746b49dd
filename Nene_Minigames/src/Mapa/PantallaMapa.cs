/*
 * Runs the board screen between minigames as a state machine that advances one Estado step per
 * Update call. Draw shows the shared 2D engine scene, or the Dialogo alone while an unlock alert
 * is up. Each round starts from AvanzarCasilla: lost and won squares are marked, and eliminations
 * and square events play as scene sequences. Then either the map ends (records, unlocks, saving,
 * next map) or the board moves one square and waits for every player to press A before Juego loads
 * that square's minigame. The caller polls GetTodosJugadoresHanPulsadoA to learn that an empty
 * square was accepted.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;
using RenteRa;
using Nene_Minigames.Configuracion;
using Nene_Minigames.Alertas;

namespace Nene_Minigames.Mapa
{
    public class PantallaMapa
    {
        //
        // ENUM

        private enum Estado
        {
            /// <summary>
            /// Idle state, set at construction and at the start of the private Reset. Update does
            /// nothing here, so the screen stays still until Reset or AvanzarCasilla moves it on.
            /// </summary>
            CARGANDO,
            /// <summary>
            /// Start of each round. Only AvanzarCasilla sets this state, after a minigame has been
            /// played or a non-playable square is skipped.
            /// </summary>
            ACTUALIZAR_DATOS_JUGADORES,
            /// <summary>
            /// Reached only in arcade mode, when a human player failed the last minigame. The map
            /// plays its life-loss animation until it reports it is stopped on a square.
            /// </summary>
            ESPERAR_ANIMACIONES_CAMBIOS_NUM_VIDAS,
            COMPROBAR_ALGUIEN_GANADO_MINIJUEGO,
            ESPERAR_LLUVIA_ESTRELLAS, //efecto estrellas

            /// <summary>
            /// Turns players with no lives into eliminated players. It loops back to
            /// COMPROBAR_ALGUIEN_GANADO_MINIJUEGO when nobody is out.
            /// </summary>
            COMPROBAR_ALGUN_NENE_ELIMINADO,
            MOSTRAR_EVENTO_NENE_ELIMINADO,//escenas de Nene eliminado

            /// <summary>
            /// Decides between the end-of-map sequence (record scores, unlock alerts, saving, next
            /// map) and moving on to the next square.
            /// </summary>
            COMPROBAR_TERMINADO_MAPA,
            MOSTRAR_EVENTO_FIN_MAPA,//escenas finales del planeta (guarda las puntuaciones)

            COMPROBAR_ALERTA_DESBLOQUEADO_DIA,
            MOSTRAR_ALERTA_DESBLOQUEADO_DIA,
            COMPROBAR_ALERTA_DESBLOQUEADO_MINIJUEGO,
            MOSTRAR_ALERTA_DESBLOQUEADO_MINIJUEGO,
            GUARDAR_INFO_JUGADORES,

            CARGAR_MAPA_SIGUIENTE,
            IR_A_MOSTRAR_PANTALLA_SELECCION_DIA,
            MOSTRAR_PANTALLA_SELECCION_DIA,

            /// <summary>
            /// Shows the scenes linked to the square the board stands on, if it has any, before the
            /// minigame is offered.
            /// </summary>
            COMPROBAR_EVENTO_CASILLA_ACTUAL,
            MOSTRAR_EVENTO_CASILLA_ACTUAL,//escenas antes de jugar una casilla

            AVANZAR_CASILLA,
            ESPERAR_DESPLAZAMIENTO_MAPA,//animacion cambio de casilla

            /// <summary>
            /// Waits on botonMultipleA until every player has pressed A. Then it either loads a
            /// minigame, skips a non-playable square or marks an empty square as accepted.
            /// </summary>
            ESPERAR_JUGADORES_PULSEN_A,
            /// <summary>
            /// Final state for an accepted empty square. Update leaves it untouched, and
            /// GetTodosJugadoresHanPulsadoA reports true only while it holds.
            /// </summary>
            TODOS_JUGADORES_PULSADO_A,//ya todos han pulsado A, ahora se puede seguir en PantallaMinijuegoSeleccionado
        }

        //
        // CAMPOS
        private Estado estado = Estado.CARGANDO;
        /// <summary>
        /// Owner of the game mode. It is also used to load the chosen minigame and to go to the
        /// competition podium.
        /// </summary>
        private Juego juego = null;
        private InfoJugadores infoJugadores = null;
        private MotorGrafico2D motorGrafico2D = null;

        /// <summary>
        /// The board itself, reused for every map. The private Reset reloads it with a new TipoMapa
        /// instead of creating a new instance.
        /// </summary>
        private Mapa mapa = null;
        /// <summary>
        /// One player-data panel per possible player slot. They are hidden together while an event
        /// or the day selector is shown, and shown again afterwards.
        /// </summary>
        private VisorDatosJugador[] visoresDatosJugador = null;
        /// <summary>
        /// Shared "press A" control used both to step through event scenes and to accept a square.
        /// It is reset with new text and position each time it is shown, which clears the presses
        /// from the previous use.
        /// </summary>
        private Minijuegos.BotonMultiple botonMultipleA = null;
        private Minijuegos.Boton botonStart = null;
        private PantallaSeleccionDia pantallaSeleccionDia = null;
        /// <summary>
        /// Event whose scenes are on screen now. It is added to the engine when shown and removed
        /// by UpdateEventoActual when it ends. The private Reset also removes it, to cover a map
        /// change that happens while it is still registered.
        /// </summary>
        private Evento eventoActual = null;
        /// <summary>
        /// Pool of elimination events, rebuilt by the public Reset. One is picked at random each
        /// time a player is eliminated, so with one entry the same event is always used.
        /// </summary>
        private Evento[] eventoNeneEliminado = null;
        private Dialogo dialogo = null;
        private Minijuegos.LluviaEstrellas lluviaEstrellas = null;

        /// <summary>
        /// Per-player flag marking whose data must be written to file in GUARDAR_INFO_JUGADORES. It
        /// is set by a new record score and by day or minigame unlocks, and cleared when the file
        /// write is attempted.
        /// </summary>
        private bool[] hayQueGuardarInfoJugador = null;

        //
        // CONSTRUCTORA
        public PantallaMapa(Juego juego, InfoMinijuegos infoMinijuegos,
            InfoJugadores infoJugadores,
            GraphicsDeviceManager graphics, ContentManager content)
        {
            this.juego = juego;
            this.infoJugadores = infoJugadores;

            // The 1280x720 resolution matches the full-screen rectangle that Draw passes to the
            // dialog, so both layers cover the same area.
            motorGrafico2D = new MotorGrafico2D(graphics, content);
            motorGrafico2D.SetResolucion(1280, 720);

            Minijuegos.Fondo fondo = new Minijuegos.Fondo(motorGrafico2D);
            motorGrafico2D.AddObjetoDibujable(fondo);

            mapa = new Mapa(content, motorGrafico2D, infoJugadores, infoMinijuegos, 100);
            motorGrafico2D.AddObjetoDibujable(mapa);

            this.visoresDatosJugador = new VisorDatosJugador[InfoJugadores.NUM_MAX_JUGADORES];
            for (int i = 0; i < visoresDatosJugador.Length; i++)
            {
                // Panels sit in one row at y = 450, 250 pixels apart. For example, slot 0 is at x
                // = 140 and slot 2 at x = 640.
                visoresDatosJugador[i] = new VisorDatosJugador(motorGrafico2D, new Vector2(140 + 250 * i, 450));
                motorGrafico2D.AddObjetoDibujable(visoresDatosJugador[i]);
            }

            this.botonMultipleA = new Minijuegos.BotonMultiple(this.motorGrafico2D, infoJugadores);
            motorGrafico2D.AddObjetoDibujable(this.botonMultipleA);
            this.botonStart = new Minijuegos.Boton(this.motorGrafico2D);
            motorGrafico2D.AddObjetoDibujable(this.botonStart);

            pantallaSeleccionDia = new PantallaSeleccionDia(motorGrafico2D, this.infoJugadores);
            motorGrafico2D.AddObjetoDibujable(pantallaSeleccionDia);

            // The dialog is not added to the engine. Draw renders it on its own in place of the
            // engine scene during the two alert states.
            this.dialogo = new Alertas.Dialogo(this.infoJugadores, graphics, content);

            lluviaEstrellas = new Minijuegos.LluviaEstrellas(motorGrafico2D);
            motorGrafico2D.AddObjetoDibujable(lluviaEstrellas);

            // All flags start false, so nothing is saved until a record or an unlock sets a flag.
            hayQueGuardarInfoJugador = new bool[InfoJugadores.NUM_MAX_JUGADORES];
            for (int i = 0; i < hayQueGuardarInfoJugador.Length; i++)
            {
                hayQueGuardarInfoJugador[i] = false;
            }
        }

        //
        // INTERFAZ

        public void Reset()
        {
            // The elimination event is rebuilt on every call, so its scene texts pick up the
            // language active at that moment through Idioma.Traducir.
            this.eventoNeneEliminado = new Evento[1];
            Escena[] escenasEvento =
            {
                new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.CIELO,
                           Escena.ImagenPersonaje.NENE_ANGELITO, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL,
                           Idiomas.Idioma.Traducir("Muerte_0_0"),
                           Escena.Personaje.NENE_ANGELITO),
                new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.CIELO,
                           Escena.ImagenPersonaje.NULL,  Escena.ImagenPersonaje.SAN_PEDRO, Escena.ImagenObjeto.NULL,
                           Idiomas.Idioma.Traducir("Muerte_0_1"),
                           Escena.Personaje.SAN_PEDRO),
                new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.CIELO,
                           Escena.ImagenPersonaje.NENE_ANGELITO, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL,
                           Idiomas.Idioma.Traducir("Muerte_0_2"),
                           Escena.Personaje.NENE_ANGELITO),
                new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.CIELO,
                           Escena.ImagenPersonaje.NULL,  Escena.ImagenPersonaje.SAN_PEDRO, Escena.ImagenObjeto.NULL,
                           Idiomas.Idioma.Traducir("Muerte_0_3"),
                           Escena.Personaje.SAN_PEDRO),
                new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.CIELO,
                           Escena.ImagenPersonaje.NULL,  Escena.ImagenPersonaje.SAN_PEDRO, Escena.ImagenObjeto.NULL,
                           Idiomas.Idioma.Traducir("Muerte_0_4"),
                           Escena.Personaje.SAN_PEDRO),
                new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.CIELO,
                           Escena.ImagenPersonaje.NENE_ANGELITO, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL,
                           Idiomas.Idioma.Traducir("Muerte_0_5"),
                           Escena.Personaje.NENE_ANGELITO),
                new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.CIELO,
                           Escena.ImagenPersonaje.NULL,  Escena.ImagenPersonaje.SAN_PEDRO, Escena.ImagenObjeto.NULL,
                           Idiomas.Idioma.Traducir("Muerte_0_6"),
                           Escena.Personaje.SAN_PEDRO),
                new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.CIELO,
                           Escena.ImagenPersonaje.NENE_ANGELITO, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL,
                           Idiomas.Idioma.Traducir("Muerte_0_7"),
                           Escena.Personaje.NENE_ANGELITO)
            };
            this.eventoNeneEliminado[0] = new Evento(escenasEvento);

            // Only arcade and competition start a map here. In any other mode, Reset only rebuilds
            // the elimination event and leaves the map and estado as they were.
            switch (this.juego.GetModoJuego())
            {
                case Juego.ModoJuego.ARCADE:
                    Reset(Mapa.TipoMapa.HABITACION);
                    Minijuegos.Fondo.Reset(Minijuegos.Fondo.TipoFondo.MODO_ARCADE);
                    break;

                case Juego.ModoJuego.COMPETICION:
                    // The background is set after the private Reset because that method always
                    // switches the background to arcade. Swapping these two lines would leave
                    // competition with the arcade background.
                    Reset(Mapa.TipoMapa.MAPA_MODO_COMPETICION);
                    Minijuegos.Fondo.Reset(Minijuegos.Fondo.TipoFondo.MODO_COMPETICION);
                    break;
            }
        }

        /// <summary>
        /// Called to begin the next round. It restarts the background for the current mode,
        /// including training, and hands control back to Update at ACTUALIZAR_DATOS_JUGADORES.
        /// </summary>
        public void AvanzarCasilla()
        {
            GestorMusica.ReproducirCancion(GestorMusica.TipoCancion.LENTA_RANDOM, false);

            switch (juego.GetModoJuego())
            {
                case Juego.ModoJuego.ARCADE:
                    Minijuegos.Fondo.Reset(Minijuegos.Fondo.TipoFondo.MODO_ARCADE);
                    break;

                case Juego.ModoJuego.COMPETICION:
                    Minijuegos.Fondo.Reset(Minijuegos.Fondo.TipoFondo.MODO_COMPETICION);
                    break;

                case Juego.ModoJuego.ENTRENAMIENTO:
                    Minijuegos.Fondo.Reset(Minijuegos.Fondo.TipoFondo.MODO_ENTRENAMIENTO);
                    break;
            }

            estado = Estado.ACTUALIZAR_DATOS_JUGADORES;

        }

        /// <summary>
        /// True only in the accepted-empty-square state. While a minigame is being loaded, estado
        /// stays in ESPERAR_JUGADORES_PULSEN_A, so this returns false.
        /// </summary>
        public bool GetTodosJugadoresHanPulsadoA()
        {
            return estado == Estado.TODOS_JUGADORES_PULSADO_A;
        }

        public int GetNumMaxMinijuegoJugablesHastaCasillaActual()
        {
            return mapa.GetNumMaxMinijuegoJugablesHastaCasillaActual();
        }

        /// <summary>
        /// Advances at most one state transition per call. Waiting states return without changing
        /// estado until their animation, dialog or button input reports it is done.
        /// </summary>
        public void Update(GameTime gameTime)
        {
            switch (estado)
            {
                case Estado.CARGANDO:
                    break;
                //----------

                case Estado.ACTUALIZAR_DATOS_JUGADORES:
                    // The panels are refreshed first so they show the lives and scores produced by
                    // the minigame just played.
                    for (int i = 0; i < this.visoresDatosJugador.Length; ++i)
                    {
                        visoresDatosJugador[i].Reset(infoJugadores.GetInfoJugador(i), juego.GetModoJuego());
                    }

                    bool paradoEnCasillaPerdida = false;
                    // A square counts as lost only in arcade mode, on a playable square. It is
                    // enough for one human-controlled player to have failed the last minigame.
                    if (this.juego.GetModoJuego() == Juego.ModoJuego.ARCADE &&
                        this.mapa.GetCasillaActual().GetTipoCasilla() != Casilla.TipoCasilla.NO_JUGABLE)
                    {
                        // The loop stops at the first human player who failed. Players not
                        // controlled by a user are skipped, so failures by computer players never
                        // cost lives here.
                        for (int i = 0; i < Configuracion.InfoJugadores.NUM_MAX_JUGADORES &&
                            !paradoEnCasillaPerdida; ++i)
                        {
                            if (infoJugadores.GetInfoJugador(i).GetControladoPorUsr())
                            {
                                if (!infoJugadores.GetInfoJugador(i).GetInfoUltimoMinijuegoJugado().GetMinijuegoSuperado())
                                {
                                    paradoEnCasillaPerdida = true;
                                }
                            }
                        }
                    }

                    if (paradoEnCasillaPerdida)
                    {
                        // The square just played is painted grey, (170, 170, 170), to mark it as
                        // lost, and the angel sound plays.
                        mapa.PintarMinijuegoGanado(motorGrafico2D, new Color(170, 170, 170));
                        //quitar vidas a cada jugador si es que no ha llegado a la meta
                        GestorMusica.ReproducirSonido(GestorMusica.TipoSonido.ANGELITO_NENE, 0.7f, 0.1f, 0.0f);
                    }

                    if (paradoEnCasillaPerdida)
                    {
                        // The map plays the lost-life animation. The next state keeps updating the
                        // map until it is stopped on a square again.
                        mapa.MostrarAngelitosNenesHanPerdidoVida();
                        estado = Estado.ESPERAR_ANIMACIONES_CAMBIOS_NUM_VIDAS;
                    }
                    else
                    {                        
                        estado = Estado.COMPROBAR_ALGUIEN_GANADO_MINIJUEGO;
                    }

                    break;

                //----------
                case Estado.ESPERAR_ANIMACIONES_CAMBIOS_NUM_VIDAS:
                    mapa.Update(gameTime);
                    if (mapa.GetMapaParadoSobreCasilla())
                    {
                        // Only arcade mode moves on from here. The state is reached only when the
                        // arcade check above found a lost square.
                        if (this.juego.GetModoJuego() == Juego.ModoJuego.ARCADE)
                        {
                            estado = Estado.COMPROBAR_ALGUN_NENE_ELIMINADO;
                        }
                    }

                    break;

                //----------

                case Estado.COMPROBAR_ALGUIEN_GANADO_MINIJUEGO:
                    // Non-playable squares have no result to show, so the code goes straight to
                    // the square's event.
                    if (mapa.GetCasillaActual().GetTipoCasilla() != Casilla.TipoCasilla.NO_JUGABLE)
                    {
                        bool paradoEnCasillaGanada = false;
                        // Entry i holds player i's finishing place in the last minigame, where 0
                        // means first.
                        int[] posJugadores = infoJugadores.GetPosicionJugadoresEnUltimoMinijuegoJugado();
                        for (int i = 0; i < posJugadores.Length && !paradoEnCasillaGanada; ++i)
                        {
                            // The first player found in first place wins, so with a shared first
                            // place the lowest player index gets the square colour and the star
                            // rain.
                            if (posJugadores[i] == 0) //se encuentra en primer puesto
                            {
                                mapa.PintarMinijuegoGanado(motorGrafico2D, infoJugadores.GetInfoJugador(i).GetModulacionColorAtenuada());
                                // The star rain starts at the centre of the screen, (640, 370), in
                                // the winner's colour.
                                lluviaEstrellas.Reset(new Vector2(640, 370), InfoJugador.ColorJugadorToInt(infoJugadores.GetInfoJugador(i).GetColor()), 15, true);
                                lluviaEstrellas.SetVisible(true);

                                paradoEnCasillaGanada = true;
                            }
                        }

                        if (paradoEnCasillaGanada)
                        {
                            estado = Estado.ESPERAR_LLUVIA_ESTRELLAS;
                        }
                        else
                        {
                            // No player finished first, so the square is painted grey, the same as
                            // a lost square, and the star rain is skipped.
                            mapa.PintarMinijuegoGanado(motorGrafico2D, new Color(170, 170, 170));
                            estado = Estado.COMPROBAR_EVENTO_CASILLA_ACTUAL;
                        }
                    }
                    else
                    {
                        estado = Estado.COMPROBAR_EVENTO_CASILLA_ACTUAL;
                    }

                    break;

                //----------
                case Estado.ESPERAR_LLUVIA_ESTRELLAS:
                    // The star rain only advances here, so the next step waits until it reports it
                    // has finished.
                    lluviaEstrellas.Update(gameTime);
                    if (lluviaEstrellas.HaFinalizado())
                    {
                        estado = Estado.COMPROBAR_EVENTO_CASILLA_ACTUAL;
                    }

                    break;
                //----------

                case Estado.COMPROBAR_ALGUN_NENE_ELIMINADO:
                    bool algunNeneEliminado = false;
                    // Only user-controlled players with zero or fewer lives are marked as
                    // eliminated. Players already handed back to the computer are not checked
                    // again.
                    for (int i = 0; i < Configuracion.InfoJugadores.NUM_MAX_JUGADORES; ++i)
                    {
                        if (infoJugadores.GetInfoJugador(i).GetControladoPorUsr())
                        {
                            if (infoJugadores.GetInfoJugador(i).GetNumVidas() <= 0)
                            {
                                infoJugadores.GetInfoJugador(i).SetEliminado(true);
                                algunNeneEliminado = true;
                            }
                        }
                    }

                    if (algunNeneEliminado)
                    {
                        //botones Siguiente y Menu
                        this.botonMultipleA.Reset(new Vector2(1050, 600), Buttons.A,
                                    Idiomas.Idioma.Traducir("Siguiente") + " >>", Color.White, Color.Black);
                        this.botonMultipleA.SetVisible(true);
                        // The Menu button is tied to player 0's data. It is placed 30 pixels to
                        // the left of the A button's lower-left corner, and the same layout is
                        // reused everywhere it is shown.
                        this.botonStart.Reset(infoJugadores.GetInfoJugador(0), new Vector2(botonMultipleA.GetPosicionInferiorIzquierda().X - 30, 600),
                                    Buttons.Start, Idiomas.Idioma.Traducir("Menu"), Color.White, Color.Black, false);
                        this.botonStart.SetVisible(true);

                        System.Random random = new System.Random();
                        // Random.Next's upper bound is exclusive, so any index of the pool can be
                        // picked. With the single entry built in Reset, the index is always 0.
                        eventoActual = this.eventoNeneEliminado[random.Next(0, eventoNeneEliminado.Length)];
                        this.motorGrafico2D.AddObjetoDibujable(eventoActual);

                        // The map and panels are hidden while the scenes play. UpdateEventoActual
                        // shows them again when the event ends.
                        this.mapa.SetVisible(false);
                        for (int i = 0; i < this.visoresDatosJugador.Length; ++i)
                        {
                            this.visoresDatosJugador[i].SetVisible(false);
                        }

                        estado = Estado.MOSTRAR_EVENTO_NENE_ELIMINADO;
                    }
                    else
                    {
                        estado = Estado.COMPROBAR_ALGUIEN_GANADO_MINIJUEGO;
                    }

                    break;

                //----------
                case Estado.MOSTRAR_EVENTO_NENE_ELIMINADO:
                    // Elimination scenes advance with the shared A button until the last scene has
                    // been accepted.
                    if (UpdateEventoActual(gameTime, this.eventoActual))
                    {
                        // The same Evento instance from eventoNeneEliminado is reused on later
                        // eliminations, and it is reset here after its last scene.
                        this.eventoActual.Reset();

                        //INFO:
                        //elimina los nenes del juego
                        for (int i = 0; i < Configuracion.InfoJugadores.NUM_MAX_JUGADORES; ++i)
                        {
                            // Eliminated players stop being user-controlled. From then on, the
                            // lost-square and elimination checks, which look only at
                            // user-controlled players, ignore them.
                            if (infoJugadores.GetInfoJugador(i).GetControladoPorUsr() &&
                                infoJugadores.GetInfoJugador(i).GetEliminado())
                            {
                                infoJugadores.GetInfoJugador(i).SetControladoPorUsr(false);
                            }
                        }

                        //INFO:
                        //si no queda ningún jugador en el juego, se vuelve a empezar desde la habitación
                        bool vueltaAEmpezar = true;
                        // The round restarts only when no user-controlled player is left.
                        for (int i = 0; i < Configuracion.InfoJugadores.NUM_MAX_JUGADORES && vueltaAEmpezar; ++i)
                        {
                            if (infoJugadores.GetInfoJugador(i).GetControladoPorUsr())
                            {
                                vueltaAEmpezar = false;
                            }
                        }

                        if (vueltaAEmpezar)
                        {
                            //pasa de nuevo a controlar a los jugadores que estaban eliminados
                            for (int i = 0; i < Configuracion.InfoJugadores.NUM_MAX_JUGADORES; ++i)
                            {
                                // Every eliminated player is handed back to a user before the room
                                // map loads. The private Reset then clears their eliminated flag.
                                if (infoJugadores.GetInfoJugador(i).GetEliminado())
                                {
                                    infoJugadores.GetInfoJugador(i).SetControladoPorUsr(true);
                                }
                            }

                            // Reset sets estado itself, to COMPROBAR_EVENTO_CASILLA_ACTUAL, so no
                            // state is assigned in this branch.
                            Reset(Mapa.TipoMapa.HABITACION);
                        }
                        else
                        {
                            //vuelve al mapa actual en el que estaba
                            estado = Estado.COMPROBAR_ALGUIEN_GANADO_MINIJUEGO;
                        }
                    }
                    break;

                case Estado.COMPROBAR_TERMINADO_MAPA:
                    // The end-of-map event takes over the screen with the same A and Menu buttons
                    // used for scene events.
                    if (mapa.GetSeHaTerminadoMapa())
                    {
                        //botones Siguiente y Menu
                        this.botonMultipleA.Reset(new Vector2(1050, 600), Buttons.A,
                                    Idiomas.Idioma.Traducir("Siguiente") + " >>", Color.White, Color.Black);
                        this.botonMultipleA.SetVisible(true);
                        this.botonStart.Reset(infoJugadores.GetInfoJugador(0), new Vector2(botonMultipleA.GetPosicionInferiorIzquierda().X - 30, 600),
                                    Buttons.Start, Idiomas.Idioma.Traducir("Menu"), Color.White, Color.Black, false);
                        this.botonStart.SetVisible(true);

                        this.eventoActual = mapa.GetEventoFinalMapa();
                        this.motorGrafico2D.AddObjetoDibujable(eventoActual);

                        this.mapa.SetVisible(false);
                        for (int i = 0; i < this.visoresDatosJugador.Length; ++i)
                        {
                            this.visoresDatosJugador[i].SetVisible(false);
                        }

                        estado = Estado.MOSTRAR_EVENTO_FIN_MAPA;
                    }
                    else
                    {
                        // Before the board moves, the map refreshes its secondary characters. The
                        // move itself happens in AVANZAR_CASILLA on the next Update call.
                        mapa.ActualizarEstadoPersonajesSecundarios();
                        estado = Estado.AVANZAR_CASILLA;
                    }

                    break;

                //----------
                case Estado.MOSTRAR_EVENTO_FIN_MAPA:
                    if (UpdateEventoActual(gameTime, this.eventoActual))
                    {
                        //comprueba si ha sacado puntuación alta para comprobarla más tarde
                        //(ya que comprobarla antes puede distorsionar el sistema)

                        for (int i = 0; i < hayQueGuardarInfoJugador.Length; ++i)
                        {
                            hayQueGuardarInfoJugador[i] = false;
                        }

                        // Only these final day maps record scores and check unlocks. Competition,
                        // the room and the other day stages go straight to loading the next map.
                        switch (mapa.GetTipoMapa())
                        {
                            case Mapa.TipoMapa.DIA_1_2:
                            case Mapa.TipoMapa.DIA_2_3:
                            case Mapa.TipoMapa.DIA_3_2:
                            case Mapa.TipoMapa.DIA_4_1:
                            case Mapa.TipoMapa.DIA_5_1:
                            case Mapa.TipoMapa.DIA_6_1:
                            case Mapa.TipoMapa.DIA_7_4:
                                for (int i = 0; i < Configuracion.InfoJugadores.NUM_MAX_JUGADORES; ++i)
                                {
                                    InfoJugador infoJugador = infoJugadores.GetInfoJugador(i);
                                    // Eliminated players still get their score considered for the
                                    // day's records, but the unlock checks further on skip them.
                                    if (infoJugador.GetControladoPorUsr() || infoJugador.GetEliminado())
                                    {
                                        GrupoPuntuaciones maximasPuntuacionesDiaActual =
                                            infoJugador.GetMaximasPuntuacionesDia(pantallaSeleccionDia.GetNumDiaSeleccionado());
                                        // A null score group for the selected day means this
                                        // player has no record table for it, so nothing is
                                        // registered.
                                        if (maximasPuntuacionesDiaActual != null)
                                        {
                                            // A new record is also passed to the day selector's
                                            // copy of the day's records, and the player is flagged
                                            // for saving.
                                            if (maximasPuntuacionesDiaActual.TryRegistrarPuntuacion(infoJugador.GetPuntuacion(), infoJugador.GetNombreUsuario()))
                                            { //ha realizado una puntuación récord
                                                this.pantallaSeleccionDia.TryRegistrarPuntuacionesObtenidasEnDia(
                                                    this.pantallaSeleccionDia.GetNumDiaSeleccionado(),
                                                    infoJugador.GetPuntuacion(), infoJugador.GetNombreUsuario());
                                                this.hayQueGuardarInfoJugador[i] = true;
                                            }
                                        }
                                    }
                                }
                                estado = Estado.COMPROBAR_ALERTA_DESBLOQUEADO_DIA;
                                break;

                            default: //Competición & Habitación
                                estado = Estado.CARGAR_MAPA_SIGUIENTE;
                                break;
                        }
                    }
                    break;

                //----------
                case Estado.COMPROBAR_ALERTA_DESBLOQUEADO_DIA:
                    // The next day number is zero-based, matching the day selector where 0 is the
                    // first day. For example, finishing DIA_3_2 gives 3, which unlocks the fourth
                    // day. DIA_7_4 keeps 0, so no day alert follows it.
                    int numDiaSiguiente = 0;
                    switch (mapa.GetTipoMapa())
                    {
                        case Mapa.TipoMapa.DIA_1_2:
                            numDiaSiguiente = 1;
                            break;
                        case Mapa.TipoMapa.DIA_2_3:
                            numDiaSiguiente = 2;
                            break;
                        case Mapa.TipoMapa.DIA_3_2:
                            numDiaSiguiente = 3;
                            break;
                        case Mapa.TipoMapa.DIA_4_1:
                            numDiaSiguiente = 4;
                            break;
                        case Mapa.TipoMapa.DIA_5_1:
                            numDiaSiguiente = 5;
                            break;
                        case Mapa.TipoMapa.DIA_6_1:
                            numDiaSiguiente = 6;
                            break;
                        case Mapa.TipoMapa.DIA_7_4:
                            break;
                    }
                    bool algunJugadorDesbloqueaDiaSiguiente = false;
                    string nombresJugadoresDesbloqueanDia = "";

                    for (int i = 0; i < Configuracion.InfoJugadores.NUM_MAX_JUGADORES; ++i)
                    {
                        InfoJugador infoJugador = infoJugadores.GetInfoJugador(i);
                        if (infoJugador.GetControladoPorUsr() && !infoJugador.GetEliminado())
                        {
                            // A player whose unlocked-day count is below numDiaSiguiente is raised
                            // to it. For example, a player with 2 unlocked days who finishes
                            // DIA_3_2 is raised to 3.
                            if (infoJugador.GetNumDiasDesbloqueados() < numDiaSiguiente)
                            {
                                // The names are concatenated as "name, " for each player, so the
                                // text passed to the dialog ends with a comma and a space.
                                nombresJugadoresDesbloqueanDia += infoJugadores.GetInfoJugador(i).GetNombreUsuario() + ", ";
                                infoJugador.SetNumDiasDesbloqueados(numDiaSiguiente);
                                hayQueGuardarInfoJugador[i] = true;
                                algunJugadorDesbloqueaDiaSiguiente = true;
                            }
                        }
                    }

                    // The dialog appears only when at least one player gained a day and the day
                    // number is above 0.
                    if (algunJugadorDesbloqueaDiaSiguiente && numDiaSiguiente > 0)
                    {
                        dialogo.ResetDialogoDiaDesbloqueado(numDiaSiguiente, nombresJugadoresDesbloqueanDia);
                        estado = Estado.MOSTRAR_ALERTA_DESBLOQUEADO_DIA;
                    }
                    else
                    {
                        estado = Estado.COMPROBAR_ALERTA_DESBLOQUEADO_MINIJUEGO;
                    }
                    break;

                case Estado.MOSTRAR_ALERTA_DESBLOQUEADO_DIA:
                    dialogo.Update(gameTime);

                    if (dialogo.GetHaTerminado())
                    {
                        estado = Estado.COMPROBAR_ALERTA_DESBLOQUEADO_MINIJUEGO;
                    }
                    break;

                case Estado.COMPROBAR_ALERTA_DESBLOQUEADO_MINIJUEGO:
                    // SE_BUSCA is the default, so maps not listed below, including DIA_2_3 and
                    // DIA_7_4, use SE_BUSCA's integer value as the unlock threshold.
                    int tipoMinijuegoDesbloqueado =
                        InfoMinijuegos.TipoMinijuegoToInt(InfoMinijuegos.TipoMinijuego.SE_BUSCA);
                    switch (mapa.GetTipoMapa())
                    {
                        case Mapa.TipoMapa.DIA_1_2:
                            tipoMinijuegoDesbloqueado =
                                InfoMinijuegos.TipoMinijuegoToInt(InfoMinijuegos.TipoMinijuego.CONTAR);
                            break;

                        case Mapa.TipoMapa.DIA_2_3:
                            break;

                        case Mapa.TipoMapa.DIA_3_2:
                            tipoMinijuegoDesbloqueado =
                                InfoMinijuegos.TipoMinijuegoToInt(InfoMinijuegos.TipoMinijuego.PEONZA);
                            break;

                        case Mapa.TipoMapa.DIA_4_1:
                            tipoMinijuegoDesbloqueado =
                                InfoMinijuegos.TipoMinijuegoToInt(InfoMinijuegos.TipoMinijuego.CALLEJERO);
                            break;

                        case Mapa.TipoMapa.DIA_5_1:
                            tipoMinijuegoDesbloqueado =
                                InfoMinijuegos.TipoMinijuegoToInt(InfoMinijuegos.TipoMinijuego.PAJARITOS);
                            break;

                        case Mapa.TipoMapa.DIA_6_1:
                            tipoMinijuegoDesbloqueado =
                                InfoMinijuegos.TipoMinijuegoToInt(InfoMinijuegos.TipoMinijuego.HINCHAR_GLOBOS);
                            break;
                    }
                    bool algunJugadorDesbloqueaMinijuegoSiguiente = false;
                    string nombreJugadoresDesbloqueanMinijuegoSiguiente = "";

                    for (int i = 0; i < Configuracion.InfoJugadores.NUM_MAX_JUGADORES; ++i)
                    {
                        InfoJugador infoJugador = infoJugadores.GetInfoJugador(i);
                        if (infoJugador.GetControladoPorUsr() && !infoJugador.GetEliminado())
                        {
                            // Minigame unlocks work like day unlocks: the integer value of the
                            // minigame type is compared with the player's unlocked count and
                            // becomes the new count when it is higher.
                            if (infoJugador.GetNumMinijuegosDesbloqueados() < tipoMinijuegoDesbloqueado)
                            {
                                nombreJugadoresDesbloqueanMinijuegoSiguiente += infoJugadores.GetInfoJugador(i).GetNombreUsuario() + ", ";
                                infoJugador.SetNumMinijuegosDesbloqueados(tipoMinijuegoDesbloqueado);
                                hayQueGuardarInfoJugador[i] = true;
                                algunJugadorDesbloqueaMinijuegoSiguiente = true;
                            }
                        }
                    }

                    if (algunJugadorDesbloqueaMinijuegoSiguiente)
                    {
                        // The integer is turned back into a TipoMinijuego so the dialog can name
                        // the minigame that was unlocked.
                        dialogo.ResetDialogoMinijuegoDesbloqueado(InfoMinijuegos.IntoToTipoMinijuego(tipoMinijuegoDesbloqueado), nombreJugadoresDesbloqueanMinijuegoSiguiente);
                        estado = Estado.MOSTRAR_ALERTA_DESBLOQUEADO_MINIJUEGO;
                    }
                    else
                    {
                        estado = Estado.GUARDAR_INFO_JUGADORES;
                    }
                    break;

                case Estado.MOSTRAR_ALERTA_DESBLOQUEADO_MINIJUEGO:
                    dialogo.Update(gameTime);

                    if (dialogo.GetHaTerminado())
                    {
                        estado = Estado.GUARDAR_INFO_JUGADORES;
                    }
                    break;

                case Estado.GUARDAR_INFO_JUGADORES:
                    // Each flagged player's data is written to file at most once per map, and the
                    // flag is cleared so a later pass does not save it again.
                    for (int i = 0; i < hayQueGuardarInfoJugador.Length; ++i)
                    {
                        if (hayQueGuardarInfoJugador[i])
                        {
                            infoJugadores.GetInfoJugador(i).TryGuardarInfoJugadorEnFichero();
                            hayQueGuardarInfoJugador[i] = false;
                        }
                    }

                    //carga el siguiente mapa
                    estado = Estado.CARGAR_MAPA_SIGUIENTE;
                    break;

                case Estado.CARGAR_MAPA_SIGUIENTE:
                    // Day stages run in chains. For example, DIA_2_1 leads to DIA_2_2 and then
                    // DIA_2_3, and each day's last stage returns to the room.
                    switch (mapa.GetTipoMapa())
                    {
                        case Mapa.TipoMapa.MAPA_MODO_COMPETICION:
                            // Competition ends by handing over to the podium screen. estado is not
                            // changed here.
                            juego.IrAPantallaPodioModoCompeticion();
                            break;

                        case Mapa.TipoMapa.HABITACION:
                            // Finishing the room opens the day selector on the next Update call.
                            estado = Estado.IR_A_MOSTRAR_PANTALLA_SELECCION_DIA;
                            break;

                        //--------

                        case Mapa.TipoMapa.DIA_1_1:
                            Reset(Mapa.TipoMapa.DIA_1_2);
                            break;

                        case Mapa.TipoMapa.DIA_1_2:
                            Reset(Mapa.TipoMapa.HABITACION);
                            break;

                        //--------
                        case Mapa.TipoMapa.DIA_2_1:
                            Reset(Mapa.TipoMapa.DIA_2_2);
                            break;

                        case Mapa.TipoMapa.DIA_2_2:
                            Reset(Mapa.TipoMapa.DIA_2_3);
                            break;

                        case Mapa.TipoMapa.DIA_2_3:
                            Reset(Mapa.TipoMapa.HABITACION);
                            break;

                        //--------
                        case Mapa.TipoMapa.DIA_3_1:
                            Reset(Mapa.TipoMapa.DIA_3_2);
                            break;

                        case Mapa.TipoMapa.DIA_3_2:
                            Reset(Mapa.TipoMapa.HABITACION);
                            break;

                        //--------
                        case Mapa.TipoMapa.DIA_4_1:
                            Reset(Mapa.TipoMapa.HABITACION);
                            break;

                        //--------
                        case Mapa.TipoMapa.DIA_5_1:
                            Reset(Mapa.TipoMapa.HABITACION);
                            break;

                        //--------
                        case Mapa.TipoMapa.DIA_6_1:
                            Reset(Mapa.TipoMapa.HABITACION);
                            break;

                        //--------
                        case Mapa.TipoMapa.DIA_7_1:
                            Reset(Mapa.TipoMapa.DIA_7_2);
                            break;

                        case Mapa.TipoMapa.DIA_7_2:
                            Reset(Mapa.TipoMapa.DIA_7_3);
                            break;

                        case Mapa.TipoMapa.DIA_7_3:
                            Reset(Mapa.TipoMapa.DIA_7_4);
                            break;

                        case Mapa.TipoMapa.DIA_7_4:
                            Reset(Mapa.TipoMapa.HABITACION);
                            break;

                        default:
                            // Any map type not listed also falls back to the day selector.
                            estado = Estado.IR_A_MOSTRAR_PANTALLA_SELECCION_DIA;
                            break;
                    }

                    break;

                //----------

                case Estado.IR_A_MOSTRAR_PANTALLA_SELECCION_DIA:
                    // The selector is reset before it is shown, and the map and panels are hidden
                    // behind it.
                    this.pantallaSeleccionDia.Reset();

                    mapa.SetVisible(false);
                    for (int i = 0; i < this.visoresDatosJugador.Length; ++i)
                    {
                        this.visoresDatosJugador[i].SetVisible(false);
                    }

                    pantallaSeleccionDia.SetVisible(true);
                    estado = Estado.MOSTRAR_PANTALLA_SELECCION_DIA;
                    break;

                //----------
                case Estado.MOSTRAR_PANTALLA_SELECCION_DIA:
                    pantallaSeleccionDia.Update(gameTime);
                    if (pantallaSeleccionDia.GetHaTerminadoSeleccionDia())
                    {
                        int numDiaSeleccionado = pantallaSeleccionDia.GetNumDiaSeleccionado();

                        // Selector day numbers 0 to 6 map to the first stage of days 1 to 7. Each
                        // of them calls Reset, which shows the map and moves estado on.
                        switch (numDiaSeleccionado)
                        {
                            case 0:
                                Reset(Mapa.TipoMapa.DIA_1_1);
                                break;
                            case 1:
                                Reset(Mapa.TipoMapa.DIA_2_1);
                                break;
                            case 2:
                                Reset(Mapa.TipoMapa.DIA_3_1);
                                break;
                            case 3:
                                Reset(Mapa.TipoMapa.DIA_4_1);
                                break;
                            case 4:
                                Reset(Mapa.TipoMapa.DIA_5_1);
                                break;
                            case 5:
                                Reset(Mapa.TipoMapa.DIA_6_1);
                                break;
                            case 6:
                                Reset(Mapa.TipoMapa.DIA_7_1);
                                break;
                        }

                        // The map and panels are shown, and the selector hidden, once selection
                        // ends, whichever day was picked.
                        mapa.SetVisible(true);
                        for (int i = 0; i < this.visoresDatosJugador.Length; ++i)
                        {
                            this.visoresDatosJugador[i].SetVisible(true);
                        }

                        pantallaSeleccionDia.SetVisible(false);
                    }
                    break;

                //----------

                case Estado.COMPROBAR_EVENTO_CASILLA_ACTUAL:
                    // With no current square, estado stays the same and the check runs again on
                    // the next Update call.
                    if (mapa.GetCasillaActual() != null)
                    {
                        if (mapa.GetCasillaActual().GetEventoAntesDeJugar() != null)
                        {
                            botonMultipleA.Reset(new Vector2(1050, 600), Buttons.A,
                                        Idiomas.Idioma.Traducir("Siguiente") + " >>", Color.White, Color.Black);
                            botonMultipleA.SetVisible(true);
                            botonStart.Reset(infoJugadores.GetInfoJugador(0), new Vector2(botonMultipleA.GetPosicionInferiorIzquierda().X - 30, 600),
                                        Buttons.Start, Idiomas.Idioma.Traducir("Menu"), Color.White, Color.Black, false);
                            botonStart.SetVisible(true);

                            // The square's own event object is shown, so its scenes are the ones
                            // UpdateEventoActual steps through.
                            this.eventoActual = mapa.GetCasillaActual().GetEventoAntesDeJugar();
                            this.motorGrafico2D.AddObjetoDibujable(eventoActual);

                            this.mapa.SetVisible(false);
                            for (int i = 0; i < this.visoresDatosJugador.Length; ++i)
                            {
                                this.visoresDatosJugador[i].SetVisible(false);
                            }

                            estado = Estado.MOSTRAR_EVENTO_CASILLA_ACTUAL;
                        }
                        else
                        {
                            estado = Estado.COMPROBAR_TERMINADO_MAPA;
                        }
                    }

                    break;

                //----------
                case Estado.MOSTRAR_EVENTO_CASILLA_ACTUAL:
                    if (UpdateEventoActual(gameTime, this.eventoActual))
                    {
                        // After the square's scenes, the map background takes the colour tint
                        // given by the event's final scene state.
                        mapa.SetModulacionFondoMapa(this.eventoActual.GetModulacionColorFinal());

                        estado = Estado.COMPROBAR_TERMINADO_MAPA;
                    }
                    break;

                case Estado.AVANZAR_CASILLA:
                    // AvanzarCasilla is called once, and the next state only updates the map until
                    // it stops on the new square.
                    mapa.AvanzarCasilla(this.motorGrafico2D);
                    estado = Estado.ESPERAR_DESPLAZAMIENTO_MAPA;
                    break;

                case Estado.ESPERAR_DESPLAZAMIENTO_MAPA:
                    mapa.Update(gameTime);
                    if (mapa.GetMapaParadoSobreCasilla())
                    {
                        // Here the A button reads "Aceptar" instead of "Siguiente", because
                        // pressing it confirms the square instead of turning a scene.
                        this.botonMultipleA.Reset(new Vector2(1050, 600), Buttons.A,
                                        Idiomas.Idioma.Traducir("Aceptar"), Color.White, Color.Black);
                        this.botonMultipleA.SetVisible(true);
                        botonStart.Reset(infoJugadores.GetInfoJugador(0), new Vector2(botonMultipleA.GetPosicionInferiorIzquierda().X - 30, 600),
                                    Buttons.Start, Idiomas.Idioma.Traducir("Menu"), Color.White, Color.Black, false);
                        botonStart.SetVisible(true);

                        estado = Estado.ESPERAR_JUGADORES_PULSEN_A;
                    }

                    break;

                case Estado.ESPERAR_JUGADORES_PULSEN_A:
                    this.botonMultipleA.Update(gameTime);

                    if (this.botonMultipleA.GetTodosJugadoresHanPulsado())
                    {
                        GestorMusica.ReproducirSonido(GestorMusica.TipoSonido.ACEPTAR, 0.3f, 0, 0);

                        // TOPOS and difficulty 0 are only defaults. They are used only when a
                        // minigame square sets entraEnMinijuego below.
                        InfoMinijuegos.TipoMinijuego tipo = InfoMinijuegos.TipoMinijuego.TOPOS;
                        int numDific = 0;

                        bool entraEnMinijuego = false;
                        switch (mapa.GetCasillaActual().GetTipoCasilla())
                        {
                            case Casilla.TipoCasilla.NO_JUGABLE:
                                // A non-playable square is skipped: AvanzarCasilla restarts the
                                // round, which goes through the checks again and then moves the
                                // board one more square.
                                AvanzarCasilla();
                                break;

                            case Casilla.TipoCasilla.VACIA:
                                // An empty square starts no minigame. Reaching the final state
                                // lets the caller notice it through GetTodosJugadoresHanPulsadoA.
                                this.estado = Estado.TODOS_JUGADORES_PULSADO_A;
                                break;

                            case Casilla.TipoCasilla.MINIJUEGO_TOPOS:
                                entraEnMinijuego = true;
                                tipo = InfoMinijuegos.TipoMinijuego.TOPOS;
                                // Each minigame square takes its difficulty from that minigame's
                                // current level in InfoMinijuegos, cast to int.
                                numDific = (int)InfoMinijuegos.GetNivelDificultad(InfoMinijuegos.TipoMinijuego.TOPOS);

                                break;

                            case Casilla.TipoCasilla.MINIJUEGO_TRILEROS:
                                entraEnMinijuego = true;
                                tipo = InfoMinijuegos.TipoMinijuego.TRILEROS;
                                numDific = (int)InfoMinijuegos.GetNivelDificultad(InfoMinijuegos.TipoMinijuego.TRILEROS);
                                break;

                            case Casilla.TipoCasilla.MINIJUEGO_DUELO:
                                entraEnMinijuego = true;
                                tipo = InfoMinijuegos.TipoMinijuego.DUELO;
                                numDific = (int)InfoMinijuegos.GetNivelDificultad(InfoMinijuegos.TipoMinijuego.DUELO);
                                break;

                            case Casilla.TipoCasilla.MINIJUEGO_HAMBURGUESAS:
                                entraEnMinijuego = true;
                                tipo = InfoMinijuegos.TipoMinijuego.HAMBURGUESAS;
                                numDific = (int)InfoMinijuegos.GetNivelDificultad(InfoMinijuegos.TipoMinijuego.HAMBURGUESAS);
                                break;

                            case Casilla.TipoCasilla.MINIJUEGO_SE_BUSCA:
                                entraEnMinijuego = true;
                                tipo = InfoMinijuegos.TipoMinijuego.SE_BUSCA;
                                numDific = (int)InfoMinijuegos.GetNivelDificultad(InfoMinijuegos.TipoMinijuego.SE_BUSCA);
                                break;

                            case Casilla.TipoCasilla.MINIJUEGO_PEONZA:
                                entraEnMinijuego = true;
                                tipo = InfoMinijuegos.TipoMinijuego.PEONZA;
                                numDific = (int)InfoMinijuegos.GetNivelDificultad(InfoMinijuegos.TipoMinijuego.PEONZA);
                                break;

                            case Casilla.TipoCasilla.MINIJUEGO_CONTAR:
                                entraEnMinijuego = true;
                                tipo = InfoMinijuegos.TipoMinijuego.CONTAR;
                                numDific = (int)InfoMinijuegos.GetNivelDificultad(InfoMinijuegos.TipoMinijuego.CONTAR);
                                break;

                            case Casilla.TipoCasilla.MINIJUEGO_PAJARITOS:
                                entraEnMinijuego = true;
                                tipo = InfoMinijuegos.TipoMinijuego.PAJARITOS;
                                numDific = (int)InfoMinijuegos.GetNivelDificultad(InfoMinijuegos.TipoMinijuego.PAJARITOS);
                                break;

                            case Casilla.TipoCasilla.MINIJUEGO_CALLEJERO:
                                entraEnMinijuego = true;
                                tipo = InfoMinijuegos.TipoMinijuego.CALLEJERO;
                                numDific = (int)InfoMinijuegos.GetNivelDificultad(InfoMinijuegos.TipoMinijuego.CALLEJERO);
                                break;

                            case Casilla.TipoCasilla.MINIJUEGO_HINCHAR_GLOBOS:
                                entraEnMinijuego = true;
                                tipo = InfoMinijuegos.TipoMinijuego.HINCHAR_GLOBOS;
                                numDific = (int)InfoMinijuegos.GetNivelDificultad(InfoMinijuegos.TipoMinijuego.HINCHAR_GLOBOS);
                                break;
                        }
                        if (entraEnMinijuego)
                        {
                            if (juego.GetModoJuego() == Juego.ModoJuego.COMPETICION)
                            {
                                //cuando esté en competición que el nivel de dificultad de cada minijuego sea random
                                System.Random random = new System.Random();
                                // Random.Next excludes its upper bound, so adding 1 makes
                                // NIVEL_MAX_DIFICULTAD itself possible. Any level from
                                // NIVEL_MIN_DIFICULTAD to NIVEL_MAX_DIFICULTAD can be drawn.
                                numDific = random.Next(Minijuegos.MedidorDificultad.NIVEL_MIN_DIFICULTAD, Minijuegos.MedidorDificultad.NIVEL_MAX_DIFICULTAD + 1);
                            }

                            // estado is left unchanged after the load request.
                            juego.CargarMinijuego(tipo, numDific);
                        }
                    }

                    break;

                //----------

                case Estado.TODOS_JUGADORES_PULSADO_A:
                    break;
            }
        }

        public void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
            // During the two alert states only the dialog is drawn, covering the full 1280x720
            // area, and the map scene is not drawn at all.
            if (estado == Estado.MOSTRAR_ALERTA_DESBLOQUEADO_DIA ||
                estado == Estado.MOSTRAR_ALERTA_DESBLOQUEADO_MINIJUEGO)
            {
                //dibuja las ALARMAS
                dialogo.Draw(spriteBatch, gameTime, new Rectangle(0, 0, 1280, 720));
            }
            else if (motorGrafico2D != null)
            {
                motorGrafico2D.Draw(spriteBatch, gameTime);
            }
        }

        //
        // MÉTODOS PRIVADOS
        private void Reset(Mapa.TipoMapa tipoMapa)
        {
            //INFO POSIBLE ESTADO CARGANDO
            estado = Estado.CARGANDO;

            // The private Reset loads a map of the given type and puts the screen into its
            // starting layout. It always ends in COMPROBAR_EVENTO_CASILLA_ACTUAL, so the first
            // square's event runs first.
            this.pantallaSeleccionDia.SetVisible(false);

            // Returning to the room restarts the whole run: every minigame's difficulty goes back
            // to 0, player data is reset and eliminated players rejoin.
            if (tipoMapa == Mapa.TipoMapa.HABITACION)
            {
                InfoMinijuegos.SetNivelDificultadTodosMinijuegos(0);
                for (int i = 0; i < Configuracion.InfoJugadores.NUM_MAX_JUGADORES; ++i)
                {
                    infoJugadores.GetInfoJugador(i).ResetDatosParaVolverIniciarPartida();

                    //INFO: se vuelve a activar a los jugadores para que puedan participar
                    if (infoJugadores.GetInfoJugador(i).GetEliminado())
                    {
                        //si estaba eliminado, se vuelve a activar
                        infoJugadores.GetInfoJugador(i).SetControladoPorUsr(true);
                        infoJugadores.GetInfoJugador(i).SetEliminado(false);
                    }
                }
            }

            // The last shown event is removed from the engine. This covers map changes made while
            // an event was still registered, such as the restart after an elimination.
            if (eventoActual != null)
            {
                this.motorGrafico2D.RemoveObjetoDibujable(eventoActual);
            }
            // The background is always set to arcade here. The public Reset overrides it
            // afterwards for competition.
            Minijuegos.Fondo.Reset(Minijuegos.Fondo.TipoFondo.MODO_ARCADE);
            this.lluviaEstrellas.SetVisible(false);

            // The map is loaded before the panels are reset, and the panels read the player data
            // as it stands after any room reset above.
            mapa.Reset(this.juego, this.motorGrafico2D, tipoMapa);
            mapa.SetVisible(true);

            for (int i = 0; i < this.visoresDatosJugador.Length; ++i)
            {
                this.visoresDatosJugador[i].Reset(infoJugadores.GetInfoJugador(i), juego.GetModoJuego());
                this.visoresDatosJugador[i].SetVisible(true);
            }

            // Both buttons are hidden, so no press is pending when the first event or square is
            // shown.
            this.botonMultipleA.SetVisible(false);
            this.botonStart.SetVisible(false);

            estado = Estado.COMPROBAR_EVENTO_CASILLA_ACTUAL;
        }


        /// <summary>
        /// Steps the current event forward one scene each time all players press A. It returns
        /// true, after restoring the map view, once the last scene has been accepted or when there
        /// is no event. Every caller passes this.eventoActual, and the scene checks read that
        /// field.
        /// </summary>
        private bool UpdateEventoActual(GameTime gameTime, Evento evento)
        {
            bool haTerminado = false;

            //no hay evento para mostrar
            if (evento == null)
            {
                // A null event counts as already finished, so the caller moves on in the same
                // Update call.
                haTerminado = true;
            }
            else
            {
                this.botonMultipleA.Update(gameTime);

                if (this.botonMultipleA.GetTodosJugadoresHanPulsado())
                {
                    GestorMusica.ReproducirSonido(GestorMusica.TipoSonido.ACEPTAR, 0.3f, 0, 0);

                    // Accepting the last scene finishes the event. Otherwise the next scene is
                    // shown and the buttons are reset, which clears the previous presses for the
                    // new scene.
                    if (this.eventoActual.EsEscenaActualLaUltimaDelEvento())
                    {
                        haTerminado = true;
                    }
                    else
                    {
                        this.eventoActual.PasarASiguienteEscena();
                        this.botonMultipleA.Reset(new Vector2(1050, 600), Buttons.A,
                                    Idiomas.Idioma.Traducir("Siguiente") + " >>", Color.White, Color.Black);
                        this.botonMultipleA.SetVisible(true);
                        this.botonStart.Reset(infoJugadores.GetInfoJugador(0), new Vector2(botonMultipleA.GetPosicionInferiorIzquierda().X - 30, 600),
                                    Buttons.Start, Idiomas.Idioma.Traducir("Menu"), Color.White, Color.Black, false);
                        this.botonStart.SetVisible(true);

                        haTerminado = false;
                    }
                }
            }

            // When the event finishes, the screen goes back to the map layout: the buttons are
            // hidden, the event leaves the engine, and the map and panels are shown again.
            if (haTerminado)
            {
                this.botonMultipleA.SetVisible(false);
                this.botonStart.SetVisible(false);

                this.motorGrafico2D.RemoveObjetoDibujable(this.eventoActual);

                this.mapa.SetVisible(true);
                for (int i = 0; i < this.visoresDatosJugador.Length; ++i)
                {
                    this.visoresDatosJugador[i].SetVisible(true);
                }
            }

            return haTerminado;
        }
    }
}
