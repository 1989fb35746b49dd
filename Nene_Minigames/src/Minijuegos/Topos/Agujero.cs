/*
 * Pairs a hole frame with a Nene placed 60 right and 63 below it, and forwards reset, update, show
 * and remove calls to that Nene. The constructor also hands the hole frame to the engine's
 * drawable list. AsomarNene keeps the colour it is given so that ComprobarSiMazaImpacta can match
 * it against a mallet colour. Update has to be called each frame for the Nene to advance.
 */
using RenteRa;
using RenteRa.recursos;
using RenteRa.objetosDibujables;
using Microsoft.Xna.Framework.Graphics;
using Nene_Minigames.Configuracion;
using Microsoft.Xna.Framework;



namespace Nene_Minigames.Minijuegos.Topos
{
    public class Agujero: ObjetoDibujable
    {


        private Fotograma fotogramaAgujero = null;

        private Nene nene = null;

        /// <summary>
        /// Colour of the last Nene shown; EliminarNene leaves it unchanged.
        /// </summary>
        private Color modulacionColor = Color.White;


        public Agujero(MotorGrafico2D motorGrafico2D, Vector2 posicion):base()
        {
            fotogramaAgujero = new Fotograma(motorGrafico2D.CargarTextura("texturas\\minijuegos\\topos"), new Rectangle(693, 320, 220, 75));
            fotogramaAgujero.SetPosicion(posicion);
            motorGrafico2D.AddObjetoDibujable(fotogramaAgujero);

            nene = new Nene(motorGrafico2D, new Vector2(posicion.X + 60, posicion.Y + 63));
        }



        public void Reset(int velocidadNene)
        {
            nene.Reset(velocidadNene);
        }



        public Nene.Estado GetEstadoNene()
        {
            if (nene != null) return nene.GetEstado();
            else return Nene.Estado.OCULTO;
        }



        public Color GetModulacionColorNene()
        {
            return modulacionColor;
        }


        public void AsomarNene(Color modulacionColor)
        {
            this.modulacionColor = modulacionColor;
            nene.MostrarNene(modulacionColor);
        }


        public void EliminarNene()
        {
            nene.EliminarNene();
        }



        /// <summary>
        /// True only while the Nene is coming out or going back in, and only for an exact colour
        /// match. OCULTO and any other state give false.
        /// </summary>
        public bool ComprobarSiMazaImpacta(Color modulacionColorMaza)
        {
            bool resultado = false;
            if (nene != null)
            {
                Nene.Estado estadoNene = nene.GetEstado();
                if (estadoNene == Nene.Estado.SALIENDO_AGUJERO || estadoNene == Nene.Estado.ENTRANDO_AGUJERO)
                {
                    if (modulacionColorMaza == modulacionColor) resultado = true;
                    
                }
            }

            return resultado;
        }




        public Vector2 GetPosicion()
        {
            return fotogramaAgujero.GetPosicion();
        }


        public override void Draw(SpriteBatch spriteBatch, GameTime gameTime, Rectangle regionEnPantalla)
        {
            fotogramaAgujero.Draw(spriteBatch, gameTime, regionEnPantalla);
            
        }



        public void Update(GameTime gameTime)
        {
            if (nene != null) nene.Update(gameTime);
        }



        
    }
}
