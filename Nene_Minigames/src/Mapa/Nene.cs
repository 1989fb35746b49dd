/*
 * Draws the Nene character on the map as a player's avatar. It puts a body strip, chosen by the
 * player's colour index, under the inherited still or walking frames, and animates a rising angel
 * when a life is lost. Reset must run first: it stores the player info that SetEstado, Update and
 * Draw read, and it places every frame at one position and scale. SetEstado(PIERDE_VIDA) seeds the
 * angel's tint, position and sway. Update then lifts the angel step by step until it passes above
 * Y = -100, and then returns to QUIETO or, with no lives left, moves to FIN.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Nene_Minigames.Configuracion;
using RenteRa;
using RenteRa.objetosDibujables;
using RenteRa.recursos;
using System;

namespace Nene_Minigames.Mapa
{
    /// <summary>
    /// Built with TipoPersonaje.NENE, so the base class supplies the still frame and the walk cycle
    /// from the row at y = 536 of the shared character sheet.
    /// </summary>
    public class Nene : PersonajeSecundario
    {
        /// <summary>
        /// Set by Reset and read by SetEstado, Update and Draw for the tint and the remaining
        /// lives; it is null until Reset runs.
        /// </summary>
        private InfoJugador infoJugador = null;

        /// <summary>
        /// Its source rectangle starts empty and is filled in by Reset from the player's colour
        /// index.
        /// </summary>
        private Fotograma fotogramaNeneCuerpo = null;
        private Fotograma fotogramaNeneEnfermo = null;
        private Animacion animacionNeneAngelito = null;

        /// <summary>
        /// Angle in radians fed to Math.Sin for the angel's horizontal sway; it grows by 0.15 per
        /// Update step and is zeroed when a life is lost.
        /// </summary>
        float anguloDesplazamientoXAngelito = 0;
        /// <summary>
        /// Total game time of the last angel step; when it is zero, the first check measures from
        /// the start of the game.
        /// </summary>
        System.TimeSpan ultimoInstante = System.TimeSpan.Zero;

        /// <summary>
        /// Shared by all Nene instances; it is only used to pick a starting walk frame.
        /// </summary>
        private static Random random = new Random();

        public Nene(MotorGrafico2D motorGrafico2D) : base(motorGrafico2D, PersonajeSecundario.TipoPersonaje.NENE)
        {
            MiTextura2D texturaPersonajes = motorGrafico2D.CargarTextura("texturas\\mapa\\personajes");
            fotogramaNeneCuerpo = new Fotograma(texturaPersonajes, Rectangle.Empty);
            // Picks a random starting walk frame; the base constructor has already done the same
            // with its own Random.
            animacionCaminar.SetNumFotogramaActual(random.Next(animacionCaminar.GetNumFotogramas()));

            // Sick pose shown while losing a life; it is the same 59x116 size as the base still
            // frame and is placed at the same position.
            fotogramaNeneEnfermo = new Fotograma(texturaPersonajes, new Rectangle(354, 536, 59, 116));

            Fotograma[] fotogramasAngelito = new Fotograma[4];
            const int BORDE_DERECHO_FOTOGRAMA_ANGELITO_0 = 24;
            const int ANCHO_RECORTE_ANGELITO = 81;
            const int ALTO_RECORTE_ANGELITO = 133;
            const int BORDE_SUPERIOR_FOTOGRAMA_ANGELITO_0 = 652;
            // Three angel frames sit side by side from x = 24, each 81 wide and 133 high: x = 24,
            // 105 and 186, all at y = 652.
            for (int i = 0; i < 3; i++)
                fotogramasAngelito[i] = new Fotograma(texturaPersonajes,
                    new Rectangle(BORDE_DERECHO_FOTOGRAMA_ANGELITO_0 + ANCHO_RECORTE_ANGELITO * i,
                    BORDE_SUPERIOR_FOTOGRAMA_ANGELITO_0, ANCHO_RECORTE_ANGELITO, ALTO_RECORTE_ANGELITO));
            // Reusing frame 1 as the fourth makes the loop play 0, 1, 2, 1, a back-and-forth cycle
            // at 70 ms per frame.
            fotogramasAngelito[3] = fotogramasAngelito[1];
            animacionNeneAngelito = new Animacion(fotogramasAngelito, true, new System.TimeSpan(0, 0, 0, 0, 70));
        }

        public void Reset(InfoJugador infoJugador, Vector2 posicion, float escala)
        {
            estado = Estado.QUIETO;

            this.infoJugador = infoJugador;
            const int ALTURA_RECORTE_CUERPO_NENE = 28;
            const int MARGEN_SUPERIOR_FOTOGRAMAS_CUERPOS = 652;
            // The colour index picks one 28-pixel row of body strips below y = 652; index 2, for
            // example, gives a 24x28 source rectangle at (0, 708).
            int indiceJugador = InfoJugador.ColorJugadorToInt(infoJugador.GetColor());
            fotogramaNeneCuerpo.SetRectanguloOrigenImagen(new Rectangle(0, MARGEN_SUPERIOR_FOTOGRAMAS_CUERPOS
                + ALTURA_RECORTE_CUERPO_NENE * indiceJugador, 24, ALTURA_RECORTE_CUERPO_NENE));

            // Body offset from the character position in unscaled pixels; at escala 0.5 it lands
            // at (X + 9, Y + 32.5).
            const int DELTA_X_CUERPO_NENE = 18;
            const int DELTA_Y_CUERPO_NENE = 65;
            fotogramaQuieto.SetPosicion(posicion);
            fotogramaNeneCuerpo.SetPosicion(new Vector2(posicion.X + DELTA_X_CUERPO_NENE * escala, posicion.Y + DELTA_Y_CUERPO_NENE * escala));
            fotogramaNeneEnfermo.SetPosicion(posicion);
            animacionCaminar.SetPosicion(posicion);
            animacionNeneAngelito.SetPosicion(posicion);

            fotogramaQuieto.SetEscala(escala);
            fotogramaNeneCuerpo.SetEscala(escala);
            fotogramaNeneEnfermo.SetEscala(escala);
            animacionCaminar.SetEscala(escala);
            animacionNeneAngelito.SetEscala(escala);
        }

        public override void SetEstado(Estado estado)
        {
            base.SetEstado(estado);

            // Entering PIERDE_VIDA restarts the angel at the still frame's spot with a dimmed
            // player tint, zero sway and a zero time mark, so each lost life replays the rise from
            // the same start.
            if (estado == Estado.PIERDE_VIDA)
            {
                animacionNeneAngelito.SetModulacionColor(infoJugador.GetModulacionColorAtenuada());
                animacionNeneAngelito.SetPosicion(fotogramaQuieto.GetPosicion());
                anguloDesplazamientoXAngelito = 0;
                ultimoInstante = TimeSpan.Zero;
            }

            this.estado = estado;
        }

        public bool GetEstaNeneQuieto()
        {
            // FIN counts as still, as QUIETO does; ANDANDO and PIERDE_VIDA do not.
            return estado == Estado.QUIETO || estado == Estado.FIN;
        }

        public void Update(GameTime gameTime)
        {
            // Only PIERDE_VIDA has work to do here; the other states are handled by Draw alone.
            switch (estado)
            {
                case Estado.QUIETO:
                    break;
                case Estado.ANDANDO:
                    break;
                case Estado.PIERDE_VIDA:
                    TimeSpan transcurrido = gameTime.TotalGameTime;
                    transcurrido = transcurrido.Subtract(ultimoInstante);
                    // Milliseconds is the 0–999 millisecond part of the span, not its total, so a
                    // step runs whenever that part of the time since the last step exceeds 40.
                    if (transcurrido.Milliseconds > 40)
                    {
                        // Each step lifts the angel 5 units and sets X to the still frame's X plus
                        // 15·sin(angle); after 10 steps the angle is 1.5 and the offset is about
                        // 15.
                        animacionNeneAngelito.SetPosicion(new Vector2(
                            fotogramaQuieto.GetPosicion().X + (float)(15 * Math.Sin(anguloDesplazamientoXAngelito)),
                            animacionNeneAngelito.GetPosicion().Y - 5));
                        anguloDesplazamientoXAngelito += 0.15f;
                        // Once the angel is above Y = -100 the rise ends: with lives left the
                        // character becomes still again, otherwise it moves to FIN.
                        if (animacionNeneAngelito.GetPosicion().Y < -100)
                        {
                            if (infoJugador.GetNumVidas() > 0)
                                estado = Estado.QUIETO;
                            else
                            {
                                estado = Estado.FIN;
                            }
                        }
                        // The time mark moves only when a step runs, so the next step measures
                        // from this one.
                        ultimoInstante = gameTime.TotalGameTime;
                    }
                    break;
                case Estado.FIN:
                    break;
            }
        }

        public override void Draw(SpriteBatch spriteBatch, GameTime gameTime, Rectangle regionEnPantalla)
        {
            if (visible)
            {
                // FIN has no case here, so in that state only the medal is drawn.
                switch (estado)
                {
                    case Estado.QUIETO:
                        // The body strip is drawn before the frame so the frame covers it; with no
                        // lives left nothing of the character appears.
                        if (infoJugador.GetNumVidas() > 0)
                        {
                            ((ObjetoDibujable)fotogramaNeneCuerpo).Draw(spriteBatch, gameTime, regionEnPantalla);
                            ((ObjetoDibujable)fotogramaQuieto).Draw(spriteBatch, gameTime, regionEnPantalla);
                        }
                        break;
                    case Estado.ANDANDO:
                        if (infoJugador.GetNumVidas() > 0)
                        {
                            ((ObjetoDibujable)fotogramaNeneCuerpo).Draw(spriteBatch, gameTime, regionEnPantalla);
                            ((ObjetoDibujable)animacionCaminar).Draw(spriteBatch, gameTime, regionEnPantalla);
                        }
                        break;
                    case Estado.PIERDE_VIDA:
                        // The sick pose shows only while lives remain, but the angel is drawn
                        // either way.
                        if (infoJugador.GetNumVidas() > 0)
                        {
                            ((ObjetoDibujable)fotogramaNeneCuerpo).Draw(spriteBatch, gameTime, regionEnPantalla);
                            ((ObjetoDibujable)fotogramaNeneEnfermo).Draw(spriteBatch, gameTime, regionEnPantalla);
                        }
                        Color modulacionColor = animacionNeneAngelito.GetModulacionColor();
                        // Every Draw raises the angel's red, green and blue by one, capped at 255,
                        // so the dimmed tint brightens; a channel starting at 100 reaches 255
                        // after 155 draws. The new Color has full alpha.
                        animacionNeneAngelito.SetModulacionColor(new Color(Math.Min(modulacionColor.R + 1, 255), Math.Min(modulacionColor.G + 1, 255), Math.Min(modulacionColor.B + 1, 255)));
                        ((ObjetoDibujable)animacionNeneAngelito).Draw(spriteBatch, gameTime, regionEnPantalla);
                        break;
                }
                ((ObjetoDibujable)fotogramaMedalla).Draw(spriteBatch, gameTime, regionEnPantalla);
            }
        }
    }
}
