/*
 * Drives one player's pointing hand over a row-major grid of faces. Reset binds it to a player,
 * picks the hand sprite for that player's colour and places it on the face matching the player
 * index. Each Update then reads that player's gamepad to move the hand with wrap-around and to
 * lock in a choice with A. When the choice is made, the text and remaining time of the given
 * Cronometro are stored for the caller. Reset must run before Update, since Update reads the bound
 * player.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using RenteRa;
using RenteRa.objetosDibujables;

using Nene_Minigames.Configuracion;

namespace Nene_Minigames.Minijuegos.SeBusca
{
    public class Mano : ObjetoDibujable
    {
        private InfoJugador infoJugador = null;
        private Fotograma fotogramaMano = null;

        /// <summary>
        /// Set by an accepted A press and cleared only by Reset; while true, Update reads no input.
        /// </summary>
        private bool jugadorHaSeleccionadoCara = false;
        private string strTiempoCronometro = "";
        private double tiempoCronometro = 0;

        /// <summary>
        /// A press only counts after Update has seen A released at least once, so a button already
        /// held when the round starts is not taken as a choice.
        /// </summary>
        private bool soltadoBotonA = false;
        private int numCaraApuntadaPorMano = 0;

        private Cara[] caras = null;
        private int numCarasMostradas = 0;
        private int numCarasFila = 0;

        /// <summary>
        /// Time of the last accepted move in each direction; TimeSpan.Zero marks a released
        /// direction, so the next press moves at once.
        /// </summary>
        private TimeSpan instanteUltimaPulsacionIzda = TimeSpan.Zero;
        private TimeSpan instanteUltimaPulsacionDcha = TimeSpan.Zero;
        private TimeSpan instanteUltimaPulsacionArriba = TimeSpan.Zero;
        private TimeSpan instanteUltimaPulsacionAbajo = TimeSpan.Zero;

        public Mano(MotorGrafico2D motorGrafico2D, Cara[] caras)
        {
            // Referencia a las caras sobre las que se mostrará la mano
            this.caras = caras;

            // Imagen de la mano
            fotogramaMano = new Fotograma(motorGrafico2D.CargarTextura("texturas\\minijuegos\\seBusca\\seBusca"), Rectangle.Empty);
            // The hand image is registered with the engine, which draws it; its source rectangle
            // stays empty until Reset picks the colour's 80 by 65 tile.
            motorGrafico2D.AddObjetoDibujable(fotogramaMano);
        }

        public void Reset(InfoJugador infoJugador, int numCarasMostradas, int numCarasFila)
        {
            // Guardamos parámetros
            this.infoJugador = infoJugador;
            // numCarasFila must be above zero, because left and right moves divide by it, and
            // numCarasMostradas bounds every move.
            this.numCarasFila = numCarasFila;
            this.numCarasMostradas = numCarasMostradas;

            // Limpiamos datos resultantes de la partida
            strTiempoCronometro = "";
            tiempoCronometro = 0;

            // Cargamos la imagen de la mano correspondiente al jugador que controlará esta mano
            if (!this.infoJugador.GetControladoPorUsr())
                this.fotogramaMano.SetVisible(false);
            else
            {
                this.fotogramaMano.SetVisible(true);

                switch (this.infoJugador.GetColor())
                {
                    case InfoJugador.ColorJugador.AZUL: this.fotogramaMano.SetRectanguloOrigenImagen(new Rectangle(804, 213, 80, 65)); break;
                    case InfoJugador.ColorJugador.ROJO: this.fotogramaMano.SetRectanguloOrigenImagen(new Rectangle(804, 278, 80, 65)); break;
                    case InfoJugador.ColorJugador.VERDE: this.fotogramaMano.SetRectanguloOrigenImagen(new Rectangle(884, 213, 80, 65)); break;
                    case InfoJugador.ColorJugador.AMARILLO: this.fotogramaMano.SetRectanguloOrigenImagen(new Rectangle(884, 278, 80, 65)); break;
                }
            }

            // Por defecto la posicionamos sobre la cara que corresponde al índice del jugador
            PosicionarManoSobreCara(InfoJugador.PlayerIndexToInt(this.infoJugador.GetPlayerIndex()));
            // The player index is used as the starting face; if it is not below numCarasMostradas,
            // the move is rejected and the hand keeps its previous face.
            jugadorHaSeleccionadoCara = false;

            // Puede que nada más empezar alguien tenga el botón de hacer click pulsado, con lo cual
            // se provocaría que se indicara ya que la persona había hecho click. Por tanto:
            // Solo cuando se detecte que el jugador tiene el botón soltado se dará por
            // válido que esa persona después podrá pulsar el botón para elegir su cara
            soltadoBotonA = false;
        }

        public bool GetJugadorHaSeleccionadoUnaCara()
        {
            return this.jugadorHaSeleccionadoCara;
        }

        public int GetNumCaraSeleccionada()
        {
            return this.numCaraApuntadaPorMano;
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
            if (!this.jugadorHaSeleccionadoCara)
            {
                // Comprobamos si el jugador ha seleccionado esta cara
                if (!soltadoBotonA)
                {
                    if (GamePad.GetState(infoJugador.GetPlayerIndex()).IsButtonUp(Buttons.A))
                        soltadoBotonA = true;
                }else
                {
                    if (GamePad.GetState(infoJugador.GetPlayerIndex()).IsButtonDown(Buttons.A))
                    {
                        jugadorHaSeleccionadoCara = true;

                        // The chronometer is read at the moment of the press, so
                        // GetTiempoCronometro reports the remaining time when the choice was made.
                        this.strTiempoCronometro = cronometro.GetTextoCronometro();
                        this.tiempoCronometro = cronometro.GetTiempoRestanteJuego();
                    }
                }

                // Movemos la mano por las caras
                if (GamePad.GetState(infoJugador.GetPlayerIndex()).IsButtonDown(Buttons.LeftThumbstickLeft)
                    || GamePad.GetState(infoJugador.GetPlayerIndex()).IsButtonDown(Buttons.DPadLeft))
                {
                    // Holding a direction repeats the move whenever more than 200 ms have passed
                    // since the last accepted one; after a release the stamp is Zero, so a new
                    // press moves as soon as total game time exceeds 200 ms.
                    if ((gameTime.TotalGameTime - instanteUltimaPulsacionIzda).TotalMilliseconds > 200)
                    {
                        // The sound plays before the move is tried, so it also plays when the
                        // target is out of range and the hand stays put.
                        GestorMusica.ReproducirSonido(GestorMusica.TipoSonido.VASO, 0.3f, 0.7f, 0);

                        // Left wraps within the row: row start plus (column + n - 1) % n. With 4
                        // faces per row, face 4 goes to 4 + (7 % 4) = 7 and face 6 goes to 5.
                        PosicionarManoSobreCara(((numCaraApuntadaPorMano / numCarasFila) * numCarasFila) + ((numCaraApuntadaPorMano + (numCarasFila-1)) % numCarasFila));
                        instanteUltimaPulsacionIzda = gameTime.TotalGameTime;
                    }
                }

                if (GamePad.GetState(infoJugador.GetPlayerIndex()).IsButtonUp(Buttons.LeftThumbstickLeft)
                    && GamePad.GetState(infoJugador.GetPlayerIndex()).IsButtonUp(Buttons.DPadLeft))
                    instanteUltimaPulsacionIzda = TimeSpan.Zero;

                if (GamePad.GetState(infoJugador.GetPlayerIndex()).IsButtonDown(Buttons.LeftThumbstickRight)
                    || GamePad.GetState(infoJugador.GetPlayerIndex()).IsButtonDown(Buttons.DPadRight))
                {
                    if ((gameTime.TotalGameTime - instanteUltimaPulsacionDcha).TotalMilliseconds > 200)
                    {
                        GestorMusica.ReproducirSonido(GestorMusica.TipoSonido.VASO, 0.3f, 0.7f, 0);

                        // Right wraps within the row: with 4 per row, face 7 goes to 4 + (8 % 4) =
                        // 4. With only 6 faces shown, face 5 targets 6, which is rejected.
                        PosicionarManoSobreCara(((numCaraApuntadaPorMano / numCarasFila) * numCarasFila) + ((numCaraApuntadaPorMano + 1) % numCarasFila));
                        instanteUltimaPulsacionDcha = gameTime.TotalGameTime;
                    }
                }

                if (GamePad.GetState(infoJugador.GetPlayerIndex()).IsButtonUp(Buttons.LeftThumbstickRight)
                    && GamePad.GetState(infoJugador.GetPlayerIndex()).IsButtonUp(Buttons.DPadRight))
                    instanteUltimaPulsacionDcha = TimeSpan.Zero;

                if (GamePad.GetState(infoJugador.GetPlayerIndex()).IsButtonDown(Buttons.LeftThumbstickUp)
                    || GamePad.GetState(infoJugador.GetPlayerIndex()).IsButtonDown(Buttons.DPadUp))
                {
                    if ((gameTime.TotalGameTime - instanteUltimaPulsacionArriba).TotalMilliseconds > 200)
                    {
                        GestorMusica.ReproducirSonido(GestorMusica.TipoSonido.VASO, 0.3f, 0.7f, 0);

                        // Adding numCarasMostradas - numCarasFila steps one row back without a
                        // negative remainder and wraps to the bottom. With 8 faces and 4 per row,
                        // face 1 goes to (1 + 4) % 8 = 5.
                        PosicionarManoSobreCara((numCaraApuntadaPorMano + (numCarasMostradas - numCarasFila)) % numCarasMostradas);
                        instanteUltimaPulsacionArriba = gameTime.TotalGameTime;
                    }
                }

                if (GamePad.GetState(infoJugador.GetPlayerIndex()).IsButtonUp(Buttons.LeftThumbstickUp)
                    && GamePad.GetState(infoJugador.GetPlayerIndex()).IsButtonUp(Buttons.DPadUp))
                    instanteUltimaPulsacionArriba = TimeSpan.Zero;

                if (GamePad.GetState(infoJugador.GetPlayerIndex()).IsButtonDown(Buttons.LeftThumbstickDown)
                    || GamePad.GetState(infoJugador.GetPlayerIndex()).IsButtonDown(Buttons.DPadDown))
                {
                    if ((gameTime.TotalGameTime - instanteUltimaPulsacionAbajo).TotalMilliseconds > 200)
                    {
                        GestorMusica.ReproducirSonido(GestorMusica.TipoSonido.VASO, 0.3f, 0.7f, 0);

                        // Down steps one row forward modulo the face count: with 8 faces and 4 per
                        // row, face 5 goes to 9 % 8 = 1; with 6 faces, face 3 goes to 7 % 6 = 1.
                        PosicionarManoSobreCara((numCaraApuntadaPorMano + numCarasFila) % numCarasMostradas);
                        instanteUltimaPulsacionAbajo = gameTime.TotalGameTime;
                    }
                }

                if (GamePad.GetState(infoJugador.GetPlayerIndex()).IsButtonUp(Buttons.LeftThumbstickDown)
                    && GamePad.GetState(infoJugador.GetPlayerIndex()).IsButtonUp(Buttons.DPadDown))
                    instanteUltimaPulsacionAbajo = TimeSpan.Zero;
            }
        }

        /// <summary>
        /// Nothing is drawn here, because the engine draws the hand Fotograma registered in the
        /// constructor.
        /// </summary>
        public override void Draw(SpriteBatch spriteBatch, GameTime gameTime, Rectangle regionEnPantalla)
        {

        }

        private void PosicionarManoSobreCara(int numCara)
        {
            // Out-of-range indices are ignored, leaving the current face and the hand's position
            // unchanged.
            if (numCara < 0 || numCara >= this.numCarasMostradas) return;

            numCaraApuntadaPorMano = numCara;

            // Posicionamos la mano sobre la cara seleccionada
            Vector2 posicionCaraElegida = caras[numCaraApuntadaPorMano].GetPosicion();
            // The hand takes the face's scale and sits 145 scaled pixels to the face's right,
            // shifted down by 20 scaled pixels per player index, so hands on one face are stacked.
            // At scale 0.5, player index 2 gets X + 72.5 and Y - 10 + 20 = Y + 10.
            float escalaCaraElegida = caras[numCaraApuntadaPorMano].GetEscala();

            // La escala de la mano debe ser igual a la de la cara
            this.fotogramaMano.SetEscala(escalaCaraElegida);

            // Establecemos la posición de la mano a su derecha
            this.fotogramaMano.SetPosicion(new Vector2(posicionCaraElegida.X + 145.0f * escalaCaraElegida,
                posicionCaraElegida.Y - 20.0f * escalaCaraElegida + 20 * Configuracion.InfoJugador.PlayerIndexToInt(infoJugador.GetPlayerIndex()) * escalaCaraElegida));
        }
    }
}
