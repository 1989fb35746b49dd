/*
 * Runs one bomb obstacle through a repeating cycle: it appears, moves, explodes and then appears
 * again. Reset places the bomb and chooses its motion pattern. Update moves the state machine
 * forward and moves the bomb along a sine or circular path around its anchor point, kept inside
 * the play area. Explotar is called from outside and starts the explosion, but only while the bomb
 * is moving. Draw shows only the animation for the current state, and a star shower appears
 * partway through each explosion.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using RenteRa;
using RenteRa.objetosDibujables;

namespace Nene_Minigames.Minijuegos.Pajaritos
{
    public class Bomba : ObjetoDibujable
    {
        /// <summary>
        /// States run in the order APARECIENDO, EN_MOVIMIENTO, EXPLOTANDO, then back to APARECIENDO
        /// when the explosion animation finishes.
        /// </summary>
        public enum Estado { APARECIENDO, EN_MOVIMIENTO, EXPLOTANDO }
        /// <summary>
        /// The explicit numbers let a motion type be stored or compared as an int.
        /// </summary>
        public enum TipoMovimiento { QUIETO = 0, ARRIBA_ABAJO = 1, CIRCULO = 2 }

        private Estado estado = Estado.APARECIENDO;
        private TipoMovimiento tipoMovimiento = TipoMovimiento.QUIETO;

        private Animacion animacionBombaApareciendo = null;
        private Animacion animacionBomba = null;
        private Animacion animacionBombaExplotando = null;
        private Rectangle zonaJuego = Rectangle.Empty;

        /// <summary>
        /// Game time of the last motion step; the motion logic measures elapsed time from it.
        /// </summary>
        private TimeSpan ultimoInstante = TimeSpan.Zero;

        /// <summary>
        /// Anchor that every motion pattern offsets from. It is set by Reset and is not changed by
        /// later movement or by an explosion.
        /// </summary>
        private Vector2 posicionOriginal = Vector2.Zero;
        /// <summary>
        /// Phase in radians that drives the sine and cosine offsets. Update wraps it to stay near 0
        /// to 2π.
        /// </summary>
        private double angulo = 0;

        /// <summary>
        /// Star burst shown partway through the explosion. It is updated and drawn in every state,
        /// so it can keep playing after the bomb has reappeared.
        /// </summary>
        private LluviaEstrellas lluviaDeEstrellas = null;

        public Bomba(MotorGrafico2D motorGrafico2D)
        {
            //Cargar animacion de bomba encendida.
            Fotograma[] fotogramasBomba = new Fotograma[4];

            // All frames come from one sprite sheet as cells 100 wide and 76 high, laid out across
            // one row starting at x 440.
            fotogramasBomba[0] = new Fotograma(motorGrafico2D.CargarTextura("texturas\\minijuegos\\pajaritos"), new Rectangle(440, 495, 100, 76));
            fotogramasBomba[1] = new Fotograma(motorGrafico2D.CargarTextura("texturas\\minijuegos\\pajaritos"), new Rectangle(540, 495, 100, 76));
            fotogramasBomba[2] = new Fotograma(motorGrafico2D.CargarTextura("texturas\\minijuegos\\pajaritos"), new Rectangle(640, 495, 100, 76));
            // Reusing frame 1 as the last frame makes the looping order 0,1,2,1, so the fuse
            // flickers back and forth without a jump.
            fotogramasBomba[3] = fotogramasBomba[1];
            

            // Loops, at 70 ms per frame.
            animacionBomba = new Animacion(fotogramasBomba, true, new TimeSpan(0, 0, 0, 0, 70));

            //Cargar animacion de bomba que esta apareciendo.
            Fotograma[] fotogramasBombaApareciendo = new Fotograma[4];

            fotogramasBombaApareciendo[0] = new Fotograma(motorGrafico2D.CargarTextura("texturas\\minijuegos\\pajaritos"), new Rectangle(740, 495, 100, 76));
            fotogramasBombaApareciendo[1] = new Fotograma(motorGrafico2D.CargarTextura("texturas\\minijuegos\\pajaritos"), new Rectangle(840, 495, 100, 76));
            fotogramasBombaApareciendo[2] = new Fotograma(motorGrafico2D.CargarTextura("texturas\\minijuegos\\pajaritos"), new Rectangle(940, 495, 100, 76));
            fotogramasBombaApareciendo[3] = new Fotograma(motorGrafico2D.CargarTextura("texturas\\minijuegos\\pajaritos"), new Rectangle(1040, 495, 100, 76));

            // Plays once at 90 ms per frame. Update waits for it to finish before the bomb starts
            // moving.
            animacionBombaApareciendo = new Animacion(fotogramasBombaApareciendo, false, new TimeSpan(0, 0, 0, 0, 90));

            //Cargar animacion de bomba explotando.
            Fotograma[] fotogramasBombaExplotando = new Fotograma[8];
            // Explosion frames are stacked down the column at x 1354, one cell of 76 pixels per
            // frame. Eight frames at 60 ms play for about 480 ms.
            for (int i = 0; i < fotogramasBombaExplotando.Length; i++)
                fotogramasBombaExplotando[i] = new Fotograma(motorGrafico2D.CargarTextura("texturas\\minijuegos\\pajaritos"), new Rectangle(1354, 76 * i, 100, 76));

            animacionBombaExplotando = new Animacion(fotogramasBombaExplotando, false, new TimeSpan(0, 0, 0, 0, 60));

            //Lluvia de estrellas.
            lluviaDeEstrellas = new LluviaEstrellas(motorGrafico2D);
        }

        /// <summary>
        /// Sets the anchor, the play area and the motion type, picks the starting phase and
        /// position, and restarts the appear animation. It must be called before Update so that the
        /// area and anchor are set.
        /// </summary>
        public void Reset(Vector2 posicion, Rectangle zonaJuego, TipoMovimiento tipoMovimiento)
        {
            this.posicionOriginal = posicion;
            this.zonaJuego = zonaJuego;
            this.tipoMovimiento = tipoMovimiento;

            switch (this.tipoMovimiento)
            {
                case TipoMovimiento.QUIETO:
                    // Only the spawn position is clamped, to between Top+10 and Bottom-60.
                    // posicionOriginal keeps the value that was passed in.
                    posicion.Y = Math.Max(posicion.Y, this.zonaJuego.Top + 10);
                    posicion.Y = Math.Min(posicion.Y, this.zonaJuego.Bottom - 60);
                    // A random starting phase from 0 to 1.56 rad keeps several still bombs from
                    // bobbing in step.
                    angulo = random.Next(0, 157) / 100.0;
                    break;

                case TipoMovimiento.ARRIBA_ABAJO:
                    angulo = 0;
                    break;

                case TipoMovimiento.CIRCULO:
                    angulo = 0;
                    // With the angle at 0, the spawn is 200 pixels to the right of the anchor. For
                    // example, an anchor of (330,358) gives a spawn of (530,358), which matches
                    // the first point that Update computes on the circle.
                    posicion = new Vector2(posicionOriginal.X + 200 * (float)Math.Cos(angulo), posicionOriginal.Y + 200 * (float)Math.Sin(angulo));
                    break;
            }

            // Only the appear animation is positioned here. The moving animation takes this
            // position when the appear animation finishes.
            animacionBombaApareciendo.SetPosicion(posicion);
            animacionBombaApareciendo.ResetAnimacion();

            lluviaDeEstrellas.SetVisible(false);

            estado = Estado.APARECIENDO;
        }

        /// <summary>
        /// Returns a zero-size rectangle while the bomb is appearing. Otherwise it returns a 41×46
        /// box offset by (30,17) inside the 100×76 frame, taken from the moving animation's
        /// position, and that rectangle is also returned during the explosion.
        /// </summary>
        public Rectangle GetRectanguloColision()
        {
            if (estado == Estado.APARECIENDO)
                return Rectangle.Empty;
            else
                return new Rectangle((int)animacionBomba.GetPosicion().X + 30, (int)animacionBomba.GetPosicion().Y + 17, 41, 46);
        }

        /// <summary>
        /// Has no effect while the bomb is appearing or already exploding, so repeated hits cannot
        /// restart the explosion. The explosion starts where the moving sprite currently is.
        /// </summary>
        public void Explotar()
        {
            if (estado == Estado.EN_MOVIMIENTO)
            {
                animacionBombaExplotando.SetPosicion(animacionBomba.GetPosicion());
                animacionBombaExplotando.ResetAnimacion();
                estado = Estado.EXPLOTANDO;
            }
        }

        /// <summary>
        /// One generator shared by all bombs. Reset uses it for the starting phase of still bombs.
        /// </summary>
        private static System.Random random = new System.Random();
        /// <summary>
        /// Advances whichever state is active and then always updates the star shower.
        /// </summary>
        public void Update(GameTime gameTime)
        {
            switch (estado)
            {
                case Estado.APARECIENDO:
                    if (animacionBombaApareciendo.HaTerminadoDeMostrarse())
                    {
                        // Movement continues from where the appear animation played. The clock is
                        // reset so that the first motion step is timed from this moment.
                        animacionBomba.SetPosicion(animacionBombaApareciendo.GetPosicion());

                        ultimoInstante = gameTime.TotalGameTime;
                        estado = Estado.EN_MOVIMIENTO;
                    }

                break;
                case Estado.EN_MOVIMIENTO:
                    TimeSpan tiempoActual = gameTime.TotalGameTime;
                    tiempoActual = tiempoActual.Subtract(ultimoInstante);

                    // Motion moves in discrete steps. A step happens only when the millisecond
                    // part of the time since the last step is over 20, and ultimoInstante is reset
                    // after each step.
                    if (tiempoActual.Milliseconds > 20)
                    {
                        Vector2 posicionNueva = animacionBomba.GetPosicion();

                        //Dependiendo del mov.
                        switch(tipoMovimiento)
                        {
                            case TipoMovimiento.QUIETO:
                                angulo += 0.1;
                                // Bobs 10 pixels above and below the anchor, at 0.1 rad per step.
                                posicionNueva.Y = posicionOriginal.Y + (float)(10 * Math.Sin(angulo));
                                break;

                            case TipoMovimiento.ARRIBA_ABAJO:
                                angulo += 0.02f;
                                // Swings 200 pixels up and down at 0.02 rad per step. The clamp
                                // below cuts the swing short where it would leave the area.
                                posicionNueva.Y = posicionOriginal.Y + (float)(200 * Math.Sin(angulo));
                                break;

                            case TipoMovimiento.CIRCULO:
                                angulo += 0.03f;
                                // Orbits the anchor on a radius of 200 pixels at 0.03 rad per
                                // step, starting from the point set in Reset.
                                posicionNueva = new Vector2(posicionOriginal.X + 200 * (float)Math.Cos(angulo), posicionOriginal.Y + 200 * (float)Math.Sin(angulo));
                                break;
                        }

                        // Subtracting 2π keeps the angle from growing without limit. The sine and
                        // cosine values are the same either way.
                        if (angulo > 2 * Math.PI)
                            angulo -= 2 * Math.PI;

                        //Revision de lo largo y ancho de la pantalla.
                        posicionNueva.X = Math.Max(posicionNueva.X, zonaJuego.Left);
                        // Keeps the whole sprite inside the area by subtracting its width and
                        // height from the right and bottom edges.
                        posicionNueva.X = Math.Min(posicionNueva.X, zonaJuego.Right - animacionBomba.GetAncho());

                        posicionNueva.Y = Math.Max(posicionNueva.Y, zonaJuego.Top);
                        posicionNueva.Y = Math.Min(posicionNueva.Y, zonaJuego.Bottom - animacionBomba.GetAlto());

                        //Actualizar la posicion y el instante
                        animacionBomba.SetPosicion(posicionNueva);

                        ultimoInstante = gameTime.TotalGameTime;
                    }
                
                    break;

                case Estado.EXPLOTANDO:
                    //Invocar lluvia de estrellas si estamos en el fotograma adecuado.
                    if (animacionBombaExplotando.GetNumFotogramaActual() == 4)
                    {
                        // Adding (50,38), half the 100×76 cell, places the star shower at the
                        // centre of the explosion. This runs on every update while frame 4 is the
                        // current frame.
                        Vector2 posRelease = animacionBombaExplotando.GetPosicion();
                        posRelease.X = posRelease.X + 50;
                        posRelease.Y = posRelease.Y + 38;

                        lluviaDeEstrellas.Reset(posRelease, 4, 5, false);
                        lluviaDeEstrellas.SetVisible(true);
                    }

                    //Terminar animación.
                    if (animacionBombaExplotando.HaTerminadoDeMostrarse())
                    {
                        // The bomb reappears where it exploded. Motion then resumes from
                        // posicionOriginal and the current angle, so the first step pulls it back
                        // onto its path.
                        animacionBombaApareciendo.SetPosicion(animacionBombaExplotando.GetPosicion());
                        animacionBombaApareciendo.ResetAnimacion();
                        estado = Estado.APARECIENDO;
                    }
                    break;
            }
            
            // Updating the shower outside the switch lets it finish after the state has changed.
            lluviaDeEstrellas.Update(gameTime);
        }

        /// <summary>
        /// Only one bomb animation is drawn, chosen by state, and the star shower is drawn on top.
        /// </summary>
        public override void Draw(SpriteBatch spriteBatch, GameTime gameTime, Rectangle regionEnPantalla)
        {
            switch (estado)
            {
                case Estado.APARECIENDO:
                    animacionBombaApareciendo.Draw(spriteBatch, gameTime, regionEnPantalla);
                    break;
                case Estado.EN_MOVIMIENTO:
                    animacionBomba.Draw(spriteBatch, gameTime, regionEnPantalla);
                    break;
                case Estado.EXPLOTANDO:
                    animacionBombaExplotando.Draw(spriteBatch, gameTime, regionEnPantalla);
                    break;
            }

            lluviaDeEstrellas.Draw(spriteBatch, gameTime, regionEnPantalla);
        }
    }
}
