/*
 * Draws a burger that grows from the bottom up as ingredients are added. Reset takes the
 * ingredient list, picks each ingredient's texture region, scales every piece and computes all
 * positions at once. After that, AddIngrediente only advances a counter. Draw shows the bottom
 * bun, the meat, the ingredients placed so far and, once all are placed, the top bun.
 * GetPosicionIngrediente gives the centre of the slot the counter points at. Reset must run before
 * any other call, since the ingredient array is only set there.
 */
using System;
using System.Linq;
using RenteRa.objetosDibujables;
using RenteRa.recursos;
using Microsoft.Xna.Framework.Graphics;
using RenteRa;
using Microsoft.Xna.Framework;




namespace Nene_Minigames.Minijuegos.Hamburguesas
{
    public class Hamburguesa : ObjetoDibujable
    {


        private bool enabled = false;

        /// <summary>
        /// Held by reference from Reset. Its length must not exceed NUM_MAX_INGREDIENTES, since
        /// entry n uses the preallocated frame n.
        /// </summary>
        private Minijuego_HamburguesasIndividual.Ingrediente[] ingredientes = null;

        private Fotograma fotogramaPanSuperior = null;
        private Fotograma fotogramaPanInferior = null;
        private Fotograma fotogramaCarne = null;
        private Fotograma[] fotogramasIngredientes = null;


        /// <summary>
        /// Number of ingredients already placed, from 0 to ingredientes.Length; it is also the
        /// index of the next one to place.
        /// </summary>
        private int numIngredienteActualAPoner = 0;


        public Hamburguesa( MotorGrafico2D motorGrafico2D)
        {
            MiTextura2D texturaHamburguesas = motorGrafico2D.CargarTextura("texturas\\minijuegos\\hamburguesas\\hamburguesa");
            fotogramaPanSuperior = new Fotograma(texturaHamburguesas, new Rectangle(0, 0, 338, 152));          
            fotogramaPanInferior = new Fotograma(texturaHamburguesas, new Rectangle(0, 152, 313, 102));
            fotogramaCarne = new Fotograma(texturaHamburguesas, new Rectangle(0, 254, 342, 100));

            fotogramasIngredientes = new Fotograma[Minijuego_Hamburguesas.NUM_MAX_INGREDIENTES];
            for (int n = 0; n < fotogramasIngredientes.Length; n++)
            {
                // Frames start with an empty region and get one per ingredient type in Reset.
                fotogramasIngredientes[n] = new Fotograma(texturaHamburguesas, Rectangle.Empty);
            }
        }



        public void Reset(bool enabled, Minijuego_HamburguesasIndividual.Ingrediente[] ingredientes, Vector2 posicion, float escala)
        {
            this.enabled = enabled;
            this.ingredientes = ingredientes;
            numIngredienteActualAPoner = 0;

            for (int n = 0; n < this.ingredientes.Length; n++)
            {
                // An ingredient value not listed in this switch leaves the frame's previous region
                // in place.
                switch (this.ingredientes[n])
                {
                    case Minijuego_HamburguesasIndividual.Ingrediente.QUESO:
                        fotogramasIngredientes[n].SetRectanguloOrigenImagen(new Rectangle(0, 354, 352, 102));  
                        break;
                    case Minijuego_HamburguesasIndividual.Ingrediente.TOMATE:
                        fotogramasIngredientes[n].SetRectanguloOrigenImagen(new Rectangle(0, 456, 295, 114));  
                        break;
                    case Minijuego_HamburguesasIndividual.Ingrediente.LECHUGA:
                        fotogramasIngredientes[n].SetRectanguloOrigenImagen(new Rectangle(0, 570, 401, 70));  
                        break;
                    case Minijuego_HamburguesasIndividual.Ingrediente.CEBOLLA:
                        fotogramasIngredientes[n].SetRectanguloOrigenImagen(new Rectangle(0, 640, 277, 94));  
                        break;
                }
            }

            // Scales must be set before PosicionarHamburguesa, which reads the scale back from the
            // bottom bun.
            fotogramaPanInferior.SetEscala(escala);
            fotogramaPanSuperior.SetEscala(escala);
            fotogramaCarne.SetEscala(escala);
            for (int n = 0; n < ingredientes.Length; n++)
            {
                fotogramasIngredientes[n].SetEscala(escala);
            }

            PosicionarHamburguesa(posicion);
        }


        public void AddIngrediente()
        {
            // Capped, so calls after the last ingredient keep the counter at ingredientes.Length,
            // which is the condition Draw uses to show the top bun.
            numIngredienteActualAPoner = Math.Min(numIngredienteActualAPoner + 1, ingredientes.Length);

        }


        public Vector2 GetPosicionIngrediente()
        {
            // Adds half the frame's width and height to its stored position to give the centre of
            // the next ingredient to place.
            Vector2 posicion = fotogramasIngredientes[numIngredienteActualAPoner].GetPosicion();
            posicion.X = posicion.X + fotogramasIngredientes[numIngredienteActualAPoner].GetAncho() / 2;
            posicion.Y = posicion.Y + fotogramasIngredientes[numIngredienteActualAPoner].GetAlto() / 2;
            return posicion;
        }
        
        

        public override void Draw(SpriteBatch spriteBatch, GameTime gameTime, Rectangle regionEnPantalla)
        {
            if (enabled)
            {
                fotogramaPanInferior.Draw(spriteBatch, gameTime, regionEnPantalla);
                fotogramaCarne.Draw(spriteBatch, gameTime, regionEnPantalla);
                for (int n = 0; n < numIngredienteActualAPoner && n < ingredientes.Length; n++)
                {
                    fotogramasIngredientes[n].Draw(spriteBatch, gameTime, regionEnPantalla);
                }
                // The top bun shows only when every ingredient is placed; with an empty list that
                // holds right after Reset.
                if (numIngredienteActualAPoner == ingredientes.Length) fotogramaPanSuperior.Draw(spriteBatch, gameTime, regionEnPantalla);
            }
        }




        /// <summary>
        /// Walks a cursor upward from posicion, the bottom of the stack. Each piece is raised by
        /// its own offset and placed, then the cursor drops back part of the way so pieces overlap.
        /// All offsets are multiplied by the bottom bun's scale. Example at scale 1 from (100, 500)
        /// with one TOMATE: bottom bun at (100, 398), meat at (85, 358), cursor 388, tomato at
        /// (109, 303), cursor 363, top bun at (87, 240).
        /// </summary>
        private void PosicionarHamburguesa(Vector2 posicion)
        {
            float escala = fotogramaPanInferior.GetEscala();
            float posicionXInicial = posicion.X;


            // 102 matches the bottom bun's source height, so its lower edge lands on the given Y.
            posicion.Y = posicion.Y - 102f * escala;
            fotogramaPanInferior.SetPosicion(posicion);

            posicion.Y = posicion.Y + 30f * escala;
            posicion.Y = posicion.Y - 70f * escala;
            posicion.X = posicionXInicial - 15f * escala;
            fotogramaCarne.SetPosicion(posicion);

            posicion.Y = posicion.Y + 30f * escala;

            for (int n = 0; n < ingredientes.Length; n++)
            {
                switch (ingredientes[n])
                {
                    case Minijuego_HamburguesasIndividual.Ingrediente.QUESO:
                        // Cheese is raised 40 and lowered 40, so it leaves the cursor where it
                        // was. The net rise is 25 for TOMATE, 30 for CEBOLLA and 25 for LECHUGA.
                        posicion.Y = posicion.Y - 40f * escala;
                        posicion.X = posicionXInicial - 20f * escala;
                        fotogramasIngredientes[n].SetPosicion(posicion);
                        posicion.Y = posicion.Y + 40f * escala;
                        break;
                    case Minijuego_HamburguesasIndividual.Ingrediente.TOMATE:
                        posicion.Y = posicion.Y - 85f * escala;
                        posicion.X = posicionXInicial + 9f * escala;
                        fotogramasIngredientes[n].SetPosicion(posicion);
                        posicion.Y = posicion.Y + 60f * escala;
                        break;
                    case Minijuego_HamburguesasIndividual.Ingrediente.CEBOLLA:
                        posicion.Y = posicion.Y - 75f * escala;
                        posicion.X = posicionXInicial + 18f * escala;
                        fotogramasIngredientes[n].SetPosicion(posicion);
                        posicion.Y = posicion.Y + 45f * escala;
                        break;
                    case Minijuego_HamburguesasIndividual.Ingrediente.LECHUGA:
                        posicion.Y = posicion.Y - 50f * escala;
                        posicion.X = posicionXInicial - 44f * escala;
                        fotogramasIngredientes[n].SetPosicion(posicion);
                        posicion.Y = posicion.Y + 25f * escala;
                        break;
                }
            }

            // The top bun goes 123 above wherever the cursor ended, with X taken from the starting
            // X like every other piece.
            posicion.Y = posicion.Y - 123f * escala;
            posicion.X = posicionXInicial - 13f * escala;
            fotogramaPanSuperior.SetPosicion(posicion);


        }


       

    }
}
