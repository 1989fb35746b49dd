/*
 * Counts down a set number of milliseconds against game time and draws it as an animated clock
 * icon with a text readout beside it. Reset places and styles the icon and text, and Start loads
 * the duration. Update is called every frame: it measures elapsed time from a start instant that
 * it records itself, and it rewrites the text until the count ends.
 * ReanudarCuentaDesdeInstanteActual moves that start instant so a paused count resumes where it
 * stopped. GetTextoCronometro returns the last text written, and the text turns red in the final
 * ten seconds.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

using RenteRa;
using RenteRa.objetosDibujables;
using RenteRa.recursos;

namespace Nene_Minigames.Minijuegos
{
    public class Cronometro:ObjetoDibujable
    {
        private MotorGrafico2D motorGrafico2D = null;
        private bool mostrarMilisegundos = false;
        /// <summary>
        /// Length of the count in milliseconds; Start overwrites it.
        /// </summary>
        private double duracionMilisegundosCuenta = 600;
        /// <summary>
        /// Milliseconds left after the last Update, clamped to 0 once the count ends.
        /// </summary>
        private double tiempoRestanteJuego = 0;
        private double tiempoTranscurrido = 0;
        /// <summary>
        /// TimeSpan.Zero means no start instant has been taken yet, so the next Update records the
        /// current game time here instead of counting.
        /// </summary>
        private TimeSpan instanteInicioJuego = new TimeSpan(0);
        private bool haFinalizadoLaCuenta = false;
        private Animacion animacionRelojTiempo = null;
        private Texto textoTiempo = null;

        public Cronometro(MotorGrafico2D motorGrafico2D, bool mostrarMilisegundos)
        {
            this.motorGrafico2D = motorGrafico2D;
            this.mostrarMilisegundos = mostrarMilisegundos;

            // Animación del reloj
            Fotograma[] fotogramas = new Fotograma[8];
            for (int i = 0; i < fotogramas.Length; i++)
            {
                // Each frame is a 54x50 cut from one horizontal strip, so frame i starts at x = 54
                // * i (frame 3 starts at x = 162).
                fotogramas[i] = new Fotograma(motorGrafico2D.CargarTextura("texturas\\Minijuegos\\mini_reloj"), new Rectangle(54 * i, 0, 54, 50));
            }
            animacionRelojTiempo = new Animacion(fotogramas, true, new TimeSpan(0, 0, 0, 0, 500));
            textoTiempo = new Texto(motorGrafico2D.CargarFuente("fuentes\\fuente_40"), "0", Color.White);
        }
        public void Reset(Vector2 posicion, float escala, Color colorTexto)
        {
            animacionRelojTiempo.SetEscala(escala);
            MiFuente miFuente = null;
            int distSombra = 0;

            // Scales of 1 or more use the full font, a 10 px lift and a 3 px shadow; smaller
            // scales use the mini font, a 2 px lift and a 1 px shadow. The text always sits 55 *
            // escala px right of the icon, so position (155, 90) at scale 1 puts it at (210, 80).
            if (escala >= 1)
            {
                miFuente = motorGrafico2D.CargarFuente("fuentes\\fuente_40");
                textoTiempo.SetPosicion(new Vector2(posicion.X + 55 * escala, posicion.Y - 10));
                distSombra = 3;
            }
            else
            {
                miFuente = motorGrafico2D.CargarFuente("fuentes\\fuente_40_mini");
                textoTiempo.SetPosicion(new Vector2(posicion.X + 55 * escala, posicion.Y - 2));
                distSombra = 1;
            }

            textoTiempo.SetMiFuente(miFuente);
            animacionRelojTiempo.SetPosicion(posicion);
            textoTiempo.SetDistanciaSombra(distSombra);
            textoTiempo.SetColor(colorTexto);
        }
        /// <summary>
        /// Call after Reset. The count does not run until the first Update after this call records
        /// the start instant.
        /// </summary>
        public void Start(int duracionMilisegundos)
        {
            this.duracionMilisegundosCuenta = duracionMilisegundos;
            haFinalizadoLaCuenta = false;

            instanteInicioJuego = TimeSpan.Zero;
        }
        /// <summary>
        /// Moves the start instant back by the milliseconds already counted, so time spent without
        /// Update calls is not counted. Example: with 4000 ms counted and game time now at 60 s,
        /// the start becomes 56 s, and the next Update resumes at about 4000 ms.
        /// </summary>
        public void ReanudarCuentaDesdeInstanteActual(GameTime gameTime)
        {
            TimeSpan time = TimeSpan.FromMilliseconds((int)tiempoTranscurrido);
            instanteInicioJuego = gameTime.TotalGameTime - time;
        }
        public bool HaFinalizadoLaCuenta()
        {
            return haFinalizadoLaCuenta;
        }
        public double GetTiempoRestanteJuego()
        {
            return tiempoRestanteJuego;
        }
        /// <summary>
        /// Drops the two-character "x " prefix that Update writes, so "x 12:345" becomes "12:345".
        /// </summary>
        public string GetTextoCronometro()
        {
            return (textoTiempo.GetTexto().Substring(2, textoTiempo.GetTexto().Length - 2));
        }
        public Vector2 GetPosicion()
        {
            return animacionRelojTiempo.GetPosicion();
        }
        /// <summary>
        /// The width spans from the icon's left edge to the right edge of the text.
        /// </summary>
        public int GetAncho()
        {
            return ((int)(textoTiempo.GetPosicion().X + textoTiempo.GetAncho() - animacionRelojTiempo.GetPosicion().X));
        }
        public int GetAlto()
        {
            return Math.Max(animacionRelojTiempo.GetAlto(), textoTiempo.GetAlto());
        }

        public void Update(GameTime gameTime)
        {
            if (!haFinalizadoLaCuenta)
            {
                // The first Update after Start only records the start instant; counting begins on
                // the following frame.
                if (instanteInicioJuego == TimeSpan.Zero)
                {
                    instanteInicioJuego = gameTime.TotalGameTime;
                }
                else
                {
                    // Elapsed milliseconds are rebuilt from the minutes, seconds and milliseconds
                    // components of the span since the start instant.
                    tiempoTranscurrido = gameTime.TotalGameTime.Subtract(instanteInicioJuego).Minutes * 60000;
                    tiempoTranscurrido += gameTime.TotalGameTime.Subtract(instanteInicioJuego).Seconds * 1000;
                    tiempoTranscurrido += gameTime.TotalGameTime.Subtract(instanteInicioJuego).Milliseconds;

                    tiempoRestanteJuego = duracionMilisegundosCuenta - tiempoTranscurrido;
                    if (tiempoRestanteJuego <= 10000) textoTiempo.SetColor(Color.Red);

                    // Ten milliseconds or less counts as finished. The remaining time is clamped
                    // to 0, and later Updates do nothing until Start is called again.
                    if (tiempoRestanteJuego <= 10)
                    {
                        haFinalizadoLaCuenta = true;
                        tiempoRestanteJuego = 0;
                        if (mostrarMilisegundos) textoTiempo.SetTexto("x 0:000");
                        else textoTiempo.SetTexto("x 0");
                    }
                    else
                    {
                        if (mostrarMilisegundos)
                        {
                            // Elapsed time is a sum of whole numbers, so this remainder is whole
                            // and is left-padded to three digits. For example, 12005 ms left gives
                            // "5", padded to "005" and shown as "x 12:005".
                            string milisegundos = Convert.ToString(tiempoRestanteJuego % 1000);
                            while (milisegundos.Length < 3) milisegundos = "0" + milisegundos;

                            textoTiempo.SetTexto("x " + ((int)(tiempoRestanteJuego / 1000)) + ":" + milisegundos);
                        }
                        else textoTiempo.SetTexto("x " + ((int)(tiempoRestanteJuego / 1000)));
                    }
                }
            }
        }

        public override void Draw(SpriteBatch spriteBatch, GameTime gameTime, Rectangle regionEnPantalla)
        {
            // The icon is drawn before the text so the text lands on top.
            if (visible)
            {
                animacionRelojTiempo.Draw(spriteBatch, gameTime, regionEnPantalla);
                textoTiempo.Draw(spriteBatch, gameTime, regionEnPantalla);
            }
        }
    }
}
