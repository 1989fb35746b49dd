using System;
using Microsoft.Xna.Framework;
using RenteRa;
using RenteRa.objetosDibujables;

namespace Nene_Minigames.Minijuegos.Topos
{
    public class ImpactoMaza : ObjetoDibujable
    {
        //Variables de instancia
        private Vector2 posicion = Vector2.Zero;

        //Animaciones
        private Animacion animacionImpactoMaza = null;

        //Texturas
        Fotograma[] fotogramasImpactoMaza = null;        


        public ImpactoMaza(MotorGrafico2D motorGrafico2D)
        {
            //Animación impacto
            fotogramasImpactoMaza = new Fotograma[5];
            // All three frames share one texture, and their source rectangles stay empty until
            // Reset chooses a colour row.
            for (int i = 0; i < 3; i++) fotogramasImpactoMaza[i] = new Fotograma(motorGrafico2D.CargarTextura("texturas\\Minijuegos\\topos"), Rectangle.Empty);
            // Frames 3 and 4 reuse frames 1 and 0, so the hit plays as 0,1,2,1,0 and each frame
            // lasts 40 ms, about 200 ms in all.
            fotogramasImpactoMaza[3] = fotogramasImpactoMaza[1];
            fotogramasImpactoMaza[4] = fotogramasImpactoMaza[0];
            animacionImpactoMaza = new Animacion(fotogramasImpactoMaza, false, new TimeSpan(0, 0, 0, 0, 40));
            
            //Por defecto está oculta
            this.visible = false;
        }

        //Resetea el impacto con el color indicado
        public void Reset(Configuracion.InfoJugador.ColorJugador colorImpacto)
        {
            //Reolocalizamos el impacto en la textura de impactos
            int ajusteY = 0;
            switch (colorImpacto)
            {
                case Configuracion.InfoJugador.ColorJugador.AZUL: ajusteY = 0; break;
                case Configuracion.InfoJugador.ColorJugador.ROJO: ajusteY = 1; break;
                case Configuracion.InfoJugador.ColorJugador.VERDE: ajusteY = 2; break;
                case Configuracion.InfoJugador.ColorJugador.AMARILLO: ajusteY = 3; break;
            }
            // The texture strip starts at x = 693 with frames 178 by 80, and each colour has its
            // own 80-pixel row. For example, red frame 2 is (1049, 80). Because frames 3 and 4
            // share objects with 1 and 0, they take the new colour too.
            for (int i = 0; i < 3; i++) this.fotogramasImpactoMaza[i].SetRectanguloOrigenImagen(new Rectangle(693 + (178 * i), 80 * ajusteY, 178, 80));
        }

        /// <summary>
        /// Restarting the animation lets a new hit replay even while the previous one is still
        /// visible.
        /// </summary>
        public void MostrarImpacto(Vector2 posicion)
        {
            this.posicion = posicion;
            this.animacionImpactoMaza.ResetAnimacion();
            this.visible = true;
        }
              

        public override void Draw(Microsoft.Xna.Framework.Graphics.SpriteBatch spriteBatch, Microsoft.Xna.Framework.GameTime gameTime, Rectangle regionEnPantalla)
        {
            //Si está visible dibujamos
            if (this.visible)
            {
                //Actualizamos la posición de la animación
                this.animacionImpactoMaza.SetPosicion(new Vector2(this.posicion.X, this.posicion.Y));

                //Dibujamos animacion
                animacionImpactoMaza.Draw(spriteBatch, gameTime, regionEnPantalla);

                //Comprobamos si se ha dejado de mostrar la animación, en ese caso ocultamos la imagen
                if (animacionImpactoMaza.HaTerminadoDeMostrarse()) this.visible = false;
            }
        }
    }
}
