/*
 * Shows the next ingredient a player must add to a burger as a halo, the ingredient image and a
 * button, all centred around one point. Reset receives the ingredient sequence, scale and centre,
 * and rewinds to the first entry. Each AddIngrediente call moves to the next entry, and
 * ActualizarImagenIngrediente swaps the source rectangles and repositions the images. Once the
 * index passes the end of the sequence, all three images are hidden. Draw shows nothing while the
 * object is disabled.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

using RenteRa;
using RenteRa.objetosDibujables;
using Nene_Minigames.Configuracion;

namespace Nene_Minigames.Minijuegos.Hamburguesas
{
    public class Jugada : ObjetoDibujable
    {
        private Fotograma fotogramaIngrediente = null;
        private Fotograma fotogramaBoton = null;
        private Fotograma fotogramaAura = null;

        private Vector2 posicionCentroIngrediente = Vector2.Zero;
        /// <summary>
        /// The sequence is set by Reset and stays null until then, so calling AddIngrediente before
        /// the first Reset would fail on its Length.
        /// </summary>
        private Minijuego_HamburguesasIndividual.Ingrediente[] ingredientes = null;

        /// <summary>
        /// Index into ingredientes of the ingredient to show. It has no upper bound, so it can run
        /// past the end, which hides the images.
        /// </summary>
        private int numIngredienteActualAPoner = 0;

        private bool enabled = false;


        public Jugada(MotorGrafico2D motorGrafico2D)
        {
            this.fotogramaIngrediente = new Fotograma(
                motorGrafico2D.CargarTextura("texturas\\minijuegos\\hamburguesas\\hamburguesa"), Rectangle.Empty);

            this.fotogramaBoton = new Fotograma(
                motorGrafico2D.CargarTextura("texturas\\botones_100"), Rectangle.Empty);

            this.fotogramaAura = new Fotograma(
                motorGrafico2D.CargarTextura("texturas\\minijuegos\\hamburguesas\\aura"),
                new Rectangle(0, 0, 425, 159));
        }

        public void Reset(bool enabled,
            Minijuego_HamburguesasIndividual.Ingrediente[] ingredientes,
            Vector2 posicionCentroIngrediente, float escala)
        {
            this.enabled = enabled;
            this.ingredientes = ingredientes;
            this.numIngredienteActualAPoner = 0;
            this.posicionCentroIngrediente = posicionCentroIngrediente;
            // The scale is applied before any position is computed from GetAncho and GetAlto. The
            // halo has a single source rectangle, so it is positioned once here rather than once
            // per ingredient.
            this.fotogramaIngrediente.SetEscala(escala);
            this.fotogramaBoton.SetEscala(escala);
            this.fotogramaAura.SetEscala(escala);

            Vector2 posicionAura =
                new Vector2(posicionCentroIngrediente.X - fotogramaAura.GetAncho()/2,
                            posicionCentroIngrediente.Y - fotogramaAura.GetAlto()/2);
            this.fotogramaAura.SetPosicion(posicionAura);

            ActualizarImagenIngrediente();
        }

        public void AddIngrediente()
        {
            this.numIngredienteActualAPoner++;

            ActualizarImagenIngrediente();
        }

        public override void Draw(SpriteBatch spriteBatch, GameTime gameTime, Rectangle regionEnPantalla)
        {
            if (enabled)
            {
                fotogramaAura.Draw(spriteBatch, gameTime, regionEnPantalla);
                fotogramaIngrediente.Draw(spriteBatch, gameTime, regionEnPantalla);
                fotogramaBoton.Draw(spriteBatch, gameTime, regionEnPantalla);
            }
        }

        private void ActualizarImagenIngrediente()
        {
            // An empty sequence hides everything straight after Reset.
            if (numIngredienteActualAPoner >= ingredientes.Length)
            {
                this.fotogramaIngrediente.SetVisible(false);
                this.fotogramaBoton.SetVisible(false);
                this.fotogramaAura.SetVisible(false);
            }
            else
            {
                this.fotogramaIngrediente.SetVisible(true);
                this.fotogramaBoton.SetVisible(true);
                this.fotogramaAura.SetVisible(true);

                // A value outside the four cases keeps the previous source rectangles.
                switch (ingredientes[numIngredienteActualAPoner])
                {
                    case Minijuego_HamburguesasIndividual.Ingrediente.QUESO:
                        this.fotogramaIngrediente.SetRectanguloOrigenImagen(new Rectangle(0, 354, 352, 102));
                        this.fotogramaBoton.SetRectanguloOrigenImagen(new Rectangle(300, 0, 100, 100));
                        break;
                    case Minijuego_HamburguesasIndividual.Ingrediente.TOMATE:
                        this.fotogramaIngrediente.SetRectanguloOrigenImagen(new Rectangle(0, 456, 295, 114));
                        this.fotogramaBoton.SetRectanguloOrigenImagen(new Rectangle(100, 0, 100, 100));
                        break;
                    case Minijuego_HamburguesasIndividual.Ingrediente.LECHUGA:
                        this.fotogramaIngrediente.SetRectanguloOrigenImagen(new Rectangle(0, 570, 401, 70));
                        this.fotogramaBoton.SetRectanguloOrigenImagen(new Rectangle(0, 0, 100, 100));
                        break;
                    case Minijuego_HamburguesasIndividual.Ingrediente.CEBOLLA:
                        this.fotogramaIngrediente.SetRectanguloOrigenImagen(new Rectangle(0, 640, 277, 94));
                        this.fotogramaBoton.SetRectanguloOrigenImagen(new Rectangle(200, 0, 100, 100));
                        break;
                }

                // The top-left corner is the centre minus half the size; e.g. if the cheese frame
                // reports 352 by 102, it lands at the centre minus (176, 51).
                this.fotogramaIngrediente
                    .SetPosicion(new Vector2(
                        posicionCentroIngrediente.X - fotogramaIngrediente.GetAncho()/2,
                        posicionCentroIngrediente.Y - fotogramaIngrediente.GetAlto()/2));

                // The button is centred at an offset of (100, 50) times the ingredient scale from
                // the centre, e.g. (50, 25) at scale 0.5.
                this.fotogramaBoton
                    .SetPosicion(new Vector2(
                        posicionCentroIngrediente.X + 100*fotogramaIngrediente.GetEscala() - fotogramaBoton.GetAncho()/2,
                        posicionCentroIngrediente.Y + 50 *fotogramaIngrediente.GetEscala() - fotogramaBoton.GetAlto()/2));
            }
        }
    }
}
