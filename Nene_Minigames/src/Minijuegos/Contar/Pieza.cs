/*
 * Draws one coloured shape for the counting game, picked at random from a 4×4 grid of 75-pixel
 * cells, with an optional number centred on it. Reset re-rolls shape and colour and stops every
 * effect. ActivarCambiosEscala and ActivarDesplazamiento then switch on a pulsing scale and a
 * bouncing drift. These effects are stepped inside Draw itself, at most once per tick, so the
 * piece only changes while it is being drawn. EsIgual compares two pieces by shape and colour
 * alone.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

using RenteRa.objetosDibujables;
using RenteRa;
using RenteRa.recursos;
using Nene_Minigames.Configuracion;

namespace Nene_Minigames.Minijuegos.Contar
    {
    public class Pieza : ObjetoDibujable
        {
        private const int NUM_MAX_FORMAS = 4;
        private const int NUM_MAX_COLORES = 4;
        private int formaPieza = 0;
        private int colorPieza = 0;
        private Vector2 posicionOriginal = Vector2.Zero;
        private Fotograma fotogramaPieza = null;
        private Texto textoNumero = null;
        private bool hayQueCambiarEscala = false;
        private float deltaEscala = 0.05f;
        private TimeSpan ultimoInstante = TimeSpan.Zero;
        private bool hayQueDesplazar = false;
        private Vector2 velocidad = Vector2.Zero;
        private Rectangle zonaDeMovimiento = Rectangle.Empty;
        /// <summary>
        /// One generator shared by all pieces for shape, colour, scale step and speed.
        /// </summary>
        private static Random random = new Random();

        public Pieza(MotorGrafico2D motorGrafico2D)
            {
            this.visible = false;
            this.fotogramaPieza = new Fotograma(
                motorGrafico2D.CargarTextura("texturas\\minijuegos\\contar\\piezas"), Rectangle.Empty);
            this.textoNumero = new Texto(motorGrafico2D.CargarFuente("fuentes\\fuente_30"),
                 "", Color.White);
            }

        public void Reset(Vector2 posicion)
            {
            this.visible = false;
            this.posicionOriginal = posicion;
            // The upper bound of Next is exclusive, so form and colour are each 0–3. Colour picks
            // the column and form picks the row, so colour 2 with form 1 gives the cell at (150,
            // 75).
            this.formaPieza = random.Next(0, Pieza.NUM_MAX_FORMAS);
            this.colorPieza = random.Next(0, Pieza.NUM_MAX_COLORES);
            this.fotogramaPieza.SetRectanguloOrigenImagen(new Rectangle(colorPieza * 75, 
                formaPieza * 75, 75, 75));
            this.fotogramaPieza.SetModulacionColor(Color.White);
            this.fotogramaPieza.SetEscala(1f);
            this.fotogramaPieza.SetPosicion(posicion);
            this.textoNumero.SetVisible(false);
            this.hayQueCambiarEscala = false;
            // A zero step keeps the scale at 1 until ActivarCambiosEscala is called.
            this.deltaEscala = 0f;
            this.hayQueDesplazar = false;
            this.velocidad = Vector2.Zero;
            this.visible = true;
            }

        public bool EsIgual(Pieza pieza)
            {
            // Position, scale and number are ignored, and a null argument throws on the field
            // access.
            if ((this.colorPieza == pieza.colorPieza) && (this.formaPieza == pieza.formaPieza))
                return true;
            return false;
            }

        public void ActivarCambiosEscala()
            {
            this.fotogramaPieza.SetEscala(0.5f);
            int signo = 1;
            // The sign is negative when the 0–9 roll is odd, and the step is 0.01 to 0.05. For
            // example, rolls 3 and 7 give −0.03.
            if (random.Next(0, 10) % 2 != 0) signo = -1;
            this.deltaEscala = 0.01f * random.Next(1, 6) * signo;
            this.hayQueCambiarEscala = true;
            }

        public void ActivarDesplazamiento(Rectangle zonaDeMovimiento)
            {
            // Rectangle is a value type, so the caller's zone is untouched. Shrinking the zone by
            // the frame's width and height keeps the top-left corner where the whole frame still
            // fits.
            zonaDeMovimiento.Width -= this.fotogramaPieza.GetAncho();
            zonaDeMovimiento.Height -= this.fotogramaPieza.GetAlto();
            this.zonaDeMovimiento = zonaDeMovimiento;
            // Each speed component is −7 to 6 pixels per tick and can be 0, which leaves that axis
            // still.
            this.velocidad = new Vector2(random.Next(-7,7), random.Next(-7, 7));
            this.hayQueDesplazar = true;
            }

        public void SetModulacionColor(Color modulacionColor){
            this.fotogramaPieza.SetModulacionColor(modulacionColor);
        }

        public void SetTexto(int numero)
            {
            this.textoNumero.SetTexto(numero.ToString());
            this.textoNumero.SetColor(Color.White);
            this.textoNumero.SetVisible(true);
            }

        public override void Draw(SpriteBatch spriteBatch, GameTime gameTime, Rectangle regionEnPantalla)
            {
            if (this.visible)
                {
                TimeSpan transcurrido = gameTime.TotalGameTime.Subtract(this.ultimoInstante);
                // Effects advance only when the millisecond part of the time since the last tick
                // exceeds 60.
                if (transcurrido.Milliseconds > 60)
                    {
                    if (this.hayQueCambiarEscala)
                        {
                        float escala = this.fotogramaPieza.GetEscala();
                        // The bounds are checked before the step is added, so the scale can pass a
                        // bound by one step before turning. At 0.98 with a step of 0.05 it is set
                        // to 1.03, and on the next tick it is clamped to 1 and set to 0.95.
                        if (escala < 0.2f)
                            {
                            escala = 0.2f;
                            this.deltaEscala = -this.deltaEscala;
                            }
                        if (escala > 1)
                            {
                            escala = 1;
                            this.deltaEscala = -this.deltaEscala;
                            }
                        this.fotogramaPieza.SetEscala(escala + this.deltaEscala);
                        }
                    if (this.hayQueDesplazar)
                        {
                        Vector2 posicion = this.fotogramaPieza.GetPosicion();
                        // The same clamp-and-reflect rule works per axis. A coordinate outside the
                        // zone is pulled to the edge and that speed component is reversed before
                        // the move is added.
                        if (posicion.X < this.zonaDeMovimiento.Left)
                            {
                            posicion.X = this.zonaDeMovimiento.Left;
                            this.velocidad.X = -this.velocidad.X;
                            }
                        if (posicion.X > this.zonaDeMovimiento.Right)
                            {
                            posicion.X = this.zonaDeMovimiento.Right;
                            this.velocidad.X = -this.velocidad.X;
                            }
                        if (posicion.Y < this.zonaDeMovimiento.Top)
                            {
                            posicion.Y = this.zonaDeMovimiento.Top;
                            this.velocidad.Y = -this.velocidad.Y;
                            }
                        if (posicion.Y > this.zonaDeMovimiento.Bottom)
                            {
                            posicion.Y = this.zonaDeMovimiento.Bottom;
                            this.velocidad.Y = -this.velocidad.Y;
                            }
                        this.fotogramaPieza.SetPosicion(posicion + this.velocidad);
                        }
                    this.ultimoInstante = gameTime.TotalGameTime;
                    }
                this.fotogramaPieza.Draw(spriteBatch, gameTime, regionEnPantalla);
                if (this.textoNumero.GetVisible())
                    {
                    // The number is centred on the piece's current size and lowered 7 px. It is
                    // recomputed every draw because the piece may be moving or scaling.
                    this.textoNumero.SetPosicion(new Vector2(
                        this.fotogramaPieza.GetX() + (this.fotogramaPieza.GetAncho() - this.textoNumero.GetAncho()) / 2,
                        this.fotogramaPieza.GetY() + 7 + (this.fotogramaPieza.GetAlto() - this.textoNumero.GetAlto()) / 2
                        ));
                    this.textoNumero.Draw(spriteBatch, gameTime, regionEnPantalla);
                    }
                }
            }

        }//class Pieza
    }//namespace
