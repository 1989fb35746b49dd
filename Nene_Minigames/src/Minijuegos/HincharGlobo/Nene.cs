/*
 * Drives one player's character in the balloon-inflating minigame: the character fills an air bar,
 * spends that air to inflate its balloon, and reports when it has finished. Reset must run before
 * Update or Draw, because it stores the InfoJugador that both read, positions every sprite around
 * one anchor point and picks the body frames by player colour. Update runs a state machine from
 * the A and X buttons. When the balloon is full, it records the chronometer values, asks
 * Minijuego_HincharGlobo for a star rain and waits for the balloon to finish before reaching FIN.
 * Draw layers the sprites according to that state.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using RenteRa.objetosDibujables;
using RenteRa;
using RenteRa.recursos;
using Nene_Minigames.Configuracion;

namespace Nene_Minigames.Minijuegos.HincharGlobo
{
    public class Nene : ObjetoDibujable
    {
        /// <summary>
        /// X presses lead to TOMANDO_AIRE and A presses lead to HINCHANDO, and both fall back to
        /// REPOSO after a full idle second; a completed balloon moves through
        /// ESPERANDO_GLOBO_DESAPAREZCA to FIN, and only Reset leaves FIN.
        /// </summary>
        enum Estado { REPOSO, TOMANDO_AIRE, HINCHANDO, ESPERANDO_GLOBO_DESAPAREZCA, FIN };
        Minijuego_HincharGlobo minijuegoHincharGlobo = null;
        Estado estado = Estado.REPOSO;
        private InfoJugador infoJugador = null;

        private Fotograma fotogramaNeneBlancoYNegro = null;
        private Fotograma fotogramaNeneReposo = null;
        private Fotograma fotogramaNeneTomarAire = null;
        private Fotograma fotogramaNeneHinchar = null;

        private Fotograma fotogramaCuerpo = null;
        private Fotograma fotogramaCuerpoTomarAire = null;
        private Fotograma fotogramaBrazoIzdo = null;
        private Fotograma fotogramaCarrillo = null;

        private Globo globo = null;
        private BarraAire barraAire = null;
        private Animacion animacionAire = null;

        private Boton botonX = null;
        private Boton botonA = null;

        /// <summary>
        /// Game time of the last accepted A or X press, which starts the one-second timeout back to
        /// REPOSO.
        /// </summary>
        private TimeSpan ultimoInstante = TimeSpan.Zero;
        /// <summary>
        /// Static, so every Nene shares one generator and each can start its air animation on a
        /// different frame.
        /// </summary>
        private static Random random = new Random();

        /// <summary>
        /// Stays "" and 0 unless the balloon is completed; Reset clears both.
        /// </summary>
        string strTiempoCronometro = "";
        double tiempoCronometro = 0;

        public Nene(Minijuego_HincharGlobo minijuegoHincharGlobo, MotorGrafico2D motorGrafico2D)
        {
            this.minijuegoHincharGlobo = minijuegoHincharGlobo;

            // Every frame is cut from this one sheet; the four full-body poses are 137x232
            // rectangles in the top row.
            MiTextura2D miTexturaNene = motorGrafico2D.CargarTextura("texturas\\minijuegos\\hinchar_globos");
            this.fotogramaNeneBlancoYNegro = new Fotograma(miTexturaNene, new Rectangle(805, 0, 137, 232));
            this.fotogramaNeneReposo = new Fotograma(miTexturaNene, new Rectangle(100, 0, 137, 232));
            this.fotogramaNeneTomarAire = new Fotograma(miTexturaNene, new Rectangle(237, 0, 137, 232));
            this.fotogramaNeneHinchar = new Fotograma(miTexturaNene, new Rectangle(374, 0, 137, 232));

            // The body frames start with empty rectangles until Reset chooses a row by player
            // colour.
            this.fotogramaCuerpo = new Fotograma(miTexturaNene, Rectangle.Empty);
            this.fotogramaCuerpoTomarAire = new Fotograma(miTexturaNene, Rectangle.Empty);
            this.fotogramaBrazoIzdo = new Fotograma(miTexturaNene, new Rectangle(647, 434, 73, 58));
            this.fotogramaCarrillo = new Fotograma(miTexturaNene, new Rectangle(647, 401, 20, 33));

            this.globo = new Globo(motorGrafico2D);
            this.barraAire = new BarraAire(motorGrafico2D);

            // Animacion del aire:
            Fotograma[] fotogramas = new Fotograma[10];
            // Ten 80x68 frames side by side at y=236, so frame i starts at x=80*i (frame 3 at
            // x=240); they switch every 70 ms.
            for (int i = 0; i < fotogramas.Length; i++)
                fotogramas[i] = new Fotograma(miTexturaNene, new Rectangle(80 * i, 236, 80, 68));
            this.animacionAire = new Animacion(
                    fotogramas, true, new TimeSpan(0, 0, 0, 0, 70));

            this.botonX = new Boton(motorGrafico2D);
            this.botonA = new Boton(motorGrafico2D);
        }

        public void Reset(InfoJugador infoJugador, Vector2 posicion, int nivelDificultad)
        {
            this.infoJugador = infoJugador;
            this.strTiempoCronometro = "";
            this.tiempoCronometro = 0;

            // The colour index picks a row: body rows are 56 px tall and take-air rows 59 px, so
            // valor 2 gives y=112 and y=118.
            int valor = InfoJugador.ColorJugadorToInt(this.infoJugador.GetColor());
            this.fotogramaCuerpo.SetRectanguloOrigenImagen(new Rectangle(0, 56 * valor, 48, 56));
            this.fotogramaCuerpoTomarAire.SetRectanguloOrigenImagen(new Rectangle(48, 59 * valor, 52, 59));

            this.fotogramaNeneBlancoYNegro.SetPosicion(posicion);
            this.fotogramaNeneReposo.SetPosicion(posicion);
            this.fotogramaNeneTomarAire.SetPosicion(posicion);
            this.fotogramaNeneHinchar.SetPosicion(posicion);

            // The offsets place the parts over the full-body pose drawn at posicion.
            this.fotogramaCuerpo.SetPosicion(new Vector2(posicion.X + 45, posicion.Y + 128));
            this.fotogramaCuerpoTomarAire.SetPosicion(new Vector2(posicion.X + 41, posicion.Y + 126));
            this.fotogramaBrazoIzdo.SetPosicion(new Vector2(posicion.X + 43, posicion.Y + 90));
            this.fotogramaCarrillo.SetPosicion(new Vector2(posicion.X + 80, posicion.Y + 69));

            this.globo.Reset(new Vector2(posicion.X + 93, posicion.Y + 44), this.infoJugador.GetModulacionColorAtenuada());

            // The first argument grows by 10 per difficulty level (level 0 gives 50, level 3 gives
            // 80), and the bar sits 230 px above the character.
            this.barraAire.Reset(50 + nivelDificultad * 10, this.infoJugador, new Vector2(posicion.X, posicion.Y - 230));

            this.animacionAire.SetPosicion(new Vector2(posicion.X + 82, posicion.Y + 36));
            // Next(0, 10) returns 0 to 9, one of the ten air frames.
            this.animacionAire.SetNumFotogramaActual(Nene.random.Next(0, 10));

            // Both buttons are reset here so a press left over from an earlier round is not
            // carried over.
            this.botonA.Reset(this.infoJugador, Vector2.Zero, Buttons.A, "", Color.White, Color.Black, false);
            this.botonX.Reset(this.infoJugador, Vector2.Zero, Buttons.X, "", Color.White, Color.Black, false);

            this.estado = Estado.REPOSO;
        }

        public bool GetHaHinchadoGloboCompletamente()
        {
            return this.globo.GetEstaHinchadoCompletamente();
        }

        public bool GetHaLlegadoAEstadoFin()
        {
            return this.estado == Estado.FIN;
        }

        public string GetStrTiempoCronometro()
        {
            return this.strTiempoCronometro;
        }

        public double GetTiempoCronometro()
        {
            return this.tiempoCronometro;
        }

        public void Update(GameTime gameTime, Cronometro cronometro)
        {
            // Characters not controlled by a user never change state, and Draw shows them as a
            // single frame.
            if (this.infoJugador.GetControladoPorUsr())
            {
                this.barraAire.Update(gameTime);

                // Buttons are read only while the balloon is unfinished; X is checked after A, so
                // if both are pressed in the same frame, TOMANDO_AIRE wins.
                if (this.estado != Estado.ESPERANDO_GLOBO_DESAPAREZCA && this.estado != Estado.FIN)
                {
                    this.botonA.Update(gameTime);
                    this.botonX.Update(gameTime);

                    if (this.botonA.GetHaSidoPulsadoPorJugador())
                        this.estado = Estado.HINCHANDO;

                    if (this.botonX.GetHaSidoPulsadoPorJugador())
                        this.estado = Estado.TOMANDO_AIRE;
                }

                switch (this.estado)
                {
                    case Estado.REPOSO:
                        break;
                    case Estado.TOMANDO_AIRE:
                        // Consumes the press seen above: it resets botonX, restarts the timeout
                        // and refills the bar.
                        if (this.botonX.GetHaSidoPulsadoPorJugador())
                        {
                            this.botonX.Reset(this.infoJugador, Vector2.Zero, Buttons.X, "",
                                Color.White, Color.Black, false);
                            this.ultimoInstante = gameTime.TotalGameTime;
                            this.barraAire.LlenarBarraAire();
                        }
                        // TimeSpan.Seconds is the whole-seconds component, so a gap of 1.2 s gives
                        // 1 and ends the state, while 0.9 s gives 0.
                        if ((gameTime.TotalGameTime - this.ultimoInstante).Seconds > 0)
                        {
                            this.estado = Estado.REPOSO;
                        }
                        break;
                    case Estado.HINCHANDO:
                        if (this.botonA.GetHaSidoPulsadoPorJugador())
                        {
                            this.botonA.Reset(this.infoJugador, Vector2.Zero, Buttons.A, "",
                                Color.White, Color.Black, false);
                            this.ultimoInstante = gameTime.TotalGameTime;
                            // The balloon grows only when VaciarBarraAire returns true, so A
                            // presses with no air in the bar do nothing more than restart the
                            // timeout.
                            if (this.barraAire.VaciarBarraAire())
                            {
                                GestorMusica.ReproducirSonido(GestorMusica.TipoSonido.HINCHAR,
                                    0.1f, 0.6f, 0);
                                this.globo.HincharGlobo(1f);

                                if (this.globo.GetEstaHinchadoCompletamente())
                                {
                                    // Captured at the moment of completion, so
                                    // GetStrTiempoCronometro and GetTiempoCronometro keep the time
                                    // left when this player finished.
                                    this.strTiempoCronometro = cronometro.GetTextoCronometro();
                                    this.tiempoCronometro = cronometro.GetTiempoRestanteJuego();

                                    // The stars appear 147 px right and 91 px down from the
                                    // character's anchor.
                                    Vector2 posicionEstrellas = new Vector2(
                                        this.fotogramaNeneReposo.GetPosicion().X + 147,
                                        this.fotogramaNeneReposo.GetPosicion().Y + 91);
                                    this.minijuegoHincharGlobo.MostrarLluviaEstrellas(
                                        this.infoJugador, posicionEstrellas);
                                    // This press has just set ultimoInstante, so the timeout check
                                    // below cannot send the state back to REPOSO in this same
                                    // frame.
                                    this.estado = Estado.ESPERANDO_GLOBO_DESAPAREZCA;
                                }
                            }
                        }
                        if ((gameTime.TotalGameTime - this.ultimoInstante).Seconds > 0)
                        {
                            this.estado = Estado.REPOSO;
                        }
                        break;
                    case Estado.ESPERANDO_GLOBO_DESAPAREZCA:
                        // The balloon is updated only in this state, until it reports that it has
                        // finished showing.
                        this.globo.Update(gameTime);

                        if (this.globo.GetGloboHaTerminadoDeMostrarse())
                        {
                            this.estado = Estado.FIN;
                        }
                        break;
                    case Estado.FIN:
                        break;
                }
            }
        }

        public override void Draw(SpriteBatch spriteBatch, GameTime gameTime,
            Rectangle regionEnPantalla)
        {
            // Each state draws one full-body pose, then the remaining parts are drawn in a fixed
            // order: bar, body, balloon, cheek and left arm.
            if (this.infoJugador.GetControladoPorUsr())
            {
                switch (this.estado)
                {
                    case Estado.REPOSO:
                    case Estado.ESPERANDO_GLOBO_DESAPAREZCA:
                    case Estado.FIN:
                        this.fotogramaNeneReposo.Draw(spriteBatch, gameTime,
                            regionEnPantalla);
                        break;
                    case Estado.TOMANDO_AIRE:
                        this.fotogramaNeneTomarAire.Draw(spriteBatch, gameTime,
                            regionEnPantalla);
                        this.animacionAire.Draw(spriteBatch, gameTime,
                            regionEnPantalla);
                        break;
                    case Estado.HINCHANDO:
                        this.fotogramaNeneHinchar.Draw(spriteBatch, gameTime,
                            regionEnPantalla);
                        break;
                }

                // The air bar is hidden once the balloon is complete.
                if (this.estado != Estado.ESPERANDO_GLOBO_DESAPAREZCA && this.estado != Estado.FIN)
                    this.barraAire.Draw(spriteBatch, gameTime, regionEnPantalla);

                if (this.estado == Estado.TOMANDO_AIRE)
                    this.fotogramaCuerpoTomarAire.Draw(spriteBatch, gameTime,
                        regionEnPantalla);
                else
                    this.fotogramaCuerpo.Draw(spriteBatch, gameTime,
                        regionEnPantalla);

                this.globo.Draw(spriteBatch, gameTime, regionEnPantalla);

                // The cheek is drawn only while inflating.
                if (this.estado == Estado.HINCHANDO)
                    this.fotogramaCarrillo.Draw(spriteBatch, gameTime,
                        regionEnPantalla);
                this.fotogramaBrazoIzdo.Draw(spriteBatch, gameTime,
                    regionEnPantalla);
            }
            else
            {
                // Players not controlled by a user get only this one frame, with no balloon or
                // bar.
                this.fotogramaNeneBlancoYNegro.Draw(spriteBatch, gameTime,
                    regionEnPantalla);
            }
        }
    }
}
