/*
 * Runs the options screen, which shows the main, play and pause menus on a 1280x720 layout built
 * once in the constructor and kept in a 2D graphics engine. Reset picks the entry menu and must be
 * called before Update, because Update reads the player set there. Update is a state machine over
 * Estado. It moves the highlighted entry with the pad, acts on the A and B buttons, and opens
 * either the game-mode dialog or a Guide message box. The message box callbacks restore the state
 * saved in estadoAnteriorAMostrarDialogo. Draw shows either the engine's objects or the mode
 * dialog, depending on the state.
 */
using System;
using System.Collections.Generic;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

using RenteRa;
using RenteRa.objetosDibujables;
using RenteRa.recursos;
using Nene_Minigames.Alertas;
using Nene_Minigames.Configuracion;
using Nene_Minigames.Idiomas;
using Nene_Minigames.Minijuegos;

namespace Nene_Minigames.Opciones
{
    /// <summary>
    /// Holds all menu drawables for the whole lifetime of the screen. Entering a menu only changes
    /// texts, visibility, colors and source rectangles; it does not rebuild them, except the
    /// main-menu list, which ReiniciarMenuPrincipal recreates.
    /// </summary>
    public class PantallaOpciones
    {
        
        //----- Atributos -----//

        private Estado estado = Estado.MENU_PRINCIPAL;
        /// <summary>
        /// State to return to when a Guide message box closes. It is saved just before estado is
        /// set to FIN, so the callbacks know which menu to reopen.
        /// </summary>
        private Estado estadoAnteriorAMostrarDialogo = Estado.MENU_PRINCIPAL;

        /// <summary>
        /// Receives the screen transitions (character selection, credits, ranking, start, resume,
        /// exit). Update and the callbacks call it directly.
        /// </summary>
        private Juego juego = null;
        /// <summary>
        /// Set by Reset and null until then. Update uses it for the pad index, so Update must not
        /// run before the first Reset.
        /// </summary>
        private InfoJugador infoJugador = null;
        private GestorIdioma gestorIdioma = null;

        // Elementos dibujables

        private MotorGrafico2D motorGrafico2D = null;

        /// <summary>
        /// Shared background object; its look is switched through the static Fondo.Reset, not
        /// through this instance.
        /// </summary>
        private Fondo fondo = null;

        /// <summary>
        /// Shows one 220x220 cell of the shared texture, picked in ActualizarEstadoTextosEImagen
        /// from the current menu and selection.
        /// </summary>
        private Fotograma fotogramaImagenNene = null;
        /// <summary>
        /// Shows the flag of the current language; the cell is chosen in ActualizarTextos and shown
        /// only on the language entry.
        /// </summary>
        private Fotograma fotogramaBanderaIdioma = null;
        /// <summary>
        /// Grey 1024x576 panel that the title, demo label and lock are positioned against.
        /// </summary>
        private Fotograma fotogramaRecuadroGris = null;

        private Texto textoTituloMenu = null;

        /// <summary>
        /// Main-menu entries. There are 5 in trial mode and 4 otherwise, and ReiniciarMenuPrincipal
        /// rebuilds them whenever that may change.
        /// </summary>
        private Texto[] textosMenuPrincipal = null;

        /// <summary>
        /// Demo-mode label, shown with its lock only while Guide.IsTrialMode is true.
        /// </summary>
        private Texto textoModoDemo = null;
        private Fotograma fotogramaCandadoModoDemo = null;

        private Texto[] textosMenuJugar = null;
        
        private Texto[] textosMenuPausa = null;

        /// <summary>
        /// Index into whichever text array the current estado shows. It must stay below that
        /// array's length, because ActualizarEstadoTextosEImagen indexes it directly.
        /// </summary>
        private int numTextoSeleccionado = 0;

        /// <summary>
        /// A confirms and B goes back. Their positions and labels are reapplied after every press
        /// with Reset.
        /// </summary>
        private Boton botonA = null;
        private Boton botonB = null;

        /// <summary>
        /// Game time of the last up step. Zero means the stick and D-pad are released, so the next
        /// press acts at once instead of waiting out the 200 ms repeat delay.
        /// </summary>
        private TimeSpan instanteUltimaPulsacionArriba = TimeSpan.Zero;
        private TimeSpan instanteUltimaPulsacionAbajo = TimeSpan.Zero;

        /// <summary>
        /// Full-screen description of a game mode, drawn instead of the menu while estado is
        /// ESPERAR_DIALOGO_MODO_JUEGO.
        /// </summary>
        private Dialogo dialogo = null;

		/// <summary>
		/// Becomes true while the Guide overlay is visible, so that the first frame after it closes
		/// rebuilds the main menu.
		/// </summary>
		private bool habiaVentanaDialogoAbierta = false;
    
        //----- Constructoras -----//

        public PantallaOpciones(Juego juego, GestorIdioma gestorIdioma, InfoJugadores infoJugadores, GraphicsDeviceManager graphics, ContentManager content)
        {
            // Keeps the dependencies that Update and the callbacks use later.
            this.juego = juego;
            this.gestorIdioma = gestorIdioma;

            // Every drawable below is added to this engine, and Draw renders them all in one call.
            motorGrafico2D = new MotorGrafico2D(graphics, content);

            // All coordinates in this class assume this 1280x720 virtual resolution.
            motorGrafico2D.SetResolucion(1280, 720);

            // Elementos dibujables
            
            fondo = new Fondo(motorGrafico2D);
            // Starts with the same background as the main menu.
            Fondo.Reset(Fondo.TipoFondo.NENE);
            
            motorGrafico2D.AddObjetoDibujable(fondo);
            
            // Panel placed at (128, 72): 128 + 1024 + 128 = 1280 and 72 + 576 + 72 = 720, so it is
            // centered on the screen.
            fotogramaRecuadroGris = new Fotograma(motorGrafico2D.CargarTextura("texturas\\recuadro_gris_off"), new Rectangle(0, 0, 1024, 576));
            fotogramaRecuadroGris.SetPosicion(new Vector2(128, 72));
            motorGrafico2D.AddObjetoDibujable(fotogramaRecuadroGris);

            // One texture holds the character cells, the flags and the lock. The three sprites
            // below differ only in their source rectangles.
            MiTextura2D texturaNene = motorGrafico2D.CargarTextura("texturas\\opciones\\nene");

            // Starts with an empty source rectangle; ActualizarEstadoTextosEImagen sets the real
            // cell.
            fotogramaImagenNene = new Fotograma(texturaNene, Rectangle.Empty);
            fotogramaImagenNene.SetPosicion(new Vector2(530, 110));
            motorGrafico2D.AddObjetoDibujable(fotogramaImagenNene);
            
            // Also starts empty; ActualizarTextos picks the flag cell from the current language.
            fotogramaBanderaIdioma = new Fotograma(texturaNene, Rectangle.Empty);
            fotogramaBanderaIdioma.SetPosicion(new Vector2(595, 140));
            motorGrafico2D.AddObjetoDibujable(fotogramaBanderaIdioma);

            // Only the lock has a fixed cell. Its position is set each time the demo label is laid
            // out.
            fotogramaCandadoModoDemo = new Fotograma(texturaNene, new Rectangle(1150, 0, 50, 82));
            motorGrafico2D.AddObjetoDibujable(fotogramaCandadoModoDemo);

            // Builds the main-menu texts here because ActualizarTextos and
            // ActualizarEstadoTextosEImagen index them. Neither is called yet, since the buttons
            // below do not exist at this point.
            ReiniciarMenuPrincipal();

            textoTituloMenu = new Texto(motorGrafico2D.CargarFuente("fuentes\\fuente_20"), "", new Color(200, 200, 200));
            textoTituloMenu.SetColorSombra(new Color(50, 50, 50));
            textoTituloMenu.SetDistanciaSombra(2);
            // Title placed 30 px right of and 20 px below the panel's top-left corner, at (158,
            // 92).
            textoTituloMenu.SetPosicion(new Vector2(fotogramaRecuadroGris.GetPosicion().X + 30, fotogramaRecuadroGris.GetPosicion().Y + 20));
            motorGrafico2D.AddObjetoDibujable(textoTituloMenu);

            // The demo label's position depends on its translated width, so it is set later in
            // ActualizarEstadoTextosEImagen.
            textoModoDemo = new Texto(motorGrafico2D.CargarFuente("fuentes\\fuente_20"), "", new Color(200, 200, 200));
            textoModoDemo.SetColorSombra(new Color(50, 50, 50));
            textoModoDemo.SetDistanciaSombra(2);
            motorGrafico2D.AddObjetoDibujable(textoModoDemo);

            // Four play entries, matching the four cases handled under MENU_JUGAR in Update.
            textosMenuJugar = new Texto[4];
            for(int i = 0; i < textosMenuJugar.Length; i++)
            {
                textosMenuJugar[i] = new Texto(motorGrafico2D.CargarFuente("fuentes\\fuente_30"), "", new Color(150, 150, 150));
                textosMenuJugar[i].SetColorSombra(new Color(64, 64, 64));
                // X is left at 0 here; ActualizarTextos centers each line horizontally after
                // setting its text. Rows are 48 px apart, starting at y = 360.
                textosMenuJugar[i].SetPosicion(new Vector2(0, 360 + (i * 48)));
                motorGrafico2D.AddObjetoDibujable(textosMenuJugar[i]);
            }

            // Three pause entries in a larger font with a 60 px step starting at y = 370, matching
            // cases 0 to 2 under MENU_PAUSA_ESPERAR_SOLTAR_BOTON_A.
            textosMenuPausa = new Texto[3];
            for(int i = 0; i < textosMenuPausa.Length; i++)
            {
                textosMenuPausa[i] = new Texto(motorGrafico2D.CargarFuente("fuentes\\fuente_40"), "", new Color(150, 150, 150));
                textosMenuPausa[i].SetColorSombra(new Color(64, 64, 64));
                textosMenuPausa[i].SetPosicion(new Vector2(0, 370 + (i * 60)));
                motorGrafico2D.AddObjetoDibujable(textosMenuPausa[i]);
            }

            // The buttons are created empty; ActualizarTextos, called from Reset, sets their
            // positions and labels.
            botonA = new Boton(motorGrafico2D);
            motorGrafico2D.AddObjetoDibujable(botonA);
            botonB = new Boton(motorGrafico2D);
            motorGrafico2D.AddObjetoDibujable(botonB);

            // The dialog has its own graphics setup and is drawn separately, not through
            // motorGrafico2D.
            dialogo = new Dialogo(infoJugadores, graphics, content);
        }

        //----- Métodos -----//

        public void Reset(InfoJugador infoJugador, TipoMenuOpciones tipoMenuOpciones)
        {
            // Clears any pending Guide-close handling left over from a previous use of the screen.
            habiaVentanaDialogoAbierta = false;

            // Highlighting always restarts on the first entry, which is valid for every menu.
            numTextoSeleccionado = 0;

            this.infoJugador = infoJugador;

            // The entry menu decides the music, the background and the starting state. Only the
            // start menu rebuilds the main-menu list; pause keeps the current music and
            // background.
            switch(tipoMenuOpciones)
            {
                case TipoMenuOpciones.MENU_INICIO_JUEGO:
                    GestorMusica.ReproducirCancion(GestorMusica.TipoCancion.LENTA_RANDOM, false);
                    Fondo.Reset(Fondo.TipoFondo.NENE);
                    ReiniciarMenuPrincipal();
                    estado = Estado.MENU_PRINCIPAL;
                    break;
                case TipoMenuOpciones.MENU_JUGAR:
                    GestorMusica.ReproducirCancion(GestorMusica.TipoCancion.LENTA_RANDOM, false);
                    Fondo.Reset(Fondo.TipoFondo.JUGAR);
                    estado = Estado.MENU_JUGAR;
                    break;
                case TipoMenuOpciones.MENU_PAUSA:
                    estado = Estado.MENU_PAUSA;
                    break;
            }

            // Pause has no back action, so B is hidden there and the B handling in Update has no
            // pause case.
            botonB.SetVisible(estado != Estado.MENU_PAUSA);

            // Retranslates, recenters and re-highlights everything for the state chosen above.
            ActualizarTextos();
        }

        /// <summary>
        /// Runs one frame. It handles Guide visibility first, then the current state, then the
        /// shared back, up and down handling for the three menu states.
        /// </summary>
        public void Update(GameTime gameTime)
        {

			// While any Guide overlay is shown, this screen takes no input at all.
			if(Guide.IsVisible)
			{
				habiaVentanaDialogoAbierta = true;
				return;
			}
			else if(habiaVentanaDialogoAbierta)
			{
				// On the first frame after the Guide closes, the main-menu list is rebuilt,
				// because trial status may have changed while it was open (for example after a
				// purchase from the Marketplace).
				ReiniciarMenuPrincipal();
				ActualizarTextos();

				// Once out of trial mode the list shrinks from 5 to 4 entries, so the selection
				// goes back to 0 to avoid an index of 4 on a 4-entry array.
				if(!Guide.IsTrialMode)
					numTextoSeleccionado = 0;

				ActualizarEstadoTextosEImagen();

				habiaVentanaDialogoAbierta = false;
			}

			switch(estado)
            {
				
            #region Menu Jugar - Esperar Dialogo

                // The game-mode dialog is open; this state only updates it and waits until it
                // finishes.
                case Estado.ESPERAR_DIALOGO_MODO_JUEGO:

                    dialogo.Update(gameTime);

                    if(dialogo.GetHaTerminado())
                    {
                        // Aceptar

                        if(dialogo.GetBotonPulsado() == Dialogo.BotonPulsado.A)
                        {
                            // The selection still points at the play entry that opened the dialog:
                            // 0 is arcade, 1 is competition, 2 is training. FIN stops further
                            // handling while the game changes screens.
                            switch(numTextoSeleccionado)
                            {
                                case 0:
                                    juego.IrAPantallaSeleccionPersonajes(Juego.ModoJuego.ARCADE);
                                    estado = Estado.FIN;
                                    break;
                                case 1:
                                    juego.IrAPantallaSeleccionPersonajes(Juego.ModoJuego.COMPETICION);
                                    estado = Estado.FIN;
                                    break;
                                case 2:
                                    juego.IrAPantallaSeleccionPersonajes(Juego.ModoJuego.ENTRENAMIENTO);
                                    estado = Estado.FIN;
                                    break;
                            }
                        }

                        // Volver

                        else
                        {
                            // BotonA

                            botonA.Reset(infoJugador, new Vector2(1050, 610), Buttons.A, Idioma.Traducir("Aceptar"), Color.White, Color.Black, false);

                            // BotonB

                            botonB.Reset(infoJugador, new Vector2(botonA.GetPosicion().X - 30, 610), Buttons.B, Idioma.Traducir("Volver"), Color.White, Color.Black, false);

                            // -----

                            Fondo.Reset(Fondo.TipoFondo.JUGAR);

                            // Any other answer returns to the play menu with the same entry still
                            // selected, after the buttons and the play background are restored.
                            estado = Estado.MENU_JUGAR;
                        }
                    }

                    break;

            #endregion

            #region Menu Principal

                // In the main menu, 0 opens the play menu, 1 cycles the language, 2 shows the
                // credits, and 3 and 4 depend on trial mode.
                case Estado.MENU_PRINCIPAL:

                    // Both buttons are updated here, even though only A is read in this block; B
                    // is read in the shared handling after the switch.
                    botonA.Update(gameTime);
                    botonB.Update(gameTime);

                    if(botonA.GetHaSidoPulsadoPorJugador())
                    {
                        // The accept sound plays before the action, including for entries that
                        // leave the screen.
                        GestorMusica.ReproducirSonido(GestorMusica.TipoSonido.ACEPTAR, 0.3f, 0f, 0f);

                        switch(numTextoSeleccionado)
                        {
                            // The selection is reset to 0 before ActualizarEstadoTextosEImagen,
                            // because the play menu indexes a different array.
                            case 0:
                                estado = Estado.MENU_JUGAR;
                                numTextoSeleccionado = 0;
                                Fondo.Reset(Fondo.TipoFondo.JUGAR);
                                ActualizarEstadoTextosEImagen();
                                break;
                            case 1:
                                // Steps to the next language by its integer index and converts it
                                // back through GestorIdioma. ActualizarTextos then retranslates
                                // and recenters every text and moves the flag cell.
                                int idiomaActual = GestorIdioma.IdiomaToInt(gestorIdioma.GetIdiomaActual());
                                idiomaActual++;
                                gestorIdioma.SetIdiomaActual(GestorIdioma.IntToIdioma(idiomaActual));
                                ActualizarTextos();
                                break;
                            case 2:
                                juego.IrAPantallaCreditos(infoJugador);
                                break;
                            case 3:
                                // Detectar si se puede acceder a la Marketplace.
                                if(Guide.IsTrialMode)
                                {
                                    // In trial mode, entry 3 unlocks the full game. The loop looks
                                    // for the signed-in gamer whose gamertag equals this player's
                                    // user name and stops at the first match.
                                    int indexGamerActual = -1;
                                    for(int i = 0; i < Gamer.SignedInGamers.Count && indexGamerActual == -1; i++)
                                    {
                                        if(infoJugador.GetNombreUsuario() == Gamer.SignedInGamers[i].Gamertag)
                                            indexGamerActual = i;
                                    }

                                    // If no signed-in gamer matches, the press does nothing beyond
                                    // the sound and the button reset.
                                    if(indexGamerActual != -1)
                                    {
                                        // The Marketplace opens only for a gamer signed in to Xbox
                                        // Live. Otherwise a one-button notice is shown and the
                                        // screen waits in FIN until its callback restores the
                                        // menu.
                                        if(Gamer.SignedInGamers[indexGamerActual].IsSignedInToLive)
                                        {
                                            Guide.ShowMarketplace(infoJugador.GetPlayerIndex());
                                        }
                                        else
                                        {
                                            List<string> botones = new List<string>();
                                            botones.Add(Idioma.Traducir("Aceptar"));

                                            Guide.BeginShowMessageBox(infoJugador.GetPlayerIndex(), "Nene Minigames", infoJugador.GetNombreUsuario() + ", " + Idioma.Traducir("DebesIniciarSesionXboxLive"), botones, 0, MessageBoxIcon.Alert, ObtenerResultadoAvisoUsuarioNoConectadoXboxLive, null);
                                            estadoAnteriorAMostrarDialogo = estado;
                                            estado = Estado.FIN;
                                        }
                                    }
                                }
                                else
                                    {
                                        // Outside trial mode, entry 3 is the exit entry. It asks
                                        // for confirmation with Yes and No, with default button
                                        // index 1 (No).
                                        List<string> botones = new List<string>();
                                        botones.Add(Idioma.Traducir("Si"));
                                        botones.Add(Idioma.Traducir("No"));

                                        Guide.BeginShowMessageBox(infoJugador.GetPlayerIndex(), "Nene Minigames", infoJugador.GetNombreUsuario() + ", " + Idioma.Traducir("AlertaAbandonarJuego"), botones, 1, MessageBoxIcon.Alert, ObtenerResultadoAvisoSalirJuego, null);
                                        estadoAnteriorAMostrarDialogo = estado;
                                        estado = Estado.FIN;
                                }
                                
                                break;
                            case 4:
                                // Entry 4 exists only in trial mode, where the main menu has five
                                // texts. It asks the same exit confirmation as the non-trial entry
                                // 3.
                                List<string> botones2 = new List<string>();
                                botones2.Add(Idioma.Traducir("Si"));
                                botones2.Add(Idioma.Traducir("No"));

                                Guide.BeginShowMessageBox(infoJugador.GetPlayerIndex(), "Nene Minigames", infoJugador.GetNombreUsuario() + ", " + Idioma.Traducir("AlertaAbandonarJuego"), botones2, 1, MessageBoxIcon.Alert, ObtenerResultadoAvisoSalirJuego, null);
                                estadoAnteriorAMostrarDialogo = estado;
                                estado = Estado.FIN;
                                break;
                        }

                        // -----
                        
                        Vector2 posAbajoDerechaRecuadroGris = new Vector2(fotogramaRecuadroGris.GetPosicion().X + fotogramaRecuadroGris.GetAncho() - 30, fotogramaRecuadroGris.GetPosicion().Y + fotogramaRecuadroGris.GetAlto() - 30);

                        //BotonA

                        botonA.Reset(infoJugador, new Vector2(1050, 610), Buttons.A, Idioma.Traducir("Aceptar"), Color.White, Color.Black, false);
                    }

                    break;
            #endregion
            #region Menu Jugar
                // In the play menu, entries 0 to 2 open the description dialog for their mode, and
                // entry 3 goes to the ranking screen.
                case Estado.MENU_JUGAR:

                    botonA.Update(gameTime);
                    botonB.Update(gameTime);

                    if(botonA.GetHaSidoPulsadoPorJugador())
                    {
                        GestorMusica.ReproducirSonido(GestorMusica.TipoSonido.ACEPTAR, 0.3f, 0f, 0f);

                        switch(numTextoSeleccionado)
                        {
                            case 0:
                                // The dialog receives the player's pad index as an int so it
                                // listens to the same controller.
                                dialogo.ResetDialogoDescripcionModoJuego(Juego.ModoJuego.ARCADE, InfoJugador.PlayerIndexToInt(infoJugador.GetPlayerIndex()));
                                break;
                            case 1:
                                dialogo.ResetDialogoDescripcionModoJuego(Juego.ModoJuego.COMPETICION, InfoJugador.PlayerIndexToInt(infoJugador.GetPlayerIndex()));
                                break;
                            case 2:
                                dialogo.ResetDialogoDescripcionModoJuego(Juego.ModoJuego.ENTRENAMIENTO, InfoJugador.PlayerIndexToInt(infoJugador.GetPlayerIndex()));
                                break;
                            case 3:
                                juego.IrAPantallaRanking(infoJugador);
                                estado = Estado.FIN;
                                break;
                        }

                        // After the switch the state moves to waiting for the dialog. Draw then
                        // shows only the dialog, and its result is handled under
                        // ESPERAR_DIALOGO_MODO_JUEGO.
                        estado = Estado.ESPERAR_DIALOGO_MODO_JUEGO;

                        Vector2 posAbajoDerechaRecuadroGris = new Vector2(fotogramaRecuadroGris.GetPosicion().X + fotogramaRecuadroGris.GetAncho() - 30, fotogramaRecuadroGris.GetPosicion().Y + fotogramaRecuadroGris.GetAlto() - 30);

                        //BotonA

                        botonA.Reset(infoJugador, new Vector2(1050, 610), Buttons.A, Idioma.Traducir("Aceptar"), Color.White, Color.Black, false);
                    }

                    break;
            #endregion
            #region Menu Pausa
                // Pause acts only once A is released, so this state just records the press and
                // moves to the waiting state.
                case Estado.MENU_PAUSA:

                    botonA.Update(gameTime);
                    botonB.Update(gameTime);

                    if(botonA.GetHaSidoPulsadoPorJugador())
                    {
                        GestorMusica.ReproducirSonido(GestorMusica.TipoSonido.ACEPTAR, 0.3f, 0f, 0f);

						// The selected action runs in MENU_PAUSA_ESPERAR_SOLTAR_BOTON_A, on the
						// first frame where A is up. The same held press therefore reaches neither
						// the resumed game nor the message box.
						estado = Estado.MENU_PAUSA_ESPERAR_SOLTAR_BOTON_A;

                        Vector2 posAbajoDerechaRecuadroGris = new Vector2(fotogramaRecuadroGris.GetPosicion().X + fotogramaRecuadroGris.GetAncho() - 30, fotogramaRecuadroGris.GetPosicion().Y + fotogramaRecuadroGris.GetAlto() - 30);

                        //BotonA

                        botonA.Reset(infoJugador, new Vector2(1050, 610), Buttons.A, Idioma.Traducir("Aceptar"), Color.White, Color.Black, false);
                    }

                    break;
            #endregion

            #region Menu Pausa - Esperar soltar botón A

				// This state polls the raw pad state for this player, not botonA.
				case Estado.MENU_PAUSA_ESPERAR_SOLTAR_BOTON_A:

					// 0 resumes the game, while 1 and 2 ask for confirmation in a message box and
					// wait in FIN for the callback.
					if(GamePad.GetState(infoJugador.GetPlayerIndex()).IsButtonUp(Buttons.A))
					{

						switch(numTextoSeleccionado)
						{
							case 0: // Reanudar Juego
								juego.ReanudarJuego(gameTime);
								break;

							case 1: // Volver al Menu Principal

								// Mensaje de confirmación del usuario

								List<string> buttons1 = new List<string>();
								buttons1.Add(Idioma.Traducir("Si"));
								buttons1.Add(Idioma.Traducir("No"));

								// Default button 1 is No. If the answer is 0 (Yes), the callback
								// calls Reset with MENU_JUGAR; any other answer returns to pause.
								Guide.BeginShowMessageBox(infoJugador.GetPlayerIndex(),
														  "Nene Minigames",
														  infoJugador.GetNombreUsuario() + ", " + Idioma.Traducir("AlertaVolverMenuPpal"),
														  buttons1, 1, MessageBoxIcon.Alert,
														  ObtenerResultadoAvisoVolverMenuPrincipal, null);

								// -----

								estadoAnteriorAMostrarDialogo = Estado.MENU_PAUSA;

								estado = Estado.FIN;

								break;

							case 2: // Salir Juego

								// Mensaje de confirmación del usuario

								List<string> buttons2 = new List<string>();
								buttons2.Add(Idioma.Traducir("Si"));
								buttons2.Add(Idioma.Traducir("No"));

								// Same confirmation flow as above, but Yes calls juego.Salir
								// through ObtenerResultadoAvisoSalirJuego.
								Guide.BeginShowMessageBox(infoJugador.GetPlayerIndex(),
														  "Nene Minigames",
														  infoJugador.GetNombreUsuario() + ", " + Idioma.Traducir("AlertaAbandonarJuego"),
														  buttons2, 1, MessageBoxIcon.Alert,
														  ObtenerResultadoAvisoSalirJuego, null);

								// -----

								estadoAnteriorAMostrarDialogo = Estado.MENU_PAUSA;

								estado = Estado.FIN;

								break;
						}
					}

					break;

			#endregion
			}

			// Back and list navigation apply only while a menu list is showing. They use the state
			// as it is after the switch above, so a state changed to FIN this frame skips them.
			if(estado == Estado.MENU_PRINCIPAL || estado == Estado.MENU_JUGAR || estado == Estado.MENU_PAUSA)
			{
				// Cancelar

				if(botonB.GetHaSidoPulsadoPorJugador())
				{
					// B from the main menu goes to the start screen, and B from the play menu
					// returns to the main menu with the first entry selected. Pause has no case
					// because its B button is hidden.
					GestorMusica.ReproducirSonido(GestorMusica.TipoSonido.CANCELAR, 0.3f, 0f, 0f);

					// -----

					switch(estado)
					{
						case Estado.MENU_PRINCIPAL:
							juego.IrAPantallaInicio();
							break;
						case Estado.MENU_JUGAR:
							estado = Estado.MENU_PRINCIPAL;
							numTextoSeleccionado = 0;
							Fondo.Reset(Fondo.TipoFondo.NENE);
							ActualizarEstadoTextosEImagen();
							break;
					}

					// BotonB

					botonB.Reset(infoJugador, new Vector2(botonA.GetPosicion().X - 30, 610), Buttons.B, Idioma.Traducir("Volver"), Color.White, Color.Black, false);
				}

				// Moves up when the D-pad or the left stick is held and more than 200 ms have
				// passed since the last step. Holding the input repeats about five times a second.
				if((GamePad.GetState(infoJugador.GetPlayerIndex()).IsButtonDown(Buttons.DPadUp) || GamePad.GetState(infoJugador.GetPlayerIndex()).IsButtonDown(Buttons.LeftThumbstickUp))
				&& (gameTime.TotalGameTime.Subtract(instanteUltimaPulsacionArriba).TotalMilliseconds > 200))
				{
					GestorMusica.ReproducirSonido(GestorMusica.TipoSonido.VASO, 0.3f, 0.7f, 0f);
					
					// -----

					numTextoSeleccionado--;

					// Wraps from the first entry to the last entry of the current menu. For
					// example, in the 4-entry play menu, going up from 0 gives 3.
					if(numTextoSeleccionado < 0)
					{
						switch(estado)
						{
							case Estado.MENU_JUGAR:
								numTextoSeleccionado = textosMenuJugar.Length - 1;
								break;
							case Estado.MENU_PAUSA:
								numTextoSeleccionado = textosMenuPausa.Length - 1;
								break;
							case Estado.MENU_PRINCIPAL:
								numTextoSeleccionado = textosMenuPrincipal.Length - 1;
								break;
						}
					}

					// Redraws the highlight and the character cell for the new index before the
					// step time is recorded.
					ActualizarEstadoTextosEImagen();

					instanteUltimaPulsacionArriba = gameTime.TotalGameTime;
				}

				// Once both up inputs are released, the timer resets to zero so the next press
				// acts immediately.
				if(GamePad.GetState(infoJugador.GetPlayerIndex()).IsButtonUp(Buttons.DPadUp) && GamePad.GetState(infoJugador.GetPlayerIndex()).IsButtonUp(Buttons.LeftThumbstickUp))
					instanteUltimaPulsacionArriba = TimeSpan.Zero;


				// Moves down with the same 200 ms repeat rule as up.
				if((GamePad.GetState(infoJugador.GetPlayerIndex()).IsButtonDown(Buttons.DPadDown) || GamePad.GetState(infoJugador.GetPlayerIndex()).IsButtonDown(Buttons.LeftThumbstickDown))
				&& (gameTime.TotalGameTime.Subtract(instanteUltimaPulsacionAbajo).TotalMilliseconds > 200))
				{
					GestorMusica.ReproducirSonido(GestorMusica.TipoSonido.VASO, 0.3f, 0.7f, 0f);
					
					// -----
					
					numTextoSeleccionado++;

					// Wraps past the last entry back to 0. For example, in the 3-entry pause menu,
					// going down from 2 gives 0.
					switch(estado)
					{
						case Estado.MENU_JUGAR:
							if(numTextoSeleccionado >= textosMenuJugar.Length)
								numTextoSeleccionado = 0;
							break;
						case Estado.MENU_PAUSA:
							if(numTextoSeleccionado >= textosMenuPausa.Length)
								numTextoSeleccionado = 0;
							break;
						case Estado.MENU_PRINCIPAL:
							if(numTextoSeleccionado >= textosMenuPrincipal.Length)
								numTextoSeleccionado = 0;
							break;
					}

					// The wrap above runs first, so the index passed here is already in range.
					ActualizarEstadoTextosEImagen();

					instanteUltimaPulsacionAbajo = gameTime.TotalGameTime;
				}

				// Releasing both down inputs clears the repeat timer, like the up handling.
				if(GamePad.GetState(infoJugador.GetPlayerIndex()).IsButtonUp(Buttons.DPadDown) && GamePad.GetState(infoJugador.GetPlayerIndex()).IsButtonUp(Buttons.LeftThumbstickDown))
					instanteUltimaPulsacionAbajo = TimeSpan.Zero;
			}
        }

        /// <summary>
        /// While the mode dialog is waiting, the menu drawables are not drawn and the dialog fills
        /// the full 1280x720 area.
        /// </summary>
        public void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
			if(estado != Estado.ESPERAR_DIALOGO_MODO_JUEGO)
			{
				// The engine is set in the constructor; the null check only guards this one call.
				if(motorGrafico2D != null)
					motorGrafico2D.Draw(spriteBatch, gameTime);
			}
			else
				dialogo.Draw(spriteBatch, gameTime, new Rectangle(0, 0, 1280, 720));
        }

        /// <summary>
        /// Applies the current state and selection to the visuals: demo label, list visibility and
        /// highlight, title text, character cell and flag. numTextoSeleccionado must be valid for
        /// the visible menu before this is called.
        /// </summary>
        private void ActualizarEstadoTextosEImagen()
        {
            // In trial mode the label is right-aligned 30 px inside the panel's right edge, at x =
            // 128 + 1024 - 30 - width = 1122 - width, on the title's row.
            if(Guide.IsTrialMode)
            {
                textoModoDemo.SetTexto(Idioma.Traducir("ModoDemo"));
                textoModoDemo.SetPosicion(new Vector2(fotogramaRecuadroGris.GetPosicion().X + fotogramaRecuadroGris.GetAncho() - 30 - textoModoDemo.GetAncho(), fotogramaRecuadroGris.GetPosicion().Y + 20));
                textoModoDemo.SetVisible(true);

                // The lock is centered horizontally under the label and 30 px below it.
                fotogramaCandadoModoDemo.SetPosicion(new Vector2(textoModoDemo.GetPosicion().X + (textoModoDemo.GetAncho() - fotogramaCandadoModoDemo.GetAncho()) / 2, textoModoDemo.GetPosicion().Y + 30));
                fotogramaCandadoModoDemo.SetVisible(true);
            }
            else
            {
                textoModoDemo.SetVisible(false);
                fotogramaCandadoModoDemo.SetVisible(false);
            }

            // -----

            for(int i = 0; i < textosMenuPrincipal.Length; i++)
            {
                // Every entry of each list first gets the normal gray colors, and only the list
                // for the current state stays visible.
                textosMenuPrincipal[i].SetColor(new Color(150, 150, 150));
                textosMenuPrincipal[i].SetColorSombra(new Color(64, 64, 64));
                textosMenuPrincipal[i].SetVisible(estado == Estado.MENU_PRINCIPAL);
            }

            for(int i = 0; i < textosMenuJugar.Length; i++)
            {
                textosMenuJugar[i].SetColor(new Color(150, 150, 150));
                textosMenuJugar[i].SetColorSombra(new Color(64, 64, 64));
                textosMenuJugar[i].SetVisible(estado == Estado.MENU_JUGAR);
            }

            for(int i = 0; i < textosMenuPausa.Length; i++)
            {
                textosMenuPausa[i].SetColor(new Color(150, 150, 150));
                textosMenuPausa[i].SetColorSombra(new Color(64, 64, 64));
                textosMenuPausa[i].SetVisible(estado == Estado.MENU_PAUSA);
            }

            // The selected entry of the visible list is then drawn in white with a black shadow.
            switch(estado)
            {
                case Estado.MENU_PRINCIPAL:
                    textosMenuPrincipal[numTextoSeleccionado].SetColor(Color.White);
                    textosMenuPrincipal[numTextoSeleccionado].SetColorSombra(Color.Black);
                    break;
                case Estado.MENU_JUGAR:
                    textosMenuJugar[numTextoSeleccionado].SetColor(Color.White);
                    textosMenuJugar[numTextoSeleccionado].SetColorSombra(Color.Black);
                    break;
                case Estado.MENU_PAUSA:
                    textosMenuPausa[numTextoSeleccionado].SetColor(Color.White);
                    textosMenuPausa[numTextoSeleccionado].SetColorSombra(Color.Black);
                    break;
            }

            // Cell number in a 5-column grid of 220x220 images on the shared texture.
            int numFrameNene = 0;

            switch(estado)
            {
                case Estado.MENU_PRINCIPAL:
                    textoTituloMenu.SetTexto(Idioma.Traducir("MenuPpal"));

                    // In the main menu the cell follows the selection. In trial mode, entries 3
                    // (unlock) and 4 (exit) swap cells, so exit shows cell 3 in both modes, the
                    // same cell the pause menu uses for exit.
                    numFrameNene = numTextoSeleccionado;

                    if(Guide.IsTrialMode)
                    {
                        if(numTextoSeleccionado == 3)
                            numFrameNene = 4;

                        if(numTextoSeleccionado == 4)
                            numFrameNene = 3;
                    }
                    
                    break;
                case Estado.MENU_JUGAR:
                    textoTituloMenu.SetTexto(Idioma.Traducir("MenuPpal") + " >> " + Idioma.Traducir("Jugar"));
                    // Play entries use cells 5 to 8. For example, entry 2 (training) uses cell 7.
                    numFrameNene = numTextoSeleccionado + 5;
                    break;
                case Estado.MENU_PAUSA:
                    textoTituloMenu.SetTexto(Idioma.Traducir("MenuPausa"));
                    
                    switch(numTextoSeleccionado)
                    {
                        case 0: // Reanudar Juego
                            // Resume shows the cell of the mode being played, the same cell as
                            // that mode's play entry.
                            switch(juego.GetModoJuego())
                            {
                                case Juego.ModoJuego.ARCADE:
                                    numFrameNene = 5;
                                    break;
                                case Juego.ModoJuego.COMPETICION:
                                    numFrameNene = 6;
                                    break;
                                case Juego.ModoJuego.ENTRENAMIENTO:
                                    numFrameNene = 7;
                                    break;
                            }

                            break;
                        case 1: // Salir del modo actual
                            numFrameNene = 9;
                            break;
                        case 2: // Salir del juego
                            numFrameNene = 3;
                            break;
                    }
                    break;
            }

            // Cell to source rectangle: column n % 5, row n / 5, each 220 px. For example, cell 7
            // gives column 2 and row 1, which is (440, 220, 220, 220).
            fotogramaImagenNene.SetRectanguloOrigenImagen(new Rectangle((numFrameNene % 5) * 220, (numFrameNene / 5) * 220, 220, 220));

            // The flag is shown only while the main menu has its language entry selected.
            fotogramaBanderaIdioma.SetVisible(estado == Estado.MENU_PRINCIPAL && numTextoSeleccionado == 1);
        }

        /// <summary>
        /// Sets every menu text for the current language, recenters it, updates the flag and
        /// buttons, then refreshes the highlight. textosMenuPrincipal must already match the
        /// current trial status.
        /// </summary>
        private void ActualizarTextos()
        {
            textosMenuPrincipal[0].SetTexto(Idioma.Traducir("Jugar"));
            textosMenuPrincipal[1].SetTexto(Idioma.Traducir("CambiarIdioma"));
            textosMenuPrincipal[2].SetTexto(Idioma.Traducir("Creditos"));
            textosMenuPrincipal[3].SetTexto(Idioma.Traducir("SalirJuego"));

            // In trial mode entry 3 becomes the unlock entry and exit moves to entry 4, which
            // exists only in the 5-entry trial list.
            if(Guide.IsTrialMode)
            {
                textosMenuPrincipal[3].SetTexto(Idioma.Traducir("DesbloquearJuegoCompleto"));
                textosMenuPrincipal[4].SetTexto(Idioma.Traducir("SalirJuego"));
            }

            textosMenuJugar[0].SetTexto(Idioma.Traducir("JugarModoArcade"));
            textosMenuJugar[1].SetTexto(Idioma.Traducir("JugarModoCompeticion"));
            textosMenuJugar[2].SetTexto(Idioma.Traducir("JugarModoEntrenamiento"));
            textosMenuJugar[3].SetTexto(Idioma.Traducir("MejoresPuntuaciones"));

            textosMenuPausa[0].SetTexto(Idioma.Traducir("ReanudarJuego"));
            textosMenuPausa[1].SetTexto(Idioma.Traducir("VoverMenuPpal"));
            textosMenuPausa[2].SetTexto(Idioma.Traducir("SalirJuego"));

            // Centers each line on the 1280 px width using its new text width. For example, a 300
            // px line gets x = 490. The Y set at creation is kept.
            for(int i = 0; i < textosMenuPrincipal.Length; i++)
                textosMenuPrincipal[i].SetPosicion(new Vector2(((1280 - textosMenuPrincipal[i].GetAncho()) / 2), textosMenuPrincipal[i].GetPosicion().Y));

            for(int i = 0; i < textosMenuJugar.Length; i++)
                textosMenuJugar[i].SetPosicion(new Vector2(((1280 - textosMenuJugar[i].GetAncho()) / 2), textosMenuJugar[i].GetPosicion().Y));

            for(int i = 0; i < textosMenuPausa.Length; i++)
                textosMenuPausa[i].SetPosicion(new Vector2(((1280 - textosMenuPausa[i].GetAncho()) / 2), textosMenuPausa[i].GetPosicion().Y));

            // Flag cells are stacked 75 px apart starting at y = 82 in the column at x = 1100. For
            // example, language index 2 gives y = 232.
            fotogramaBanderaIdioma.SetRectanguloOrigenImagen(new Rectangle(1100, 82 + ((GestorIdioma.IdiomaToInt(gestorIdioma.GetIdiomaActual())) * 75), 100, 75));

            // -----

            //BotonA

            botonA.Reset(infoJugador, new Vector2(1050, 610), Buttons.A, Idioma.Traducir("Aceptar"), Color.White, Color.Black, false);

            // BotonB

            botonB.Reset(infoJugador, new Vector2(botonA.GetPosicion().X - 30, 610), Buttons.B, Idioma.Traducir("Volver"), Color.White, Color.Black, false);

            // -----

            ActualizarEstadoTextosEImagen();
        }

        /// <summary>
        /// Replaces the main-menu list with one sized for the current trial status: 5 entries in
        /// trial mode, 4 otherwise.
        /// </summary>
        private void ReiniciarMenuPrincipal()
        {
            // The old texts are removed from the engine first, so they do not stay in its draw
            // list after the array is replaced.
            if(textosMenuPrincipal != null)
            {
                for(int i = 0; i < textosMenuPrincipal.Length; i++)
                {
                    motorGrafico2D.RemoveObjetoDibujable(textosMenuPrincipal[i]);
                    textosMenuPrincipal[i] = null;
                }
            }

            if(Guide.IsTrialMode)
            {
                // Trial list starts 25 px higher, at y = 335, so its five 48 px rows (335 to 527)
                // fit. The four-row list starts at 360.
                textosMenuPrincipal = new Texto[5];
                for(int i = 0; i < textosMenuPrincipal.Length; i++)
                {
                    textosMenuPrincipal[i] = new Texto(motorGrafico2D.CargarFuente("fuentes\\fuente_30"), "", new Color(150, 150, 150));
                    textosMenuPrincipal[i].SetColorSombra(new Color(64, 64, 64));
                    textosMenuPrincipal[i].SetPosicion(new Vector2(0, 335 + (i * 48)));
                    motorGrafico2D.AddObjetoDibujable(textosMenuPrincipal[i]);
                }
            }
            else
            {
                // Full-game list of 4 entries, using the same rows as the play menu: y = 360, 408,
                // 456, 504.
                textosMenuPrincipal = new Texto[4];
                for(int i = 0; i < textosMenuPrincipal.Length; i++)
                {
                    textosMenuPrincipal[i] = new Texto(motorGrafico2D.CargarFuente("fuentes\\fuente_30"), "", new Color(150, 150, 150));
                    textosMenuPrincipal[i].SetColorSombra(new Color(64, 64, 64));
                    textosMenuPrincipal[i].SetPosicion(new Vector2(0, 360 + (i * 48)));
                    motorGrafico2D.AddObjetoDibujable(textosMenuPrincipal[i]);
                }
            }
        }

        /// <summary>
        /// Message box callback for returning from pause. 0 is the first button (Yes) and reopens
        /// the screen through Reset with MENU_JUGAR. No, a cancelled box (null result) or an
        /// exception restores the saved state.
        /// </summary>
        private void ObtenerResultadoAvisoVolverMenuPrincipal(IAsyncResult result)
        {
            try
            {
                int? resultado = Guide.EndShowMessageBox(result);

                if(resultado == 0)
                    Reset(infoJugador, TipoMenuOpciones.MENU_JUGAR);
                else
                    estado = estadoAnteriorAMostrarDialogo;
            }
            catch
            {
                estado = estadoAnteriorAMostrarDialogo;
            }
        }

        /// <summary>
        /// Exit confirmation callback: 0 (Yes) quits through juego.Salir. Any other result, or an
        /// exception from EndShowMessageBox, reopens the saved menu.
        /// </summary>
        private void ObtenerResultadoAvisoSalirJuego(IAsyncResult result)
        {
            try
            {
                int? resultado = Guide.EndShowMessageBox(result);

                if(resultado == 0)
                    juego.Salir();
                else
                    estado = estadoAnteriorAMostrarDialogo;
            }
            catch
            {
                estado = estadoAnteriorAMostrarDialogo;
            }
        }

        /// <summary>
        /// The not-signed-in notice has a single button, so its result is not read and the saved
        /// menu is always restored.
        /// </summary>
        private void ObtenerResultadoAvisoUsuarioNoConectadoXboxLive(IAsyncResult result)
        {
            estado = estadoAnteriorAMostrarDialogo;
        }

        //----- Tipos Enumerados -----//

        private enum Estado
        {
            /// <summary>
            /// FIN means this screen waits on something outside it, either a message box callback
            /// or a screen change already requested from juego.
            /// </summary>
            MENU_PRINCIPAL,
            MENU_JUGAR,
			MENU_PAUSA,
			MENU_PAUSA_ESPERAR_SOLTAR_BOTON_A,
            ESPERAR_DIALOGO_MODO_JUEGO,
            FIN
        }
        
        /// <summary>
        /// Entry point chosen by callers of Reset: the start menu, the play menu directly, or the
        /// pause menu during a game.
        /// </summary>
        public enum TipoMenuOpciones
        {
            MENU_INICIO_JUEGO,
            MENU_JUGAR,
            MENU_PAUSA
        }
    }
}
