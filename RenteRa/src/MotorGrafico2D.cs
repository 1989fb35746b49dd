/*
 * Keeps a list of drawable objects and draws them each frame inside one SpriteBatch Begin/End
 * pair, and sets the back buffer size. Textures and fonts come from CargarTextura and
 * CargarFuente, which reuse an earlier load of the same content path through lists shared by every
 * instance of this class. Objects must be registered with AddObjetoDibujable before Draw shows
 * them, and each receives the screen rectangle stored by SetResolucion.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics;
using RenteRa.recursos;
using RenteRa.objetosDibujables;

namespace RenteRa
{
    public class MotorGrafico2D
    {
        /// <summary>
        /// Static, so one texture cache serves every MotorGrafico2D; each entry was loaded through
        /// the ContentManager of the instance that first asked for its path.
        /// </summary>
        private static List<MiTextura2D> listaTexturas2D = new List<MiTextura2D>();

        private static List<MiFuente> listaFuentes = new List<MiFuente>();

        private GraphicsDeviceManager graphicsDeviceManager = null;
        private ContentManager content = null;


        /// <summary>
        /// Screen area passed to every object's Draw; only SetResolucion sets it, starting at
        /// 0,0,1280,720 from the constructor.
        /// </summary>
        private Rectangle rectanguloPantalla = Rectangle.Empty;

        /// <summary>
        /// Draw order is insertion order; AddObjetoDibujable keeps nulls and repeated objects out.
        /// </summary>
        private List<ObjetoDibujable> listaObjetosDibujables = null;


        public MotorGrafico2D(GraphicsDeviceManager graphicsDeviceManager, ContentManager content)
        {
            this.graphicsDeviceManager = graphicsDeviceManager;
            this.content = content;

            listaObjetosDibujables = new List<ObjetoDibujable>();
            listaObjetosDibujables.Clear();

            // Calls ApplyChanges, so the device manager must already be usable here; this is also
            // what fills rectanguloPantalla.
            SetResolucion(1280, 720);
        }

        ~MotorGrafico2D()
        {
        }


        public void SetResolucion(int ancho, int alto)
        {
            graphicsDeviceManager.PreferredBackBufferWidth = ancho;
            graphicsDeviceManager.PreferredBackBufferHeight = alto;
            // Without ApplyChanges the preferred sizes are only stored and the back buffer keeps
            // its previous size.
            graphicsDeviceManager.ApplyChanges();

            rectanguloPantalla = new Rectangle(0, 0, ancho, alto);
        }

        public int GetResolucionAncho()
        {
            return graphicsDeviceManager.PreferredBackBufferWidth;
        }

        public int GetResolucionAlto()
        {
            return graphicsDeviceManager.PreferredBackBufferHeight;
        }

        public Rectangle GetRectanguloPantallaCompleta()
        {
            // Built from the preferred sizes rather than rectanguloPantalla; after SetResolucion
            // both match, for example 0,0,1280,720 right after construction.
            return new Rectangle(0, 0, graphicsDeviceManager.PreferredBackBufferWidth,
                                        graphicsDeviceManager.PreferredBackBufferHeight);
        }

        public MiTextura2D CargarTextura(String nombreTextura)
        {
            MiTextura2D miTextura = null;

            // Linear search by exact, case-sensitive path; the loop ends at the first match and
            // skips null entries.
            for (int i = 0; (i < listaTexturas2D.Count) && (miTextura == null); i++)
            {
                if (listaTexturas2D[i] != null)
                {
                    if (listaTexturas2D[i].GetPathTextura() == nombreTextura)
                        miTextura = listaTexturas2D[i];
                }
            }

            // Only a miss loads and caches; MiTextura2D swallows load errors, so a path that
            // failed stays cached with a null texture and later calls return that same entry
            // without trying to load again.
            if (miTextura == null)
            {
                miTextura = new MiTextura2D(content, nombreTextura);
                listaTexturas2D.Add(miTextura);
            }

            return miTextura;
        }

        public MiFuente CargarFuente(String nombreFuente)
        {
            MiFuente miFuente = null;

            // Same lookup and caching as CargarTextura, against the static font list.
            for (int i = 0; (i < listaFuentes.Count) && (miFuente == null); i++)
            {
                if (listaFuentes[i] != null)
                {
                    if (listaFuentes[i].GetPathFuente() == nombreFuente)
                        miFuente = listaFuentes[i];
                }
            }

            if (miFuente == null)
            {
                miFuente = new MiFuente(content, nombreFuente);
                listaFuentes.Add(miFuente);
            }

            return miFuente;
        }


        public void AddObjetoDibujable(ObjetoDibujable objetoDibujable)
        {
            if ((listaObjetosDibujables != null) && (objetoDibujable != null))
            {
                // Contains compares with Equals, which ObjetoDibujable and its subclasses here do
                // not override, so the same instance added twice is stored once.
                if (!listaObjetosDibujables.Contains(objetoDibujable))
                {
                    listaObjetosDibujables.Add(objetoDibujable);
                }
            }
        }

        public void RemoveObjetoDibujable(ObjetoDibujable objetoDibujable)
        {
            if ((listaObjetosDibujables != null) && (objetoDibujable != null))
            {
                // Null or absent objects are ignored, so removing the same object twice does
                // nothing the second time.
                if (listaObjetosDibujables.Contains(objetoDibujable))
                {
                    listaObjetosDibujables.Remove(objetoDibujable);
                }
            }
        }


        public void Draw(SpriteBatch spriteBatch, GameTime gameTime)
        {
            // Begin with default settings draws in call order, so objects added later appear over
            // earlier ones.
            spriteBatch.Begin();
            if (listaObjetosDibujables != null)
            {
                
                // Objects must not be added or removed from inside their own Draw: changing a List
                // during foreach throws InvalidOperationException, and nothing here catches it.
                foreach (ObjetoDibujable objetoDibujable in listaObjetosDibujables)
                {
                    if (objetoDibujable != null)
                    {
                        // Invisible objects are skipped here, and each object's Draw checks
                        // visible again itself.
                        if (objetoDibujable.GetVisible())
                        {
                            objetoDibujable.Draw(spriteBatch, gameTime, rectanguloPantalla);
                        }
                    }
                }
            }

            spriteBatch.End();
        }
    }
}
