using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using RenteRa.recursos;
using RenteRa.objetosDibujables;

namespace RenteRa.objetosDibujables
{
    /// <summary>
    /// Clase que gestiona el objeto Texto, para mostrar una cadena en pantalla
    /// </summary>
    public class Texto : ObjetoDibujable
    {
        /// <summary>
        /// May be null; SetTexto then stores the text unfiltered, and Draw throws inside its try,
        /// so nothing is drawn.
        /// </summary>
        private MiFuente miFuente = null;                           //<-- Referencia a la fuente
        private String texto = null;                                //<-- Texto a mostrar en pantalla
        private Vector2 posicion = Vector2.Zero;                    //<-- Posición del texto al dibujarlo en pantalla
        private Color color = Color.White;

        private Color colorSombra = Color.Black;                    //<-- Por defecto la sombra de los textos es negra
        private int distanciaSombra = 3;                            //<-- Píxeles de distancia para que aparezca la sombra de los textos
      
        private Boolean apareceEnEscena = false;

        public Texto(MiFuente miFuente, String texto, Color color)
        {
            this.miFuente = miFuente;
            SetTexto(texto);
            this.color = color;
        }


        /// <summary>
        /// Establece el texto a mostrar en pantalla
        /// </summary>
        /// <param name="texto">Cadena de texto a mostrar</param>
        public void SetTexto(String texto)
        {
            // Characters missing from the font are replaced with DefaultCharacter, because
            // DrawString and MeasureString throw on glyphs the font lacks. If the font has no
            // DefaultCharacter, .Value throws here.
            if ((miFuente != null) && (miFuente.GetFuente() != null) && (texto != null))
            {
                for (int i = 0; i < texto.Length; i++)
                {
                    // Replace swaps every occurrence of that character at once. The length does
                    // not change, so index i stays valid.
                    if(!miFuente.GetFuente().Characters.Contains(texto[i]))     //<-- Comprobamos que el carácter esté en la fuente
                        texto = texto.Replace(texto[i], miFuente.GetFuente().DefaultCharacter.Value);   //<-- Si no está, lo cambiamos por el de por defecto
                }
            }
            // Changing the font later with SetMiFuente does not filter the stored text again.
            this.texto = texto;
        }

        /// <summary>
        /// Obtiene el texto que se va a mostrar en pantalla
        /// </summary>
        /// <returns>Cadena de Text</returns>
        public String GetTexto()
        {
            return texto;
        }

        /// <summary>
        /// Establece la fuente tipográfica (de tipo MiFuente) que se usará para mostrar el texto
        /// </summary>
        /// <param name="miFuente">Objeto MiFuente</param>
        public void SetMiFuente(MiFuente miFuente)
        {
            this.miFuente = miFuente;
        }

        /// <summary>
        /// Establece la posición en pantalla donde se mostrará el texto
        /// </summary>
        /// <param name="posicion">Vector2 con la posición XY de pantalla</param>
        public void SetPosicion(Vector2 posicion)
        {
            this.posicion = posicion;
        }

        /// <summary>
        /// Obtiene la posición de pantalla donde se mostrará el texto
        /// </summary>
        /// <returns>Vector2 con la posición XY de pantalla</returns>
        public Vector2 GetPosicion()
        {
            return posicion;
        }

        /// <summary>
        /// Establece el color del texto a mostrar en pantalla
        /// </summary>
        /// <param name="color">Tipo Color</param>
        public void SetColor(Color color)
        {
            this.color = color;
        }

        /// <summary>
        /// Obtiene el color del texto a mostrar en pantalla
        /// </summary>
        /// <returns>Tipo Color</returns>
        public Color GetColor()
        {
            return color;
        }

        /// <summary>
        /// Obtiene un vector con las dimensiones del texto en pantalla
        /// </summary>
        /// <returns>Vector2 con el ancho en X y el alto en Y del texto a mostrar</returns>
        public Vector2 GetDimensionesTexto()
        {
            Vector2 dimensionesCadena = Vector2.Zero;
            if ((miFuente != null) && (texto != null))
            {
                if (miFuente.GetFuente() != null)
                    dimensionesCadena = miFuente.GetFuente().MeasureString(texto);
            }

            return dimensionesCadena;
        }

        /// <summary>
        /// Obtiene el ancho en píxeles del texto a mostrar en pantalla
        /// </summary>
        /// <returns></returns>
        public int GetAncho()
        {
            // This is the same measurement as GetDimensionesTexto, truncated to an int width.
            Vector2 dimensionesCadena = Vector2.Zero;
            if ((miFuente != null) && (texto != null))
            {
                if (miFuente.GetFuente() != null)
                    dimensionesCadena = miFuente.GetFuente().MeasureString(texto);
            }

            return (int)dimensionesCadena.X;
        }

        /// <summary>
        /// Obtiene el alto en píxeles del texto a mostrar en pantalla
        /// </summary>
        /// <returns></returns>
        public int GetAlto()
        {
            // This is the same measurement as GetDimensionesTexto, truncated to an int height.
            Vector2 dimensionesCadena = Vector2.Zero;
            if ((miFuente != null) && (texto != null))
            {
                if (miFuente.GetFuente() != null)
                    dimensionesCadena = miFuente.GetFuente().MeasureString(texto);
            }

            return (int)dimensionesCadena.Y;
        }

        /// <summary>
        /// Establece cuántos píxeles estará desplazado el texto de su sombra en X y en Y
        /// </summary>
        /// <param name="distanciaSombra">Cantidad e píxeles a desplazar el texto de su sombra</param>
        public void SetDistanciaSombra(int distanciaSombra)
        {
            this.distanciaSombra = distanciaSombra;
        }

        /// <summary>
        /// Establece el color de la sombra del texto
        /// </summary>
        /// <param name="colorSombra">Color tipo Color</param>
        public void SetColorSombra(Color colorSombra)
        {
            this.colorSombra = colorSombra;
        }




        /// <summary>
        /// The shadow is drawn first so the main text lands on top of it. With the default offset
        /// of 3 and position (100,50), the shadow is drawn at (103,53).
        /// </summary>
        public override void Draw(SpriteBatch spriteBatch, GameTime gameTime, Rectangle regionEnPantalla)
        {
            apareceEnEscena = false;

            if (visible)
            {
                try
                {
                    // A null font or null text throws here; the catch swallows it, and
                    // apareceEnEscena then stays false.
                    spriteBatch.DrawString(miFuente.GetFuente(), texto,
                                        new Vector2(posicion.X + distanciaSombra, posicion.Y + distanciaSombra),
                                        colorSombra);

                    spriteBatch.DrawString(miFuente.GetFuente(), texto,
                                       new Vector2(posicion.X, posicion.Y),
                                       color);


                    apareceEnEscena = true;
                }
                catch (Exception e)
                {
                    String detallesError = e.ToString();
                }
            }
        }
    }
}
