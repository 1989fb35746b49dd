/*
 * Shows an air gauge for the balloon game: a bar 193 pixels tall whose fill leaks down each tick,
 * rises by a fixed amount per LlenarBarraAire call and is drained in chunks by VaciarBarraAire.
 * Reset must run first, because it sets the minimum-air threshold, the tick interval and the
 * sprite positions. Update runs two timers: one pulses the X button, and the other applies the
 * leak, redraws the fill, moves the level arrow and switches the A button's look. Draw layers
 * background, minimum marker, fill, arrow and buttons in that order.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

using RenteRa.objetosDibujables;
using RenteRa;
using RenteRa.recursos;
using Nene_Minigames.Configuracion;

namespace Nene_Minigames.Minijuegos.HincharGlobo
    {
    public class BarraAire : ObjetoDibujable
        {
        /// <summary>
        /// Bar height in pixels and the ceiling of nivelAireActual, which stays within 0–193.
        /// </summary>
        private const int MAX_NIVEL_FUERZA = 193;
        private Fotograma fotogramaBarraAireNegra = null;
        private Fotograma fotogramaMinimoAire = null;
        private Fotograma fotogramaNivelAire = null;
        private Fotograma fotogramaFlechaNivel = null;
        private int nivelAireActual = 0;
        /// <summary>
        /// Added on each leak tick; at −1 the gauge drains one unit per tick when left alone.
        /// </summary>
        private int incrementoAireTiempo = -1;

        /// <summary>
        /// Reset replaces this value and incrementoAirePulsarA with 80 ms and 20 units.
        /// </summary>
        private int intervaloDecrementoNivelAire = 250;

        /// <summary>
        /// Set by Reset; it decides the A button's look and the chunk size removed by
        /// VaciarBarraAire.
        /// </summary>
        private int nivelMinimoAire = 50;
        private int incrementoAirePulsarA = 15;

        private Fotograma fotogramaBotonA = null;
        private Fotograma fotogramaBotonX = null;


        private TimeSpan ultimoInstante = TimeSpan.Zero;
        private TimeSpan ultimoInstanteBotonX = TimeSpan.Zero;

        public BarraAire(MotorGrafico2D motorGrafico2D)
            {
            // All bar layers come from one sheet: the black background at x 0, the fill at x 45,
            // and per-colour marker columns from x 90.
            this.fotogramaBarraAireNegra = new Fotograma(
                motorGrafico2D.CargarTextura("texturas\\minijuegos\\peonza\\barra_fuerza"),
                new Rectangle(0, 0, 45, MAX_NIVEL_FUERZA));
            this.fotogramaFlechaNivel = new Fotograma(
                motorGrafico2D.CargarTextura("texturas\\flechas_63"),
                Rectangle.Empty);
            this.fotogramaNivelAire = new Fotograma(
                motorGrafico2D.CargarTextura("texturas\\minijuegos\\peonza\\barra_fuerza"),
                Rectangle.Empty);
            this.fotogramaMinimoAire = new Fotograma(
                motorGrafico2D.CargarTextura("texturas\\minijuegos\\peonza\\barra_fuerza"),
                Rectangle.Empty);
            this.fotogramaBotonA = new Fotograma(
               motorGrafico2D.CargarTextura("texturas\\botones_75"),
               new Rectangle(0, 75, 75, 75));
            this.fotogramaBotonX = new Fotograma(
               motorGrafico2D.CargarTextura("texturas\\botones_75"),
               new Rectangle(150, 0, 75, 75));
            }

        public void Reset(int altoBarraFuerzaOk, InfoJugador infoJugador, Vector2 posicion)
            {
            this.nivelAireActual = 0;
            this.incrementoAireTiempo = -1;

            this.intervaloDecrementoNivelAire = 80;

            this.nivelMinimoAire = altoBarraFuerzaOk;
            this.incrementoAirePulsarA = 20;

            // The marker is the bottom nivelMinimoAire pixels of the player's colour column, drawn
            // bottom-aligned. With a minimum of 50, the source starts at y 143 and is drawn 143 px
            // below the bar top.
            this.fotogramaMinimoAire.SetPosicion(new Vector2(posicion.X, posicion.Y + (BarraAire.MAX_NIVEL_FUERZA - this.nivelMinimoAire)));
            this.fotogramaMinimoAire.SetRectanguloOrigenImagen(new Rectangle(
                90 + 45 * InfoJugador.ColorJugadorToInt(infoJugador.GetColor()), (BarraAire.MAX_NIVEL_FUERZA - this.nivelMinimoAire), 45, this.nivelMinimoAire));

            this.fotogramaBarraAireNegra.SetPosicion(posicion);
            this.fotogramaBotonA.SetPosicion(new Vector2(posicion.X + 85, posicion.Y + 96));
            this.fotogramaBotonX.SetPosicion(new Vector2(posicion.X + 85, posicion.Y + 6));

            this.fotogramaFlechaNivel.SetEscala(0.5f);
            int numJugador = InfoJugador.ColorJugadorToInt(infoJugador.GetColor());
            // The arrow cell is in column x 378, one 63-pixel row per player colour, drawn at half
            // size.
            this.fotogramaFlechaNivel.SetRectanguloOrigenImagen(new Rectangle(378, 63 * numJugador, 63, 63));
            Vector2 posicionFlecha = new Vector2(
                this.fotogramaBarraAireNegra.GetPosicion().X + this.fotogramaBarraAireNegra.GetAncho(),
                    posicion.Y + 177);
            this.fotogramaFlechaNivel.SetPosicion(posicionFlecha);
            }

        public void LlenarBarraAire()
            {
            // Each call adds the press amount, capped at 193, so from 180 the level reaches 193.
            this.nivelAireActual += this.incrementoAirePulsarA;
            this.nivelAireActual = Math.Min(this.nivelAireActual, BarraAire.MAX_NIVEL_FUERZA);
            }

        public bool VaciarBarraAire()
            {
            // Above the threshold, one threshold-sized chunk is removed and true is returned;
            // otherwise the gauge empties and false is returned. With a minimum of 50, level 120
            // goes to 70 and then 20 (both true), then to 0 (false).
            if (this.nivelAireActual > nivelMinimoAire)
                {
                this.nivelAireActual -= this.nivelMinimoAire;
                this.nivelAireActual = Math.Max(this.nivelAireActual, 0);
                return (true);//No ha llegado a 0;
                }
            else
                {
                this.nivelAireActual = 0;
                return (false);
                }
            }

        public void Update(GameTime gameTime)
            {
            //Botón X
            TimeSpan transcurridoBotonX = gameTime.TotalGameTime.Subtract(this.ultimoInstanteBotonX);
            // Pulses the X button, waiting for a millisecond part over 250 while the button is
            // visible and over 50 while it is hidden.
            if ((transcurridoBotonX.Milliseconds > 250) && (this.fotogramaBotonX.GetVisible() == true) ||
                (transcurridoBotonX.Milliseconds > 50) && (this.fotogramaBotonX.GetVisible() == false))
                {
                Vector2 posicionBarra = this.fotogramaBarraAireNegra.GetPosicion();
                float escala = this.fotogramaBotonX.GetEscala();
                // Each pulse alternates between scale 1 at offset (85, 6) and 0.75 at (97, 18),
                // shifting the small button 12 px right and down.
                if (escala >= 1)
                    {
                    this.fotogramaBotonX.SetEscala(0.75f);
                    this.fotogramaBotonX.SetPosicion(new Vector2(posicionBarra.X + 97, posicionBarra.Y + 18));
                    }
                else
                    {
                    this.fotogramaBotonX.SetEscala(1f);
                    this.fotogramaBotonX.SetPosicion(new Vector2(posicionBarra.X + 85, posicionBarra.Y + 6));
                    }
                this.ultimoInstanteBotonX = gameTime.TotalGameTime;
                }

            //BateriaAire y Botón A
            TimeSpan transcurrido = gameTime.TotalGameTime.Subtract(this.ultimoInstante);
            if (transcurrido.Milliseconds > this.intervaloDecrementoNivelAire)
                {
                this.nivelAireActual += this.incrementoAireTiempo;
                this.nivelAireActual = Math.Max(this.nivelAireActual, 0);
                this.nivelAireActual = Math.Min(this.nivelAireActual, BarraAire.MAX_NIVEL_FUERZA);
                // The fill is the bottom nivelAireActual pixels of the x 45 column, bottom-aligned
                // like the marker. Level 100 takes source y 93 and is drawn 93 px (times the
                // fill's scale) below the bar top.
                this.fotogramaNivelAire.SetRectanguloOrigenImagen(new Rectangle(45,
                    MAX_NIVEL_FUERZA - this.nivelAireActual, 45, this.nivelAireActual));
                Vector2 posicionBarra = this.fotogramaBarraAireNegra.GetPosicion();
                posicionBarra.Y += (BarraAire.MAX_NIVEL_FUERZA - this.nivelAireActual) * this.fotogramaNivelAire.GetEscala();
                this.fotogramaNivelAire.SetPosicion(posicionBarra);
                Vector2 posicionFlecha = new Vector2(
                    this.fotogramaBarraAireNegra.GetPosicion().X + this.fotogramaBarraAireNegra.GetAncho(),
                    posicionBarra.Y - this.fotogramaFlechaNivel.GetAlto() / 2);
                this.fotogramaFlechaNivel.SetPosicion(posicionFlecha);

                // Above the threshold, the A button uses the cell at (0, 0); at or below it, the
                // button uses (0, 75), the cell set in the constructor.
                if (this.nivelAireActual > this.nivelMinimoAire)
                    this.fotogramaBotonA.SetRectanguloOrigenImagen(new Rectangle(0, 0, 75, 75));
                else
                    this.fotogramaBotonA.SetRectanguloOrigenImagen(new Rectangle(0, 75, 75, 75));
                this.ultimoInstante = gameTime.TotalGameTime;
                }
            }

        public override void Draw(SpriteBatch spriteBatch, GameTime gameTime, Rectangle regionEnPantalla)
            {
            this.fotogramaBarraAireNegra.Draw(spriteBatch, gameTime, regionEnPantalla);
            this.fotogramaMinimoAire.Draw(spriteBatch, gameTime, regionEnPantalla);
            // Drawn after the marker, so the fill covers it where they overlap.
            this.fotogramaNivelAire.Draw(spriteBatch, gameTime, regionEnPantalla);
            this.fotogramaFlechaNivel.Draw(spriteBatch, gameTime, regionEnPantalla);
            this.fotogramaBotonA.Draw(spriteBatch, gameTime, regionEnPantalla);
            this.fotogramaBotonX.Draw(spriteBatch, gameTime, regionEnPantalla);
            }

        }//class BarraAire

    }//namespace
