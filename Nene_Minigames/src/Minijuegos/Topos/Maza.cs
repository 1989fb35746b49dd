/*
 * Draws and drives one player's mallet in the whack-a-mole minigame as a four-state cycle: REPOSO,
 * then HACIA_GOLPEAR, GOLPEANDO and VOLVER_GOLPEAR, and back to REPOSO. In REPOSO, Update reads
 * the gamepad each frame to place the mallet over one of nine holes in a 3×3 grid, and pressing A
 * starts a strike. After the swing animation, GOLPEANDO reports the hole to Minijuego_Topos once
 * per strike and shows an ImpactoMaza effect, then the return animation plays. ResetMaza picks the
 * sprite row from the topos texture by player color. Update and Draw do nothing unless the player
 * is user-controlled.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using RenteRa;
using RenteRa.objetosDibujables;
using Nene_Minigames.Configuracion;

namespace Nene_Minigames.Minijuegos.Topos
{
    public class Maza : ObjetoDibujable
    {
        private int anchoPantalla = 0;
        private int altoPantalla = 0;

        private enum EstadosMaza { REPOSO, HACIA_GOLPEAR, GOLPEANDO, VOLVER_GOLPEAR};

        private Minijuego_Topos minijuegoTopos = null;
        private InfoJugador infoJugador = null;
                
        private EstadosMaza estadoMaza = EstadosMaza.REPOSO;

        private Vector2 posicion = Vector2.Zero;
        private Vector2 posicionMazaPorDefecto = Vector2.Zero;
        /// <summary>
        /// Hole index 0 to 8, computed as fila*3+columna in row-major order from the top-left, so 4
        /// is the centre hole.
        /// </summary>
        private int numAgujeroDebajoMaza = 0;

        private Fotograma fotogramaMazaReposo = null;
        private Fotograma fotogramaMazaIntermedia = null;
        private Animacion animacionMazaHaciaGolpear = null;
        private Fotograma fotogramaMazaGolpeando = null;
        private Animacion animacionMazaVolverGolpear = null;

        private ImpactoMaza impactoMaza = null;

        public Maza(Minijuego_Topos minijuegoTopos, MotorGrafico2D motorGrafico2D, InfoJugador infoJugador)
        {
            this.minijuegoTopos = minijuegoTopos;
            this.infoJugador = infoJugador;

            this.anchoPantalla = motorGrafico2D.GetResolucionAncho();
            this.altoPantalla = motorGrafico2D.GetResolucionAlto();


            // The screen centre, shifted left by 50 px and then right by 25 px per player index.
            // At 1280×720 with an index value of 2, this gives (590+50, 360) = (640, 360).
            posicionMazaPorDefecto = new Vector2((anchoPantalla-100)/2 + (InfoJugador.PlayerIndexToInt(this.infoJugador.GetPlayerIndex())*25),
                                                 altoPantalla/2);

            // The impact effect is added to the engine as its own drawable, separate from this
            // mallet's Draw.
            impactoMaza = new ImpactoMaza(motorGrafico2D);
            motorGrafico2D.AddObjetoDibujable(impactoMaza);            

            //Inicaialiazamos todos los componentes graficos de animaciones y fotogramas que se pueden necesitar
            fotogramaMazaReposo = new Fotograma(motorGrafico2D.CargarTextura("texturas\\Minijuegos\\topos"), new Rectangle());
            fotogramaMazaIntermedia = new Fotograma(motorGrafico2D.CargarTextura("texturas\\Minijuegos\\topos"), new Rectangle());
            fotogramaMazaGolpeando = new Fotograma(motorGrafico2D.CargarTextura("texturas\\Minijuegos\\topos"), new Rectangle());

            //Cargamos las imagenes de la maza dependiendo de su color
            ResetMaza();

            //Animaciones
            Fotograma[] animacionMazaHaciaGolpearFrames = new Fotograma[3]{fotogramaMazaReposo, fotogramaMazaIntermedia, fotogramaMazaGolpeando};
            // Both animations hold the same Fotograma objects in opposite order, so a later
            // ResetMaza that changes the rectangles also changes the animation frames.
            animacionMazaHaciaGolpear = new Animacion(animacionMazaHaciaGolpearFrames, false, TimeSpan.FromMilliseconds((double)40));

            Fotograma[] animacionMazaVolverGolpearFrames = new Fotograma[3] { fotogramaMazaGolpeando, fotogramaMazaIntermedia, fotogramaMazaReposo };
            animacionMazaVolverGolpear = new Animacion(animacionMazaVolverGolpearFrames, false, TimeSpan.FromMilliseconds((double)40));
        }

        /// <summary>
        /// Returns to REPOSO and picks the sprite row by color, with each row 115 px tall, so
        /// AMARILLO uses y = 3×115 = 345. In each row, x = 318, 443 and 568 hold the rest, middle
        /// and strike frames, each 125×115. A color not listed falls back to row 0.
        /// </summary>
        public void ResetMaza()
        {
            estadoMaza = EstadosMaza.REPOSO;

            int posicionYMaza = 0;
            switch (infoJugador.GetColor())
            {
                case InfoJugador.ColorJugador.AZUL: posicionYMaza = 0; break;
                case InfoJugador.ColorJugador.ROJO: posicionYMaza = 1; break;
                case InfoJugador.ColorJugador.VERDE: posicionYMaza = 2; break;
                case InfoJugador.ColorJugador.AMARILLO: posicionYMaza = 3; break;
                default: break;
            }

            fotogramaMazaReposo.SetRectanguloOrigenImagen(new Rectangle(318, 115 * posicionYMaza, 125, 115));
            fotogramaMazaIntermedia.SetRectanguloOrigenImagen(new Rectangle(443, 115*posicionYMaza, 125, 115));
            fotogramaMazaGolpeando.SetRectanguloOrigenImagen(new Rectangle(568, 115 * posicionYMaza, 125, 115));

            impactoMaza.Reset(infoJugador.GetColor());
        }

        

        /// <summary>
        /// Outside REPOSO it reports the swing animation's size, even in GOLPEANDO and
        /// VOLVER_GOLPEAR, and it returns 0 if the call throws.
        /// </summary>
        public int GetAncho()
        {
            try { return (estadoMaza == EstadosMaza.REPOSO) ? fotogramaMazaReposo.GetAncho() : animacionMazaHaciaGolpear.GetAncho(); }
            catch { return 0; }
        }

        public int GetAlto()
        {
            try { return (estadoMaza == EstadosMaza.REPOSO) ? fotogramaMazaReposo.GetAlto() : animacionMazaHaciaGolpear.GetAlto(); }
            catch { return 0; }
        }

        public override void Draw(SpriteBatch spriteBatch, GameTime gameTime, Rectangle regionEnPantalla)
        {
            if (infoJugador.GetControladoPorUsr())
            {
                switch (estadoMaza)
                {
                    case EstadosMaza.REPOSO:
                        fotogramaMazaReposo.SetPosicion(posicion);
                        fotogramaMazaReposo.Draw(spriteBatch, gameTime, regionEnPantalla);
                        break;

                    case EstadosMaza.HACIA_GOLPEAR:
                        animacionMazaHaciaGolpear.SetPosicion(posicion);
                        animacionMazaHaciaGolpear.Draw(spriteBatch, gameTime, regionEnPantalla);
                        break;

                    case EstadosMaza.GOLPEANDO:
                        fotogramaMazaGolpeando.SetPosicion(posicion);
                        fotogramaMazaGolpeando.Draw(spriteBatch, gameTime, regionEnPantalla);
                        break;

                    case EstadosMaza.VOLVER_GOLPEAR:
                        animacionMazaVolverGolpear.SetPosicion(posicion);
                        animacionMazaVolverGolpear.Draw(spriteBatch, gameTime, regionEnPantalla);
                        break;

                    default: break;
                }
            }
        }

        public void Update(GameTime gameTime)
        {
            if (infoJugador.GetControladoPorUsr())
            {
                switch (estadoMaza)
                {
                    case EstadosMaza.REPOSO:
                        if (infoJugador != null)
                        {
                            // Starts at the centre hole (column 1, row 1). Held directions move
                            // 330 px sideways and 170 px vertically from the default position, so
                            // the position is worked out again each frame rather than added up
                            // over frames.
                            int columna = 1;
                            int fila = 1;
                            Vector2 vector = new Vector2(posicionMazaPorDefecto.X, posicionMazaPorDefecto.Y);
                            if (GamePad.GetState(infoJugador.GetPlayerIndex()).IsButtonDown(Buttons.LeftThumbstickLeft) ||
                                GamePad.GetState(infoJugador.GetPlayerIndex()).IsButtonDown(Buttons.DPadLeft))
                            {
                                vector.X -= 330;
                                columna = 0;
                            }
                            if (GamePad.GetState(infoJugador.GetPlayerIndex()).IsButtonDown(Buttons.LeftThumbstickRight) ||
                                GamePad.GetState(infoJugador.GetPlayerIndex()).IsButtonDown(Buttons.DPadRight))
                            {
                                vector.X += 330;
                                columna = 2;
                            }
                            if (GamePad.GetState(infoJugador.GetPlayerIndex()).IsButtonDown(Buttons.LeftThumbstickUp) ||
                                GamePad.GetState(infoJugador.GetPlayerIndex()).IsButtonDown(Buttons.DPadUp))
                            {
                                vector.Y -= 170;
                                fila = 0;
                            }
                            if (GamePad.GetState(infoJugador.GetPlayerIndex()).IsButtonDown(Buttons.LeftThumbstickDown) ||
                                GamePad.GetState(infoJugador.GetPlayerIndex()).IsButtonDown(Buttons.DPadDown))
                            {
                                vector.Y += 170;
                                fila = 2;
                            }
                            // Subtracts half the rest frame's size so that the computed point is
                            // the sprite's centre, not its top-left corner.
                            vector.X -= (fotogramaMazaReposo.GetAncho() / 2);
                            vector.Y -= (fotogramaMazaReposo.GetAlto() / 2);
                            this.posicion = vector;

                            // For example, up plus right gives fila 0 and columna 2, so hole 2,
                            // and down plus left gives 2×3+0 = 6.
                            numAgujeroDebajoMaza = (fila * 3) + columna;

                            if (GamePad.GetState(infoJugador.GetPlayerIndex()).IsButtonDown(Buttons.A))
                            {
                                Golpear();
                            }
                        }
                        break;

                    // Waits for the swing to finish, then resets the swing animation so it plays
                    // from its start on the next strike.
                    case EstadosMaza.HACIA_GOLPEAR: if (animacionMazaHaciaGolpear.HaTerminadoDeMostrarse()) { animacionMazaHaciaGolpear.ResetAnimacion(); estadoMaza = EstadosMaza.GOLPEANDO; } break;

                    case EstadosMaza.GOLPEANDO:
                        // GOLPEANDO lasts a single Update. It sends the player number and hole,
                        // shows the impact 60 px below the mallet's drawing position, restarts the
                        // return animation and moves on.
                        minijuegoTopos.AvisoEventoMazaHaGolpeado(InfoJugador.PlayerIndexToInt(infoJugador.GetPlayerIndex()), numAgujeroDebajoMaza);
                        impactoMaza.MostrarImpacto(new Vector2(posicion.X, posicion.Y + 60));
                        animacionMazaVolverGolpear.ResetAnimacion();
                        estadoMaza = EstadosMaza.VOLVER_GOLPEAR;
                        break;

                    // Back in REPOSO, input is read again, so holding A starts a new strike as
                    // soon as each cycle ends.
                    case EstadosMaza.VOLVER_GOLPEAR: if (animacionMazaVolverGolpear.HaTerminadoDeMostrarse()) { estadoMaza = EstadosMaza.REPOSO; } break;

                    default: break;
                }
            }
        }

        /// <summary>
        /// Does nothing unless the mallet is resting, so a strike already under way is never
        /// restarted.
        /// </summary>
        private void Golpear()
        {
            if (estadoMaza == EstadosMaza.REPOSO)
            {
                animacionMazaHaciaGolpear.ResetAnimacion();
                estadoMaza = EstadosMaza.HACIA_GOLPEAR;
            }
        }
    }
}
