/*
 * Base drawable for the map's secondary characters. The constructor cuts a still frame and a
 * ping-pong walk cycle out of one character sheet, with the sheet row, frame size and frame count
 * chosen by character type. Reset hides the character and places both frames at one position and
 * scale. Draw shows the still frame in QUIETO, the walk cycle in ANDANDO and nothing of the body
 * in other states, plus the medal while visible. Subclasses reuse the protected frames and
 * override SetEstado and Draw.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using RenteRa;
using RenteRa.objetosDibujables;
using RenteRa.recursos;
using System;

namespace Nene_Minigames.Mapa
{
    public class PersonajeSecundario : ObjetoDibujable
    {
        public enum TipoPersonaje
        { NENE, NINI, CHUCHO, ABUELO, TENDERO, PUPAS, NINA, CATALEJOS, RISAS };
        /// <summary>
        /// Only QUIETO and ANDANDO draw a body here; PIERDE_VIDA and FIN show just the medal unless
        /// a subclass draws more.
        /// </summary>
        public enum Estado { QUIETO, ANDANDO, PIERDE_VIDA, FIN };
        /// <summary>
        /// NULL leaves the medal's source rectangle empty.
        /// </summary>
        public enum TipoMedalla { NULL, ORO, PLATA, BRONCE };

        protected Estado estado = Estado.QUIETO;
        protected Fotograma fotogramaQuieto = null;
        protected Animacion animacionCaminar = null;
        protected Fotograma fotogramaMedalla = null;

        public PersonajeSecundario(MotorGrafico2D motorGrafico2D, TipoPersonaje tipoPersonaje)
        {
            Point origenTexturaPersonaje = Point.Zero;
            string textura = "texturas\\mapa\\personajes";
            // Defaults used by NENE, PUPAS, NINA, CATALEJOS and RISAS: 59x116 frames and five walk
            // frames; the other types override them below.
            int anchuraFotograma = 59; int alturaFotograma = 116;
            int numFotogramas = 5;
            switch (tipoPersonaje)
            {
                case TipoPersonaje.NENE:
                    origenTexturaPersonaje = new Point(0, 536);
                    break;
                case TipoPersonaje.NINI:
                    origenTexturaPersonaje = new Point(0, 280);
                    anchuraFotograma = 72; alturaFotograma = 116;
                    break;
                case TipoPersonaje.PUPAS:
                    origenTexturaPersonaje = new Point(0, 848);
                    break;
                case TipoPersonaje.NINA:
                    origenTexturaPersonaje = new Point(0, 964);
                    break;
                case TipoPersonaje.CATALEJOS:
                    origenTexturaPersonaje = new Point(0, 1080);
                    break;
                case TipoPersonaje.RISAS:
                    origenTexturaPersonaje = new Point(0, 1196);
                    break;
                case TipoPersonaje.ABUELO:
                    origenTexturaPersonaje = new Point(0, 140);
                    anchuraFotograma = 71; alturaFotograma = 140;
                    break;
                case TipoPersonaje.TENDERO:
                    origenTexturaPersonaje = new Point(0, 396);
                    anchuraFotograma = 71; alturaFotograma = 140;
                    break;
                case TipoPersonaje.CHUCHO:
                    origenTexturaPersonaje = new Point(0, 785);
                    anchuraFotograma = 60; alturaFotograma = 63;
                    numFotogramas = 4;
                    break;
            }

            MiTextura2D texturaPersonajes = motorGrafico2D.CargarTextura(textura);
            // The still frame sits at the row origin, and walk frame i starts one frame width
            // further right; for 59-wide frames the walk frames are at x = 59, 118, 177, 236 and
            // 295.
            fotogramaQuieto = new Fotograma(texturaPersonajes,
                new Rectangle(origenTexturaPersonaje.X,
                    origenTexturaPersonaje.Y, anchuraFotograma, alturaFotograma));
            // 2n − 2 slots hold the cycle forward and back without repeating its ends. With n = 5,
            // the second loop fills slots 5, 6 and 7 with frames 3, 2 and 1, giving
            // 0,1,2,3,4,3,2,1; CHUCHO's n = 4 gives 0,1,2,3,2,1.
            Fotograma[] fotogramas = new Fotograma[numFotogramas + numFotogramas - 2];
            for (int i = 0; i < numFotogramas; i++)
                fotogramas[i] = new Fotograma(texturaPersonajes,
                    new Rectangle(origenTexturaPersonaje.X + anchuraFotograma + anchuraFotograma * i,
                        origenTexturaPersonaje.Y, anchuraFotograma, alturaFotograma));
            for (int i = numFotogramas; i < fotogramas.Length; i++)
                fotogramas[i] = fotogramas[fotogramas.Length - i];

            animacionCaminar = new Animacion(fotogramas, true, new TimeSpan(0, 0, 0, 0, 70));
            Random random = new Random();
            // Starting at a random frame of the full cycle means characters built together need
            // not walk in step.
            animacionCaminar.SetNumFotogramaActual(random.Next(0, fotogramas.Length));
            // The medal has no source region until SetMedalla gives it one.
            fotogramaMedalla = new Fotograma(texturaPersonajes, Rectangle.Empty);
        }

        public void Reset(Vector2 posicion, float escala)
        {
            // The character stays hidden after Reset; the medal keeps its previous region and
            // position.
            visible = false;

            estado = Estado.QUIETO;
            fotogramaQuieto.SetPosicion(posicion);
            animacionCaminar.SetPosicion(posicion);

            fotogramaQuieto.SetEscala(escala);
            animacionCaminar.SetEscala(escala);
        }

        public virtual void SetEstado(Estado estado)
        {
            this.estado = estado;
        }

        public void SetMedalla(TipoMedalla tipoMedalla, Vector2 posicion)
        {
            Rectangle origenImagen = Rectangle.Empty;
            switch (tipoMedalla)
            {
                case TipoMedalla.ORO:
                    // Medals are stacked 23 pixels apart in one 17x23 column at x = 267: gold at y
                    // = 652, silver at 675 and bronze at 698.
                    origenImagen = new Rectangle(267, 652, 17, 23);
                    break;
                case TipoMedalla.PLATA:
                    origenImagen = new Rectangle(267, 675, 17, 23);
                    break;
                case TipoMedalla.BRONCE:
                    origenImagen = new Rectangle(267, 698, 17, 23);
                    break;
            }
            fotogramaMedalla.SetRectanguloOrigenImagen(origenImagen);
            // posicion is an offset from the still frame's current position, so this call places
            // the medal correctly only after Reset. With the still frame at (100, 200) and an
            // offset of (40, −10), the medal lands at (140, 190).
            fotogramaMedalla.SetPosicion(new Vector2(fotogramaQuieto.GetPosicion().X + posicion.X, fotogramaQuieto.GetPosicion().Y + posicion.Y));
        }

        public override void Draw(SpriteBatch spriteBatch, GameTime gameTime, Rectangle regionEnPantalla)
        {
            if (visible)
            {
                switch (estado)
                {
                    case Estado.QUIETO:
                        ((ObjetoDibujable)fotogramaQuieto).Draw(spriteBatch, gameTime, regionEnPantalla);
                        break;
                    case Estado.ANDANDO:
                        ((ObjetoDibujable)animacionCaminar).Draw(spriteBatch, gameTime, regionEnPantalla);
                        break;
                }

                ((ObjetoDibujable)fotogramaMedalla).Draw(spriteBatch, gameTime, regionEnPantalla);
            }
        }
    }
}
