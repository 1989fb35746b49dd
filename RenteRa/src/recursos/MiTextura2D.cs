/*
 * Holds one Texture2D loaded from a content path together with that path, which CargarTextura
 * compares to reuse the entry and Fotograma reports through GetPathTextura.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace RenteRa.recursos
{
    public class MiTextura2D
    {
        private String pathTextura = "";
        private Texture2D textura2D=null;

        public MiTextura2D(ContentManager content, String pathTextura)
        {
            this.pathTextura = pathTextura;
            // A failed load is caught and discarded, leaving GetTextura returning null;
            // Fotograma.Draw then draws nothing.
            try
            {
                textura2D = content.Load<Texture2D>(pathTextura);
            }
            catch(Exception e)
            {
                String detallesError = e.ToString();
            }
        }

        public String GetPathTextura()
        {
            return pathTextura;
        }

        public Texture2D GetTextura()
        {
            return textura2D;
        }
    }
}
