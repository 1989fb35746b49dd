/*
 * Draws an order sheet for the burger minigame: a paper background, one box and translated name
 * per ingredient, check marks over the ingredients already placed, and an arrow beside the next
 * one. Every sprite is cut from the same order texture by a source rectangle, and the arrow and
 * mark rectangles depend on the player's colour. The constructor builds fixed-size sprite arrays.
 * Reset must then supply the ingredient list, colour, position and scale before AddIngrediente or
 * an enabled Draw is used. AddIngrediente advances a counter that Draw reads to decide how many
 * marks to show and where to put the arrow.
 */
using RenteRa.objetosDibujables;
using RenteRa;
using Microsoft.Xna.Framework.Graphics;
using RenteRa.recursos;
using Microsoft.Xna.Framework;
using Nene_Minigames.Configuracion;
using System;
using Nene_Minigames.Idiomas;

namespace Nene_Minigames.Minijuegos.Hamburguesas
{
    public class Pedido : ObjetoDibujable
    {
        #region VARIABLES PRIVADAS
        private MotorGrafico2D motorGrafico2D  = null;
        /// <summary>
        /// Stays false until Reset turns it on; while it is false Draw paints nothing, so drawing a
        /// freshly built order does nothing.
        /// </summary>
        private Boolean        enabled         = false;

        /// <summary>
        /// Null until Reset. Its length, not the array sizes, sets how many rows are drawn, and it
        /// must not exceed NUM_MAX_INGREDIENTES because each row indexes the sprite arrays.
        /// </summary>
        private Minijuego_HamburguesasIndividual.Ingrediente[] ingredientes = null;
        private Fotograma      fotogramaPapel               = null;
        private Fotograma[]    fotogramasRecuadros          = null;
        private Fotograma[]    fotogramasMarcas             = null;
        private Fotograma      fotogramaFlecha              = null;
        private Texto[]        textosLista                  = null;
        /// <summary>
        /// Number of ingredients already placed, kept between 0 and ingredientes.Length; it is both
        /// the count of marks drawn and the row the arrow points at.
        /// </summary>
        private Int32          numIngredienteActualAPoner   = 0;
        #endregion

        #region CONSTRUCTORES
        public Pedido(MotorGrafico2D motorGrafico2D)
        {
            //Especificamos el motor gráfico a usar
            this.motorGrafico2D = motorGrafico2D;

            //Creamos los objetos
            fotogramaPapel      = new Fotograma(motorGrafico2D.CargarTextura(@"texturas\minijuegos\hamburguesas\pedido"), new Rectangle(0,0,400,450));
            // Source rectangle stays empty here; Reset picks the arrow's column from the player's
            // colour.
            fotogramaFlecha     = new Fotograma(motorGrafico2D.CargarTextura(@"texturas\minijuegos\hamburguesas\pedido"), Rectangle.Empty);
            fotogramasRecuadros = new Fotograma[Minijuego_Hamburguesas.NUM_MAX_INGREDIENTES];
            fotogramasMarcas    = new Fotograma[Minijuego_Hamburguesas.NUM_MAX_INGREDIENTES];
            textosLista         = new Texto[Minijuego_Hamburguesas.NUM_MAX_INGREDIENTES];

            // One box, mark and text for every possible row, so a single instance can show any
            // order up to the maximum length.
            for (Int32 i = 0; i < textosLista.Length; i++)
            {
                // The box cut-out is the same for every player, unlike the marks and the arrow.
                fotogramasRecuadros[i] = new Fotograma(this.motorGrafico2D.CargarTextura(@"texturas\minijuegos\hamburguesas\pedido"), new Rectangle(0, 519, 41, 41));
                fotogramasMarcas[i]    = new Fotograma(this.motorGrafico2D.CargarTextura(@"texturas\minijuegos\hamburguesas\pedido"), Rectangle.Empty);
                textosLista[i]         = new Texto(this.motorGrafico2D.CargarFuente(@"fuentes\fuente_20"), "", new Color(40, 40, 40));
                textosLista[i].SetColorSombra(new Color(235, 235, 142));
            }
        }
        #endregion

        #region METODOS PUBLICOS
        #region VARIOS
        /// <summary>
        /// Reinitialises the sheet for a new order and lays out every sprite from posicion scaled
        /// by escala; calling it again replaces the previous list and sets the placed count back to
        /// 0.
        /// </summary>
        public void Reset(Boolean enabled, GestorIdioma gestorIdioma, InfoJugador infoJugador, Minijuego_HamburguesasIndividual.Ingrediente[] ingredientes, Vector2 posicion, Single escala)
        {
            //Establecemos el enabled
            this.enabled = enabled;

            //Establecemos los ingredientes del pedido
            this.ingredientes = ingredientes;
            numIngredienteActualAPoner = 0;

            //Se crean las posiciones y texturas de los objetos
            Int32 numJug = 0;
            // Maps the colour to a column index 0 to 3; any other colour leaves 0.
            switch (infoJugador.GetColor())
            {
                case InfoJugador.ColorJugador.AZUL:     numJug = 0; break;
                case InfoJugador.ColorJugador.ROJO:     numJug = 1; break;
                case InfoJugador.ColorJugador.VERDE:    numJug = 2; break;
                case InfoJugador.ColorJugador.AMARILLO: numJug = 3; break;
            }

            // Arrow frames are 84 px wide and sit side by side at y 450, so red (1) reads x 84 to
            // 168.
            fotogramaFlecha.SetRectanguloOrigenImagen(new Rectangle(84 * numJug, 450, 84, 69));

            // Marks are 46 px wide and start after the 41 px box at x 41, so green (2) reads x 133
            // to 179.
            for (Int32 i = 0; i < fotogramasMarcas.Length; i++)
                fotogramasMarcas[i].SetRectanguloOrigenImagen(new Rectangle(41 + 46 * numJug, 519, 46, 45));

            // Only the first ingredientes.Length texts are set; later ones keep old text, but Draw
            // never shows them.
            for (Int32 i = 0; i < ingredientes.Length; i++)
            {
                switch (ingredientes[i])
                {
                    case Minijuego_HamburguesasIndividual.Ingrediente.QUESO:    textosLista[i].SetTexto(Idioma.Traducir("Queso")); break;
                    case Minijuego_HamburguesasIndividual.Ingrediente.TOMATE:   textosLista[i].SetTexto(Idioma.Traducir("Tomate")); break;
                    case Minijuego_HamburguesasIndividual.Ingrediente.LECHUGA:  textosLista[i].SetTexto(Idioma.Traducir("Lechuga")); break;
                    case Minijuego_HamburguesasIndividual.Ingrediente.CEBOLLA:  textosLista[i].SetTexto(Idioma.Traducir("Cebolla")); break;
                }
            }
            
            MiFuente miFuente = null;
            // Scales below 1 use the mini font. Sprites get SetEscala, but text size comes only
            // from this font choice.
            if (escala >= 1) miFuente = motorGrafico2D.CargarFuente(@"fuentes\fuente_20");
                    else miFuente = motorGrafico2D.CargarFuente(@"fuentes\fuente_20_mini");

            fotogramaPapel.SetEscala(escala);
            fotogramaFlecha.SetEscala(escala);
            for (Int32 i = 0; i < fotogramasRecuadros.Length; i++)
            {
                fotogramasMarcas[i].SetEscala(escala);
                fotogramasRecuadros[i].SetEscala(escala);
                textosLista[i].SetMiFuente(miFuente);
            }
            fotogramaPapel.SetPosicion(posicion);
            // Rows sit 45 units apart. With posicion (100, 200) and escala 0.5, row 2 puts its
            // mark at (120, 267.5), its box at (122.5, 275) and its text at (147.5, 275); the mark
            // starts 5 units up and left of the box, so it overlaps it.
            for (Int32 i = 0; i < textosLista.Length; i++)
            {
                fotogramasMarcas[i].SetPosicion(new Vector2(posicion.X + 40*escala, posicion.Y + (45 + 45 * i) * escala));
                fotogramasRecuadros[i].SetPosicion(new Vector2(posicion.X + 45*escala, posicion.Y + (50 + 45 * i) * escala));
                textosLista[i].SetPosicion(new Vector2(posicion.X + 95 * escala, posicion.Y + (50 + 45 * i) * escala));
            }
        }

        /// <summary>
        /// Records that the next ingredient was placed. The counter stops at the list length, so
        /// extra calls change nothing. It needs Reset to have set the list first.
        /// </summary>
        public void AddIngrediente()
        {
            numIngredienteActualAPoner = Math.Min(numIngredienteActualAPoner + 1, ingredientes.Length);
        }

        public override void Draw(SpriteBatch spriteBatch, GameTime gameTime, Rectangle regionEnPantalla)
        {
            if (enabled)
            {
                //Se pinta el papel
                fotogramaPapel.Draw(spriteBatch, gameTime, regionEnPantalla);

                //Se pintan los ingredientes
                for (Int32 i = 0; i < ingredientes.Length; i++)
                {
                    fotogramasRecuadros[i].Draw(spriteBatch, gameTime, regionEnPantalla);
                    textosLista[i].Draw(spriteBatch, gameTime, regionEnPantalla);
                }

                //Se marcan los ingredientes que ya se han pedido
                for (Int32 i = 0; i < numIngredienteActualAPoner && i < ingredientes.Length; i++)
                {
                    fotogramasMarcas[i].Draw(spriteBatch, gameTime, regionEnPantalla);
                }

                //Se pinta la flecha siempre y cuando los ingredientes no hayan sido todos agotados
                if (numIngredienteActualAPoner < ingredientes.Length)
                {
                    // The position is recomputed on every draw, 45 scaled units left of the paper,
                    // and follows the current row. At escala 1 and count 1 the arrow's top is 80
                    // below the paper, so its 69 px height is centred near the 41 px box whose top
                    // is at 95.
                    fotogramaFlecha.SetPosicion(new Vector2(fotogramaPapel.GetX() - 45 * fotogramaFlecha.GetEscala(), fotogramaPapel.GetY() + (35 + 45 * numIngredienteActualAPoner) * fotogramaFlecha.GetEscala()));
                    fotogramaFlecha.Draw(spriteBatch, gameTime, regionEnPantalla);
                }
            }
        }
        #endregion
        #endregion
    }
}
