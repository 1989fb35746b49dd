/*
 * Runs the throw-strength meter for the spinning-top game. While Update runs, the level bounces
 * between 0 and 193, and GetFuerzaLanzarPeonza grades the level at the moment it is read against a
 * band centred on the bar. Reset sets the band height, the player's colour, the position and a
 * scale for every sprite, and must run before Update and Draw. Update redraws the fill
 * bottom-aligned and moves the arrow to its top. Draw layers background, band, fill, arrow and A
 * button.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using RenteRa.objetosDibujables;
using RenteRa;
using RenteRa.recursos;
using Nene_Minigames.Configuracion;

namespace Nene_Minigames.Minijuegos.Peonza
    {
    public class BarraFuerza : ObjetoDibujable
        {
        private const int MAX_NIVEL_FUERZA = 193;
        private Fotograma fotogramaBarraFuerzaNegra = null;
        private Fotograma fotogramaBarraFuerzaOk = null;
        private int altoBarraFuerzaOk = 0;
        private Fotograma fotogramaNivelFuerza = null;
        private Fotograma fotogramaFlechaNivel = null;
        private int nivelFuerzaActual = 0;
        /// <summary>
        /// Reset replaces this value and the interval below with 6 units per tick and a 5 ms wait.
        /// </summary>
        private int incrementoFuerza = 3;
        private int intervaloTiempoCambioFuerza = 100;
        private TimeSpan ultimoInstante = TimeSpan.Zero;
        private Fotograma fotogramaBotonA = null;



        /// <summary>
        /// Grades returned by GetFuerzaLanzarPeonza for a level below, inside or above the band.
        /// </summary>
        public enum FuerzaLanzarPeonza { POCA, EXACTA, DEMASIADA };

        public BarraFuerza(MotorGrafico2D motorGrafico2D)
            {
            this.fotogramaBarraFuerzaNegra = new Fotograma(
                motorGrafico2D.CargarTextura("texturas\\minijuegos\\peonza\\barra_fuerza"),
                new Rectangle(0, 0, 45, MAX_NIVEL_FUERZA));
            this.fotogramaBarraFuerzaOk = new Fotograma(
                motorGrafico2D.CargarTextura("texturas\\minijuegos\\peonza\\barra_fuerza"),
                Rectangle.Empty);
            this.fotogramaFlechaNivel = new Fotograma(
                motorGrafico2D.CargarTextura("texturas\\flechas_63"),
                Rectangle.Empty);
            this.fotogramaNivelFuerza = new Fotograma(
                motorGrafico2D.CargarTextura("texturas\\minijuegos\\peonza\\barra_fuerza"),
                Rectangle.Empty);
            // The A button comes from the 100-pixel button sheet, unlike the 75-pixel one used by
            // the air gauge.
            this.fotogramaBotonA = new Fotograma(
               motorGrafico2D.CargarTextura("texturas\\botones_100"),
               new Rectangle(0, 0, 100, 100));
            }

        public void Reset(int altoBarraFuerzaOk, InfoJugador.ColorJugador colorJugador, Vector2 posicion, float escala)
            {
            this.incrementoFuerza = 6;
            this.altoBarraFuerzaOk = altoBarraFuerzaOk;
            this.nivelFuerzaActual = 0;
            this.intervaloTiempoCambioFuerza = 5;
            this.fotogramaBarraFuerzaNegra.SetEscala(escala);
            this.fotogramaBarraFuerzaOk.SetEscala(escala);
            this.fotogramaNivelFuerza.SetEscala(escala);
            // The arrow is drawn at half the bar's scale.
            this.fotogramaFlechaNivel.SetEscala(escala / 2);
            this.fotogramaBotonA.SetEscala(escala);
            int numJugador = 0;
            // Maps the colour to a column index; a colour outside the four listed keeps index 0.
            switch (colorJugador)
                {
                case InfoJugador.ColorJugador.AZUL: numJugador = 0; break;
                case InfoJugador.ColorJugador.ROJO: numJugador = 1; break;
                case InfoJugador.ColorJugador.VERDE: numJugador = 2; break;
                case InfoJugador.ColorJugador.AMARILLO: numJugador = 3; break;
                }
            // The band is the middle altoBarraFuerzaOk pixels of the player's column, vertically
            // centred. A height of 61 takes source y 66 and is drawn 66 × escala px below the bar
            // top.
            this.fotogramaBarraFuerzaOk.SetRectanguloOrigenImagen(new Rectangle(
                90 + 45 * numJugador, (BarraFuerza.MAX_NIVEL_FUERZA - this.altoBarraFuerzaOk) / 2, 45, this.altoBarraFuerzaOk));
            this.fotogramaFlechaNivel.SetRectanguloOrigenImagen(new Rectangle(378, 63 * numJugador, 63, 63));
            this.fotogramaBarraFuerzaNegra.SetPosicion(posicion);
            this.fotogramaBarraFuerzaOk.SetPosicion(new Vector2(
                posicion.X, posicion.Y + (MAX_NIVEL_FUERZA - this.altoBarraFuerzaOk) * escala / 2));
            this.fotogramaBotonA.SetPosicion(new Vector2(
                posicion.X + 85 * escala, posicion.Y + 46 * escala));
            }

        public FuerzaLanzarPeonza GetFuerzaLanzarPeonza()
            {
            // Integer division makes the limits match the drawn band. A height of 61 gives limits
            // 66 and 127, so levels 66–127 inclusive are EXACTA, below 66 is POCA, and above 127
            // is DEMASIADA.
            int limiteMinimo = (MAX_NIVEL_FUERZA - this.altoBarraFuerzaOk) / 2;
            int limiteMaximo = (MAX_NIVEL_FUERZA + this.altoBarraFuerzaOk) / 2;
            FuerzaLanzarPeonza fuerzaLanzarPeonza = FuerzaLanzarPeonza.EXACTA;
            if (this.nivelFuerzaActual < limiteMinimo)
                fuerzaLanzarPeonza = FuerzaLanzarPeonza.POCA;
            if (this.nivelFuerzaActual > limiteMaximo)
                fuerzaLanzarPeonza = FuerzaLanzarPeonza.DEMASIADA;
            return (fuerzaLanzarPeonza);
            }

        public void Update(GameTime gameTime)
            {
            TimeSpan transcurrido = gameTime.TotalGameTime.Subtract(this.ultimoInstante);
            // Runs when the millisecond part of the time since the last tick exceeds the interval.
            if (transcurrido.Milliseconds > this.intervaloTiempoCambioFuerza)
                {
                this.nivelFuerzaActual += this.incrementoFuerza;
                // An overshoot at either end is clamped before drawing and the direction reversed.
                // For example, 190 plus 6 becomes 193, and the next tick gives 187.
                if (this.nivelFuerzaActual < 0)
                    {
                    this.nivelFuerzaActual = 0;
                    this.incrementoFuerza = -this.incrementoFuerza;
                    }
                if (this.nivelFuerzaActual > BarraFuerza.MAX_NIVEL_FUERZA)
                    {
                    this.nivelFuerzaActual = BarraFuerza.MAX_NIVEL_FUERZA;
                    this.incrementoFuerza = -this.incrementoFuerza;
                    }
                // The fill is bottom-aligned: the source keeps the bottom nivelFuerzaActual rows
                // of the x 45 column. The sprite is pushed down by the empty height times its
                // scale, and it has no position until the first tick.
                this.fotogramaNivelFuerza.SetRectanguloOrigenImagen(new Rectangle(45,
                    MAX_NIVEL_FUERZA - this.nivelFuerzaActual, 45, this.nivelFuerzaActual));
                Vector2 posicionBarra = this.fotogramaBarraFuerzaNegra.GetPosicion();
                posicionBarra.Y += (BarraFuerza.MAX_NIVEL_FUERZA - this.nivelFuerzaActual) * this.fotogramaNivelFuerza.GetEscala();
                this.fotogramaNivelFuerza.SetPosicion(posicionBarra);
                Vector2 posicionFlecha = new Vector2(
                    this.fotogramaBarraFuerzaNegra.GetPosicion().X + this.fotogramaBarraFuerzaNegra.GetAncho(),
                    posicionBarra.Y - this.fotogramaFlechaNivel.GetAlto() / 2);
                // The arrow's vertical centre follows the top of the fill.
                this.fotogramaFlechaNivel.SetPosicion(posicionFlecha);
                this.ultimoInstante = gameTime.TotalGameTime;
                }
            }

        public override void Draw(SpriteBatch spriteBatch, GameTime gameTime, Rectangle regionEnPantalla)
            {
            this.fotogramaBarraFuerzaNegra.Draw(spriteBatch, gameTime, regionEnPantalla);
            this.fotogramaBarraFuerzaOk.Draw(spriteBatch, gameTime, regionEnPantalla);
            this.fotogramaNivelFuerza.Draw(spriteBatch, gameTime, regionEnPantalla);
            this.fotogramaFlechaNivel.Draw(spriteBatch, gameTime, regionEnPantalla);
            this.fotogramaBotonA.Draw(spriteBatch, gameTime, regionEnPantalla);
            }

        }//class BarraFuerza

    }//namespace
