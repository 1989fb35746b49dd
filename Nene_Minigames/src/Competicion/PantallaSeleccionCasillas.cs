/*
 * Runs the two-step board setup screen: first a number control picks the map's total square count,
 * then players share those squares out among the minigames. Update is a state machine: each IR_A_
 * state runs for one call, setting up titles, positions and visibility, then moves to its
 * SELECCIONANDO_ state. That state handles input until the step ends. Reset must be called before
 * Update does anything, and callers poll GetHaTerminadoEdicionCasillasMapa before reading the
 * chosen counts. Every control is built once in the constructor and registered with one
 * MotorGrafico2D, and Draw hands off to that engine.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;

using RenteRa;
using RenteRa.objetosDibujables;

using Nene_Minigames.Configuracion;
using Nene_Minigames.Idiomas;
using Nene_Minigames.Minijuegos;

namespace Nene_Minigames.Competicion
{
    public class PantallaSeleccionCasillas
    {
		private InfoJugadores infoJugadores = null;

        private MotorGrafico2D motorGrafico2D = null;

		/// <summary>
		/// The IR_A_ states are one-call setup steps. The SELECCIONANDO_ states are the ones that
		/// run while the player chooses.
		/// </summary>
		private enum Estado
		{
			CARGANDO = 0,
			IR_A_SELECCIONAR_NUM_CASILLAS_MAPA,
			SELECCIONANDO_NUM_CASILLAS_MAPA,
			IR_A_SELECCIONAR_TIPO_CASILLAS,
			SELECCIONANDO_TIPO_CASILLAS,
			FIN,
		}

		/// <summary>
		/// Starting in CARGANDO keeps Update idle until Reset moves the screen to its first setup
		/// step.
		/// </summary>
		private Estado estado = Estado.CARGANDO;

		private Texto textoTitulo = null;

		// Objetos para seleccionar num total de casillas del mapa
		private ControlObtenerNumCasillas controlObtenerNumCasillas = null;

		// Objetos para seleccionar el tipo de casillas del mapa
		private SelectorNumCasillasMinijuego[] selectoresNumCasillasMinijuegos = null;
		private SelectorCasillasRestantes selectorCasillasRestantes = null;
		/// <summary>
		/// One hand exists for each possible player slot, whether or not that slot is in play. All
		/// hands get the same selector array and remaining-squares selector, so they edit shared
		/// values.
		/// </summary>
		private Mano[] manos = null;

		private Fotograma fotogramaRecuadroGris = null;

		private BotonMultiple botonMultipleA = null;
		private Boton botonLStickIzdaDcha = null;
		private Boton botonLStickArribaAbajo = null;
		private Boton botonB = null;

		public PantallaSeleccionCasillas( InfoJugadores infoJugadores, GraphicsDeviceManager graphics, ContentManager content )
        {
			this.infoJugadores = infoJugadores;

			motorGrafico2D = new MotorGrafico2D( graphics, content );
			motorGrafico2D.SetResolucion( 1280, 720 );
			
			motorGrafico2D.AddObjetoDibujable( new Fondo( motorGrafico2D ) );

			// The 1024x576 frame at (128, 72) is centred on the 1280x720 resolution: 128 + 1024 +
			// 128 = 1280 and 72 + 576 + 72 = 720.
			fotogramaRecuadroGris = new Fotograma( motorGrafico2D.CargarTextura( "texturas\\recuadro_gris_off" ), new Rectangle( 0, 0, 1024, 576 ) ); // 4:3
			fotogramaRecuadroGris.SetPosicion( new Vector2( 128, 72 ) ); // 4:3
			motorGrafico2D.AddObjetoDibujable( fotogramaRecuadroGris );

            textoTitulo = new Texto( motorGrafico2D.CargarFuente( "fuentes\\fuente_30" ), "", Color.White );
			motorGrafico2D.AddObjetoDibujable( textoTitulo );

			// Objetos para seleccionar num total de casillas del mapa
			controlObtenerNumCasillas = new ControlObtenerNumCasillas( motorGrafico2D );
			motorGrafico2D.AddObjetoDibujable( controlObtenerNumCasillas );

			// Objetos para seleccionar el tipo de casillas del mapa
			selectoresNumCasillasMinijuegos = new SelectorNumCasillasMinijuego[InfoMinijuegos.NUM_MAX_MINIJUEGOS];
			// Exactly one selector is made for each possible minigame. Its index becomes the
			// minigame number passed to Reset in the second step.
			for ( int i = 0 ; i < selectoresNumCasillasMinijuegos.Length ; i ++ )
			{
				selectoresNumCasillasMinijuegos[i] = new SelectorNumCasillasMinijuego( motorGrafico2D, infoJugadores );
				motorGrafico2D.AddObjetoDibujable( selectoresNumCasillasMinijuegos[i] );
            }
			selectorCasillasRestantes = new SelectorCasillasRestantes( motorGrafico2D, this.infoJugadores );
			motorGrafico2D.AddObjetoDibujable( selectorCasillasRestantes );
			manos = new Mano[InfoJugadores.NUM_MAX_JUGADORES];
			for ( int i = 0 ; i < manos.Length ; i ++ )
			{
				manos[i] = new Mano( motorGrafico2D, selectoresNumCasillasMinijuegos, selectorCasillasRestantes );
				motorGrafico2D.AddObjetoDibujable( manos[i] );
			}

			botonMultipleA = new BotonMultiple( motorGrafico2D, infoJugadores );
			motorGrafico2D.AddObjetoDibujable( botonMultipleA );

			botonLStickIzdaDcha = new Boton( motorGrafico2D );
			motorGrafico2D.AddObjetoDibujable( botonLStickIzdaDcha );

			botonLStickArribaAbajo = new Boton( motorGrafico2D );
			motorGrafico2D.AddObjetoDibujable( botonLStickArribaAbajo );

			botonB = new Boton( motorGrafico2D );
			motorGrafico2D.AddObjetoDibujable( botonB );
		}

		/// <summary>
		/// Restarts at the total-count step, so the screen can be reused for another setup.
		/// </summary>
		public void Reset()
		{
			estado = Estado.IR_A_SELECCIONAR_NUM_CASILLAS_MAPA;
		}

		public bool GetHaTerminadoEdicionCasillasMapa()
		{
			return estado == Estado.FIN;
		}

		/// <summary>
		/// Reads straight from the count control. It is only final once the screen has reached FIN.
		/// </summary>
		public int GetNumCasillasTotalMapa()
		{
			return controlObtenerNumCasillas.GetNumeroSeleccionado();
        }

		/// <summary>
		/// An index outside the selector array gives 0 squares instead of throwing.
		/// </summary>
		public int GetNumCasillasMinijuego( int numMinijuego )
		{
			if ( numMinijuego < 0 || numMinijuego >= selectoresNumCasillasMinijuegos.Length )
				return 0;
			else
				return selectoresNumCasillasMinijuegos[numMinijuego].GetNumCasillas();
		}

		public void Update( GameTime gameTime )
		{
			switch ( estado )
			{
				case Estado.CARGANDO:
					break;
				case Estado.IR_A_SELECCIONAR_NUM_CASILLAS_MAPA:
					textoTitulo.SetTexto( Idioma.Traducir( "CuantasCasillasMapa" ) );
					// Centres the title horizontally. For example, a title 400 wide is placed at x
					// = (1280 - 400) / 2 = 440.
					textoTitulo.SetPosicion( new Vector2( ( 1280 - textoTitulo.GetAncho() ) / 2, 110 ) ); // 4:3

                    // Only the first user-controlled player drives the total-count control.
                    controlObtenerNumCasillas.Reset( infoJugadores.GetInfoJugadorPrimeroControladoPorUsr() );
					controlObtenerNumCasillas.SetVisible( true );

					botonMultipleA.SetVisible( false );
					botonLStickIzdaDcha.SetVisible( false );
					botonLStickArribaAbajo.SetVisible( false );
					botonB.SetVisible( false );
					// Hiding every second-step control matters when coming back with B, because
					// otherwise they would stay on screen over the count control.
					for ( int i = 0 ; i < selectoresNumCasillasMinijuegos.Length ; i ++ )
						selectoresNumCasillasMinijuegos[i].SetVisible( false );
					selectorCasillasRestantes.SetVisible( false );
					for ( int i = 0 ; i < manos.Length ; i ++ )
						manos[i].SetVisible( false );

					estado = Estado.SELECCIONANDO_NUM_CASILLAS_MAPA;
					break;
				case Estado.SELECCIONANDO_NUM_CASILLAS_MAPA:
					controlObtenerNumCasillas.Update( gameTime );
					if ( controlObtenerNumCasillas.GetHaFinalizadoSeleccion() )
					{
						estado = Estado.IR_A_SELECCIONAR_TIPO_CASILLAS;
                    }
					break;
				case Estado.IR_A_SELECCIONAR_TIPO_CASILLAS:
					textoTitulo.SetTexto( Idioma.Traducir( "QueMinijuegosMapa" ) );
					textoTitulo.SetPosicion( new Vector2( ( 1280 - textoTitulo.GetAncho() ) / 2, 110 ) ); // 4:3

                    controlObtenerNumCasillas.SetVisible( false );

					botonMultipleA.SetVisible( true );
					// Button hints are laid out right to left on y = 600. Each one's X is 30 left
					// of the previous one's left edge or position, starting from A at x = 1080.
					botonMultipleA.Reset( new Vector2( 1080, 600 ), Buttons.A, Idioma.Traducir( "Aceptar" ), Color.White, Color.Black );
                    botonLStickIzdaDcha.SetVisible( true );
                    botonLStickIzdaDcha.Reset( infoJugadores.GetInfoJugador( 0 ), new Vector2( botonMultipleA.GetPosicionInferiorIzquierda().X - 30, 600 ), Buttons.LeftThumbstickLeft, Idioma.Traducir( "MoverMano" ), Color.White, Color.Black, false );
					botonLStickArribaAbajo.SetVisible( true );
					botonLStickArribaAbajo.Reset( infoJugadores.GetInfoJugador( 0 ), new Vector2( botonLStickIzdaDcha.GetPosicion().X - 30, 600 ), Buttons.LeftThumbstickDown, Idioma.Traducir( "CambiarNumero" ), Color.White, Color.Black, false );
					botonB.SetVisible( true );
					botonB.Reset( infoJugadores.GetInfoJugadorPrimeroControladoPorUsr(), new Vector2( botonLStickArribaAbajo.GetPosicion().X - 30, 600 ), Buttons.B, Idioma.Traducir( "Volver" ), Color.White, Color.Black,
																	true );

					for ( int i = 0 ; i < selectoresNumCasillasMinijuegos.Length ; i ++ )
					{
                        // Selectors form a grid five across. For example, i = 7 gives x = 190 +
                        // 190 * 2 = 570 and y = 190 + 140 * 1 = 330.
                        selectoresNumCasillasMinijuegos[i].Reset( i, new Vector2( 190 + 190 * ( i % 5 ), 190 + 140 * ( i / 5 ) ) ); // 4:3
						selectoresNumCasillasMinijuegos[i].SetVisible( true );
					}
					// The remaining-squares selector starts from the total chosen in the first
					// step.
					selectorCasillasRestantes.Reset( new Vector2( 610, 490 ), controlObtenerNumCasillas.GetNumeroSeleccionado() ); // 4:3
					selectorCasillasRestantes.SetVisible( true );
					for ( int i = 0 ; i < manos.Length ; i ++ )
					{
						manos[i].Reset( infoJugadores.GetInfoJugador( i ) );
						manos[i].SetVisible( true );
					}
					estado = Estado.SELECCIONANDO_TIPO_CASILLAS;
					break;
				case Estado.SELECCIONANDO_TIPO_CASILLAS:
					// A player who has pressed A stops moving their hand, and the hand is hidden.
					// The others keep updating.
					for ( int i = 0 ; i < manos.Length ; i ++ )
					{
						if ( !botonMultipleA.GetJugadorHaPulsado( i ) )
							manos[i].Update( gameTime );
						else
							manos[i].SetVisible( false );
					}
					
					botonMultipleA.Update( gameTime );
					// The step ends only once every player tracked by the multi-button has pressed
					// A.
					if ( botonMultipleA.GetTodosJugadoresHanPulsado() )
					{
						GestorMusica.ReproducirSonido( GestorMusica.TipoSonido.ACEPTAR, 0.3f, 0f, 0f );
                        estado = Estado.FIN;
                    }

					botonB.Update( gameTime );
					// B sends the screen back to the first step, which resets the count control.
					// The minigame selectors are reset again when this step is entered next time.
					if ( botonB.GetHaSidoPulsadoPorJugador() )
					{
						GestorMusica.ReproducirSonido( GestorMusica.TipoSonido.CANCELAR, 0.3f, 0f, 0f );
						estado = Estado.IR_A_SELECCIONAR_NUM_CASILLAS_MAPA;
					}
					break;
				case Estado.FIN:
					break;
			}
		}

        /// <summary>
        /// All drawing goes through the engine, which renders every object registered in the
        /// constructor. Visibility set in Update decides what appears.
        /// </summary>
        public void Draw( GameTime gameTime, SpriteBatch spriteBatch )
        {
			if ( motorGrafico2D != null )
	           motorGrafico2D.Draw( spriteBatch, gameTime );
        }
    }
}
