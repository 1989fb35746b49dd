/*
 * Keeps a per-player counter and draws it as an icon with the text "x N" beside it. Reset zeroes
 * the count and chooses the tint, Incrementar adds one and rewrites the text, and GetNumBichos
 * returns the value.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Nene_Minigames.Configuracion;
using RenteRa;
using RenteRa.objetosDibujables;
using System;

namespace Nene_Minigames.Minijuegos.Pajaritos
{
    public class ContadorBichos : ObjetoDibujable
    {
        /// <summary>
        /// Backdrop drawn under the animation. It is the only image that takes the player's tint.
        /// </summary>
        private Fotograma fotogramaAuraBicho = null;
        private Animacion animacionBicho = null;

        private int numBichos = 0;

        private Texto textoNumBichos = null;

        public ContadorBichos(MotorGrafico2D motorGrafico2D)
        {
            fotogramaAuraBicho = new Fotograma(motorGrafico2D.CargarTextura("texturas\\minijuegos\\pajaritos"),
                                               new Rectangle(264, 550, 66, 50));
            // Two cells side by side at y 500 form the animation, which shares the backdrop's
            // position.
            Fotograma[] array = new Fotograma[2];
            array[0] = new Fotograma(motorGrafico2D.CargarTextura("texturas\\minijuegos\\pajaritos"),
                                     new Rectangle(198, 500, 66, 50));
            array[1] = new Fotograma(motorGrafico2D.CargarTextura("texturas\\minijuegos\\pajaritos"),
                                     new Rectangle(264, 500, 66, 50));
            animacionBicho = new Animacion(array, true, new TimeSpan(0, 0, 0, 0, 120));

            textoNumBichos = new Texto(motorGrafico2D.CargarFuente("fuentes\\fuente_40"), "", Color.White);
        }

        public void Reset(InfoJugador infoJugador, Vector2 posicion)
        {
            numBichos = 0;
            textoNumBichos.SetTexto("x 0");

            fotogramaAuraBicho.SetPosicion(posicion);
            animacionBicho.SetPosicion(posicion);

            // The text is placed 50 pixels to the right of the icon position, at the same Y.
            textoNumBichos.SetPosicion(new Vector2(posicion.X + 50, posicion.Y));

            // Players not controlled by a user get a mid grey (128, 128, 128) instead of their own
            // colour, on both the backdrop and the text.
            if (!infoJugador.GetControladoPorUsr())
            {
                fotogramaAuraBicho.SetModulacionColor(new Color(128, 128, 128, 255));
                textoNumBichos.SetColor(new Color(128, 128, 128, 255));
            }
            else
            {
                fotogramaAuraBicho.SetModulacionColor(infoJugador.GetModulacionColor());
                textoNumBichos.SetColor(infoJugador.GetModulacionColor());
            }
        }

        public void Incrementar()
        {
            numBichos++;
            // The text is rebuilt on each increment, so after three calls from a reset it reads "x
            // 3".
            textoNumBichos.SetTexto("x " + numBichos.ToString());
        }

        public int GetNumBichos()
        {
            return numBichos;
        }

        /// <summary>
        /// The order matters: the backdrop is drawn first, then the animation over it, then the
        /// text.
        /// </summary>
        public override void Draw(SpriteBatch spriteBatch, GameTime gameTime, Rectangle regionEnPantalla)
        {
            fotogramaAuraBicho.Draw(spriteBatch, gameTime, regionEnPantalla);
            animacionBicho.Draw(spriteBatch, gameTime, regionEnPantalla);
            textoNumBichos.Draw(spriteBatch, gameTime, regionEnPantalla);
        }
    }
}
