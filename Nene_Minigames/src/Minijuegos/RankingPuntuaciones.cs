/*
 * Draws a high-score table as two columns that meet at a centre line, with scores right-aligned to
 * its left and authors' names to its right, one row per entry. The constructor fixes the row
 * count. Reset fills and places the rows from a GrupoPuntuaciones, and SetColores can replace the
 * default black text and shadow colour at any time.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using RenteRa;
using RenteRa.objetosDibujables;
using RenteRa.recursos;
using Nene_Minigames.Configuracion;

namespace Nene_Minigames.Minijuegos
{
    public class RankingPuntuaciones : ObjetoDibujable
    {
        /// <summary>
        /// These two arrays run in parallel: entry i of each belongs to the same row.
        /// </summary>
        private Texto[] textosPuntuaciones = null;
        private Texto[] textosPuntuacionesNombre = null;

        public RankingPuntuaciones(MotorGrafico2D motorGrafico2D, int numPuntuaciones)
        {

            MiFuente fuente = motorGrafico2D.CargarFuente("fuentes\\fuente_20");
            textosPuntuaciones = new Texto[numPuntuaciones];
            textosPuntuacionesNombre = new Texto[numPuntuaciones];

            for (int i = 0; i < numPuntuaciones; i++)
            {
                textosPuntuaciones[i] = new Texto(fuente, "", Color.Black);
                textosPuntuaciones[i].SetColorSombra(new Color(235, 225, 120));
                textosPuntuaciones[i].SetDistanciaSombra(2);

                textosPuntuacionesNombre[i] = new Texto(fuente, "", Color.Black);
                textosPuntuacionesNombre[i].SetColorSombra(new Color(235, 225, 120));
                textosPuntuacionesNombre[i].SetDistanciaSombra(2);
            }

        }
        public void Reset(GrupoPuntuaciones grupoPuntuaciones, Vector2 posicionSuperiorCentral)
        {
            // Reads entries 0 to numPuntuaciones-1 of the group, so the group needs at least that
            // many entries.
            for (int i = 0; i < textosPuntuaciones.Length; i++)
            {
                textosPuntuaciones[i].SetTexto(grupoPuntuaciones.GetPuntuacion(i).ToString());
                // The width is measured after SetTexto, so each score ends 5 pixels left of the
                // centre. Rows are 30 pixels apart; for example, row 3 sits at top + 90.
                textosPuntuaciones[i].SetPosicion(new Vector2(posicionSuperiorCentral.X - 5 - textosPuntuaciones[i].GetAncho(), posicionSuperiorCentral.Y + i * 30));

                textosPuntuacionesNombre[i].SetTexto(grupoPuntuaciones.GetAutor(i).ToString());
                // Names start 5 pixels right of the centre, which leaves a 10-pixel gap between
                // the two columns.
                textosPuntuacionesNombre[i].SetPosicion(new Vector2(posicionSuperiorCentral.X + 5, posicionSuperiorCentral.Y + i * 30));


            }
        }
        public void SetColores(Color colorTexto, Color colorSombra)
        {
            for (int i = 0; i < textosPuntuaciones.Length; i++)
            {
                textosPuntuaciones[i].SetColor(colorTexto);
                textosPuntuaciones[i].SetColorSombra(colorSombra);

            }
            for (int i = 0; i < textosPuntuacionesNombre.Length; i++)
            {
                textosPuntuacionesNombre[i].SetColor(colorTexto);
                textosPuntuacionesNombre[i].SetColorSombra(colorSombra);
            }
        }
        #region Draw
        public override void Draw(SpriteBatch spriteBatch, GameTime gameTime, Rectangle regionEnPantalla)
        {            
            for (int i = 0; i < textosPuntuaciones.Length; i++)
            {
                textosPuntuaciones[i].Draw(spriteBatch, gameTime, regionEnPantalla);
                textosPuntuacionesNombre[i].Draw(spriteBatch, gameTime, regionEnPantalla);
            }
        }

        #endregion

    }

}
