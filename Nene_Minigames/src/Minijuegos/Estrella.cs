using System;
using RenteRa;
using RenteRa.objetosDibujables;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Nene_Minigames.Minijuegos
    {
    /// <summary>
    /// Este es el objeto de la estrella que se mostrará cuando ocurre un acierto.
    /// </summary>
    public class Estrella:ObjetoDibujable
        {
        private Fotograma fotogramaEstrella = null;
        private TimeSpan ultimoInstante = TimeSpan.Zero;
        private Vector2 velocidad = Vector2.Zero;
        private Vector2 aceleracion = Vector2.Zero;
        private bool estaDentroPantalla = false;
        /// <summary>
        /// One Random is shared by all stars, so stars reset in the same frame still get different
        /// values.
        /// </summary>
        private static Random random = new Random();

        /// <summary>
        /// Constructor que inicializa el objeto.
        /// </summary>
        /// <param name="motorGrafico2D">La referencia al motor gráfico2D.</param>
        public Estrella(MotorGrafico2D motorGrafico2D)
            {
            this.fotogramaEstrella = new Fotograma(motorGrafico2D.CargarTextura("texturas\\minijuegos\\estrellas"), Rectangle.Empty);
               }

        /// <summary>
        /// Resetea todos los parámetros del objeto.
        /// </summary>
        /// <param name="posicionOrigen">La posición donde nacerá el objeto.</param>
        /// <param name="numColorEstrella">El color de la estrella en función de la escala</param>
        public void Reset(Vector2 posicionOrigen,int numColorEstrella)
            {
            if (numColorEstrella > 5)
              numColorEstrella = 4;

            // The start point is jittered by -20 to 19 pixels on each axis, because Random.Next
            // excludes its upper bound.
            fotogramaEstrella.SetPosicion(new Vector2(posicionOrigen.X+random.Next(-20,20),posicionOrigen.Y+random.Next(-20,20)));
            // Each colour is a 16-pixel cell in one row of the sheet. For example, colour 3 starts
            // at X 48.
            fotogramaEstrella.SetRectanguloOrigenImagen(new Rectangle(numColorEstrella * 16, 0, 16, 16));
            aceleracion.X = 0;
            aceleracion.Y = 1;
            // The horizontal speed ranges from -10 to 10 inclusive, so stars from the same spot
            // fan out to both sides.
            velocidad.X = random.Next(-10, 11);
            velocidad.Y = -20f;
            estaDentroPantalla = true;
            }

        /// <summary>
        /// Indica si el objeto se ha salido de la pantalla, por lo que se puede destruir el objeto.
        /// </summary>
        /// <returns>True si se ha salido de la pantall, false en caso contrario.</returns>
        public bool SeHaSalidoDeLaPantalla()
            {
            return !this.estaDentroPantalla;
            }
        /// <summary>
        /// Actualiza la posición de la estrella.
        /// </summary>
        /// <param name="gameTime">El instante de juego donde se le llama a este método.</param>
        public void Update(GameTime gameTime)
            {
            if (estaDentroPantalla)
                {
                // This step runs only when more than 10 ms have passed since the last move.
                // Position and speed change per step and not per elapsed time.
                if (gameTime.TotalGameTime.Subtract(ultimoInstante).Milliseconds > 10)
                    {
                    fotogramaEstrella.SetPosicion(fotogramaEstrella.GetPosicion() + velocidad);
                    // The velocity is added before the acceleration. With velocidad.Y starting at
                    // -20 and aceleracion.Y at 1, the star rises 20, then 19, and so on, peaks
                    // after about 20 steps, and then falls.
                    velocidad += aceleracion;
                    ultimoInstante = gameTime.TotalGameTime;
                    }
                }
            }

        public override void Draw(SpriteBatch spriteBatch, GameTime gameTime, Rectangle regionEnPantalla)
            {
            if (estaDentroPantalla)
                {
                    fotogramaEstrella.Draw(spriteBatch, gameTime, regionEnPantalla);
                    // The off-screen check runs only once Y is positive, so a star that rises
                    // above the top edge is not dropped. It is dropped when it falls out of the
                    // region or leaves at a side.
                    if (fotogramaEstrella.GetPosicion().Y > 0)
                        {
                        Point enPantalla = new Point((int)fotogramaEstrella.GetPosicion().X, (int)fotogramaEstrella.GetPosicion().Y);
                        if (!regionEnPantalla.Contains(enPantalla))
                            {
                            // After this the star stops drawing and updating, and
                            // SeHaSalidoDeLaPantalla returns true. Reset is the only thing that
                            // brings it back.
                            estaDentroPantalla = false;
                            }
                        }
                }
            }                
        }
    }
