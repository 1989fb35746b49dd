/*
 * Moves a player's hand cursor across the competition's minigame slot selectors and lets that
 * player shift slots between the selected minigame and a shared remaining pool. Reset binds the
 * hand to an InfoJugador, picks the hand sprite for the player colour and places it on selector 0.
 * Reset must run before Update, which reads the player without a null check. Update polls the
 * player's gamepad: left and right move the selection with wrap-around, and down and up move one
 * slot at a time, each direction repeating every 200 ms while held. Draw shows the hand only for
 * user-controlled players.
 */
namespace Nene_Minigames.Competicion
{
    using System;

    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.GamerServices;
    using Microsoft.Xna.Framework.Graphics;
    using Microsoft.Xna.Framework.Input;

    using RenteRa;
    using RenteRa.objetosDibujables;

    using Nene_Minigames.Configuracion;
    using Nene_Minigames.Idiomas;
    using Nene_Minigames.Minijuegos;

    public class Mano : ObjetoDibujable
    {
        private InfoJugador infoJugador = null;
        /// <summary>
        /// Index into selectoresCasillas of the minigame under the hand. Update keeps it between 0
        /// and the player's unlocked minigame count inclusive, so the array needs at least that
        /// count plus one entries.
        /// </summary>
        private int numMinijuegoSeleccionado = 0;
        private SelectorNumCasillasMinijuego[] selectoresCasillas = null;
        private SelectorCasillasRestantes selectorCasillasRestantes = null;

        private Fotograma fotogramaMano = null;
        /// <summary>
        /// Game time of the last accepted press for each direction. It returns to zero on release
        /// so a new press fires at once, while a held direction fires again only after 200 ms.
        /// </summary>
        private TimeSpan instanteUltimaPulsacionIzda = TimeSpan.Zero;
        private TimeSpan instanteUltimaPulsacionDcha = TimeSpan.Zero;
        private TimeSpan instanteUltimaPulsacionAbajo = TimeSpan.Zero;
        private TimeSpan instanteUltimaPulsacionArriba = TimeSpan.Zero;

        public Mano(MotorGrafico2D motorGrafico2D, SelectorNumCasillasMinijuego[] selectoresCasillas, SelectorCasillasRestantes selectorCasillasRestantes)
        {
            this.selectoresCasillas = selectoresCasillas;
            this.selectorCasillasRestantes = selectorCasillasRestantes;

            // The source rectangle stays empty until Reset picks the cell for the player's colour.
            this.fotogramaMano = new Fotograma(motorGrafico2D.CargarTextura("texturas\\competicion"), Rectangle.Empty);
        }

        public void Reset(InfoJugador infoJugador)
        {
            this.infoJugador = infoJugador;
            // Hand sprites sit side by side in a row at y 224, each 45x35, so colour index 2
            // selects x 90.
            this.fotogramaMano.SetRectanguloOrigenImagen(
                new Rectangle(45 * InfoJugador.ColorJugadorToInt(this.infoJugador.GetColor()),
                224, 45, 35));

            this.numMinijuegoSeleccionado = 0;

            // The hand position also depends on the player index, so each player's hand gets its
            // own spot on the same selector.
            this.fotogramaMano.SetPosicion(
                this.selectoresCasillas[0].GetPosicionMano(InfoJugador.PlayerIndexToInt(this.infoJugador.GetPlayerIndex())));
        }

        public void Update(GameTime gameTime)
        {
            // Players not controlled by a user get no input handling here, and Draw does not show
            // their hand.
            if (this.infoJugador.GetControladoPorUsr())
            {
                if (((GamePad.GetState(this.infoJugador.GetPlayerIndex()).IsButtonDown(Buttons.LeftThumbstickLeft)
                        || GamePad.GetState(this.infoJugador.GetPlayerIndex()).IsButtonDown(Buttons.DPadLeft))
                     && (gameTime.TotalGameTime.Subtract(this.instanteUltimaPulsacionIzda).TotalMilliseconds > 200)))
                {
                    GestorMusica.ReproducirSonido(GestorMusica.TipoSonido.VASO, 0.3f, 0.7f, 0.0f);
                    // Steps back one with wrap-around over N+1 values, N being the unlocked count.
                    // Adding N equals subtracting 1 modulo N+1, so with N 5, 3 becomes 8 % 6 = 2
                    // and 0 becomes 5.
                    this.numMinijuegoSeleccionado =
                         (this.numMinijuegoSeleccionado + this.infoJugador.GetNumMinijuegosDesbloqueados())
                         % (this.infoJugador.GetNumMinijuegosDesbloqueados() + 1);

                    // In trial mode only indices 0 to 4 are reachable, so a wrap from 0 to a
                    // higher index lands on 4 instead.
                    if (Guide.IsTrialMode && (this.numMinijuegoSeleccionado > 4))
                        this.numMinijuegoSeleccionado = 4;


                    this.fotogramaMano.SetPosicion(
                         this.selectoresCasillas[this.numMinijuegoSeleccionado].GetPosicionMano(InfoJugador.PlayerIndexToInt(this.infoJugador.GetPlayerIndex())));

                    this.instanteUltimaPulsacionIzda = gameTime.TotalGameTime;
                }
                else if (GamePad.GetState(this.infoJugador.GetPlayerIndex()).IsButtonUp(Buttons.LeftThumbstickLeft)
                    && GamePad.GetState(this.infoJugador.GetPlayerIndex()).IsButtonUp(Buttons.DPadLeft))
                    this.instanteUltimaPulsacionIzda = TimeSpan.Zero;

                if (((GamePad.GetState(this.infoJugador.GetPlayerIndex()).IsButtonDown(Buttons.LeftThumbstickRight)
                        || GamePad.GetState(this.infoJugador.GetPlayerIndex()).IsButtonDown(Buttons.DPadRight))
                     && (gameTime.TotalGameTime.Subtract(this.instanteUltimaPulsacionDcha).TotalMilliseconds > 200)))
                {
                    GestorMusica.ReproducirSonido(GestorMusica.TipoSonido.VASO, 0.3f, 0.7f, 0.0f);
                    // Steps forward with wrap-around. In trial mode the extra % 5 turns 5 back
                    // into 0, which matches the clamp on the left branch.
                    this.numMinijuegoSeleccionado =
                         (this.numMinijuegoSeleccionado + 1)
                         % (this.infoJugador.GetNumMinijuegosDesbloqueados() + 1);

                    if (Guide.IsTrialMode)
                        this.numMinijuegoSeleccionado %= 5;

                    this.fotogramaMano.SetPosicion(
                         this.selectoresCasillas[this.numMinijuegoSeleccionado].GetPosicionMano(InfoJugador.PlayerIndexToInt(this.infoJugador.GetPlayerIndex())));

                    this.instanteUltimaPulsacionDcha = gameTime.TotalGameTime;
                }
                else if (GamePad.GetState(this.infoJugador.GetPlayerIndex()).IsButtonUp(Buttons.LeftThumbstickRight)
                    && GamePad.GetState(this.infoJugador.GetPlayerIndex()).IsButtonUp(Buttons.DPadRight))
                    this.instanteUltimaPulsacionDcha = TimeSpan.Zero;

                if ((GamePad.GetState(this.infoJugador.GetPlayerIndex()).IsButtonDown(Buttons.LeftThumbstickDown)
                        || GamePad.GetState(this.infoJugador.GetPlayerIndex()).IsButtonDown(Buttons.DPadDown))
                     && (gameTime.TotalGameTime.Subtract(this.instanteUltimaPulsacionAbajo).TotalMilliseconds > 200))
                {
                    int playerIndexInt = InfoJugador.PlayerIndexToInt(this.infoJugador.GetPlayerIndex());

                    // Down moves one slot from the selected minigame back to the remaining pool,
                    // never below zero. The two paired changes keep this player's total number of
                    // slots constant.
                    if (this.selectoresCasillas[this.numMinijuegoSeleccionado].GetNumCasillas(playerIndexInt) > 0)
                    {
                        this.selectoresCasillas[this.numMinijuegoSeleccionado].IncrementarValorNumCasillas(-1,
                            InfoJugador.PlayerIndexToInt(this.infoJugador.GetPlayerIndex()));

                        this.selectorCasillasRestantes.IncrementarValorNumCasillas(1, playerIndexInt);
                    }

                    // The time is stored even when nothing moved, so holding down at zero still
                    // checks only every 200 ms.
                    this.instanteUltimaPulsacionAbajo = gameTime.TotalGameTime;
                }
                else if (GamePad.GetState(this.infoJugador.GetPlayerIndex()).IsButtonUp(Buttons.LeftThumbstickDown)
                    && GamePad.GetState(this.infoJugador.GetPlayerIndex()).IsButtonUp(Buttons.DPadDown))
                    this.instanteUltimaPulsacionAbajo = TimeSpan.Zero;

                if ((GamePad.GetState(this.infoJugador.GetPlayerIndex()).IsButtonDown(Buttons.LeftThumbstickUp)
                        || GamePad.GetState(this.infoJugador.GetPlayerIndex()).IsButtonDown(Buttons.DPadUp))
                     && (gameTime.TotalGameTime.Subtract(this.instanteUltimaPulsacionArriba).TotalMilliseconds > 200))
                {
                    int playerIndexInt = InfoJugador.PlayerIndexToInt(this.infoJugador.GetPlayerIndex());
                    // Up moves one slot from the remaining pool into the selected minigame, only
                    // while the pool still has slots for this player.
                    if (this.selectorCasillasRestantes.GetNumCasillas(playerIndexInt) > 0)
                    {
                        this.selectoresCasillas[this.numMinijuegoSeleccionado].IncrementarValorNumCasillas(1,
                            InfoJugador.PlayerIndexToInt(this.infoJugador.GetPlayerIndex()));

                        this.selectorCasillasRestantes.IncrementarValorNumCasillas(-1, playerIndexInt);
                    }

                    this.instanteUltimaPulsacionArriba = gameTime.TotalGameTime;
                }
                else if (GamePad.GetState(this.infoJugador.GetPlayerIndex()).IsButtonUp(Buttons.LeftThumbstickUp)
                    && GamePad.GetState(this.infoJugador.GetPlayerIndex()).IsButtonUp(Buttons.DPadUp))
                    this.instanteUltimaPulsacionArriba = TimeSpan.Zero;
            }
        }

        public override void Draw(SpriteBatch spriteBatch, GameTime gameTime, Rectangle regionEnPantalla)
        {
            // Draw can run before the first Reset, when no player is bound yet.
            if (this.infoJugador != null)
            {
                if (this.infoJugador.GetControladoPorUsr())
                    this.fotogramaMano.Draw(spriteBatch, gameTime, regionEnPantalla);
            }
        }
    }
}
