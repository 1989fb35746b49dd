/*
 * Lets a player pick how many squares a board will have, from 5 to 50, or at most 10 when the game
 * runs as a trial. Reset must be called first: it binds the player, lays out the number and three
 * button prompts, and moves straight to FIN for players not driven by a user, keeping whatever
 * number is already stored. Update then uses the stick or d-pad to step the number and the A
 * prompt to confirm. Draw shows the tile, number and prompts only for user-driven players. Callers
 * poll GetHaFinalizadoSeleccion and then read GetNumeroSeleccionado.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;

using RenteRa;
using RenteRa.objetosDibujables;

namespace Nene_Minigames.Competicion {
public class ControlObtenerNumCasillas : ObjetoDibujable {
    /// <summary>
    /// CARGANDO only lasts until the first Reset. Reset always leaves ELIGIENDO_CIFRA or FIN, and
    /// FIN is left only by another Reset.
    /// </summary>
    private enum Estado { CARGANDO, ELIGIENDO_CIFRA, FIN };

    private const int NUM_MIN_CASILLAS = 5;
    private const int NUM_MAX_CASILLAS = 50;
    /// <summary>
    /// Upper bound used instead of NUM_MAX_CASILLAS while Guide.IsTrialMode is true. It only blocks
    /// increases, so a larger value already held stays as it is and can still be lowered.
    /// </summary>
    private const int NUM_MAX_CASILLAS_MODO_DEMO = 10;

    private Estado estado = Estado.CARGANDO;
    /// <summary>
    /// Starts at 10 and is not reset by Reset, so a later selection opens on the last chosen
    /// number. A player not driven by a user receives that same number.
    /// </summary>
    private int numeroSeleccionado = 10;
    private Configuracion.InfoJugador infoJugador = null;
    private Fotograma fotogramaCasilla = null;
    private Minijuegos.Boton botonAceptar = null;
    private Minijuegos.Boton botonLStick = null;
    private Minijuegos.Boton botonStart = null;
    private Texto textoNumeroSeleccionado = null;
    /// <summary>
    /// Game time of the last accepted down step. Zero means no down input is held, so the next
    /// press is normally taken at once. With the 200 ms test, a held direction gives one step per
    /// 200 ms.
    /// </summary>
    private System.TimeSpan instanteUltimaPulsacionAbajo = System.TimeSpan.Zero;
    private System.TimeSpan instanteUltimaPulsacionArriba = System.TimeSpan.Zero;

    public ControlObtenerNumCasillas(MotorGrafico2D motorGrafico2D) {
        // The tile drawn behind the number is the 300x158 region at the top-left corner of the
        // squares texture.
        this.fotogramaCasilla = new Fotograma(motorGrafico2D.CargarTextura("texturas\\mapa\\casillas"),
                                              new Rectangle(0,
                                                            0,
                                                            300, 158));
        this.fotogramaCasilla.SetPosicion(new Vector2(490,
                                                      281));

        this.textoNumeroSeleccionado = new Texto(motorGrafico2D.CargarFuente("fuentes\\fuente_40"), "", Color.Black);
        this.textoNumeroSeleccionado.SetColorSombra(new Color(120, 120, 120));

        this.botonLStick  = new Minijuegos.Boton(motorGrafico2D);
        this.botonAceptar = new Minijuegos.Boton(motorGrafico2D);
        this.botonStart   = new Minijuegos.Boton(motorGrafico2D);
    }

    /// <summary>
    /// Prepares the control for one player and must run before Update or Draw, both of which read
    /// infoJugador.
    /// </summary>
    public void Reset(Configuracion.InfoJugador infoJugador) {
        this.estado     = Estado.CARGANDO;
        this.infoJugador = infoJugador;

        this.textoNumeroSeleccionado.SetTexto(this.numeroSeleccionado.ToString());
        // Centres the number horizontally at x = (1170 - width) / 2, so a 50-pixel-wide text goes
        // to x 560. The same formula is repeated after every change so that a two-digit number
        // stays centred.
        this.textoNumeroSeleccionado.SetPosicion(new Vector2((1170 - this.textoNumeroSeleccionado.GetAncho()) / 2,
                                                             373));

        const int Y_BOTONES = 600;

        Vector2 posicion = new Vector2(1050, Y_BOTONES);
        this.botonAceptar.Reset(this.infoJugador,
                                posicion,
                                Buttons.A,
                                Idiomas.Idioma.Traducir("Aceptar"),
                                Color.White,
                                Color.Black,
                                true);
        this.botonAceptar.SetVisible(true);

        const int SEPARACION_BOTONES = 30;
        // Each prompt is placed 30 pixels left of the position the previous prompt reports after
        // its own Reset, so the three Reset calls must stay in this order.
        this.botonLStick.Reset(this.infoJugador,
                               new Vector2(this.botonAceptar.GetPosicion().X - SEPARACION_BOTONES,
                                           Y_BOTONES),
                               Buttons.LeftThumbstickDown,
                               Idiomas.Idioma.Traducir("CambiarNumero"),
                               Color.White,
                               Color.Black,
                               true);
        this.botonLStick.SetVisible(true);

        this.botonStart.Reset(this.infoJugador,
                              new Vector2(this.botonLStick.GetPosicion().X - SEPARACION_BOTONES,
                                          Y_BOTONES),
                              Buttons.Start,
                              Idiomas.Idioma.Traducir("Menu"),
                              Color.White,
                              Color.Black,
                              false);
        this.botonStart.SetVisible(true);

        this.instanteUltimaPulsacionAbajo  = System.TimeSpan.Zero;
        this.instanteUltimaPulsacionArriba = System.TimeSpan.Zero;

        // A player not driven by a user skips the choice entirely and reports as finished straight
        // away.
        if (this.infoJugador.GetControladoPorUsr())
            this.estado = Estado.ELIGIENDO_CIFRA;
        else
            this.estado = Estado.FIN;
    }

    public bool GetHaFinalizadoSeleccion() {
        return this.estado == Estado.FIN;
    }

    public int GetNumeroSeleccionado() {
        return this.numeroSeleccionado;
    }

    /// <summary>
    /// Only ELIGIENDO_CIFRA does any work. The confirm check, both step checks and both release
    /// checks all run in the same call.
    /// </summary>
    public void Update(GameTime gameTime) {
        switch (this.estado) {
            case Estado.CARGANDO:
                break;

            case Estado.ELIGIENDO_CIFRA:
                this.botonAceptar.Update(gameTime);
                // Confirming hides the three prompts, while Draw keeps showing the tile and number
                // after FIN.
                if (this.botonAceptar.GetHaSidoPulsadoPorJugador()) {
                    Configuracion.GestorMusica.ReproducirSonido(Configuracion.GestorMusica.TipoSonido.ACEPTAR,
                                                                0.3f,
                                                                0,
                                                                0);
                    this.botonAceptar.SetVisible(false);
                    this.botonLStick.SetVisible(false);
                    this.botonStart.SetVisible(false);
                    this.estado = Estado.FIN;
                }

                // Either the stick or the d-pad steps down, and the gamepad is read for this
                // player's own index.
                if (((GamePad.GetState(this.infoJugador.GetPlayerIndex()).IsButtonDown(Buttons.LeftThumbstickDown)) ||
                     (GamePad.GetState(this.infoJugador.GetPlayerIndex()).IsButtonDown(Buttons.DPadDown))) &&
                    (gameTime.TotalGameTime.Subtract(this.instanteUltimaPulsacionAbajo).TotalMilliseconds > 200)) {
                    // At the minimum of 5 the press is still accepted: the text is refreshed and
                    // the timer restarted, but the number and the sound are left unchanged.
                    if (this.numeroSeleccionado > NUM_MIN_CASILLAS) {
                        Configuracion.GestorMusica.ReproducirSonido(Configuracion.GestorMusica.TipoSonido.VASO,
                                                                    0.3f,
                                                                    0.7f,
                                                                    0);
                        this.numeroSeleccionado--;
                    }
                    this.textoNumeroSeleccionado.SetTexto(this.numeroSeleccionado.ToString());
                    this.textoNumeroSeleccionado.SetPosicion(new Vector2((1170 - this.textoNumeroSeleccionado.GetAncho()) / 2,
                                                                         373));
                    this.instanteUltimaPulsacionAbajo = gameTime.TotalGameTime;
                }

                if (((GamePad.GetState(this.infoJugador.GetPlayerIndex()).IsButtonDown(Buttons.LeftThumbstickUp)) ||
                     (GamePad.GetState(this.infoJugador.GetPlayerIndex()).IsButtonDown(Buttons.DPadUp))) &&
                    gameTime.TotalGameTime.Subtract(this.instanteUltimaPulsacionArriba).TotalMilliseconds > 200) {
                    // Trial mode caps increases at 10 instead of 50. For example, at 10 in trial
                    // mode pressing up plays no sound and the number stays 10.
                    if (Guide.IsTrialMode) {
                        if (this.numeroSeleccionado < NUM_MAX_CASILLAS_MODO_DEMO) {
                            Configuracion.GestorMusica.ReproducirSonido(Configuracion.GestorMusica.TipoSonido.VASO,
                                                                        0.3f,
                                                                        0.7f,
                                                                        0);
                            this.numeroSeleccionado++;
                        }
                    } else {
                        if (this.numeroSeleccionado < NUM_MAX_CASILLAS) {
                            Configuracion.GestorMusica.ReproducirSonido(Configuracion.GestorMusica.TipoSonido.VASO,
                                                                        0.3f,
                                                                        0.7f,
                                                                        0);
                            this.numeroSeleccionado++;
                        }
                    }
                    this.textoNumeroSeleccionado.SetTexto(this.numeroSeleccionado.ToString());
                    this.textoNumeroSeleccionado.SetPosicion(new Vector2((1170 - this.textoNumeroSeleccionado.GetAncho()) / 2,
                                                                         373));
                    this.instanteUltimaPulsacionArriba = gameTime.TotalGameTime;
                }

                // The timer is cleared only when both down inputs are released, so switching from
                // stick to d-pad while holding keeps the 200 ms pacing.
                if ((GamePad.GetState(this.infoJugador.GetPlayerIndex()).IsButtonUp(Buttons.LeftThumbstickDown)) &&
                    (GamePad.GetState(this.infoJugador.GetPlayerIndex()).IsButtonUp(Buttons.DPadDown)))
                    this.instanteUltimaPulsacionAbajo = System.TimeSpan.Zero;

                if ((GamePad.GetState(this.infoJugador.GetPlayerIndex()).IsButtonUp(Buttons.LeftThumbstickUp)) &&
                    (GamePad.GetState(this.infoJugador.GetPlayerIndex()).IsButtonUp(Buttons.DPadUp)))
                    this.instanteUltimaPulsacionArriba = System.TimeSpan.Zero;
                break;

            case Estado.FIN:
                break;
        }
    }

    public override void Draw(SpriteBatch spriteBatch, GameTime gameTime, Rectangle regionEnPantalla) {
        // The CARGANDO test keeps Draw from reading infoJugador before the first Reset has set it.
        if (this.estado != Estado.CARGANDO)
            if (this.infoJugador.GetControladoPorUsr()) {
                this.fotogramaCasilla.Draw(spriteBatch, gameTime, regionEnPantalla);
                this.textoNumeroSeleccionado.Draw(spriteBatch, gameTime, regionEnPantalla);

                this.botonAceptar.Draw(spriteBatch, gameTime, regionEnPantalla);
                this.botonLStick.Draw(spriteBatch, gameTime, regionEnPantalla);
                this.botonStart.Draw(spriteBatch, gameTime, regionEnPantalla);
            }
    }
}
}
