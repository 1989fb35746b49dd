/*
 * Moves a player's sprite around a rectangular play area with the gamepad. Held directions build
 * up velocity, which decays once they are released. Reset must run before Update or Draw, because
 * both read the player info that Reset stores. Update changes the velocity and position at most
 * once every 70 ms and then clamps the position to the area set in Reset.
 * GetColisionaConPtoControl tests a small box near the sprite's lower-left corner against a
 * control point's rectangle.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Nene_Minigames.Configuracion;
using RenteRa;
using RenteRa.objetosDibujables;
using System;

namespace Nene_Minigames.Minijuegos.Callejero
{
    public class Mano : ObjetoDibujable
    {
        /// <summary>
        /// Caps on speed per step, in pixels. With the acceleration of 3 set in Reset, holding one
        /// direction reaches 30 after ten steps.
        /// </summary>
        private const int MAX_VELOCIDAD_X = 30;
        private const int MAX_VELOCIDAD_Y = 30;

        private InfoJugador infoJugador = null;
        private Fotograma fotogramaMano = null;

        private Vector2 velocidadMano = Vector2.Zero;
        private Vector2 aceleracionMano = Vector2.Zero;
        private Rectangle zonaJuego = Rectangle.Empty;
        private TimeSpan ultimoInstante = TimeSpan.Zero;

        public Mano(MotorGrafico2D motorGrafico2D)
        {
            // The source rectangle stays empty here; Reset chooses the region of the texture to
            // draw.
            fotogramaMano = new Fotograma(motorGrafico2D.CargarTextura("texturas\\minijuegos\\callejero"), Rectangle.Empty);
        }

        /// <summary>
        /// Also clears the velocity, so nothing from a previous round carries over. The
        /// acceleration is 3 on each axis.
        /// </summary>
        public void Reset(InfoJugador infoJugador, Vector2 posicion, Rectangle zonaJuego)
        {
            this.infoJugador = infoJugador;
            this.zonaJuego = zonaJuego;
            fotogramaMano.SetPosicion(posicion);
            velocidadMano = Vector2.Zero;
            aceleracionMano = new Vector2(3f, 3f);
            // Each player colour takes its own 65-pixel row of the texture, starting at x 1024.
            // For example, a colour index of 2 gives the source rectangle (1024, 130, 78, 65).
            fotogramaMano.SetRectanguloOrigenImagen(new Rectangle(1024, 65 * InfoJugador.ColorJugadorToInt(this.infoJugador.GetColor()), 78, 65));
        }

        public bool GetColisionaConPtoControl(PuntoControl puntoControl)
        {       
            Rectangle ptosControl = puntoControl.GetRectanguloColision();
            // The collision box is 20x20. It starts 5 px left of the sprite's X and 20 px above
            // its bottom edge, so only the lower-left corner can touch a control point.
            Rectangle colisAprox = new Rectangle((int)fotogramaMano.GetPosicion().X - 5, (int)fotogramaMano.GetPosicion().Y + fotogramaMano.GetAlto() - 20, 20, 20);
            return ptosControl.Intersects(colisAprox);
        }

        public void Update(GameTime gameTime)
        {
            // Sprites of players not controlled by a user never move.
            if (infoJugador.GetControladoPorUsr())
            {
                TimeSpan tmp = gameTime.TotalGameTime;
                tmp = tmp.Subtract(ultimoInstante);
                // Steps are throttled to one every 70 ms, so speed per step does not depend on
                // frame rate. ultimoInstante is only updated when a step runs.
                if (tmp.Milliseconds > 70)
                {
                    GamePadState gamePadState = GamePad.GetState(infoJugador.GetPlayerIndex());
                    Vector2 pos = fotogramaMano.GetPosicion();

                    bool usadoAxisXMas = false, usadoAxisYMas = false;

                    // Up and down are checked one after the other. Pressing both adds -3 and then
                    // +3, which leaves the vertical speed unchanged, yet it still counts as input,
                    // so no braking happens.
                    if (gamePadState.IsButtonDown(Buttons.LeftThumbstickUp) || gamePadState.IsButtonDown(Buttons.DPadUp))
                    {
                        velocidadMano.Y = Math.Max(velocidadMano.Y - aceleracionMano.Y, -MAX_VELOCIDAD_Y);
                        usadoAxisYMas = true;
                    }

                    if (gamePadState.IsButtonDown(Buttons.LeftThumbstickDown) || gamePadState.IsButtonDown(Buttons.DPadDown))
                    {
                        velocidadMano.Y = Math.Min(velocidadMano.Y + aceleracionMano.Y, MAX_VELOCIDAD_Y);
                        usadoAxisYMas = true;
                    }

                    if (gamePadState.IsButtonDown(Buttons.LeftThumbstickLeft) || gamePadState.IsButtonDown(Buttons.DPadLeft))
                    {
                        velocidadMano.X = Math.Max(velocidadMano.X - aceleracionMano.X, -MAX_VELOCIDAD_X);
                        usadoAxisXMas = true;
                    }

                    if (gamePadState.IsButtonDown(Buttons.LeftThumbstickRight) || gamePadState.IsButtonDown(Buttons.DPadRight))
                    {
                        velocidadMano.X = Math.Min(velocidadMano.X + aceleracionMano.X, MAX_VELOCIDAD_X);
                        usadoAxisXMas = true;
                    }

                    // When an axis had no input, its speed moves 3 closer to zero on each step.
                    // From 30 it stops after ten steps.
                    if (!usadoAxisYMas)
                    {
                        if (velocidadMano.Y > 0) velocidadMano.Y -= aceleracionMano.Y;
                        if (velocidadMano.Y < 0) velocidadMano.Y += aceleracionMano.Y;
                    }

                    if (!usadoAxisXMas)
                    {
                        if (velocidadMano.X > 0) velocidadMano.X -= aceleracionMano.X;
                        if (velocidadMano.X < 0) velocidadMano.X += aceleracionMano.X;
                    }

                    // Snaps any speed smaller than one acceleration step to zero, so braking
                    // cannot swing back and forth around zero.
                    if (Math.Abs(velocidadMano.X) < aceleracionMano.X) velocidadMano.X = 0f;
                    if (Math.Abs(velocidadMano.Y) < aceleracionMano.Y) velocidadMano.Y = 0f;
                    pos += velocidadMano;

                    pos.X = Math.Max(pos.X, zonaJuego.Left);
                    pos.X = Math.Min(pos.X, zonaJuego.Right - fotogramaMano.GetAncho());            
                    // The top limit lets the sprite rise up to 30 px above the area. The right and
                    // bottom limits subtract the sprite's size so that it stays fully inside.
                    pos.Y = Math.Max(pos.Y, zonaJuego.Top - 30);
                    pos.Y = Math.Min(pos.Y, zonaJuego.Bottom - fotogramaMano.GetAlto());

                    fotogramaMano.SetPosicion(pos);

                    ultimoInstante = gameTime.TotalGameTime;
                }
            }          
        }

        public override void Draw(SpriteBatch spriteBatch, GameTime gameTime, Rectangle regionEnPantalla)
        {
            // Players not controlled by a user are not drawn at all.
            if (infoJugador.GetControladoPorUsr()) fotogramaMano.Draw(spriteBatch, gameTime, regionEnPantalla);
        }
    }
}
