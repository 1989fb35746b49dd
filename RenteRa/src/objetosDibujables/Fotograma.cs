using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using RenteRa.recursos;
using RenteRa.objetosDibujables;

namespace RenteRa.objetosDibujables
{
    /// <summary>
    /// Draws one source rectangle of a texture, with scale, mirroring, rotation and tint. The size
    /// on screen is the size of the source rectangle multiplied by escala.
    /// </summary>
    public class Fotograma : ObjetoDibujable
    {
        protected MiTextura2D miTextura = null;
        protected Rectangle rectanguloOrigenImagen = Rectangle.Empty;           //<-- Parte de la textura que se copiará a la pantalla al dibujarla

        protected Vector2 posicion = Vector2.Zero;                              //<-- Posición destino de pantalla en la que se dibujará la textura
        protected float escala = 1.0f;                                          //<-- Escala con la que se dibujará la textura (puede duplicarse su tamaño, etc)
        protected SpriteEffects espejado = SpriteEffects.None;      //<-- Permite dibujar espejada la textura

        protected Color modulacionColor = Color.White;                          //<-- Modula el color con el que sse dibujará la textura en pantalla

        protected Boolean apareceEnEscena = false;

        /// <summary>
        /// This origin is measured in source-texture pixels, not destination pixels, because the
        /// overload that takes a destination rectangle uses it that way.
        /// </summary>
        protected Vector2 posicionOrigenRotacion = Vector2.Zero;                //<-- Si queremos rotar el dibujado de la textura, estableceremos aquí las coordenadas XY que queremos que tomen como origen para que la imagen rote sobre él
        protected float anguloRotacion = 0.0f;                                  //<-- Ángulo de rotación de la imagen a dibujar

        


        public Fotograma(MiTextura2D textura, Rectangle rectanguloOrigenImagen)
        {
            miTextura = textura;
            this.rectanguloOrigenImagen = rectanguloOrigenImagen;
        }


        public void SetPosicion(Vector2 posicion)
        {
            this.posicion = posicion;
        }

        /// <summary>
        /// Obtiene la posición en XY del frame en pantalla
        /// </summary>
        /// <returns></returns>
        public Vector2 GetPosicion()
        {
            return posicion;
        }

        /// <summary>
        /// Obtiene la posición en X del frame en pantalla
        /// </summary>
        /// <returns></returns>
        public float GetX()
        {
            return posicion.X;
        }

        /// <summary>
        /// Obtiene la posición en Y del frame en pantalla
        /// </summary>
        /// <returns></returns>
        public float GetY()
        {
            return posicion.Y;
        }

        /// <summary>
        /// Establece la parte de la textura que se!adara en pantalla (es decir, que región de la textura será elque aparezca en pantalla)
        /// </summary>
        /// <param name="rectanguloOrigenImagen"></param>
        public void SetRectanguloOrigenImagen(Rectangle rectanguloOrigenImagen)
        {
            this.rectanguloOrigenImagen = rectanguloOrigenImagen;
        }

        /// <summary>
        /// Obtiene la parte de la textura que se!adara en pantalla (es decir, que región de la textura será elque aparezca en pantalla)
        /// </summary>
        /// <returns></returns>
        public Rectangle GetRectanguloOrigenImagen()
        {
            return rectanguloOrigenImagen;
        }

        public void SetTextura(MiTextura2D textura2D)
        {
            miTextura = textura2D;
        }

        /// <summary>
        /// Obtiene la ruta en el content de MonoGame de la textura del frame
        /// </summary>
        /// <returns></returns>
        public String GetPathTextura()
        {
            if (miTextura == null)
                return "";
            return miTextura.GetPathTextura();
        }

        /// <summary>
        /// Obtiene ele ancho que tiene en pantalla el frame
        /// </summary>
        /// <returns></returns>
        public int GetAncho()
        {
            // Truncates toward zero; for example, width 33 at scale 1.5 gives 49.5, which becomes
            // 49.
            return (int)((rectanguloOrigenImagen.Width) * escala);
        }

        /// <summary>
        /// Obtiene el ancho real (sin tener en cuenta la escala) de la textura del frame
        /// </summary>
        /// <returns></returns>
        public int GetAnchoReal()
        {
            return rectanguloOrigenImagen.Width;
        }

        /// <summary>
        /// Obtiene el alto que tiene en pantalla el frame
        /// </summary>
        /// <returns></returns>
        public int GetAlto()
        {
            return (int)((rectanguloOrigenImagen.Height) * escala);
        }

        /// <summary>
        /// Obtiene el alto real (sin tener en cuenta la escala) de la textura del frame
        /// </summary>
        /// <returns></returns>
        public int GetAltoReal()
        {
            return rectanguloOrigenImagen.Height;
        }

        /// <summary>
        /// Establece la escala (multiplicador) con la que se dibujará en pantalla el frame
        /// </summary>
        /// <param name="escala"></param>
        public void SetEscala(float escala)
        {
            this.escala = escala;
        }

        /// <summary>
        /// Obtiene la escala con la que se dibuja el frame en pantalla
        /// </summary>
        /// <returns></returns>
        public float GetEscala()
        {
            return escala;
        }

        /// <summary>
        /// Establece si el frame se dibujará normal, o espejado horizontal o verticalmente
        /// </summary>
        /// <param name="espejado"></param>
        public virtual void SetEspejado(SpriteEffects espejado)
        {
            this.espejado = espejado;
        }

        /// <summary>
        /// Obtiene si el frame se dibujará normal, o espejado horizontal o verticalmente
        /// </summary>
        /// <returns></returns>
        public SpriteEffects GetEspejado()
        {
            return espejado;
        }

        /// <summary>
        /// Establece el origen relativo y el ángulo de rotación del frame al ser dibujado en pantalla
        /// </summary>
        /// <param name="posicionOrigenRotacion"></param>
        /// <param name="anguloRotacion"></param>
        public void SetRotacion(Vector2 posicionOrigenRotacion, float anguloRotacion)
        {
            this.posicionOrigenRotacion = posicionOrigenRotacion;
            this.anguloRotacion = anguloRotacion;
        }

        /// <summary>
        /// Obtiene el ángulo de rotación del frame al ser dibujado en pantalla
        /// </summary>
        /// <returns></returns>
        public float GetAnguloRotacion()
        {
            return anguloRotacion;
        }

        /// <summary>
        /// Establece el color con que se dibujará en pantalla el frame
        /// </summary>
        /// <param name="modulacionColor"></param>
        public void SetModulacionColor(Color modulacionColor)
        {
            this.modulacionColor = modulacionColor;
        }

        /// <summary>
        /// Obtiene el color con que se dibujará en pantalla el frame
        /// </summary>
        /// <returns></returns>
        public Color GetModulacionColor()
        {
            return modulacionColor;
        }
        

        /// <summary>
        /// Skipped without error when the texture is missing or failed to load. regionEnPantalla is
        /// not used for clipping.
        /// </summary>
        public override void Draw(SpriteBatch spriteBatch, GameTime gameTime, Rectangle regionEnPantalla)
        {
            apareceEnEscena = false;

            if (visible)
            {
                if (miTextura != null)
                {
                    if (miTextura.GetTextura() != null)
                    {
                        Rectangle rectanguloOrigen = new Rectangle(rectanguloOrigenImagen.X, rectanguloOrigenImagen.Y,
                                    rectanguloOrigenImagen.Width, rectanguloOrigenImagen.Height);


                        // The position is truncated to whole pixels and the size is scaled here,
                        // so rotation and mirroring apply to this rectangle. With an empty source
                        // rectangle the destination is 0x0, and nothing visible is drawn.
                        Rectangle rectanguloDestino = new Rectangle((int)(posicion.X),
                                                (int)(posicion.Y),
                                                (int)(rectanguloOrigenImagen.Width * escala),
                                                (int)(rectanguloOrigenImagen.Height * escala));

                       

                        try
                        {
                            // The final argument is the layer depth. It has no effect with the
                            // default Begin used by MotorGrafico2D, which draws in call order.
                            spriteBatch.Draw(miTextura.GetTextura(), rectanguloDestino, rectanguloOrigen, modulacionColor,
                                        anguloRotacion, posicionOrigenRotacion, espejado, 1.0f);
                        }
                        catch (Exception e)
                        {
                            String detallesError = e.ToString();
                        }
                    }
                }

            }
        }
    }
}
