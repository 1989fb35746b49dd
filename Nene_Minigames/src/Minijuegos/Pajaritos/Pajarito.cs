/*
 * Controls one player's bird in the birds minigame as a small state machine. Reset sets up the
 * sprites and puts the bird in the moving state. Update then steers it from the gamepad with
 * acceleration, friction and clamping to a play area. Carbonizar switches to a burnt sprite that
 * is thrown upward and falls under gravity until its Y reaches 720; the state then becomes FIN,
 * which GetEstaEliminado reports. GetRectanguloColision returns a box only while the bird is
 * moving, and both the steering and falling steps are throttled against the time stored in
 * ultimoInstante.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using RenteRa;
using RenteRa.objetosDibujables;
using System;
using Nene_Minigames.Configuracion;

namespace Nene_Minigames.Minijuegos.Pajaritos
{
    public class Pajarito : ObjetoDibujable
    {
        #region ENUMERACIONES
        /// <summary>
        /// CARGANDO is only the state before the first Reset. Reset ends in MOVIENDOSE, and from
        /// there the flow goes MOVIENDOSE, CARBONIZADO, FIN.
        /// </summary>
        private enum Estado { CARGANDO, MOVIENDOSE, CARBONIZADO, FIN }
        #endregion

        #region VARIABLES PRIVADAS
        /// <summary>
        /// Per-axis speed caps in pixels per steering step. With acceleration 1.5, 13 steps give
        /// 19.5 and the 14th is clamped to 20.
        /// </summary>
        private const int    MAX_VELOCIDAD_X = 20;
        private const int    MAX_VELOCIDAD_Y = 20;

        private Estado         estado               = Estado.CARGANDO;
        private InfoJugador    infoJugador          = null;
        private Animacion      animacionPajarito    = null;
        private Fotograma      fotogramaPajaritoCarbonizado = null;
        private Rectangle      zonaJuego            = Rectangle.Empty;
        /// <summary>
        /// Used by both phases: as steering speed while moving, then as the launch speed of the
        /// burnt sprite.
        /// </summary>
        private Vector2        velocidadPajarito    = Vector2.Zero;
        /// <summary>
        /// Set to 1.5 per axis while moving, where it serves as both acceleration and friction;
        /// replaced by (0, 1) gravity once the bird is burnt.
        /// </summary>
        private Vector2        aceleracionPajarito  = Vector2.Zero;
        /// <summary>
        /// Game time of the last applied step; it throttles both steering and falling.
        /// </summary>
        private TimeSpan       ultimoInstante       = TimeSpan.Zero;
        #endregion

        #region PROPIEDADES
        #endregion

        #region CONSTRUCTORES
        public Pajarito(MotorGrafico2D motorGrafico2D)
        {
            // Three sprites fill four frame slots. Slot 3 is the same object as slot 1, so the
            // flap plays 0, 1, 2, 1 at 60 ms per frame, and the rectangle Reset gives slot 1 also
            // applies to slot 3.
            Fotograma[] fotogramasPajarito = {  new Fotograma(motorGrafico2D.CargarTextura(@"texturas\minijuegos\pajaritos"), Rectangle.Empty),
                                                new Fotograma(motorGrafico2D.CargarTextura(@"texturas\minijuegos\pajaritos"), Rectangle.Empty),
                                                new Fotograma(motorGrafico2D.CargarTextura(@"texturas\minijuegos\pajaritos"), Rectangle.Empty),
                                                null};
            fotogramasPajarito[3] = fotogramasPajarito[1];
            animacionPajarito = new Animacion(fotogramasPajarito, true, new TimeSpan(0,0,0,0,60));

            // The burnt sprite has one fixed cut-out shared by every colour.
            fotogramaPajaritoCarbonizado = new Fotograma(motorGrafico2D.CargarTextura(@"texturas\minijuegos\pajaritos"), new Rectangle(330, 495, 110, 100));
        }
        #endregion

        #region METODOS PUBLICOS

        #region GETS Y SETS
        /// <summary>
        /// Prepares the bird for a round: position, play area, zero speed, colour frames and
        /// facing. It must run before Draw, which reads infoJugador. Calling it again after a burn
        /// restarts the bird in the moving state.
        /// </summary>
        public void                     Reset(InfoJugador infoJugador, Vector2 posicion, Rectangle zonaJuego, Boolean espejado)
        {
            //Reseteamos las variables internas
            estado                    = Estado.CARGANDO;
            this.infoJugador          = infoJugador;
            this.zonaJuego            = zonaJuego;
            animacionPajarito.SetPosicion(posicion);

            //Inicializamos las velocidades y aceleraciones
            velocidadPajarito   = Vector2.Zero;
            aceleracionPajarito = new Vector2((float)1.5, (float)1.5);

            //Rectangulos origen de los fotogramas de las animaciones de vuelo
            Int32 numColor = InfoJugador.ColorJugadorToInt(infoJugador.GetColor());
            Fotograma[] fotogramas = animacionPajarito.GetFotogramas();
            fotogramas[0].SetRectanguloOrigenImagen(new Rectangle(  0, 100 * numColor, 110,100));
            fotogramas[1].SetRectanguloOrigenImagen(new Rectangle(110, 100 * numColor, 110, 100));
            fotogramas[2].SetRectanguloOrigenImagen(new Rectangle(220, 100 * numColor, 110, 100));
            animacionPajarito.SetFotogramas(fotogramas);

            //Se dibujan espejados o no
            if (espejado)
                animacionPajarito.SetEspejado(SpriteEffects.FlipHorizontally);
            else
                animacionPajarito.SetEspejado(SpriteEffects.None);

            //Se resetea el último instante
            ultimoInstante = TimeSpan.Zero;

            //Avisamos de que el pajarito se tiene que mover
            estado = Estado.MOVIENDOSE;
        }

        /// <summary>
        /// The hit box is 78x78 inside the 110x100 sprite, 3 px below its top. Unmirrored, it
        /// starts 24 px in and ends 8 px from the right edge; mirrored, it starts 8 px in, so the
        /// two margins swap sides with the sprite.
        /// </summary>
        public Rectangle                GetRectanguloColision()
        {
            if (estado != Estado.MOVIENDOSE)
                return Rectangle.Empty;

            if (animacionPajarito.GetEspejado() == SpriteEffects.None)
                return new Rectangle((Int32)animacionPajarito.GetPosicion().X + 24, (Int32)animacionPajarito.GetPosicion().Y + 3, 78, 78);
            else
                return new Rectangle((Int32)animacionPajarito.GetPosicion().X + 8, (Int32)animacionPajarito.GetPosicion().Y + 3, 78, 78);
        }

        public Vector2                  GetVelocidad()
        {
            return velocidadPajarito;
        }

        /// <summary>
        /// Launches the burnt sprite at horizontal speed 5 against the current horizontal motion: a
        /// bird moving right goes left, and a still or left-moving bird goes right. It also sets 15
        /// upward with gravity 1 per step. It does not check the current state, and from now on the
        /// hit box is empty.
        /// </summary>
        public void                     Carbonizar()
        {
            //Se establece la velocidad y aceleración del pajarito
            if (velocidadPajarito.X > 0)
                velocidadPajarito.X = -5;
            else
                velocidadPajarito.X = +5;
            velocidadPajarito.Y    = -15;
            aceleracionPajarito    = new Vector2(0, 1);

            //Preparamos el fotograma que pintaremos
            fotogramaPajaritoCarbonizado.SetPosicion(animacionPajarito.GetPosicion());
            // Copies position and facing so the burnt sprite appears exactly where the bird was.
            fotogramaPajaritoCarbonizado.SetEspejado(animacionPajarito.GetEspejado());

            //Actualizamos estado
            estado = Estado.CARBONIZADO;
        }

        public Boolean                  GetEstaEliminado()
        {
            return estado == Estado.FIN;
        }
        #endregion

        #region UPDATES
        /// <summary>
        /// Steering runs only for user-controlled players, and only when the Milliseconds part of
        /// the time since ultimoInstante exceeds 70; falling uses the same test with 20. Each
        /// applied step stores the current game time.
        /// </summary>
        public void                     Update(GameTime gameTime)
        {
            //Se actualiza en función del estado en el que esté
            switch (estado)
            {
                //CARGANDO
                case Estado.CARGANDO:
                    {
                        break;
                    }

                //MOVIENDOSE
                case Estado.MOVIENDOSE:
                    {
                        //Actualizamos la posición según el estado del mando
                        if (infoJugador.GetControladoPorUsr())
                        {
                            //Controles del pajarito
                            if ((gameTime.TotalGameTime.Subtract(ultimoInstante)).Milliseconds > 70)
                            {
                                //Obtenemos el estado del Pad del jugador
                                GamePadState navegacion = GamePad.GetState(infoJugador.GetPlayerIndex());
                                //Obtenemos la posición actual del pajarito
                                Vector2 posicion = animacionPajarito.GetPosicion();

                                //Movimiento del pajarito
                                if (navegacion.IsButtonDown(Buttons.LeftThumbstickLeft)  || navegacion.IsButtonDown(Buttons.DPadLeft))   { velocidadPajarito.X = Math.Max(velocidadPajarito.X - aceleracionPajarito.X, -MAX_VELOCIDAD_X); animacionPajarito.SetEspejado(SpriteEffects.None); }
                                // Left lowers X speed and shows the unmirrored sprite; right
                                // raises it and mirrors. Right is checked second, so if both are
                                // held the mirrored facing wins.
                                if (navegacion.IsButtonDown(Buttons.LeftThumbstickRight) || navegacion.IsButtonDown(Buttons.DPadRight)){ velocidadPajarito.X = Math.Min(velocidadPajarito.X + aceleracionPajarito.X, +MAX_VELOCIDAD_X); animacionPajarito.SetEspejado(SpriteEffects.FlipHorizontally); }

                                // Friction: with no horizontal input, speed moves 1.5 toward zero
                                // each step, so 20 becomes 18.5, 17 and so on down to 0.5.
                                if (navegacion.IsButtonUp(Buttons.LeftThumbstickLeft)  && navegacion.IsButtonUp(Buttons.LeftThumbstickRight) &&
                                    navegacion.IsButtonUp(Buttons.DPadLeft) && navegacion.IsButtonUp(Buttons.DPadRight))
                                {
                                    if (velocidadPajarito.X > 0) velocidadPajarito.X -= aceleracionPajarito.X;
                                    if (velocidadPajarito.X < 0) velocidadPajarito.X += aceleracionPajarito.X;
                                }

                                // Vertical input follows the same rules, with up as negative Y.
                                if (navegacion.IsButtonDown(Buttons.LeftThumbstickUp)   || navegacion.IsButtonDown(Buttons.DPadUp))   velocidadPajarito.Y = Math.Max(velocidadPajarito.Y - aceleracionPajarito.Y, -MAX_VELOCIDAD_Y);
                                if (navegacion.IsButtonDown(Buttons.LeftThumbstickDown) || navegacion.IsButtonDown(Buttons.DPadDown)) velocidadPajarito.Y = Math.Min(velocidadPajarito.Y + aceleracionPajarito.Y, +MAX_VELOCIDAD_Y);

                                if (navegacion.IsButtonUp(Buttons.LeftThumbstickUp) && navegacion.IsButtonUp(Buttons.LeftThumbstickDown) &&
                                    navegacion.IsButtonUp(Buttons.DPadUp) && navegacion.IsButtonUp(Buttons.DPadDown))
                                {
                                    if (velocidadPajarito.Y > 0) velocidadPajarito.Y -= aceleracionPajarito.Y;
                                    if (velocidadPajarito.Y < 0) velocidadPajarito.Y += aceleracionPajarito.Y;
                                }

                                // Any leftover below one acceleration step is snapped to zero so
                                // friction cannot leave the bird drifting; the 0.5 left by the
                                // last decay becomes 0.
                                if (Math.Abs(velocidadPajarito.X) < aceleracionPajarito.X) velocidadPajarito.X = 0;
                                if (Math.Abs(velocidadPajarito.Y) < aceleracionPajarito.Y) velocidadPajarito.Y = 0;

                                //Actualizamos la posición
                                posicion += velocidadPajarito;
                                // Clamped so the whole sprite stays inside zonaJuego: the right
                                // and bottom limits subtract the animation's width and height.
                                // Hitting an edge does not change the speed.
                                posicion.X = Math.Max(posicion.X, zonaJuego.Left);
                                posicion.X = Math.Min(posicion.X, zonaJuego.Right - animacionPajarito.GetAncho());
                                posicion.Y = Math.Max(posicion.Y, zonaJuego.Top);
                                posicion.Y = Math.Min(posicion.Y, zonaJuego.Bottom - animacionPajarito.GetAlto());

                                animacionPajarito.SetPosicion(posicion);

                                //Guardamos el último instante
                                ultimoInstante = gameTime.TotalGameTime;
                            }
                        }

                        break;
                    }

                //CARBONIZADO
                case Estado.CARBONIZADO:
                    {
                        // The burnt sprite keeps moving until its Y reaches 720, and then the bird
                        // is finished. This runs whether or not the player is user-controlled.
                        // From a launch speed of -15 it climbs 120 px over 15 steps (15+14+...+1)
                        // before gravity brings it down.
                        if (fotogramaPajaritoCarbonizado.GetY() < 720)
                        {
                            //Actualizamos la posición de la animación
                            if ((gameTime.TotalGameTime.Subtract(ultimoInstante)).Milliseconds > 20)
                            {
                                // Position advances with the old speed before gravity is added.
                                fotogramaPajaritoCarbonizado.SetPosicion(fotogramaPajaritoCarbonizado.GetPosicion() + velocidadPajarito);
                                velocidadPajarito += aceleracionPajarito;

                                ultimoInstante = gameTime.TotalGameTime;
                            }
                        }
                        else
                        {
                            estado = Estado.FIN;
                        }
                        break;
                    }

                //FIN
                case Estado.FIN:
                    {
                        break;
                    }
            }
        }
        #endregion

        #region DRAWS
        /// <summary>
        /// Requires Reset to have supplied infoJugador. CARGANDO and FIN draw nothing, and birds of
        /// players not controlled by a user are never drawn.
        /// </summary>
        public override void            Draw(SpriteBatch spriteBatch, GameTime gameTime, Rectangle regionEnPantalla)
        {
            if (infoJugador.GetControladoPorUsr())
            {
                switch (estado)
                {
                    case Estado.CARGANDO:
                        {
                            break;
                        }

                    case Estado.MOVIENDOSE:
                        {
                            animacionPajarito.Draw(spriteBatch, gameTime, regionEnPantalla);
                            break;
                        }

                    case Estado.CARBONIZADO:
                        {
                            fotogramaPajaritoCarbonizado.Draw(spriteBatch, gameTime, regionEnPantalla);
                            break;
                        }
                }
            }
        }
        #endregion

        #endregion
    }
}
