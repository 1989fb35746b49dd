/*
 * Runs the game's title screen. The constructor builds a 1280x720 2D engine and registers a
 * background, a sign sprite and four text objects with it. Reset must run before Update can do
 * anything: it starts the music, fills in the translated texts, centres them, places the sign and
 * moves the screen into its waiting state. In that state, each Update lets player one rotate,
 * scale and steer the sign with acceleration and friction inside a clamped area, and then polls
 * every player's Start button. A signed-in player who presses Start is marked as user-controlled
 * and ends the screen, which the caller learns by polling the two getters, while Draw hands
 * rendering to the engine.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;

using Nene_Minigames.Idiomas;
using Nene_Minigames.Configuracion;
using Nene_Minigames.Minijuegos;

using RenteRa;
using RenteRa.objetosDibujables;

namespace Nene_Minigames.Inicio
{
    public class PantallaInicio
    {

        #region Atributos

        /// <summary>
        /// Speed caps in pixels per frame. Update clamps the sign's velocity on each axis to the
        /// range from -10 to 10.
        /// </summary>
        private const int MAX_VELOCIDAD_X = 10;
        private const int MAX_VELOCIDAD_Y = 10;

        /// <summary>
        /// Update does nothing in CARGANDO or FIN. FIN stays in place until the next Reset.
        /// </summary>
        private enum Estado { CARGANDO, ESPERANDO_JUGADORES_PULSEN_START, FIN };
        private Estado estado = Estado.CARGANDO;

        private InfoJugadores infoJugadores = null;
        private MotorGrafico2D motorGrafico2D = null;

        private Texto textoAutorPresenta = null;
        private Texto textoPulsaStart = null;
        private Texto textoInfoContacto1 = null;
        private Texto textoInfoContacto2 = null;

        /// <summary>
        /// Index of the player whose Start press ended the screen. It means something only once
        /// estado is FIN.
        /// </summary>
        private int numJugadorHaPulsadoStart = 0;

        private RenteRa.objetosDibujables.Fotograma fotogramaRotulo = null;
        /// <summary>
        /// Pixels added to the sign's position each frame.
        /// </summary>
        private Vector2 velocidadRotulo = Vector2.Zero;
        /// <summary>
        /// Amount added to the velocity per held frame on each axis. A third of it is also used as
        /// friction, and Reset sets it to (1, 1).
        /// </summary>
        private Vector2 aceleracionRotulo = Vector2.Zero;

        /// <summary>
        /// Rectangle from (128, 100) to (1881, 946) that Update clamps the sign's position against.
        /// </summary>
        private Rectangle zonaJuego = Rectangle.Empty;

        private TimeSpan ultimoInstante = TimeSpan.Zero;

        #endregion



        #region Constructor/Destructor

        /// <summary>
        /// The texts are created empty because their content and centred positions depend on the
        /// translated string, which Reset supplies.
        /// </summary>
        public PantallaInicio(InfoJugadores infoJugadores, GraphicsDeviceManager graphics, Microsoft.Xna.Framework.Content.ContentManager content)
        {
            this.infoJugadores = infoJugadores;

            // Creamos el director de escena, no lo añadimos a la lista de objetos de dibujable, porque no queremos que se dibuje, sino que actúe como director de escena
            motorGrafico2D = new MotorGrafico2D(graphics, content);
            // Reset centres its texts with the literal 1280, so changing this width means changing
            // those calculations too.
            motorGrafico2D.SetResolucion(1280, 720);

            // creamos el fondo y lo añadimos a la lista de objetos dibujables
            Fondo fondo = new Fondo(motorGrafico2D);
            motorGrafico2D.AddObjetoDibujable(fondo);

            // Creamos el objeto dibujable
            fotogramaRotulo = new RenteRa.objetosDibujables.Fotograma(motorGrafico2D.CargarTextura("texturas\\rotulo"), new Rectangle(0, 0, 728, 300));
            motorGrafico2D.AddObjetoDibujable(fotogramaRotulo);

            zonaJuego = new Rectangle(128, 100, 1753, 846);

            textoAutorPresenta = new RenteRa.objetosDibujables.Texto(motorGrafico2D.CargarFuente("fuentes\\fuente_20"), "", Color.Black);
            textoAutorPresenta.SetColorSombra(Color.White);
            textoAutorPresenta.SetPosicion(new Vector2(150, 90));
            textoAutorPresenta.SetDistanciaSombra(2);
            motorGrafico2D.AddObjetoDibujable(textoAutorPresenta);

            textoPulsaStart = new RenteRa.objetosDibujables.Texto(motorGrafico2D.CargarFuente("fuentes\\fuente_40"), "", Color.White);
            motorGrafico2D.AddObjetoDibujable(textoPulsaStart);

            textoInfoContacto1 = new RenteRa.objetosDibujables.Texto(motorGrafico2D.CargarFuente("fuentes\\fuente_20"), "", new Color(220, 220, 220));
            textoInfoContacto1.SetColorSombra(new Color(80, 80, 80));
            textoInfoContacto1.SetDistanciaSombra(2);
            motorGrafico2D.AddObjetoDibujable(textoInfoContacto1);

            textoInfoContacto2 = new RenteRa.objetosDibujables.Texto(motorGrafico2D.CargarFuente("fuentes\\fuente_20"), "", new Color(220, 220, 220));
            textoInfoContacto2.SetColorSombra(new Color(80, 80, 80));
            textoInfoContacto2.SetDistanciaSombra(2);
            motorGrafico2D.AddObjetoDibujable(textoInfoContacto2);
        }

        ~PantallaInicio()
        {

        }

        #endregion


        #region Métodos públicos

        /// <summary>
        /// Sets estado to CARGANDO while it rebuilds everything and switches to waiting only at the
        /// end, so Update ignores a half-prepared screen.
        /// </summary>
        public void Reset()
        {
            GestorMusica.ReproducirCancion(GestorMusica.TipoCancion.RANCHERA, true);

            estado = Estado.CARGANDO;
            Fondo.Reset(Fondo.TipoFondo.NENE);
            infoJugadores.Reset();
            fotogramaRotulo.SetPosicion(new Vector2(1280 / 2, 300));
            // Puts the rotation origin at the sign's centre with angle 0, so the shoulder buttons
            // later spin it about its middle.
            fotogramaRotulo.SetRotacion(new Vector2(fotogramaRotulo.GetAnchoReal() / 2, fotogramaRotulo.GetAltoReal() / 2), 0);
            fotogramaRotulo.SetEscala(1);
            velocidadRotulo = Vector2.Zero;
            aceleracionRotulo = new Vector2(1, 1);

            textoAutorPresenta.SetTexto("Autor Ejemplo Ficticio " + Idioma.Traducir("Presenta"));

            textoPulsaStart.SetTexto(Idioma.Traducir("PulsaStart"));
            // Centres the text horizontally. For example, a text 400 pixels wide gets x = (1280 -
            // 400) / 2 = 440.
            textoPulsaStart.SetPosicion(new Vector2((1280 - textoPulsaStart.GetAncho()) / 2, 475));

            textoInfoContacto1.SetTexto(Idioma.Traducir("Contacto") + ":    Xbox Gametarg: jugadorejemplo   Twitter: @jugadorejemplo");
            textoInfoContacto1.SetPosicion(new Vector2((1280 - textoInfoContacto1.GetAncho()) / 2, 570));

            textoInfoContacto2.SetTexto("Email: contacto@jugadorejemplo.example");
            textoInfoContacto2.SetPosicion(new Vector2((1280 - textoInfoContacto2.GetAncho()) / 2, 603));

            estado = Estado.ESPERANDO_JUGADORES_PULSEN_START;
        }


        public void Update(GameTime gameTime)
        {
            switch (estado)
            {
                case Estado.CARGANDO:
                    break;

                case Estado.ESPERANDO_JUGADORES_PULSEN_START:

                    // Only player one's gamepad drives the sign, although the loop below checks
                    // Start on every player's pad.
                    GamePadState estadoGamepad = GamePad.GetState(PlayerIndex.One);

                    Vector2 nuevaPosicion = fotogramaRotulo.GetPosicion();
                    bool haSeHabidoMoviemientoVertical = false;
                    bool haSeHabidoMovimientoHorizontal = false;

                    // calculamos la nueva rotación
                    if (estadoGamepad.IsButtonDown(Buttons.RightShoulder))
                    {
                        // Adds 0.05 radians per held frame and wraps the angle with modulo 2π.
                        float angulo = fotogramaRotulo.GetAnguloRotacion() + 0.05f;
                        angulo %= MathHelper.TwoPi;
                        fotogramaRotulo.SetRotacion(new Vector2(fotogramaRotulo.GetAnchoReal() / 2, fotogramaRotulo.GetAltoReal() / 2), angulo);
                    }

                    // calculamos la nueva rotación
                    if (estadoGamepad.IsButtonDown(Buttons.LeftShoulder))
                    {
                        // Adds 2π - 0.05 instead of subtracting 0.05, which keeps the sum positive
                        // before the modulo. For example, 0.02 becomes 6.2532 rather than -0.03.
                        // Holding both shoulders roughly cancels out.
                        float angulo = fotogramaRotulo.GetAnguloRotacion() + (MathHelper.TwoPi - 0.05f);
                        angulo %= MathHelper.TwoPi;
                        fotogramaRotulo.SetRotacion(new Vector2(fotogramaRotulo.GetAnchoReal() / 2, fotogramaRotulo.GetAltoReal() / 2), angulo);
                    }

                    // calculamos la nueva escala
                    if (estadoGamepad.IsButtonDown(Buttons.LeftTrigger))
                    {
                        // The scale moves by 0.01 per frame and is held between 0.3 and 3 by this
                        // floor and the ceiling below.
                        float nuevaEscala = Math.Max(fotogramaRotulo.GetEscala() - 0.01f, 0.3f);
                        fotogramaRotulo.SetEscala(nuevaEscala);
                    }

                    // calculamos la nueva escala
                    if (estadoGamepad.IsButtonDown(Buttons.RightTrigger))
                    {
                        float nuevaEscala = Math.Min(fotogramaRotulo.GetEscala() + 0.01f, 3);
                        fotogramaRotulo.SetEscala(nuevaEscala);
                    }

                    // calculamos la nueva posición vertical
                    if (estadoGamepad.IsButtonDown(Buttons.LeftThumbstickUp) || estadoGamepad.IsButtonDown(Buttons.DPadUp))
                    {
                        // From rest, holding up for ten frames reaches the -10 cap. Holding up and
                        // down together adds and then subtracts the acceleration in the same
                        // frame.
                        velocidadRotulo.Y = Math.Max(velocidadRotulo.Y - aceleracionRotulo.Y, -MAX_VELOCIDAD_Y);
                        haSeHabidoMoviemientoVertical = true;
                    }

                    // calculamos la nueva posición vertical
                    if (estadoGamepad.IsButtonDown(Buttons.LeftThumbstickDown) || estadoGamepad.IsButtonDown(Buttons.DPadDown))
                    {
                        velocidadRotulo.Y = Math.Min(velocidadRotulo.Y + aceleracionRotulo.Y, MAX_VELOCIDAD_Y);
                        haSeHabidoMoviemientoVertical = true;
                    }

                    // calculamos la nueva posición horizontal
                    if (estadoGamepad.IsButtonDown(Buttons.LeftThumbstickLeft) || estadoGamepad.IsButtonDown(Buttons.DPadLeft))
                    {
                        velocidadRotulo.X = Math.Max(velocidadRotulo.X - aceleracionRotulo.X, -MAX_VELOCIDAD_X);
                        haSeHabidoMovimientoHorizontal = true;
                    }

                    // calculamos la nueva posición horizontal
                    if (estadoGamepad.IsButtonDown(Buttons.LeftThumbstickRight) || estadoGamepad.IsButtonDown(Buttons.DPadRight))
                    {
                        velocidadRotulo.X = Math.Min(velocidadRotulo.X + aceleracionRotulo.X, MAX_VELOCIDAD_X);
                        haSeHabidoMovimientoHorizontal = true;
                    }

                    // Friction. With no vertical input, the speed moves a third of the
                    // acceleration toward zero each frame.
                    if (!haSeHabidoMoviemientoVertical)
                    {
                        if (velocidadRotulo.Y > 0) velocidadRotulo.Y -= aceleracionRotulo.Y / 3;

                        if (velocidadRotulo.Y < 0) velocidadRotulo.Y += aceleracionRotulo.Y / 3;
                    }

                    if (!haSeHabidoMovimientoHorizontal)
                    {
                        if (velocidadRotulo.X > 0) velocidadRotulo.X -= aceleracionRotulo.X / 3;

                        if (velocidadRotulo.X < 0) velocidadRotulo.X += aceleracionRotulo.X / 3;
                    }

                    // aseguramos que si la velocidad en un eje es menor a la aceleración se pone a cero
                    if (Math.Abs(velocidadRotulo.X) < aceleracionRotulo.X) velocidadRotulo.X = 0;

                    if (Math.Abs(velocidadRotulo.Y) < aceleracionRotulo.Y) velocidadRotulo.Y = 0;

                    // Applies the velocity and then clamps the position. The right and bottom
                    // limits subtract the sign's GetAnchoReal and GetAltoReal sizes, so with a
                    // width of 728 the largest x is 1881 - 728 = 1153. The top limit allows 30
                    // pixels above the zone.
                    nuevaPosicion += velocidadRotulo;
                    nuevaPosicion.X = Math.Max(nuevaPosicion.X, zonaJuego.Left);
                    nuevaPosicion.X = Math.Min(nuevaPosicion.X, zonaJuego.Right - fotogramaRotulo.GetAnchoReal());
                    nuevaPosicion.Y = Math.Max(nuevaPosicion.Y, zonaJuego.Top - 30);
                    nuevaPosicion.Y = Math.Min(nuevaPosicion.Y, zonaJuego.Bottom - fotogramaRotulo.GetAltoReal());
                    fotogramaRotulo.SetPosicion(nuevaPosicion);

                    ultimoInstante = gameTime.TotalGameTime;

                    // The loop keeps running after a hit. If several signed-in players press Start
                    // in the same frame, the highest index is stored.
                    for (int i = 0; i < InfoJugadores.NUM_MAX_JUGADORES; i++ )
                    {
                        // Start is read as its current state, not as a new press. While it stays
                        // held and the player is not signed in, the sign-in attempt repeats every
                        // frame.
                        if (GamePad.GetState(InfoJugador.IntToPlayerIndex(i)).Buttons.Start == ButtonState.Pressed)
                        {
                            // Si el jugador no ha iniciado sesión en XBox Live
                            if (SignedInGamer.SignedInGamers[InfoJugador.IntToPlayerIndex(i)] == null)
                            {
                                // Iniciamos la session de XBox Live

                                infoJugadores.GetInfoJugador(i).TryIniciarSesionEnXboxLive();
                            }
                            else
                            {
                                // reproducimos el sonido como indicativo de que comienza el juego
                                GestorMusica.ReproducirSonido(GestorMusica.TipoSonido.LLUVIA_ESTRELLAS, 1f, 0f, 0f);

                                // The two setters run after Reset, so their values are the ones
                                // left in place whatever Reset assigns.
                                infoJugadores.GetInfoJugador(i).Reset();
                                infoJugadores.GetInfoJugador(i).SetControladoPorUsr(true);
                                infoJugadores.GetInfoJugador(i).SetEliminado(false);
                                numJugadorHaPulsadoStart = i;
                                estado = Estado.FIN;
                            }
                        }
                    }

                    break;

                case Estado.FIN:
                    break;
            }
        }


        /// <summary>
        /// True only in FIN. The caller polls it after Update to leave the title screen.
        /// </summary>
        public bool GetAlgunJugadorHaPulsadoStart()
        {
            return estado == Estado.FIN;
        }


        /// <summary>
        /// Starts at 0 and is not cleared by Reset, so read it only after
        /// GetAlgunJugadorHaPulsadoStart returns true.
        /// </summary>
        public int GetNumJugadorPulsadoStart()
        {
            return numJugadorHaPulsadoStart;
        }


        public void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
            // Draws everything registered with the engine, including the background, the sign and
            // the texts. The constructor always sets motorGrafico2D.
            if (motorGrafico2D != null) motorGrafico2D.Draw(spriteBatch, gameTime);

        }

        #endregion
    }
}
