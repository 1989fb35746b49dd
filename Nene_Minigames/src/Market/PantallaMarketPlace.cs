/*
 * Runs the screen that offers the full-game unlock. The constructor builds a fixed 1280x720 layout
 * once: a logo, three feature lines, and prompts for the A and B buttons. Each Reset refreshes the
 * texts and positions, and Update then advances a small state machine. Update first waits until no
 * gamepad holds A. After that, A on any pad opens the Marketplace for that player's signed-in
 * profile, or shows a sign-in notice, and B leaves the screen. While the Guide is showing, the
 * screen waits, and it ends only after B or after the Guide closes outside trial mode.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Content;
using Nene_Minigames.Configuracion;
using Nene_Minigames.Idiomas;
using Nene_Minigames.Minijuegos;
using System.Collections.Generic;
using System;
using RenteRa.recursos;
using RenteRa;
using RenteRa.objetosDibujables;


namespace Nene_Minigames.Market
{
    public class PantallaMarketPlace
    {
        /// <summary>
        /// CARGANDO stays idle until Reset finishes, and FIN is terminal, since Update gives
        /// neither state a transition.
        /// </summary>
        private enum Estado { CARGANDO, ESPERAR_TODOS_JUGADORES_SUELTEN_A, ESPERAR_JUGADOR_PULSE_BOTON, ESPERAR_CIERRE_DIALOGO, FIN };
        /// <summary>
        /// Player roster used to match each pad's user name against the signed-in gamertags.
        /// </summary>
        private InfoJugadores infoJugadores = null;

        /// <summary>
        /// Owns every drawable on this screen; it is created once in the constructor and reused by
        /// every later Reset and Draw.
        /// </summary>
        private MotorGrafico2D motorGrafico2D = null;
        private Estado estado = Estado.CARGANDO;

        private Fotograma fotogramaLogo = null;
        private Fotograma fotogramaSnapshots = null;
        private Fotograma fotogramaBotonA = null;
        private Fotograma fotogramaBotonB = null;

        private Texto textoBotonA = null;
        private Texto textoBotonB = null;
        private Texto textoDiasArcade = null;
        private Texto textoMinijuegos = null;
        private Texto textoCasillas = null;


        public PantallaMarketPlace(InfoJugadores infoJugadores,
                                   GraphicsDeviceManager graphics, 
                                   ContentManager content)
        {
            this.infoJugadores = infoJugadores;
            motorGrafico2D = new MotorGrafico2D(graphics, content);
            motorGrafico2D.SetResolucion(1280, 720);

            Fondo fondo;
            fondo = new Fondo(motorGrafico2D);
            motorGrafico2D.AddObjetoDibujable(fondo);

            // The 1024x576 image placed at (128,72) sits centred on the 1280x720 canvas:
            // (1280-1024)/2 = 128 and (720-576)/2 = 72.
            fotogramaSnapshots = new Fotograma(motorGrafico2D.CargarTextura("texturas\\fondo_market"), new Rectangle(0, 0, 1024, 576));
            fotogramaSnapshots.SetPosicion(new Vector2(128, 72));
            motorGrafico2D.AddObjetoDibujable(fotogramaSnapshots);

            fotogramaLogo = new Fotograma(motorGrafico2D.CargarTextura("texturas\\rotulo"), new Rectangle(0, 0, 728, 300));
            fotogramaLogo.SetPosicion(new Vector2(140, 80));
            fotogramaLogo.SetEscala(0.75f);
            motorGrafico2D.AddObjetoDibujable(fotogramaLogo);

            // Text lines start empty because Reset fills them with translated strings and then
            // positions them, as their right alignment depends on the measured width.
            MiFuente fuenteArial20 = motorGrafico2D.CargarFuente("fuentes\\fuente_20");
            textoDiasArcade = new Texto(fuenteArial20, "", Color.White);
            motorGrafico2D.AddObjetoDibujable(textoDiasArcade);
            textoMinijuegos = new Texto(fuenteArial20, "", Color.White);
            motorGrafico2D.AddObjetoDibujable(textoMinijuegos);
            textoCasillas = new Texto(fuenteArial20, "", Color.White);
            motorGrafico2D.AddObjetoDibujable(textoCasillas);

            fotogramaBotonA = new Fotograma(motorGrafico2D.CargarTextura("texturas\\botones_75"), new Rectangle(0, 0, 75, 75));
            motorGrafico2D.AddObjetoDibujable(fotogramaBotonA);
            // Uses the second 50-pixel cell of its texture, while button A uses the first 75-pixel
            // cell of another texture.
            fotogramaBotonB = new Fotograma(motorGrafico2D.CargarTextura("texturas\\botones_50"), new Rectangle(50, 0, 50, 50));
            motorGrafico2D.AddObjetoDibujable(fotogramaBotonB);

            textoBotonA = new Texto(motorGrafico2D.CargarFuente("fuentes\\fuente_30"), "", Color.White);
            motorGrafico2D.AddObjetoDibujable(textoBotonA);
            textoBotonB = new Texto(fuenteArial20, "", new Color(210, 210, 210));
            motorGrafico2D.AddObjetoDibujable(textoBotonB);
        }


        /// <summary>
        /// Must run before Update does anything: it rebuilds the texts and layout, picks the
        /// background, starts the music, and only then leaves CARGANDO.
        /// </summary>
        public void Reset()
        {
            this.estado = Estado.CARGANDO;

            Fondo.Reset(Fondo.TipoFondo.DESBLOQUEAR_JUEGO);

            textoBotonA.SetTexto(Idioma.Traducir("DesbloquearJuegoCompleto"));
            textoBotonB.SetTexto(Idioma.Traducir("SalirJuego"));
            textoDiasArcade.SetTexto("- " + Idioma.Traducir("DesbloqueaDias"));
            textoMinijuegos.SetTexto("- " + Idioma.Traducir("DesbloqueaMinijuegos"));
            textoCasillas.SetTexto("- " + Idioma.Traducir("DesbloqueaCasillas"));

            // Lines are right-aligned to x = 1124, and the button row chains off the A label.
            // Example: an A label 300 wide sits at x = 824, so its icon is at 734, the B icon at
            // 884 and the B label at 944.
            textoMinijuegos.SetPosicion(new Vector2(1124 - textoMinijuegos.GetAncho(), 210));
            textoDiasArcade.SetPosicion(new Vector2(1124 - textoDiasArcade.GetAncho(), 300));
            textoCasillas.SetPosicion(new Vector2(1124 - textoCasillas.GetAncho(), 390));
            textoBotonA.SetPosicion(new Vector2(1124 - textoBotonA.GetAncho(), 495));
            fotogramaBotonA.SetPosicion(new Vector2(textoBotonA.GetPosicion().X - 90, 485));
            fotogramaBotonB.SetPosicion(new Vector2(fotogramaBotonA.GetPosicion().X + 150, 560));
            textoBotonB.SetPosicion(new Vector2(fotogramaBotonB.GetPosicion().X + 60, 575));

            GestorMusica.ReproducirCancion(GestorMusica.TipoCancion.ESCALA_DE_BLUES, false);

            this.estado = Estado.ESPERAR_TODOS_JUGADORES_SUELTEN_A;
        }

        
        /// <summary>
        /// Callers poll this, and it becomes true only after B or after the Guide closes outside
        /// trial mode.
        /// </summary>
        public bool GetHaTerminado()
        {
            return this.estado == Estado.FIN;
        }


        public void Update(GameTime gameTime)
        {
            bool b;
            GamePadState state;
            switch (this.estado)
            {

                case Estado.CARGANDO: break;


                // Blocks until no pad holds A, so the A press that opened this screen cannot open
                // the Marketplace at once; the scan stops at the first pad found holding A.
                case Estado.ESPERAR_TODOS_JUGADORES_SUELTEN_A:
                    b = true;
                    for (int i = 0; (i < InfoJugadores.NUM_MAX_JUGADORES) && b; i++)
                    {
                        state = GamePad.GetState(InfoJugador.IntToPlayerIndex(i));
                        if (state.IsButtonDown(Buttons.A)) b = false;
                    }
                    if (b)
                    {
                        this.estado = Estado.ESPERAR_JUGADOR_PULSE_BOTON;
                    }
                    break;


                case Estado.ESPERAR_JUGADOR_PULSE_BOTON:
                    for (int i = 0; i < InfoJugadores.NUM_MAX_JUGADORES; i++)
                    {
                        state = GamePad.GetState(InfoJugador.IntToPlayerIndex(i));
                        if (state.IsButtonDown(Buttons.A))
                        {
                            // Nothing new is opened while the Guide is already on screen.
                            if (!Guide.IsVisible)
                            {
                                int indiceGamer = -1;
                                // Finds the signed-in profile whose gamertag equals this player's
                                // user name; if none matches, the press is ignored and the state
                                // stays unchanged.
                                for (int j = 0; (j < Gamer.SignedInGamers.Count) && (indiceGamer == -1); j++)
                                {
                                    if (infoJugadores.GetInfoJugador(i).GetNombreUsuario() == Gamer.SignedInGamers[j].Gamertag) indiceGamer = j;
                                }
                                if (indiceGamer != -1)
                                {
                                    // The Marketplace opens only for a profile signed in to Live;
                                    // otherwise a one-button message box asks the player to sign
                                    // in, and its completion goes to the callback below.
                                    if (Gamer.SignedInGamers[indiceGamer].IsSignedInToLive)
                                    {
                                        Guide.ShowMarketplace(InfoJugador.IntToPlayerIndex(i));
                                    }
                                    else
                                    {
                                        // No está conectado a xbox live
                                        List<string> listOptions = new List<string>();
                                        listOptions.Add(Idioma.Traducir("Aceptar"));
                                        Guide.BeginShowMessageBox(InfoJugador.IntToPlayerIndex(i),
                                                                   "Nene Minigames",
                                                                   Idioma.Traducir("DebesIniciarSesionXboxLive"),
                                                                   listOptions,
                                                                   0,
                                                                   MessageBoxIcon.Alert,
                                                                   ObtenerResultadoAvisoUsuarioNoConectadoXboxLive, null);
                                    }
                                    // Both branches wait here for the Guide to close before trial
                                    // mode is read again.
                                    this.estado = Estado.ESPERAR_CIERRE_DIALOGO;
                                }                                
                            }
                        }

                        // Checked after the A handling, so B on any pad in this frame sets FIN
                        // even if a dialog was just opened.
                        state = GamePad.GetState(InfoJugador.IntToPlayerIndex(i));
                        if (state.IsButtonDown(Buttons.B)) this.estado = Estado.FIN;
                    }
                    break;


                // Once the Guide closes, leaving trial mode ends the screen; if trial mode
                // remains, the player is offered the button again.
                case Estado.ESPERAR_CIERRE_DIALOGO:
                    if (!Guide.IsVisible)
                    {
                        if (!Guide.IsTrialMode)
                        {
                            this.estado = Estado.FIN;
                        }
                        else
                        {
                            this.estado = Estado.ESPERAR_JUGADOR_PULSE_BOTON;
                        }
                    }
                    break;
                    
                    
                case Estado.FIN: break;
            }
        }


        /// <summary>
        /// Drawing is handed entirely to the engine, which holds every object added in the
        /// constructor.
        /// </summary>
        public void Draw(GameTime gameTime,
                         SpriteBatch spriteBatch)
        {
            if (motorGrafico2D != null) motorGrafico2D.Draw(spriteBatch, gameTime);
        }


        /// <summary>
        /// Completion callback for the sign-in notice; the result is not read, because the state
        /// change after closing is driven by Guide.IsVisible in Update.
        /// </summary>
        private void ObtenerResultadoAvisoUsuarioNoConectadoXboxLive(IAsyncResult result)
        {
        }
    }
}
