using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace RenteRa.objetosDibujables
{
    /// <summary>
    /// Clase Abstracta base de cualquier objeto que se dibuje con SpriteBatch
    /// </summary>
    public abstract class ObjetoDibujable
    {
        /// <summary>
        /// The engine checks this flag before calling Draw, and the subclasses check it again
        /// inside their own Draw.
        /// </summary>
        protected Boolean visible = true;       //<-- Si true se dibuja en pantalla

        public ObjetoDibujable()
        {
            visible = true;
        }

        /// <summary>
        /// Indica si el objeto será dibujado en pantalla
        /// </summary>
        /// <param name="visible"></param>
        public void SetVisible(Boolean visible)
        {
            this.visible = visible;
        }

        /// <summary>
        /// Devuelve true si el objeto se está dibujando en pantalla, y false en caso contrario
        /// </summary>
        /// <returns></returns>
        public Boolean GetVisible()
        {
            return visible;
        }

        
        /// <summary>
        /// Método Abstracto que dibuja el objeto en pantalla
        /// </summary>
        /// <param name="spriteBatch"></param>
        /// <param name="gameTime"></param>
        /// <param name="regionEnPantalla">Rectangulo con la región de la pantalla dentro de la que estará contenida el objeto</param>
        public abstract void Draw(SpriteBatch spriteBatch, GameTime gameTime, Rectangle regionEnPantalla);

    }
}
