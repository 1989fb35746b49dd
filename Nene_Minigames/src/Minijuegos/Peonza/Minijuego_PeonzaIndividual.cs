/*
 * Runs one player's spinning-top minigame as a state machine advanced by Update. Reset lays out
 * the top, turn counter, force bar, countdown and action text from an origin and scale, then
 * either starts the countdown or first shows the ControlAvisoZonaJuego notice until it is
 * accepted. The player winds the top while ContadorVueltas updates, sees the force bar once the
 * top is fully wound, and launches it with A. A time-out or the end of the launch leads to a
 * three-second result message, after which the outcome and points are written into the player's
 * last-minigame record and the state becomes FIN. Draw chooses which pieces appear from the
 * current state.
 */
using System;
using RenteRa;
using RenteRa.objetosDibujables;
using RenteRa.recursos;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;
using Nene_Minigames.Configuracion;
using Nene_Minigames.Idiomas;

namespace Nene_Minigames.Minijuegos.Peonza
{
    public class Minijuego_PeonzaIndividual : ObjetoDibujable
    {
        // Const.
        private const int POSX_LED = 132;
        /// <summary>
        /// These offsets, like the other literal offsets in Reset, are unscaled; each is multiplied
        /// by escala and added to posicionMinijuego.
        /// </summary>
        private const int POSY_LED = 198;
        private const int POSX_AVISOFUERZA = 677;
        private const int POSY_AVISOFUERZA = 238;
        // Variables privadas.
        private Estado estado = Estado.CARGANDO;
        /// <summary>
        /// Stored as a float but truncated with (int) for every table lookup, so 2.9 uses the
        /// level-2 values; only the Win text prints the float itself.
        /// </summary>
        private float nivelDificultad = 0;

        private InfoJugador infoJugador = null; 

        private ControlAvisoZonaJuego controlAvisoZonaJuego = null;
        private Peonza peonza = null;
        private ContadorVueltas contadorVueltas = null;
        private BarraFuerza barraFuerza = null;
        private Cronometro cronometro = null;
        private Texto textoAccion = null;

        // Variables de escala.
        Vector2 posicionMinijuego = Vector2.Zero;
        float escala = 1.0f;

        // Variables para controlar el avance del minijuego.
        private int duracionSegundosMinijuego = 5;
        /// <summary>
        /// Stamped when the result message is prepared; the message state measures its wait against
        /// it.
        /// </summary>
        private TimeSpan ultimoInstante = TimeSpan.Zero;
        /// <summary>
        /// Set by either timed state when the countdown ends; it takes precedence over the force
        /// result in both result states, and Reset clears it.
        /// </summary>
        private bool seHaAcabadoElTiempo = false;

        public Minijuego_PeonzaIndividual(MotorGrafico2D motorGrafico2D, ContentManager content)
        {
            // Creamos los elementos
            controlAvisoZonaJuego = new ControlAvisoZonaJuego(motorGrafico2D);
            peonza = new Peonza(motorGrafico2D, content);
            contadorVueltas = new ContadorVueltas(this, motorGrafico2D);
            barraFuerza = new BarraFuerza(motorGrafico2D);
            cronometro = new Cronometro(motorGrafico2D, true);
            textoAccion = new Texto(motorGrafico2D.CargarFuente("fuentes\\fuente_40"), "", Color.White);
        }

        public void Reset(MotorGrafico2D motorGrafico2D, float nivelDificultad, InfoJugador infoJugador, Vector2 posicionMinijuego, float escala)
        {
            this.estado = Estado.CARGANDO;
            this.infoJugador = infoJugador;
            this.posicionMinijuego = posicionMinijuego;
            this.escala = escala;
            this.nivelDificultad = nivelDificultad;

            // Calculamos el numero de vueltas que se le enrollan inicialmente a la peonza: Esto depende de la dificultad
            int numVueltasIniciales = Minijuego_Peonza.GetNumVueltasIniciales((int)this.nivelDificultad);
            // The value for BarraFuerza shrinks by 6 per difficulty level, from 60 at level 0 to
            // 30 at level 5; levels outside 0 to 5 keep 60.
            int altoBarraFuerzaOk = 60;
            duracionSegundosMinijuego = Minijuego_Peonza.GetDuracionSegundosMinijuego((int)this.nivelDificultad);
            switch ((int)nivelDificultad)
            {
                case 0:
                    altoBarraFuerzaOk = 60;
                    break;
                case 1:
                    altoBarraFuerzaOk = 54;
                    break;
                case 2:
                    altoBarraFuerzaOk = 48;
                    break;
                case 3:
                    altoBarraFuerzaOk = 42;
                    break;
                case 4:
                    altoBarraFuerzaOk = 36;
                    break;
                case 5:
                    altoBarraFuerzaOk = 30;
                    break;
            }

            // Reseteamos el control del aviso d zonas de juego
            this.controlAvisoZonaJuego.Reset(this.infoJugador, posicionMinijuego);

            // Primero ponemos el punto de lanzamiento (y el de enrollado)
            this.peonza.Reset(this.infoJugador, numVueltasIniciales, new Vector2(posicionMinijuego.X + POSX_LED * escala, posicionMinijuego.Y + POSY_LED * escala), escala);
            // Scaled placement example: with escala 0.5 and origin (640, 360), the counter lands
            // at (640 + 356, 360 + 144) = (996, 504).
            this.contadorVueltas.Reset(this.infoJugador, new Vector2(posicionMinijuego.X + 712 * escala, posicionMinijuego.Y + 288 * escala), escala);
            // The bar receives the difficulty-dependent value and the player's colour along with
            // its scaled position.
            this.barraFuerza.Reset(altoBarraFuerzaOk, this.infoJugador.GetColor(), new Vector2(posicionMinijuego.X + POSX_AVISOFUERZA * escala, posicionMinijuego.Y + POSY_AVISOFUERZA * escala), escala);

            // Texto de accion e inicializamos la cuenta atras
            if (escala < 1.0f)
            {
                // Layouts drawn below full scale use the smaller font and a 2-pixel shadow; full
                // or larger scale uses the normal font with a 3-pixel shadow.
                this.textoAccion.SetMiFuente(motorGrafico2D.CargarFuente("fuentes\\fuente_40_mini"));
                this.textoAccion.SetDistanciaSombra(2);
            }
            else
            {
                this.textoAccion.SetMiFuente(motorGrafico2D.CargarFuente("fuentes\\fuente_40"));
                this.textoAccion.SetDistanciaSombra(3);
            }
            this.textoAccion.SetColor(Color.White);
            this.textoAccion.SetTexto(Idioma.Traducir("Enrolla"));
            // Centres the text on X = 510 × escala from the origin; this is recomputed after every
            // text change because the width changes.
            this.textoAccion.SetPosicion(new Vector2(posicionMinijuego.X + 510 * escala - textoAccion.GetAncho() / 2, posicionMinijuego.Y + 143 * escala));

            // Cleared here so a time-out from an earlier round does not leak into this one.
            this.seHaAcabadoElTiempo = false;
            this.cronometro.Reset(new Vector2(posicionMinijuego.X + 629 * escala, posicionMinijuego.Y + 48 * escala), escala, Color.Red);
            // Only an exact scale of 1.0 starts the countdown at once; any other scale first shows
            // the zone notice, and the countdown starts only when it is accepted, so no time runs
            // while the notice is up.
            if (escala == 1.0f)
            {
                this.cronometro.Start(this.duracionSegundosMinijuego * 1000);
                this.estado = Estado.ENROLLANDO_PEONZA;
            }
            else
                this.estado = Estado.MOSTRAR_ZONAS_DE_JUEGO;
        }

        public bool HaFinalizadoMinijuego()
        {
            return this.estado == Estado.FIN;
        }

        public void ReanudarMinijuego(GameTime gameTime)
        {
            if (this.estado == Estado.ENROLLANDO_PEONZA || this.estado == Estado.MOSTRANDO_BARRA_FUERZA)
            {
                // Resuming applies only while the countdown is running; in other states it is
                // either not started or no longer matters.
                this.cronometro.ReanudarCuentaDesdeInstanteActual(gameTime);
            }
        }

        public LluviaEstrellas GetLluviaEstrellas()
        {
            return this.peonza.GetLluviaEstrellas();
        }

        public void Update(GameTime gameTime)
        {
            switch (this.estado)
            {
                case Estado.CARGANDO:
                {
                    break;
                }
                case Estado.MOSTRAR_ZONAS_DE_JUEGO:
                {
                    this.controlAvisoZonaJuego.Update(gameTime);

                    // For players who are not user-controlled the notice reports accepted right
                    // away, so their countdown starts on the first Update in this state.
                    if (this.controlAvisoZonaJuego.GetHaAceptadoJugador())
                    {
                        this.cronometro.Start(this.duracionSegundosMinijuego * 1000);
                        this.estado = Estado.ENROLLANDO_PEONZA;
                    }

                    break;
                }
                case Estado.ENROLLANDO_PEONZA:
                {
                    // The turn counter is updated only while winding; progress reaches the top
                    // through AvisoEventoJugadorHaCompletadoUnaVuelta.
                    this.contadorVueltas.Update(gameTime);

                    //Actualizamos las vueltas que se la han enrollado a la peonza
                    if (this.peonza.EstaPeonzaCompletamenteEnrollada())
                    {
                        this.textoAccion.SetTexto(Idioma.Traducir("Lanza"));
                        this.textoAccion.SetPosicion(new Vector2(posicionMinijuego.X + 510 * escala - textoAccion.GetAncho() / 2, posicionMinijuego.Y + 143 * escala));
                        this.estado = Estado.MOSTRANDO_BARRA_FUERZA;
                    }

                    // The countdown is checked after the winding test, so if both happen in the
                    // same frame the time-out state wins.
                    this.cronometro.Update(gameTime);
                    if (this.cronometro.HaFinalizadoLaCuenta())
                    {
                        this.seHaAcabadoElTiempo = true;
                        this.estado = Estado.CALCULAR_MENSAJE_RESULTADO_LANZAMIENTO;
                    }

                    break;
                }
                case Estado.MOSTRANDO_BARRA_FUERZA:
                {
                    this.barraFuerza.Update(gameTime);

                    // This tests whether A is held, not newly pressed, so a button already held
                    // when this state begins launches on its first frame.
                    if (GamePad.GetState(this.infoJugador.GetPlayerIndex()).IsButtonDown(Buttons.A))
                    {
                        // Lanzamos la peonza con la fuerza de la barra
                        this.peonza.LanzarPeonza(this.barraFuerza.GetFuerzaLanzarPeonza());

                        // Dejamos de mostrar el texto de accion
                        this.textoAccion.SetVisible(false);

                        // Cambiamos de estado
                        this.estado = Estado.LANZANDO_PEONZA;
                    }

                    // As in winding, a time-out in the same frame as the launch overrides it: the
                    // state becomes the result step with the time-out flag set.
                    this.cronometro.Update(gameTime);
                    if (this.cronometro.HaFinalizadoLaCuenta())
                    {
                        this.seHaAcabadoElTiempo = true;
                        this.estado = Estado.CALCULAR_MENSAJE_RESULTADO_LANZAMIENTO;
                    }

                    break;
                }
                case Estado.LANZANDO_PEONZA:
                {
                    //Actualizamos la peonza
                    this.peonza.Update(gameTime);

                    //Eperamos hasta que se haya detenido todo para calcular el resultado
                    //del lanzamiento (si no puede hacer esperar a la peonza que caiga al suelo etc.)
                    if (this.peonza.HaTerminadoLanzamiento())
                    {
                        this.estado = Estado.CALCULAR_MENSAJE_RESULTADO_LANZAMIENTO;
                    }

                    break;
                }
                case Estado.CALCULAR_MENSAJE_RESULTADO_LANZAMIENTO:
                {
                    string mensajeResultadoLanzamiento = "";
                    Color colorMensajeResultadoLanzamiento = Color.White;
                    // A time-out shows its own red message regardless of the force bar; otherwise
                    // weak and strong throws are red and an exact throw keeps white.
                    if (this.seHaAcabadoElTiempo)
                    {
                        mensajeResultadoLanzamiento = Idioma.Traducir("FinTiempo");
                        colorMensajeResultadoLanzamiento = Color.Red;
                    }
                    else
                    {
                        switch (this.barraFuerza.GetFuerzaLanzarPeonza())
                        {
                            case BarraFuerza.FuerzaLanzarPeonza.POCA:
                                mensajeResultadoLanzamiento = Idioma.Traducir("LanzamientoFlojo");
                                colorMensajeResultadoLanzamiento = Color.Red;
                                break;
                            case BarraFuerza.FuerzaLanzarPeonza.EXACTA:
                                mensajeResultadoLanzamiento = Idioma.Traducir("LanzamiendoBueno");
                                break;
                            case BarraFuerza.FuerzaLanzarPeonza.DEMASIADA:
                                mensajeResultadoLanzamiento = Idioma.Traducir("LanzamientoFuerte");
                                colorMensajeResultadoLanzamiento = Color.Red;
                                break;
                        }
                    }

                    //Mostramos mensaje en pantalla
                    this.textoAccion.SetTexto(mensajeResultadoLanzamiento);
                    this.textoAccion.SetColor(colorMensajeResultadoLanzamiento);
                    // Re-centred because the width depends on the new message; the text is made
                    // visible again since launching hid it.
                    this.textoAccion.SetPosicion(new Vector2(posicionMinijuego.X + 510 * escala - textoAccion.GetAncho() / 2, posicionMinijuego.Y + 143 * escala));
                    this.textoAccion.SetVisible(true);

                    //Actualizamos instante de tiempo
                    this.ultimoInstante = gameTime.TotalGameTime;

                    // Moving on immediately means the message is set only once, and the stamp
                    // above is not refreshed.
                    this.estado = Estado.MOSTRAR_MENSAJE_RESULTADO_LANZAMIENTO;

                    break;
                }
                case Estado.MOSTRAR_MENSAJE_RESULTADO_LANZAMIENTO:
                {

                    //Si es la pulsacion exacta dejamos que siga el lanzamiento de la peonza
                    if (this.barraFuerza.GetFuerzaLanzarPeonza() == BarraFuerza.FuerzaLanzarPeonza.EXACTA)
                        this.peonza.Update(gameTime);

                    //Esperamos a que pase unos segundos para continuar
                    TimeSpan instanteActual = gameTime.TotalGameTime;
                    instanteActual = instanteActual.Subtract(this.ultimoInstante);
                    // Advances once three whole seconds have passed since the stamp.
                    if (instanteActual.Seconds >= 3)
                    {
                        this.estado = Estado.CALCULAR_RESULTADO_MINIJUEGO;
                    }

                    break;
                }
                case Estado.CALCULAR_RESULTADO_MINIJUEGO:
                {
                    // Agregamos a la informacion del jugador
                    InfoResultadoMinijuego infoResultadoUltimoMinijuegoJugado = this.infoJugador.GetInfoUltimoMinijuegoJugado();
                    String tieneExito = "";
                    String mensaje = "";
                    bool haGanadoPuntos = false;
                    int numAgregarPuntos = 0;
                    // A time-out always loses with no points; numAgregarPuntos stays 0 for every
                    // losing branch.
                    if (this.seHaAcabadoElTiempo)
                    {
                        tieneExito = Idioma.Traducir("Lose");
                        mensaje = Idioma.Traducir("LoseTiempo");
                        haGanadoPuntos = false;
                    }
                    else
                    {
                        switch(this.barraFuerza.GetFuerzaLanzarPeonza())
                        {
                            case BarraFuerza.FuerzaLanzarPeonza.POCA:
                                tieneExito = Idioma.Traducir("Lose");
                                mensaje = Idioma.Traducir("LosePeonza_LanzamientoFlojo");
                                haGanadoPuntos = false;
                                break;
                            case BarraFuerza.FuerzaLanzarPeonza.EXACTA:

                                //Ha ganado pues
                                tieneExito = Idioma.Traducir("Win") + " " + (this.nivelDificultad + 1) + ".   " + "(+" + ((this.nivelDificultad + 1) * 1000) + ")";
                                // The bonus shown here repeats the formula used for
                                // numAgregarPuntos below, so both must change together.
                                mensaje = (Idioma.Traducir("TeHanSobrado") + " "
                                + this.cronometro.GetTextoCronometro() + " " + Idioma.Traducir("Segundos") + Idioma.Traducir("TeHanSobrado2")
                                + ".    " + "(+" + (int)(1000 * (this.cronometro.GetTiempoRestanteJuego() / (Minijuego_Peonza.GetDuracionSegundosMinijuego((int)this.nivelDificultad) * 1000))) + ")");
                                haGanadoPuntos = true;
                                // Points are a base of (difficulty + 1) × 1000, e.g. 3000 at level
                                // 2, plus 1000 × remaining time ÷ (full duration × 1000), the same
                                // units the countdown was started with.
                                numAgregarPuntos = (((int)this.nivelDificultad + 1) * 1000) + (int)(1000 * (this.cronometro.GetTiempoRestanteJuego() / (Minijuego_Peonza.GetDuracionSegundosMinijuego((int)this.nivelDificultad) * 1000)));
                              
                                break;
                            case BarraFuerza.FuerzaLanzarPeonza.DEMASIADA:
                                tieneExito = Idioma.Traducir("Lose");
                                mensaje = Idioma.Traducir("LosePeonza_LanzamientoFuerte");
                                haGanadoPuntos = false;
                                break;
                        }
                    }
                    // Written once per round, just before FIN, so HaFinalizadoMinijuego turning
                    // true means the record is ready.
                    infoResultadoUltimoMinijuegoJugado.Reset(haGanadoPuntos, tieneExito, mensaje, numAgregarPuntos);

                    // Cambiamos de estado
                    this.estado = Estado.FIN;
                    break;
                }
                case Estado.FIN:
                {
                    //Si es la pulsacion exacta dejamos que siga el lanzamiento de la peonza
                    if (this.barraFuerza.GetFuerzaLanzarPeonza() == BarraFuerza.FuerzaLanzarPeonza.EXACTA)
                        this.peonza.Update(gameTime);
                    break;
                }
            }
        }

        public void AvisoEventoJugadorHaCompletadoUnaVuelta()
        {
            // Each completed turn is forwarded to the top, which is what
            // EstaPeonzaCompletamenteEnrollada later checks while winding.
            this.peonza.AddVueltaDeCuerda();
        }

        public override void Draw(SpriteBatch spriteBatch, GameTime gameTime, Rectangle regionEnPantalla)
        {
            // Nothing is drawn while the inherited visibility flag is off.
            if (this.visible)
            {
                //Avisamos que draw de la peonza
                if (this.estado == Estado.MOSTRAR_ZONAS_DE_JUEGO)
                {
                    // During the notice only the notice control appears; the top, countdown and
                    // text are hidden.
                    this.controlAvisoZonaJuego.Draw(spriteBatch, gameTime, regionEnPantalla);
                }
                else
                {
                    this.peonza.Draw(spriteBatch, gameTime, regionEnPantalla);

                    //Avisamos que draw de las vueltas
                    if (this.estado == Estado.ENROLLANDO_PEONZA)
                        this.contadorVueltas.Draw(spriteBatch, gameTime, regionEnPantalla);

                    //Avisamos que draw de la barra
                    if (this.estado == Estado.MOSTRANDO_BARRA_FUERZA)
                        this.barraFuerza.Draw(spriteBatch, gameTime, regionEnPantalla);

                    // The countdown and action text appear in every state after the notice,
                    // including the result message and FIN.
                    this.cronometro.Draw(spriteBatch, gameTime, regionEnPantalla);
                    this.textoAccion.Draw(spriteBatch, gameTime, regionEnPantalla);
                }
            }
        }

        // --------------------------
        // ENUMERADOS
        // --------------------------
        private enum Estado
        {
            CARGANDO,
            MOSTRAR_ZONAS_DE_JUEGO,
            ENROLLANDO_PEONZA,
            MOSTRANDO_BARRA_FUERZA,
            LANZANDO_PEONZA,
            CALCULAR_MENSAJE_RESULTADO_LANZAMIENTO,
            MOSTRAR_MENSAJE_RESULTADO_LANZAMIENTO,
            CALCULAR_RESULTADO_MINIJUEGO,
            FIN
        }
    }
}
