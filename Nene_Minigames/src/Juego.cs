using System;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;


using Nene_Minigames.Alertas;
using Nene_Minigames.Competicion;
using Nene_Minigames.Configuracion;
using Nene_Minigames.Creditos;
using Nene_Minigames.Inicio;
using Nene_Minigames.Instrucciones;
using Nene_Minigames.Mapa;
using Nene_Minigames.Market;
using Nene_Minigames.Minijuegos;
using Nene_Minigames.Minijuegos.PiedraPapelTijera;
using Nene_Minigames.Opciones;
using Nene_Minigames.Ranking;
using Nene_Minigames.Resultados;
using Nene_Minigames.SeleccionMinijuego;
using Nene_Minigames.SeleccionPersonaje;

namespace Nene_Minigames
{
    /// <summary>
    /// Top-level state machine: Update advances exactly one state per frame and Draw renders the
    /// screen of the current state; every screen is created lazily the first time its state is
    /// entered and then reused through Reset.
    /// </summary>
    public class Juego : Microsoft.Xna.Framework.Game
    {
        //----------------------------------
        // ENUMS
        //----------------------------------

        // Posibles estados del juego
        private enum Estado
        {
            ARRANCANDO,
            PANTALLA_INICIO,
            PANTALLA_OPCIONES,
            PANTALLA_PAUSA,
            PANTALLA_SELECCION_PERSONAJE,
            RESOLVIENDO_CONFLICTO_COLOR_JUGADORES,
            PANTALLA_EDICION_CASILLAS_MAPA,
            IR_A_PANTALLA_MAPA,
            PANTALLA_MAPA,
            IR_A_PANTALLA_SELECCION_MINIJUEGO,
            PANTALLA_SELECCION_MINIJUEGO,
            PANTALLA_INSTRUCCIONES,
            JUGANDO_MINIJUEGO,
            PANTALLA_MOSTRAR_RESULTADOS_MINIJUEGO,
            PANTALLA_MOSTRAR_PODIO,
            RESOLVER_EMPATE_1ER_PUESTO,
            FIN_MINIJUEGO_CONTINUAR,
            ACTUALIZAR_DATOS_JUGADORES,
            PANTALLA_MOSTRAR_PODIO_MODO_COMPETICION,
            SALIR,
            PANTALLA_MARKET_PLACE,
            PANTALLA_RANKING,
            FIN,
            MOSTRANDO_DIALOGO_DESCONEXION_MANDOS,
            PANTALLA_CREDITOS
        };

        // Posibles modos del juego
        public enum ModoJuego
        {
            ARCADE,
            COMPETICION,
            ENTRENAMIENTO
        };

        //----------------------------------
        // VARIABLES MIEMBRO
        //----------------------------------

        // Gestion de graficos
        private GraphicsDeviceManager graphics;
        private SpriteBatch spriteBatch;
        private ModoJuego modoJuego = ModoJuego.ARCADE;
        private Estado estado = Estado.ARRANCANDO;
        private Estado estadoAnterior = Estado.ARRANCANDO;       

        // Informacion (referencias a los objetos del juego)
        private GestorIdioma gestorIdioma = null;
        private InfoJugadores infoJugadores = null;
        private InfoMinijuegos infoMinijuegos = null;

        // Pantallas
        private PantallaInicio pantallaInicio = null;
        private Dialogo dialogo = null;
        private PantallaOpciones pantallaOpciones = null;
        private PantallaSeleccionPersonaje pantallaSeleccionPersonaje = null;
        private PantallaMapa pantallaMapa = null;
        private PantallaSeleccionCasillas pantallaSeleccionCasillas = null;
        private PantallaSeleccionMinijuego pantallaSeleccionMinijuego = null;
        private PantallaInstrucciones pantallaInstrucciones = null;
        private PantallaMostrarResultados pantallaMostrarResultados = null;
        private PantallaMostrarPodio pantallaMostrarPodio = null;
        private Minijuego minijuegoActual = null;
        private Minijuego_PiedraPapelTijera minijuegoPiedraPapelTijera = null;
        private PantallaCreditos pantallaCreditos = null;
        private PantallaMarketPlace pantallaMarketPlace = null;
        private PantallaRanking pantallaRanking = null;

        //----------------------------------
        // MÉTODOS PÚBLICOS
        //----------------------------------

        // Constructor
        public Juego()
        {
            graphics = new GraphicsDeviceManager(this);
            Content.RootDirectory = "Content";                        
        }       
        
        #region Métodos sobrecargados del Game
        /// <summary>
        /// The GamerServicesComponent has to be added before base.Initialize so that Guide and
        /// gamer data, such as Guide.IsTrialMode in the SALIR state, are ready when they are read.
        /// </summary>
        protected override void Initialize()
        {            
            // GamerServicesComponent: referencia a los componentes "Guide" y "SignedInGamer"            
            Components.Add(new GamerServicesComponent(this));

            // Llamamos al método base
            base.Initialize();
        }

        protected override void LoadContent()
        {
            // Create a new SpriteBatch, which can be used to draw textures.
            spriteBatch = new SpriteBatch(GraphicsDevice);

            // Propiedades del Grafico
            IsFixedTimeStep = true;
            // A fixed step of 1000 / 40 = 25 ms gives 40 updates per second; game timing is based
            // on that rate.
            TargetElapsedTime = TimeSpan.FromMilliseconds((1000.0f / 40.0f));

            // Inicializamos el gestor de la Musica de Fondo
            MediaPlayer.Volume = 0.7f;
            // GestorMusica keeps the ContentManager to load sounds, so it is set before any screen
            // that plays audio is built.
            GestorMusica.SetContentManager(Content);

            // Creamos los objetos del juego y cargamos los recursos
            gestorIdioma = new GestorIdioma();
            infoJugadores = new InfoJugadores();
            infoMinijuegos = new InfoMinijuegos(infoJugadores, graphics, Content);
            dialogo = new Dialogo(infoJugadores, graphics, Content);

            // Inicializamos el gestor de ficheros
            GestorFicheros.Inicializar(infoJugadores, infoMinijuegos);
    
            // Inicializamos la primera pantalla de arranque
            pantallaInicio = new PantallaInicio(infoJugadores, graphics, Content);
            pantallaInicio.Reset();
            // The state stays ARRANCANDO until content is loaded, and Update and Draw do nothing
            // in that state.
            estado = Estado.PANTALLA_INICIO;
        }

        protected override void UnloadContent()
        {
        }

        protected override void Update(GameTime gameTime)
        {
            // Si estamos en juego, comprobamos que todos los mandos estan conectados            
            if ( estado != Estado.ARRANCANDO &&
                 estado != Estado.MOSTRANDO_DIALOGO_DESCONEXION_MANDOS )
            {
                // Only players flagged as user-controlled are checked, so an empty slot with an
                // unplugged pad never triggers the disconnect dialog.
                for(int i = 0; i < InfoJugadores.NUM_MAX_JUGADORES; i++)
                {
                    // Si el jugador esta controlado por uno de los usuarios, comprobamos su mando
                    if ( infoJugadores.GetInfoJugador(i).GetControladoPorUsr() )
                    {
                        // Each player's pad is read through that player's own PlayerIndex, not the
                        // slot number i.
                        GamePadState gamePadState = GamePad.GetState(infoJugadores.GetInfoJugador(i).GetPlayerIndex());

                        // Mando desconectado
                        if ( !gamePadState.IsConnected )
                        {
                            // Guardamos el estado anterior, para volver a este después más tarde
                            if ( estado != Estado.PANTALLA_PAUSA )
                                estadoAnterior = estado;

                            // Ponemos el diálogo a punto y cambiamos de estado                           
                            dialogo.ResetDialogoDesconexionMandos();
                            estado = Estado.MOSTRANDO_DIALOGO_DESCONEXION_MANDOS;
                            break;
                        }

                        // Si el jugador ha pulsado el botón start, vamos a la pantalla de opciones desde la que se puede continuar
                        // o cancelar el minijuego
                        if ( gamePadState.IsButtonDown(Buttons.Start) &&
                             (estado == Estado.JUGANDO_MINIJUEGO ||
                              estado == Estado.PANTALLA_INSTRUCCIONES ||
                              estado == Estado.PANTALLA_MAPA ||
                              estado == Estado.PANTALLA_EDICION_CASILLAS_MAPA ||
                              estado == Estado.PANTALLA_MOSTRAR_PODIO ||
                              estado == Estado.PANTALLA_MOSTRAR_RESULTADOS_MINIJUEGO ||
                              estado == Estado.PANTALLA_SELECCION_MINIJUEGO ||
                              estado == Estado.RESOLVER_EMPATE_1ER_PUESTO ||
                              estado == Estado.RESOLVIENDO_CONFLICTO_COLOR_JUGADORES) )
                        {                            
                            GestorMusica.ReproducirSonido(GestorMusica.TipoSonido.ACEPTAR, 0.3f, 0f, 0f);

                            // Guardamos el estado anterior, para volver a este después más tarde
                            estadoAnterior = estado;

                            // Ponemos las opciones a punto y cambiamos de estado
                            pantallaOpciones.Reset(infoJugadores.GetInfoJugador(i), PantallaOpciones.TipoMenuOpciones.MENU_PAUSA);
                            // While paused this block still runs but PANTALLA_PAUSA is not in the
                            // list, so holding Start does not reopen pause or overwrite
                            // estadoAnterior.
                            estado = Estado.PANTALLA_PAUSA;
                        }     
                    }
                }
            }

            // Actualizar el estado del gestor de la Musica de Fondo
            GestorMusica.Update(gameTime);

            // Dependiendo del estado del Juego actualizamos una cosa u otra
            switch ( estado )
            {
                case Estado.ARRANCANDO:
                    // Nada que actualizar
                    break;

                case Estado.PANTALLA_INICIO:
                    pantallaInicio.Update(gameTime);

                    // Comprobamos si un jugador ha pulsado start, le damos paso a la pantalla de opciones para que elija uno de los
                    // modos de juego posibles
                    if ( pantallaInicio.GetAlgunJugadorHaPulsadoStart() )
                    {
                        // Inicializamos la pantalla de opciones si todavía no está inicializada
                        if (pantallaOpciones == null) pantallaOpciones = new PantallaOpciones(this, gestorIdioma, infoJugadores, graphics, Content);

                        // The menu is opened for the player who pressed Start, so only that pad
                        // drives it.
                        pantallaOpciones.Reset(infoJugadores.GetInfoJugador(pantallaInicio.GetNumJugadorPulsadoStart()),
                                               PantallaOpciones.TipoMenuOpciones.MENU_INICIO_JUEGO);

                        estado = Estado.PANTALLA_OPCIONES;
                    }
                    break;

                case Estado.PANTALLA_OPCIONES:
                    pantallaOpciones.Update(gameTime);
                    break;

                case Estado.PANTALLA_PAUSA:
                    pantallaOpciones.Update(gameTime);
                    break;

                case Estado.PANTALLA_SELECCION_PERSONAJE:
                    pantallaSeleccionPersonaje.Update(gameTime);

                    // Comprobamos si ya no queda ningún jugador controlado por los usuarios (se ha cancelado la selección)
                    if ( infoJugadores.GetNumJugadoresControladosPorUsrs() <= 0 )
                    {
                        // Marcamos como jugador activo el que ha cancelado la selección de personajes
                        pantallaSeleccionPersonaje.GetInfoJugadorUltimoEnCancelarSeleccionPersonajes().SetControladoPorUsr(true);
                        
                        // Inicializamos la pantalla de opciones si todavía no está inicializada
                        if (pantallaOpciones == null) pantallaOpciones = new PantallaOpciones(this, gestorIdioma, infoJugadores, graphics, Content);

                        pantallaOpciones.Reset(pantallaSeleccionPersonaje.GetInfoJugadorUltimoEnCancelarSeleccionPersonajes(),
                                               PantallaOpciones.TipoMenuOpciones.MENU_JUGAR);

                        estado = Estado.PANTALLA_OPCIONES;
                    }
                    else
                    {
                        // Se ha finalizado la selección de personajes, comprobamos que no hay coincidencias de color
                        // entre algún personaje
                        if ( pantallaSeleccionPersonaje.HaFinalizadoSeleccionPersonajes() )
                        {
                            // Inicializamos el minijuego PiedraPapelTijera si todavía no está inicializado
                            if ( minijuegoPiedraPapelTijera == null ) minijuegoPiedraPapelTijera = new Minijuego_PiedraPapelTijera(infoJugadores, graphics, Content);

                            // Rock-paper-scissors runs in colour-conflict mode, so players who
                            // picked the same colour are told apart before play begins.
                            minijuegoPiedraPapelTijera.ResetResolverConflictosColor();
                            estado = Estado.RESOLVIENDO_CONFLICTO_COLOR_JUGADORES;
                        }
                    }
                    break;

                case Estado.RESOLVIENDO_CONFLICTO_COLOR_JUGADORES:
                    minijuegoPiedraPapelTijera.Update(gameTime);

                    if ( minijuegoPiedraPapelTijera.GetHaFinalizadoMinijuego() )
                    {
                        // modoJuego is fixed by IrAPantallaSeleccionPersonajes before character
                        // selection, so it is known here.
                        switch(modoJuego)
                        {
                            // En el caso de que el juego sea arcade nos vamos a la pantalla del mapa
                            case ModoJuego.ARCADE:
                                // Reseteamos los minijuegos (dificultad, marcas records etc)
                                infoMinijuegos.Reset();

                                // Inicializamos la pantalla del mapa si todavía no está inicializada
                                if (pantallaMapa == null) pantallaMapa = new PantallaMapa(this, infoMinijuegos, infoJugadores, graphics, Content);

                                // Reseteamos el mapa y pasamos a la pantalla del mismo
                                pantallaMapa.Reset();
                                // IR_A_PANTALLA_MAPA moves one square forward before the map is
                                // shown.
                                estado = Estado.IR_A_PANTALLA_MAPA;
                                break;

                            // En el caso de que el juego sea competición pasamos a la pantalla de selección de casillas hasta la cual jugar
                            case ModoJuego.COMPETICION:
                                // Inicializamos la pantalla de selección de casillas si todavía no está inicializada
                                if (pantallaSeleccionCasillas == null) pantallaSeleccionCasillas = new PantallaSeleccionCasillas(infoJugadores, graphics, Content);

                                // Reseteamos la selección de casillas y pasamos a la pantalla de la misma
                                pantallaSeleccionCasillas.Reset();
                                estado = Estado.PANTALLA_EDICION_CASILLAS_MAPA;
                                break;

                            // En el caso de que el juego sea entrenamiento nos vamos directamente a la pantalla de selección del minijuego
                            // que se quiere entrenar
                            case ModoJuego.ENTRENAMIENTO:
                                estado = Estado.IR_A_PANTALLA_SELECCION_MINIJUEGO;
                                break;
                        }
                    }
                    break;

                // A transient state: it does its work and moves to PANTALLA_MAPA in the same
                // frame, so it has nothing to draw.
                case Estado.IR_A_PANTALLA_MAPA:

                    // Inicializamos la pantalla del mapa si todavía no está inicializada
                    if ( pantallaMapa == null ) pantallaMapa = new PantallaMapa(this, infoMinijuegos, infoJugadores, graphics, Content);

                    // Vamos avanzando casilla a casilla en el mapa para saber que minijuego le toca a que personaje
                    pantallaMapa.AvanzarCasilla();
                    estado = Estado.PANTALLA_MAPA;
                    break;

                case Estado.PANTALLA_MAPA:
                    pantallaMapa.Update(gameTime);

                    if (pantallaMapa.GetTodosJugadoresHanPulsadoA())
                    {
                        estado = Estado.IR_A_PANTALLA_SELECCION_MINIJUEGO;
                    }
                    break;

                case Estado.PANTALLA_EDICION_CASILLAS_MAPA:
                    pantallaSeleccionCasillas.Update(gameTime);

                    if ( pantallaSeleccionCasillas.GetHaTerminadoEdicionCasillasMapa() )
                    {
                        // Inicializamos la pantalla del mapa si todavía no está inicializada
                        if (pantallaMapa == null) pantallaMapa = new PantallaMapa(this, infoMinijuegos, infoJugadores, graphics, Content);

                        // Competition resets the map and goes straight to PANTALLA_MAPA without
                        // moving a square, unlike arcade.
                        pantallaMapa.Reset();
                        estado = Estado.PANTALLA_MAPA;
                    }
                    break;

                // A transient state that picks who chooses the next minigame and prepares the
                // selection screen in one frame.
                case Estado.IR_A_PANTALLA_SELECCION_MINIJUEGO:
                    {
                        // A position of 0 marks a first place in the last minigame played.
                        int[] arrPosicionesJugadores = infoJugadores.GetPosicionJugadoresEnUltimoMinijuegoJugado();
                        // A new Random is made each time this state runs.
                        Random random = new Random();

                        // Escogemos un jugador al azar para la selección del minijuego
                        int jugadorSeleccMinijuego;

                        // Escogemos uno de los jugadores que ganaron el ultimo minijuego que se jugo
                        if ( infoJugadores.GetNumJugadoresEnPrimerPuestoEnUltimoMinijuegoJugado() > 0 )
                        {
                            // Loops until it hits a user-controlled player in position 0 of the
                            // last minigame; it only ends if such a player exists, which the count
                            // above is taken to guarantee.
                            do
                            {
                                jugadorSeleccMinijuego = random.Next(0, InfoJugadores.NUM_MAX_JUGADORES);
                            }
                            while ( !infoJugadores.GetInfoJugador(jugadorSeleccMinijuego).GetControladoPorUsr() ||
                                     arrPosicionesJugadores[jugadorSeleccMinijuego] != 0 );
                        }
                        else
                        {
                            // Rerolls until a user-controlled player is drawn, so it never ends if
                            // no player is controlled by a user.
                            do
                            {
                                jugadorSeleccMinijuego = random.Next(0, InfoJugadores.NUM_MAX_JUGADORES);
                            }
                            while ( !infoJugadores.GetInfoJugador(jugadorSeleccMinijuego).GetControladoPorUsr() );
                        }

                        // Inicializamos la pantalla de selección de minijuego si todavía no está inicializada
                        if (pantallaSeleccionMinijuego == null) pantallaSeleccionMinijuego = new PantallaSeleccionMinijuego(this, infoMinijuegos, graphics, Content);

                        // Marcamos un 10 por defecto en el limite el modo entrenamiento (ya no tiene más minijuegos para jugar)
                        switch (modoJuego)
                        {
                            case ModoJuego.ARCADE:
                                // pantallaMapa is always created before arcade reaches this state,
                                // since arcade goes through IR_A_PANTALLA_MAPA.
                                pantallaSeleccionMinijuego.Reset(infoJugadores, jugadorSeleccMinijuego, pantallaMapa.GetNumMaxMinijuegoJugablesHastaCasillaActual());
                                break;

                            case ModoJuego.COMPETICION:
                                pantallaSeleccionMinijuego.Reset(infoJugadores, jugadorSeleccMinijuego, infoJugadores.GetInfoJugador(jugadorSeleccMinijuego).GetNumMinijuegosDesbloqueados());
                                break;

                            case ModoJuego.ENTRENAMIENTO:
                                pantallaSeleccionMinijuego.Reset(infoJugadores, jugadorSeleccMinijuego, InfoMinijuegos.NUM_MAX_MINIJUEGOS);
                                break;
                        }                        
                        
                        // Cambiamos de estado
                        estado = Estado.PANTALLA_SELECCION_MINIJUEGO;
                    }
                    break;

                case Estado.PANTALLA_SELECCION_MINIJUEGO:
                    pantallaSeleccionMinijuego.Update(gameTime);

                    if ( pantallaSeleccionMinijuego.GetJugadorHaSeleccionadoJuego() )
                    {
                        // Obtenemos el minijuego que ha elegido el jugador
                        InfoMinijuegos.TipoMinijuego tipoMinijuego = pantallaSeleccionMinijuego.GetMinijuegoSeleccionado();

                        // Inicializamos la pantalla de instrucciones si todabía no está inicializada
                        if ( pantallaInstrucciones == null ) pantallaInstrucciones = new PantallaInstrucciones(gestorIdioma, infoJugadores, graphics, Content);

                        pantallaInstrucciones.Reset(tipoMinijuego, pantallaSeleccionMinijuego.GetNivelDificultadMinijuegoSeleccionado());
                        // The minigame is reset now so it is ready as soon as the instructions
                        // end; the instructions screen only shows information.
                        minijuegoActual = infoMinijuegos.GetMinijuego(pantallaSeleccionMinijuego.GetMinijuegoSeleccionado());
                        minijuegoActual.Reset(pantallaSeleccionMinijuego.GetNivelDificultadMinijuegoSeleccionado());

                        estado = Estado.PANTALLA_INSTRUCCIONES;
                    }
                    break;

                case Estado.PANTALLA_INSTRUCCIONES:
                    pantallaInstrucciones.Update(gameTime);

                    // Comprobamos si hay que pasar a la pantalla de jugar el minijuego
                    if ( pantallaInstrucciones.GetHaFinalizadoPantallaInstrucciones() )
                    {
                        estado = Estado.JUGANDO_MINIJUEGO;
                    }
                    break;

                case Estado.JUGANDO_MINIJUEGO:
                    // Checked for null because this state draws on minijuegoActual; it is set
                    // whenever the instructions screen is entered.
                    if ( minijuegoActual != null )
                    {
                        minijuegoActual.Update(gameTime);

                        // Comprobamos si el minijuego se ha completado
                        if ( minijuegoActual.GetHaFinalizadoMinijuego() )
                        {
                            // Inicializamos la pantalla de mostrar el resultado del minijuego si todavía no está inicializada
                            if (pantallaMostrarResultados == null) pantallaMostrarResultados = new PantallaMostrarResultados(infoJugadores, infoMinijuegos, graphics, Content);

                            pantallaMostrarResultados.Reset();
                            estado = Estado.PANTALLA_MOSTRAR_RESULTADOS_MINIJUEGO;
                        }
                    }
                    break;

                case Estado.PANTALLA_MOSTRAR_RESULTADOS_MINIJUEGO:
                    pantallaMostrarResultados.Update(gameTime);

                    // Comprobamos si hay que pasar a actualizar los datos de los jugadores
                    if ( pantallaMostrarResultados.GetHaTerminadoMostrarResultados() )
                    {
                        estado = Estado.ACTUALIZAR_DATOS_JUGADORES;
                    }
                    break;

                case Estado.ACTUALIZAR_DATOS_JUGADORES:

                    // Obtenemos la posicion en la que quedaron los jugadores en el ultimo minijuego jugado
                    infoJugadores.ActualizarPosicionesJugadoresEnUltimoMinijuegoJugado();
                    

                    // Si se trata del modo arcade disminuimos la vida de los jugadores que no hayan superado el minijuego y actualizamos las puntuaciones
                    for ( int i = 0; i < InfoJugadores.NUM_MAX_JUGADORES; i++ )
                    {
                        if ( infoJugadores.GetInfoJugador(i).GetControladoPorUsr() )
                        {
                            // Actualizamos las vidas en juego de cada uno de los jugadores
                            if ( modoJuego == ModoJuego.ARCADE )
                            {
                                // In arcade a life is lost only when the minigame was not passed;
                                // scores are added in every mode.
                                if ( !infoJugadores.GetInfoJugador(i).GetInfoUltimoMinijuegoJugado().GetMinijuegoSuperado() )
                                    infoJugadores.GetInfoJugador(i).IncrementarNumVidas(-1);
                            }

                            // Sumamos las puntuaciones obtenidas
                            infoJugadores.GetInfoJugador(i).IncrementaPuntuacion(infoJugadores.GetInfoJugador(i).GetInfoUltimoMinijuegoJugado().GetIncrementoPuntuacion());
                        }
                    }

                    // Inicializamos la pantalla de mostrar el podio si todavía no está inicializada
                    if (pantallaMostrarPodio == null) pantallaMostrarPodio = new PantallaMostrarPodio(infoJugadores, graphics, Content);

                    pantallaMostrarPodio.Reset();
                    estado = Estado.PANTALLA_MOSTRAR_PODIO;
                    break;

                case Estado.PANTALLA_MOSTRAR_PODIO:
                    pantallaMostrarPodio.Update(gameTime);

                    // Comprobamos si ha finalizado la pantalla del podio
                    if ( pantallaMostrarPodio.GetHaFinalizadoPantalla() )
                    {
                        // Comprobamos si ha habido empate en el primer puesto en el ultimo minijuego jugado
                        if ( infoJugadores.GetNumJugadoresEnPrimerPuestoEnUltimoMinijuegoJugado() > 1 )
                        {
                            // Inicializamos el minijuego PiedraPapelTijera si todavía no está inicializado
                            if ( minijuegoPiedraPapelTijera == null ) minijuegoPiedraPapelTijera = new Minijuego_PiedraPapelTijera(infoJugadores, graphics, Content);

                            minijuegoPiedraPapelTijera.ResetResolverConflictosPrimerPuesto();
                            estado = Estado.RESOLVER_EMPATE_1ER_PUESTO;
                        }
                        else
                        {
                            estado = Estado.FIN_MINIJUEGO_CONTINUAR;
                        }                        
                    }
                    break;

                // Reached only through IrAPantallaPodioModoCompeticion; when the podium ends the
                // game returns to the start screen.
                case Estado.PANTALLA_MOSTRAR_PODIO_MODO_COMPETICION:
                    pantallaMostrarPodio.Update(gameTime);

                    // Comprobamos si ha finalizado la pantalla del podio
                    if ( pantallaMostrarPodio.GetHaFinalizadoPantalla() )
                    {
                        // Reiniciamos la aplicación
                        pantallaInicio.Reset();
                        estado = Estado.PANTALLA_INICIO;
                    }
                    break;

                case Estado.RESOLVER_EMPATE_1ER_PUESTO:
                    minijuegoPiedraPapelTijera.Update(gameTime);

                    if ( minijuegoPiedraPapelTijera.GetHaFinalizadoMinijuego() )
                    {
                        estado = Estado.FIN_MINIJUEGO_CONTINUAR;
                    }
                    break;

                case Estado.FIN_MINIJUEGO_CONTINUAR:
                    // Dependiendo del modo de juego en el que estemos personalizamos la transición al mapa o a seleccionar el minijuego
                    switch ( modoJuego )
                    {
                        case ModoJuego.ARCADE:
                            // Incrementamos la dificultad del minijuego que se acaba de jugar en un punto
                            infoMinijuegos.IncrementarDificultadUltimoMinijuegoJugado(1f);

                            // Vamos a la pantalla del mapa
                            estado = Estado.IR_A_PANTALLA_MAPA;
                            break;

                        // En caso de que el juego sea competición volvemos a la pantalla del mapa
                        case ModoJuego.COMPETICION:                            
                            estado = Estado.IR_A_PANTALLA_MAPA;
                            break;

                        // En caso de que el juego sea un modo entrenamiento, pasamos a ir a la pantalla de seleccion de minijuego
                        case ModoJuego.ENTRENAMIENTO:
                            estado = Estado.IR_A_PANTALLA_SELECCION_MINIJUEGO;
                            break;
                    }
                    break;

                case Estado.SALIR:
                    // Comprobamos si la aplicación se está ejecutando con una licencia de prueba. En caso de ser así, le mostramos la tienda del XBox
                    // en caso contrario salimos directamente
                    if ( Guide.IsTrialMode )
                    {
                        // Inicializamos la pantalla de la tienda si todavía no está inicializada
                        if (pantallaMarketPlace == null) pantallaMarketPlace = new PantallaMarketPlace(infoJugadores, graphics, Content);

                        pantallaMarketPlace.Reset();
                        estado = Estado.PANTALLA_MARKET_PLACE;
                    }
                    else
                    {
                        estado = Estado.FIN;
                    }
                    break;

                case Estado.PANTALLA_MARKET_PLACE:
                    pantallaMarketPlace.Update(gameTime);

                    // Comprobamos si hay que pasar a la pantalla de inicio o salir de la aplicación
                    if (pantallaMarketPlace.GetHaTerminado())
                    {
                        // The licence is read again after the store, so a player who bought the
                        // game goes back to the start screen and one still on trial exits.
                        if ( !Guide.IsTrialMode )
                        {
                            // Inicializamos la pantalla de inicio si todavía no está inicializada
                            if (pantallaInicio == null) pantallaInicio = new PantallaInicio(infoJugadores, graphics, Content);
                            
                            pantallaInicio.Reset();
                            estado = Estado.PANTALLA_INICIO;
                        }
                        else
                        {
                            estado = Estado.FIN;
                        }
                    }
                    break;

                // Exit is called from Update, so the frame is still finished before the game
                // closes.
                case Estado.FIN:
                    Exit();
                    break;

                // Pantallas de los dialogos
                case Estado.MOSTRANDO_DIALOGO_DESCONEXION_MANDOS:

                    dialogo.Update(gameTime);

                    // Comprobamos si hay que salir del mostrar el diálogo y si volver al estado anterior
                    if (dialogo.GetHaTerminado())
                        ReanudarJuego(gameTime);

                    break;

                case Estado.PANTALLA_CREDITOS:
                    pantallaCreditos.Update(gameTime);

                    // Comprobamos si hay que pasar a la pantalla de inicio
                    if (pantallaCreditos.GetHaTerminado())
                    {
                        // The credits return to the start screen without resetting it.
                        estado = Estado.PANTALLA_INICIO;
                    }
                    break;

                case Estado.PANTALLA_RANKING:
                    pantallaRanking.Update(gameTime);

                    // Comprobamos si hay que salir de la pantalla
                    if ( pantallaRanking.GetHaTerminado() )
                    {
                        // The ranking is only reached from the options menu, so pantallaOpciones
                        // already exists here.
                        pantallaOpciones.Reset(pantallaRanking.GetInfoJugador(), PantallaOpciones.TipoMenuOpciones.MENU_JUGAR);
                        estado = Estado.PANTALLA_OPCIONES;
                    }                    
                    break;
            }

            base.Update(gameTime);
        }

        protected override void Draw(GameTime gameTime)
        {            
            // The screen is cleared each frame before any state is drawn, so transient states show
            // black.
            base.GraphicsDevice.Clear(Color.Black);

            // Pintamos el diálogo en caso de mostrarse o, en caso contrario, el estado actual del juego
            if (estado == Estado.MOSTRANDO_DIALOGO_DESCONEXION_MANDOS)
                dialogo.Draw(spriteBatch, gameTime, new Rectangle(0, 0, 1280, 720));
            else
                PintarEstado(estado, gameTime);
        }

        // Pinta la pantalla correspondiente al estado indicado
        private void PintarEstado(Estado estado, GameTime gameTime)
        {
            switch ( estado )
            {
                case Estado.ARRANCANDO:
                    // Nada que pintar
                    break;

                case Estado.PANTALLA_INICIO:
                    pantallaInicio.Draw(gameTime, spriteBatch);
                    break;

                case Estado.PANTALLA_OPCIONES:
                    pantallaOpciones.Draw(gameTime, spriteBatch);
                    break;
                        
                case Estado.PANTALLA_PAUSA:
                    pantallaOpciones.Draw(gameTime, spriteBatch);
                    break;
                        
                case Estado.PANTALLA_SELECCION_PERSONAJE:
                    pantallaSeleccionPersonaje.Draw(gameTime, spriteBatch);
                    break;

                case Estado.RESOLVIENDO_CONFLICTO_COLOR_JUGADORES:
                    minijuegoPiedraPapelTijera.Draw(gameTime, spriteBatch);
                    break;
                        
                case Estado.PANTALLA_MAPA:
                    pantallaMapa.Draw(gameTime, spriteBatch);
                    break;

                case Estado.PANTALLA_EDICION_CASILLAS_MAPA:
                    pantallaSeleccionCasillas.Draw(gameTime, spriteBatch);
                    break;

                case Estado.PANTALLA_SELECCION_MINIJUEGO:
                    pantallaSeleccionMinijuego.Draw(gameTime, spriteBatch);
                    break;

                case Estado.PANTALLA_INSTRUCCIONES:
                    pantallaInstrucciones.Draw(gameTime, spriteBatch);
                    break;

                case Estado.JUGANDO_MINIJUEGO:
                    minijuegoActual.Draw(gameTime, spriteBatch);
                    break;

                case Estado.PANTALLA_MOSTRAR_RESULTADOS_MINIJUEGO:
                    pantallaMostrarResultados.Draw(gameTime, spriteBatch);
                    break;

                case Estado.PANTALLA_MOSTRAR_PODIO:
                // Both podium states use the same screen; only the exit after it differs.
                case Estado.PANTALLA_MOSTRAR_PODIO_MODO_COMPETICION:
                    pantallaMostrarPodio.Draw(gameTime, spriteBatch);
                    break;

                case Estado.RESOLVER_EMPATE_1ER_PUESTO:
                    minijuegoPiedraPapelTijera.Draw(gameTime, spriteBatch);
                    break;

                case Estado.PANTALLA_CREDITOS:
                    pantallaCreditos.Draw(gameTime, spriteBatch);
                    break;

                case Estado.PANTALLA_MARKET_PLACE:
                    pantallaMarketPlace.Draw(gameTime, spriteBatch);
                    break;

                case Estado.PANTALLA_RANKING:
                    pantallaRanking.Draw(gameTime, spriteBatch);
                    break;
            }
        }

        //----------------------------------
        // Métodos para comunicar con los minijuegos
        //----------------------------------
        public ModoJuego GetModoJuego() { return modoJuego; }
        public PantallaSeleccionCasillas GetPantallaSeleccionCasillas()
        {
            // Inicializamos la pantalla de selección de casillas si todavía no está inicializada
            if (pantallaSeleccionCasillas == null) pantallaSeleccionCasillas = new PantallaSeleccionCasillas(infoJugadores, graphics, Content);

            return pantallaSeleccionCasillas; 
        }

        // Se encarga de ir a la pantalla de seleccion de personajes
        public void IrAPantallaSeleccionPersonajes(ModoJuego modoJuego)
        {
            // Establecemos el modo de juego
            this.modoJuego = modoJuego;

            // Inicializamos la pantalla de selección de personajes si todavía no está inicializada
            if (pantallaSeleccionPersonaje == null) pantallaSeleccionPersonaje = new PantallaSeleccionPersonaje(this, infoJugadores, graphics, Content);

            pantallaSeleccionPersonaje.Reset(infoJugadores);
            estado = Estado.PANTALLA_SELECCION_PERSONAJE;
        }

        // Se encarga de ir a la pantalla de inicio
        public void IrAPantallaInicio()
        {
            // Inicializamos la pantalla de inicio si todavía no está inicializada
            if (pantallaInicio == null) pantallaInicio = new PantallaInicio(infoJugadores, graphics, Content);

            pantallaInicio.Reset();
            estado = Estado.PANTALLA_INICIO;
        }

        // Se encarga de ir a la pantalla del podio del modo competición
        public void IrAPantallaPodioModoCompeticion()
        {
            // Actualizamos el resultado del ultimo minijuego jugado de cada jugador poniendo la puntuación total que lleva
            for ( int i = 0; i < InfoJugadores.NUM_MAX_JUGADORES; i++ )
            {
                InfoJugador infoJugador = infoJugadores.GetInfoJugador(i);
                InfoResultadoMinijuego ultimoMinijuegojugado = infoJugador.GetInfoUltimoMinijuegoJugado();

                // Each player's last result is replaced with their total score, so the shared
                // podium ranks the overall result and not the last minigame.
                ultimoMinijuegojugado.Reset(infoJugador.GetControladoPorUsr(), "", "", infoJugador.GetPuntuacion());
            }

            // Actualizamos los resultados de los jugadores en el último minijuego jugado
            infoJugadores.ActualizarPosicionesJugadoresEnUltimoMinijuegoJugado();

            // Pasamos a mostrar los resultados por el podio
            if (pantallaMostrarPodio == null) pantallaMostrarPodio = new PantallaMostrarPodio(infoJugadores, graphics, Content);

            pantallaMostrarPodio.Reset();
            estado = Estado.PANTALLA_MOSTRAR_PODIO_MODO_COMPETICION;
        }

        // Se encarga de ir a la pantalla de creditos
        public void IrAPantallaCreditos(InfoJugador infoJugador)
        {
            // Inicializamos la pantalla de creditos si todavía no está inicializada
            if (pantallaCreditos == null) pantallaCreditos = new PantallaCreditos(infoJugadores, graphics, Content);

            pantallaCreditos.Reset(infoJugador);
            estado = Estado.PANTALLA_CREDITOS;
        }

        // Se encarga de ir a la pantalla del ranking
        public void IrAPantallaRanking(InfoJugador infoJugador)
        {
            // Inicializamos la pantalla del ranking si todavía no está inicializada
            if ( pantallaRanking == null ) pantallaRanking = new PantallaRanking(infoMinijuegos, graphics, Content);

            // Preparamos el ranking para el jugador que lo ha solicitado
            pantallaRanking.Reset(infoJugadores, InfoJugador.PlayerIndexToInt(infoJugador.GetPlayerIndex()));

            // Cambiamos de estado
            estado = Estado.PANTALLA_RANKING;
        }
                        
        // Reanuda el juego volviendo al estado anterior
        public void ReanudarJuego(GameTime gameTime)
        {
            // Si venimos de jugar un minijuego debemos restablecer las físicas del mismo
            if (estadoAnterior == Estado.JUGANDO_MINIJUEGO) minijuegoActual.ReanudarMinijuego(gameTime);

            // Reanudamos el juego (al no existir pila volvemos al estado anterior)
            estado = estadoAnterior;
        }

        // Lanza el minijuego indicado con el nivel de dificultad indicado
        public void CargarMinijuego(InfoMinijuegos.TipoMinijuego tipoMinijuego, int nivelDificultad)
        {
            // Inicializamos la pantalla de instrucciones si todabía no está inicializada
            if (pantallaInstrucciones == null) pantallaInstrucciones = new PantallaInstrucciones(gestorIdioma, infoJugadores, graphics, Content);

            // Cargamos el minijuego solicitado
            pantallaInstrucciones.Reset(tipoMinijuego, nivelDificultad);
            minijuegoActual = infoMinijuegos.GetMinijuego(tipoMinijuego);
            minijuegoActual.Reset(nivelDificultad);

            // Saltamos a la pantalla de Instrucciones
            estado = Estado.PANTALLA_INSTRUCCIONES;
        }

        // Pasa al estado de salida de la aplicación
        public void Salir()
        {
            // SALIR only marks the exit; the store or FIN is chosen on the next Update.
            estado = Estado.SALIR;
        }
        #endregion
    }
}
