/*
 * Holds one SpriteFont loaded from a content path together with that path, which CargarFuente
 * compares to reuse the entry.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace RenteRa.recursos
{
    public class MiFuente
    {
        private String pathFuente = "";
        private SpriteFont fuente = null;

        public MiFuente(ContentManager content, String pathFuente)
        {
            this.pathFuente = pathFuente;
            // A failed load is caught and discarded, leaving GetFuente returning null; Texto
            // checks for that before measuring or filtering characters.
            try
            {
                fuente = content.Load<SpriteFont>(pathFuente);
            }
            catch (Exception e)
            {
                String detallesError = e.ToString();
            }
        }

        public String GetPathFuente()
        {
            return pathFuente;
        }

        public SpriteFont GetFuente()
        {
            return fuente;
        }
    }
}
