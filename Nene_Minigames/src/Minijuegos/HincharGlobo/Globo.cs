/*
 * A balloon that a player inflates in steps and that then floats up off the screen. Reset must run
 * before use: it places the still frame and the flying animation at the same position and tint,
 * and then opens the inflating phase. HincharGlobo adds air and picks the sprite-sheet cell for
 * the current size. Once the total reaches nine, the balloon switches to flying, Update moves it
 * upward, and GetGloboHaTerminadoDeMostrarse reports when it has gone past the top.
 */
using Microsoft.Xna.Framework.Graphics;
using RenteRa.objetosDibujables;
using RenteRa;
using RenteRa.recursos;
using System;
using Microsoft.Xna.Framework;

namespace Nene_Minigames.Minijuegos.HincharGlobo
{
    public class Globo : ObjetoDibujable
    {
        private enum Estado
        {
            CARGANDO,
            SIENDO_HINCHADO,
            VOLANDO,
            FIN
        }

        /// <summary>
        /// Inflation level at which the balloon takes off. Levels 0 to 8 each have their own cell
        /// in the sheet.
        /// </summary>
        private const int MAX_HINCHADO_GLOBO = 9;

        private Estado estado = Estado.CARGANDO;
        /// <summary>
        /// Accumulated air. It may hold fractions, but only its whole part selects the drawn cell.
        /// </summary>
        private float estadoHinchadoGlobo = 0;

        private Fotograma fotogramaGlobo = null;
        private Animacion animacionGloboVolando = null;
        /// <summary>
        /// Time of the last upward step while flying.
        /// </summary>
        private TimeSpan ultimoInstante = TimeSpan.Zero;

        public Globo(MotorGrafico2D motorGrafico2D)
        {
            MiTextura2D textura = motorGrafico2D.CargarTextura("texturas\\minijuegos\\hinchar_globos");

            // The source rectangle is replaced in Reset and in HincharGlobo.
            fotogramaGlobo = new Fotograma(textura, new Rectangle(0, 0, 100, 86));

            Fotograma[] framesGloboVolando = new Fotograma[4];
            // Three frames lie side by side from x 511, each 98 wide, so their x positions are
            // 511, 609 and 707.
            for (int i = 0; i < 3; i++)
                framesGloboVolando[i] = new Fotograma(textura, new Rectangle(511 + 98 * (i), 0, 98, 106));
            // Reusing the middle frame makes the sequence 0, 1, 2, 1.
            framesGloboVolando[3] = framesGloboVolando[1];

            animacionGloboVolando = new Animacion(framesGloboVolando, true, new TimeSpan(0, 0, 0, 0, 180));
        }

        public void Reset(Vector2 posicion, Color modulacionColor)
        {
            estado = Estado.CARGANDO;
            estadoHinchadoGlobo = 0;

            fotogramaGlobo.SetRectanguloOrigenImagen(new Rectangle(0, 304, 108, 94));
            fotogramaGlobo.SetPosicion(posicion);
            fotogramaGlobo.SetModulacionColor(modulacionColor);

            animacionGloboVolando.SetPosicion(posicion);
            animacionGloboVolando.SetModulacionColor(modulacionColor);

            // The state becomes SIENDO_HINCHADO only after all setup is done. In the initial
            // CARGANDO state, HincharGlobo has no effect, so nothing inflates before Reset.
            estado = Estado.SIENDO_HINCHADO;
        }

        public void HincharGlobo(float cantidad)
        {
            if(estado == Estado.SIENDO_HINCHADO)
            {
                estadoHinchadoGlobo += cantidad;
                // Reaching the limit clamps the level to 8, so the last cell stays valid, and
                // starts the flight. Any later call is ignored.
                if (estadoHinchadoGlobo >= MAX_HINCHADO_GLOBO)
                {
                    estadoHinchadoGlobo = MAX_HINCHADO_GLOBO - 1;
                    estado = Estado.VOLANDO;
                }
                // Cells are 108 by 94, six per row, starting at y 304. Level 7 is column 1, row 1,
                // at (108, 398); a level of 2.7 draws cell 2.
                fotogramaGlobo.SetRectanguloOrigenImagen(new Rectangle(108 * (((int)estadoHinchadoGlobo) % 6),
                                                                       304 + 94 * (((int)estadoHinchadoGlobo) / 6), 
                                                                       108, 94));
            }
        }

        public Boolean GetEstaHinchadoCompletamente()
        {
            return (estado == Estado.VOLANDO || estado == Estado.FIN);
        }

        public Boolean GetGloboHaTerminadoDeMostrarse()
        {
            // True once the flying sprite, which is 106 pixels tall, is more than 110 pixels above
            // the top edge.
            return (animacionGloboVolando.GetPosicion().Y < -110);
        }

        public void Update(GameTime gameTime)
        {
            switch (estado)
            {
                case Estado.CARGANDO:
                    break;
                case Estado.SIENDO_HINCHADO:
                    break;
                case Estado.VOLANDO:
                    {
                        // Rises 5 pixels whenever the Milliseconds part of the time since the last
                        // step exceeds 40. Starting from Y 300, it takes 83 steps to pass -110.
                        if (gameTime.TotalGameTime.Subtract(ultimoInstante).Milliseconds > 40)
                        {
                            animacionGloboVolando.SetPosicion(new Vector2(animacionGloboVolando.GetPosicion().X, animacionGloboVolando.GetPosicion().Y - 5));
                            ultimoInstante = gameTime.TotalGameTime;
                        }
                        break;
                    }
                case Estado.FIN:
                    break;
            }
        }

        /// <summary>
        /// Nothing is drawn while loading or at the end. The still frame shows while inflating, and
        /// the animation while flying.
        /// </summary>
        public override void Draw(SpriteBatch spriteBatch, GameTime gameTime, Rectangle regionEnPantalla)
        {
            switch (estado)
            {
                case Estado.CARGANDO:
                    break;
                case Estado.SIENDO_HINCHADO:
                    fotogramaGlobo.Draw(spriteBatch, gameTime, regionEnPantalla);
                    break;
                case Estado.VOLANDO:
                    animacionGloboVolando.Draw(spriteBatch, gameTime, regionEnPantalla);
                    break;
                case Estado.FIN:
                    break;
            }
        }
    }
}
