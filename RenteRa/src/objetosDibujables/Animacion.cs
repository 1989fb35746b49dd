using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using RenteRa.recursos;
using RenteRa.objetosDibujables;

namespace RenteRa.objetosDibujables
{
    /// <summary>
    /// Gestiona la lista de fotogramas que se reproducirán como si fuera una animación
    /// </summary>
    public class Animacion : ObjetoDibujable
    {
        /// <summary>
        /// Advances one frame each time tiempoPorFrame has passed, measured against TotalGameTime.
        /// Advancing happens only while visible, because Draw is what advances it.
        /// </summary>
        private TimeSpan tiempoPorFrame;
        private Fotograma[] fotogramas = null;                                  //<-- Lista de frames a reproducir
        private int numFotogramaActual = 0;                                     //<-- Número de frame que se está mostrando actualmente

        private Boolean animacionCiclica = false;                               //<-- true si al terminar esta animación, volvemos a reproducirla

        /// <summary>
        /// A value of 0 ticks means "not started". The first Draw replaces it with the current game
        /// time, so timing starts from the first frame that is drawn.
        /// </summary>
        private TimeSpan ultimoInstanteCambioImagen;                            //<-- Para reproducir correctamente la animación con tiempos similares en cualquier dispositivo
        

        private Boolean haTerminadoDeMostrarse = false;                         //<-- Si termina de reproducirse la animación, se pone a true
        protected Boolean apareceEnEscena = false;
        
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="fotogramas">Lista de fotogramas de la animación</param>
        /// <param name="animacionCiclica">Devuelve true si se reproducirá la animación de forma cíclica, o false si se reproducirá solo 1 vez</param>
        /// <param name="tiempoPorFrame">Tiempo que se estará mostrando en pantalla cada frame</param>
        public Animacion(Fotograma[] fotogramas, Boolean animacionCiclica, TimeSpan tiempoPorFrame)
        {
            this.fotogramas = fotogramas;
            this.animacionCiclica = animacionCiclica;

            numFotogramaActual = 0;

            this.tiempoPorFrame = tiempoPorFrame;
            ultimoInstanteCambioImagen = new TimeSpan(0);
            haTerminadoDeMostrarse = false;
        }


        /// <summary>
        /// Resetea la animación, de manera que comience a reproducirse desde el primer frame
        /// </summary>
        public void ResetAnimacion()
        {
            numFotogramaActual = 0;
            ultimoInstanteCambioImagen = new TimeSpan(0);
            haTerminadoDeMostrarse = false;
        }

        /// <summary>
        /// Si se ha terminado de reproducir la animación, la animación ha terminado de mostrarse
        /// </summary>
        /// <returns></returns>
        public Boolean HaTerminadoDeMostrarse()
        {
            return haTerminadoDeMostrarse;
        }

        /// <summary>
        /// Devuelve el número de fotograma que se está reproduciendo en este momento 
        /// </summary>
        /// <returns></returns>
        public int GetNumFotogramaActual()
        {
            return numFotogramaActual;
        }

        /// <summary>
        /// Obtiene el numero de fotogramas de la animación
        /// </summary>
        /// <returns></returns>
        public int GetNumFotogramas()
        {
            if (fotogramas != null)
                return fotogramas.Length;
            else return 0;
        }

        /// <summary>
        /// Devuelve el ancho del fotograma actual (el que se está mostrando en pantalla)
        /// </summary>
        /// <returns></returns>
        public int GetAncho()
        {
            int ancho = 0;

            if (fotogramas != null)
            {
                // This throws if the array is empty, or if numFotogramaActual went past the end of
                // an array that was replaced without a reset.
                if (fotogramas[numFotogramaActual] != null)
                    ancho = fotogramas[numFotogramaActual].GetAncho();
            }

            return ancho;
        }

        /// <summary>
        /// Devuelve el alto del fotograma actual (el que se está mostrando en pantalla)
        /// </summary>
        /// <returns></returns>
        public int GetAlto()
        {
            int alto = 0;

            if (fotogramas != null)
            {
                if (fotogramas[numFotogramaActual] != null)
                    alto = fotogramas[numFotogramaActual].GetAlto();
            }

            return alto;
        }

        /// <summary>
        /// Cambia los fotogramas que va a reproducir la animación desde este momento
        /// </summary>
        /// <param name="fotogramas"></param>
        public void SetFotogramas(Fotograma[] fotogramas)
        {
            this.fotogramas = fotogramas;
            numFotogramaActual = 0;

            ultimoInstanteCambioImagen= new TimeSpan(0);
            haTerminadoDeMostrarse = false;
        }

        /// <summary>
        /// Obtiene la lista de fotogramas que se están reproduciendo en la animación
        /// </summary>
        /// <returns></returns>
        public Fotograma[] GetFotogramas()
        {
            return fotogramas;
        }

        /// <summary>
        /// Establece el número de fotograma que se mostrará en pantalla actualmente
        /// </summary>
        /// <param name="numFotogramaActual"></param>
        public void SetNumFotogramaActual(int numFotogramaActual)
        {
            // Throws when fotogramas is null or empty (divide by zero). A negative argument keeps
            // its negative remainder, so for example -1 with 4 frames gives -1.
            this.numFotogramaActual = numFotogramaActual % fotogramas.Length;
        }

        /// <summary>
        /// Cambia la posición en pantalla de los fotogramas que se reproducirán en la animación
        /// </summary>
        /// <param name="posicion"></param>
        public void SetPosicion(Vector2 posicion)
        {
            // Frames are shared references; setting the position on them also moves any other
            // Animacion that uses the same Fotograma objects.
            if (fotogramas != null)
            {
                for (int i = 0; i < fotogramas.Length; i++)
                {
                    if (fotogramas[i] != null)
                        fotogramas[i].SetPosicion(posicion);
                }
            }
        }

        /// <summary>
        /// Devuelve la posición 2D de la animación en pantalla 
        /// </summary>
        /// <returns></returns>
        public Vector2 GetPosicion()
        {
            Vector2 posicion = Vector2.Zero;

            try
            {
                // An empty array or a null frame throws; the catch turns that into Vector2.Zero.
                posicion = fotogramas[numFotogramaActual].GetPosicion();
            }
            catch (Exception e)
            {
                String detallesError = e.ToString();
            }

            return posicion;
        }

        /// <summary>
        /// Devuelve la posición X de la animación en pantalla 
        /// </summary>
        /// <returns></returns>
        public float GetX()
        {
            float X = 0;

            try
            {
                X = fotogramas[numFotogramaActual].GetX();
            }
            catch (Exception e)
            {
                String detallesError = e.ToString();
            }

            return X;
        }

        /// <summary>
        /// Devuelve la posición Y de la animación en pantalla 
        /// </summary>
        /// <returns></returns>
        public float GetY()
        {
            float Y = 0;

            try
            {
                Y = fotogramas[numFotogramaActual].GetY();
            }
            catch (Exception e)
            {
                String detallesError = e.ToString();
            }

            return Y;
        }

        /// <summary>
        /// Establece la escala con la que se dibujarán en pantalla los fotogramas de la animación
        /// </summary>
        /// <param name="escala"></param>
        public void SetEscala(float escala)
        {
            if (fotogramas != null)
            {
                for (int i = 0; i < fotogramas.Length; i++)
                {
                    if (fotogramas[i] != null)
                        fotogramas[i].SetEscala(escala);
                }
            }
        }

        /// <summary>
        /// Establece si se dibujarán en pantalla o no, y en qué dirección, los fotogramas de la animación
        /// </summary>
        /// <param name="espejado"></param>
        public void SetEspejado(SpriteEffects espejado)
        {
            if (fotogramas != null)
            {
                for (int i = 0; i < fotogramas.Length; i++)
                {
                    if (fotogramas[i] != null)
                        fotogramas[i].SetEspejado(espejado);
                }
            }
        }

        /// <summary>
        /// Obtiene si se dibujan en pantalla o no, y en qué dirección, los fotogramas de la animación
        /// </summary>
        /// <returns></returns>
        public SpriteEffects GetEspejado()
        {
            SpriteEffects espejado = SpriteEffects.None;

            if (fotogramas != null)
            {
                if (fotogramas[numFotogramaActual] != null)
                    espejado = fotogramas[numFotogramaActual].GetEspejado();
            }

            return espejado;
        }

        /// <summary>
        /// Establce el punto de origen y el ángulo con que se va a rotar la animación en pantalla
        /// </summary>
        /// <param name="posicionOrigenRotacion"></param>
        /// <param name="anguloRotacion"></param>
        public void SetRotacion(Vector2 posicionOrigenRotacion, float anguloRotacion)
        {
            if (fotogramas != null)
            {
                for (int i = 0; i < fotogramas.Length; i++)
                {
                    if (fotogramas[i] != null)
                        fotogramas[i].SetRotacion(posicionOrigenRotacion, anguloRotacion);
                }
            }
        }


        /// <summary>
        /// Establece un color que se modula con todos los fotogramas de la animación
        /// </summary>
        /// <param name="modulacionColor"></param>
        public void SetModulacionColor(Color modulacionColor)
        {
            if (fotogramas != null)
            {
                for (int i = 0; i < fotogramas.Length; i++)
                {
                    if (fotogramas[i] != null)
                        fotogramas[i].SetModulacionColor(modulacionColor);
                }
            }
        }

        /// <summary>
        /// Obtiene el color que se modula con todos los fotogramas de la animación
        /// </summary>
        /// <returns></returns>
        public Color GetModulacionColor()
        {
            Color modulacionColor = Color.White;

            if (fotogramas != null)
            {
                if (fotogramas[numFotogramaActual] != null)
                    modulacionColor = fotogramas[numFotogramaActual].GetModulacionColor();
            }

            return modulacionColor;
        }
        

        public override void Draw(SpriteBatch spriteBatch, GameTime gameTime, Rectangle regionEnPantalla)
        {
            apareceEnEscena = false;

            // Sets the start time on the first Draw even while invisible, so the first frame's
            // time runs from the first call, not from creation.
            if(ultimoInstanteCambioImagen.Ticks==0)
            {
                
                ultimoInstanteCambioImagen = gameTime.TotalGameTime;
                
            }
            if (visible)
            {
                if (fotogramas != null)
                {
                    if (fotogramas[numFotogramaActual] != null)
                    {
                        // The current frame is drawn before the index advances, so every frame is
                        // shown at least once for at least one Draw call.
                        fotogramas[numFotogramaActual].Draw(spriteBatch, gameTime, regionEnPantalla);
                    }
                    // At most one frame is advanced per Draw. If a frame takes longer than
                    // tiempoPorFrame, the animation falls behind instead of skipping frames.
                    if (gameTime.TotalGameTime.CompareTo(ultimoInstanteCambioImagen.Add(tiempoPorFrame)) >= 0)
                    {
                        numFotogramaActual++;

                        // An empty array makes the index 0 >= 0 here. In cyclic mode it resets to
                        // 0, and the next access of fotogramas[0] throws.
                        if (numFotogramaActual >= fotogramas.Length)
                        {
                            if (animacionCiclica)
                                numFotogramaActual = 0;
                            else
                            {
                                // A one-shot animation stays on its last frame and keeps drawing
                                // it. It is marked finished only once that frame's time has run
                                // out.
                                numFotogramaActual = (fotogramas.Length - 1);
                                haTerminadoDeMostrarse = true;
                            }
                        }
                        // Restarting from the current time, instead of adding tiempoPorFrame, lets
                        // any lateness between frames add up over the run.
                        ultimoInstanteCambioImagen = gameTime.TotalGameTime;
                    }
                }

            }
        }
    }
}
