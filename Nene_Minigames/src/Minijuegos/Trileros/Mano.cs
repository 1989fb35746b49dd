/*
 * Moves one player's pointing hand across five cups in the cups minigame until the player picks
 * one with A. Its frame is registered with MotorGrafico2D at construction, so Mano only changes
 * the frame's visibility, source rectangle and position. ResetMano hides the hand, picks the
 * sprite by colour and points at the cup matching the player index, and MostrarMano later reveals
 * it. Update moves left and right with wraparound and repeats every 200 ms while a direction is
 * held.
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

namespace Nene_Minigames.Minijuegos.Trileros
{
    public class Mano
    {
        private Fotograma fotogramaMano = null;
        private InfoJugador infoJugador = null;
        Vector2 posicionOrigen = Vector2.Zero;

        /// <summary>
        /// Cup index from 0 to 4.
        /// </summary>
        int numVasoSenyalado = 0;
        /// <summary>
        /// Set to Zero whenever that direction is released, so the next press moves the hand at
        /// once instead of waiting 200 ms.
        /// </summary>
        TimeSpan instanteUltimaPulsacionIzda = TimeSpan.Zero;
        TimeSpan instanteUltimaPulsacionDcha = TimeSpan.Zero;
        bool seleccionadoVaso = false;

        public Mano(MotorGrafico2D motorGrafico2D, InfoJugador infoJugador)
        {
            this.fotogramaMano = new Fotograma(motorGrafico2D.CargarTextura("texturas\\minijuegos\\trileros"), Rectangle.Empty);
            motorGrafico2D.AddObjetoDibujable(this.fotogramaMano);
            this.infoJugador = infoJugador;
        }

        public void ResetMano()
        {
            // With no InfoJugador, nothing is reset.
            if (infoJugador != null)
            {
                fotogramaMano.SetVisible(false);

                // Each colour uses a 65x85 sprite, 65 px to the right of the previous one; any
                // other colour keeps the current rectangle.
                switch (infoJugador.GetColor())
                {
                    case InfoJugador.ColorJugador.AZUL:
                        fotogramaMano.SetRectanguloOrigenImagen(new Rectangle(151, 0, 65, 85));
                        break;
                    case InfoJugador.ColorJugador.ROJO:
                        fotogramaMano.SetRectanguloOrigenImagen(new Rectangle(216, 0, 65, 85));
                        break;
                    case InfoJugador.ColorJugador.VERDE:
                        fotogramaMano.SetRectanguloOrigenImagen(new Rectangle(281, 0, 65, 85));
                        break;
                    case InfoJugador.ColorJugador.AMARILLO:
                        fotogramaMano.SetRectanguloOrigenImagen(new Rectangle(346, 0, 65, 85));
                        break;
                }

                this.numVasoSenyalado = InfoJugador.PlayerIndexToInt(infoJugador.GetPlayerIndex());
                int numPlayerIndex = InfoJugador.PlayerIndexToInt(infoJugador.GetPlayerIndex());
                // x = 235 + 30*player + 170*cup, so player 1 on cup 2 sits at 605; the 30 px per
                // player keeps hands on the same cup apart.
                this.posicionOrigen = new Vector2(235 + 30 * numPlayerIndex + 170 * this.numVasoSenyalado, 110f);
                this.fotogramaMano.SetPosicion(this.posicionOrigen);
                this.seleccionadoVaso = false;
            }
        }

        public void MostrarMano()
        {
            // Only user-controlled players ever see their hand, because ResetMano hides it.
            if (this.infoJugador.GetControladoPorUsr())
                this.fotogramaMano.SetVisible(true);
        }

        public bool GetSeleccionadoVaso()
        {
            return this.seleccionadoVaso;
        }

        public int GetNumVasoSenyalado()
        {
            return this.numVasoSenyalado;
        }

        public void Update(GameTime gameTime)
        {
            // Once a cup is chosen, input is ignored and the hand stays still until ResetMano.
            if (!this.seleccionadoVaso)
            {
                if (GamePad.GetState(infoJugador.GetPlayerIndex()).IsButtonDown(Buttons.DPadLeft) ||
                    GamePad.GetState(infoJugador.GetPlayerIndex()).IsButtonDown(Buttons.LeftThumbstickLeft))
                {
                    // While held, the cup changes again only after more than 200 ms.
                    if ((gameTime.TotalGameTime - this.instanteUltimaPulsacionIzda).TotalMilliseconds >
                        200)
                    {
                        GestorMusica.ReproducirSonido(GestorMusica.TipoSonido.VASO, 0.3f, 0.7f, 0f);
                        this.numVasoSenyalado--;

                        // Moving left from cup 0 wraps to cup 4.
                        if (this.numVasoSenyalado < 0) this.numVasoSenyalado = 4;

                        this.instanteUltimaPulsacionIzda = gameTime.TotalGameTime;
                    }
                }

                if (GamePad.GetState(infoJugador.GetPlayerIndex()).IsButtonUp(Buttons.DPadLeft) &&
                    GamePad.GetState(infoJugador.GetPlayerIndex()).IsButtonUp(Buttons.LeftThumbstickLeft))
                {
                    this.instanteUltimaPulsacionIzda = TimeSpan.Zero;
                }

                if (GamePad.GetState(infoJugador.GetPlayerIndex()).IsButtonDown(Buttons.DPadRight) ||
                    GamePad.GetState(infoJugador.GetPlayerIndex()).IsButtonDown(Buttons.LeftThumbstickRight))
                {
                    if ((gameTime.TotalGameTime - this.instanteUltimaPulsacionDcha).TotalMilliseconds >
                        200)
                    {
                        GestorMusica.ReproducirSonido(GestorMusica.TipoSonido.VASO, 0.3f, 0.7f, 0f);
                        this.numVasoSenyalado++;

                        // Moving right from cup 4 wraps to cup 0.
                        if (this.numVasoSenyalado > 4) this.numVasoSenyalado = 0;

                        this.instanteUltimaPulsacionDcha = gameTime.TotalGameTime;
                    }
                }

                if (GamePad.GetState(infoJugador.GetPlayerIndex()).IsButtonUp(Buttons.DPadRight) &&
                    GamePad.GetState(infoJugador.GetPlayerIndex()).IsButtonUp(Buttons.LeftThumbstickRight))
                {
                    this.instanteUltimaPulsacionDcha = TimeSpan.Zero;
                }

                if (GamePad.GetState(infoJugador.GetPlayerIndex()).IsButtonDown(Buttons.A))
                {
                    // The choice is locked while A is down, with no timing check.
                    this.seleccionadoVaso = true;
                }

                int numPlayerIndex = InfoJugador.PlayerIndexToInt(infoJugador.GetPlayerIndex());
                // The position is recomputed every frame from the current cup index.
                this.posicionOrigen = new Vector2(235 + 30 * numPlayerIndex + 170 * this.numVasoSenyalado, 110f);
                this.fotogramaMano.SetPosicion(this.posicionOrigen);
            }
        }
    }
}
