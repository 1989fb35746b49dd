using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using RenteRa;
using RenteRa.objetosDibujables;
using Nene_Minigames.Configuracion;

namespace Nene_Minigames.Minijuegos.Contar
{
    /// <summary>
    /// Control para que seleccione el jugador su cifra o para que juegue la Máquina o puede ver los demás jugadores diciéndole que esperen.
    /// </summary>
    public class ControlObtenerCifras: ObjetoDibujable
    {
        /// <summary>
        /// The control is hidden while CARGANDO. Reset moves straight to ELIGIENDO_CIFRA for a
        /// human, or to FIN for the machine.
        /// </summary>
        private enum Estado
        {
            CARGANDO = 0,
            ELIGIENDO_CIFRA = 1,
            FIN = 2
        }

        private Estado estado = Estado.CARGANDO;

        /// <summary>
        /// Variable que representa la cifra seleccionada.
        /// </summary>
        private int numeroSeleccionado = 0;

        /// <summary>
        /// Información que indica el jugador viendo este control.
        /// </summary>
        private InfoJugador infoJugador = null;

        /// <summary>
        /// La pieza a buscar.
        /// </summary>
        private Pieza piezaBuscada = null;

        /// <summary>
        /// Fotograma de fondo del control.
        /// </summary>
        private Fotograma fotogramaFondo = null;

        /// <summary>
        /// Botón para aceptar la cifra.
        /// </summary>
        private Boton botonAceptar = null;

        /// <summary>
        /// Indicación de que hay que mover el LStick arriba/abajo para seleccionar la cifra a padar.
        /// </summary>
        private Boton botonLStick = null;

        private Texto textoNombreJugador = null;
        private Texto textoNumeroSeleccionado = null;

        /// <summary>
        /// These are the last moments a move was applied, one for down and one for up. They go back
        /// to zero when the stick or pad is released, so the next press always acts at once.
        /// </summary>
        private TimeSpan instanteUltimaPulsacionAbajo = TimeSpan.Zero;
        private TimeSpan instanteUltimaPulsacionArriba = TimeSpan.Zero;

        /// <summary>
        /// Aquí guardaremos el texto del cronómetro para mostrarlo en los resultados del turno de este jugador.
        /// </summary>
        private string strTiempoCronometro = "";

        /// <summary>
        /// Aquí guardaremos el tiempo del cronómetro (number) para mostrarlo en los resultados del turno de este jugador.
        /// </summary>
        private double tiempoCronometro = 0;

        public ControlObtenerCifras(MotorGrafico2D motorGrafico2D)
        {
            fotogramaFondo = new Fotograma(motorGrafico2D.CargarTextura("texturas\\minijuegos\\contar\\piezas"), Rectangle.Empty);
            piezaBuscada = new Pieza(motorGrafico2D);

            textoNombreJugador = new Texto(motorGrafico2D.CargarFuente("fuentes\\fuente_20"), "", Color.White);
            textoNombreJugador.SetDistanciaSombra(2);
            textoNumeroSeleccionado = new Texto(motorGrafico2D.CargarFuente("fuentes\\fuente_40"), "", Color.Black);
            botonLStick = new Boton(motorGrafico2D);
            botonAceptar = new Boton(motorGrafico2D);
        }

        /// <summary>
        /// Resetea el control.
        /// </summary>
        /// <param name="infoJugador">Información del jugador actual para este turno.</param>
        /// <param name="posicion">Posición del control en pantalla.</param>
        public void Reset(InfoJugador infoJugador, Vector2 posicion)
        {
            // CARGANDO is set first and the final state is set last, so nothing is drawn while the
            // control is being set up.
            this.estado = Estado.CARGANDO;
            this.infoJugador = infoJugador;

            // The machine uses the plain background in white, with no digit, piece or buttons. A
            // human's background is tinted with that player's dimmed colour.
            if (!this.infoJugador.GetControladoPorUsr())
            {
                fotogramaFondo.SetRectanguloOrigenImagen(new Rectangle(490, 0, 190, 288));
                fotogramaFondo.SetModulacionColor(Color.White);
            }

            else
            {
                fotogramaFondo.SetRectanguloOrigenImagen(new Rectangle(300, 0,190, 288));
                fotogramaFondo.SetModulacionColor(this.infoJugador.GetModulacionColorAtenuada());
            }

            fotogramaFondo.SetPosicion(posicion);

            /// El número inicial visualizado será el 3.
            this.numeroSeleccionado = 3;
            textoNumeroSeleccionado.SetTexto(numeroSeleccionado.ToString());
            // The digit is centred horizontally on the background. The background's rectangle has
            // to be set before this line, since its width is read here.
            textoNumeroSeleccionado.SetPosicion(new Vector2(posicion.X + (this.fotogramaFondo.GetAncho() - textoNumeroSeleccionado.GetAncho())/2, posicion.Y + 190));
            textoNumeroSeleccionado.SetColorSombra(this.infoJugador.GetModulacionColorSombrasTexto());

            textoNombreJugador.SetTexto(this.infoJugador.GetNombreUsuario());
            textoNombreJugador.SetPosicion(new Vector2(posicion.X + (this.fotogramaFondo.GetAncho() - textoNombreJugador.GetAncho()) / 2, posicion.Y + 40));
            if (this.infoJugador.GetControladoPorUsr())
            {
                textoNombreJugador.SetColor(this.infoJugador.GetModulacionColor());
                textoNombreJugador.SetColorSombra(Color.Black);
            }

            else
            {
                textoNombreJugador.SetColor(new Color(150,150, 150));
                textoNombreJugador.SetColorSombra(new Color(64,64, 64));
            }

            piezaBuscada.Reset(new Vector2(posicion.X + 58, posicion.Y + 100));
            
            Vector2 posicionBoton = new Vector2(posicion.X + this.fotogramaFondo.GetAncho() - 17, posicion.Y + 240);
            botonAceptar.Reset(this.infoJugador, posicionBoton, Buttons.A, "", Color.Black, this.infoJugador.GetModulacionColorSombrasTexto(), true);
            botonAceptar.SetVisible(true);
            botonLStick.Reset(this.infoJugador, new Vector2(posicion.X + 65, posicion.Y + 240), Buttons.LeftThumbstickDown, "", Color.Black, this.infoJugador.GetModulacionColorSombrasTexto(), true);
            botonLStick.SetVisible(true);

            this.instanteUltimaPulsacionAbajo = TimeSpan.Zero; 
            this.instanteUltimaPulsacionArriba = TimeSpan.Zero;

            this.strTiempoCronometro = "";
            this.tiempoCronometro = 0;

            // A machine player finishes at once, keeping the default digit 3 and a blank time. The
            // piece it searches for is expected to come through SetPieza.
            if (this.infoJugador.GetControladoPorUsr())
                estado = Estado.ELIGIENDO_CIFRA;

            else
                estado = Estado.FIN;
        }

        /// <summary>
        /// Devuelve si el usuario ha seleccionado ya una cifra. Si no, devuelve false.
        /// </summary>
        public bool GetHaFinalizadoSeleccion()
        {
            return this.estado == Estado.FIN;
        }

        /// <summary>
        /// En el caso de que la máquina sea la que juega, tendremos que proporcionarla, previamente, una pieza a buscar.
        /// </summary>
        public void SetPieza(Pieza pieza)
        {
            // A null piece is ignored, so the piece created in the constructor stays in place.
            if (pieza != null)
                this.piezaBuscada = pieza;
        }

        /// <summary>
        /// Devuelve la pieza buscada.
        /// </summary>
        public Pieza GetPieza()
        {
            return this.piezaBuscada;
        }

        /// <summary>
        /// Devuelve la cifra seleccionada por el jugador.
        /// </summary>
        public int GetNumeroSeleccionado()
        {
            return this.numeroSeleccionado;
        }

        /// <summary>
        /// Devuelve el string que contiene el tiempo del cronómetro cuando ha finalizado el turno. 
        /// </summary>
        public string GetStrTiempoCronometro()
        {
            return this.strTiempoCronometro;
        }

        /// <summary>
        /// Devuelve el tiempo que queda en el cronómetro (number) cuando ha finalizado el turno.
        /// </summary>
        public double GetTiempoCronometro()
        {
            return this.tiempoCronometro;
        }

        /// <summary>
        /// Método que actualiza el estado de los objetos dibujables.
        /// </summary>
        public void Update(GameTime gameTime, Cronometro cronometro)
        {
            switch (this.estado)
            {
                case Estado.CARGANDO:
                    break;

                case Estado.ELIGIENDO_CIFRA:
                    botonAceptar.Update(gameTime);

                    /// Si ha pulsado el jugador "A"...
                    if (botonAceptar.GetHaSidoPulsadoPorJugador())
                    {
                        // The clock's text and remaining time are taken at the moment A is
                        // pressed, and are later shown in this player's turn results.
                        strTiempoCronometro = cronometro.GetTextoCronometro();
                        tiempoCronometro = cronometro.GetTiempoRestanteJuego();
                        botonAceptar.SetVisible(false);
                        botonLStick.SetVisible(false);
                        estado = Estado.FIN;
                    }

                    /// Si quiere bajar.
                    if ((GamePad.GetState(this.infoJugador.GetPlayerIndex()).IsButtonDown(Buttons.LeftThumbstickDown) ||
                        GamePad.GetState(this.infoJugador.GetPlayerIndex()).IsButtonDown(Buttons.DPadDown)) &&
                        gameTime.TotalGameTime.Subtract(this.instanteUltimaPulsacionAbajo).TotalMilliseconds > 200)
                    {
                        Nene_Minigames.Configuracion.GestorMusica.ReproducirSonido(GestorMusica.TipoSonido.VASO, 0.3f, 0.7f, 0.0f);
                        // Ten is added before the modulo because C# % keeps the sign of a negative
                        // number. 0 - 1 becomes (0 + 9) % 10 = 9, so the digit wraps to 9.
                        this.numeroSeleccionado = (this.numeroSeleccionado + 10 - 1) % 10;
                        textoNumeroSeleccionado.SetTexto(this.numeroSeleccionado.ToString());
                        // The digit is centred again every time it changes, since digits can
                        // differ in width.
                        textoNumeroSeleccionado.SetPosicion(new Vector2(this.fotogramaFondo.GetPosicion().X + (this.fotogramaFondo.GetAncho() - textoNumeroSeleccionado.GetAncho())/2, this.fotogramaFondo.GetPosicion().Y + 190));
                        instanteUltimaPulsacionAbajo = gameTime.TotalGameTime;
                    }

                    /// Si quiere subir.
                    if ((GamePad.GetState(this.infoJugador.GetPlayerIndex()).IsButtonDown(Buttons.LeftThumbstickUp) ||
                        GamePad.GetState(this.infoJugador.GetPlayerIndex()).IsButtonDown(Buttons.DPadUp)) &&
                        gameTime.TotalGameTime.Subtract(this.instanteUltimaPulsacionArriba).TotalMilliseconds > 200)
                    {
                        Nene_Minigames.Configuracion.GestorMusica.ReproducirSonido(GestorMusica.TipoSonido.VASO, 0.3f, 0.7f, 0.0f);
                        // Going up wraps from 9 back to 0.
                        this.numeroSeleccionado = (this.numeroSeleccionado + 1) % 10;
                        textoNumeroSeleccionado.SetTexto(this.numeroSeleccionado.ToString());
                        textoNumeroSeleccionado.SetPosicion(new Vector2(this.fotogramaFondo.GetPosicion().X + (this.fotogramaFondo.GetAncho() - textoNumeroSeleccionado.GetAncho()) / 2, this.fotogramaFondo.GetPosicion().Y + 190));
                        instanteUltimaPulsacionArriba = gameTime.TotalGameTime;
                    }

                    if (GamePad.GetState(this.infoJugador.GetPlayerIndex()).IsButtonUp(Buttons.LeftThumbstickDown) &&
                        GamePad.GetState(this.infoJugador.GetPlayerIndex()).IsButtonUp(Buttons.DPadDown))
                        instanteUltimaPulsacionAbajo = TimeSpan.Zero;

                    if (GamePad.GetState(this.infoJugador.GetPlayerIndex()).IsButtonUp(Buttons.LeftThumbstickUp) &&
                        GamePad.GetState(this.infoJugador.GetPlayerIndex()).IsButtonUp(Buttons.DPadUp))
                        instanteUltimaPulsacionArriba = TimeSpan.Zero;

                    break;

                case Estado.FIN:
                    break;
            }
        }

        /// <summary>
        /// Método que dibuja el objeto.
        /// </summary>
        public override void Draw(SpriteBatch spriteBatch, GameTime gameTime, Rectangle regionEnPantalla)
        {
            // The name and background are drawn for both kinds of player. The piece, digit and
            // buttons are drawn only for a human.
            if (this.estado != Estado.CARGANDO)
            {
                fotogramaFondo.Draw(spriteBatch, gameTime, regionEnPantalla);
                textoNombreJugador.Draw(spriteBatch, gameTime, regionEnPantalla);
                if (this.infoJugador.GetControladoPorUsr())
                {
                    piezaBuscada.Draw(spriteBatch, gameTime, regionEnPantalla);
                    textoNumeroSeleccionado.Draw(spriteBatch, gameTime, regionEnPantalla);
                    botonAceptar.Draw(spriteBatch, gameTime, regionEnPantalla);
                    botonLStick.Draw(spriteBatch, gameTime, regionEnPantalla);
                }
            }
        }
    }
}
