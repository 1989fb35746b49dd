/*
 * Shows a button prompt with one button icon per player slot, a coloured aura behind each
 * user-controlled slot's icon, and a text label, all aligned to a bottom-right corner. Reset must
 * run before use: it clears the press flags, picks the button, chooses each icon and aura, and
 * lays everything out from the text's measured size. Update polls every slot's gamepad and counts
 * a press only after that slot has first been seen with the button released; a counted press hides
 * that slot's aura. The Get methods report who has pressed and the prompt's extent.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Nene_Minigames.Configuracion;
using RenteRa;
using RenteRa.objetosDibujables;
using System;
using System.Linq;

namespace Nene_Minigames.Minijuegos
{
    public class BotonMultiple : ObjetoDibujable
    {
        private InfoJugadores infoJugadores = null;
        private Buttons boton = Buttons.A;
        /// <summary>
        /// Per slot, true once the button has been seen up since Reset; a press counts only after
        /// that, so a button still held from before Reset is ignored.
        /// </summary>
        private bool[] hanDejadoPulsarBoton = null;
        /// <summary>
        /// Per slot, set true by the first counted press and cleared only by Reset.
        /// </summary>
        private bool[] haSidoPulsadoBotonPorJugador = null;

        private Fotograma[] fotogramasBoton = null;
        private Fotograma[] fotogramasAuraBoton = null;
        private Texto textoBoton = null;

        public BotonMultiple(MotorGrafico2D motorGrafico2D, InfoJugadores infoJugadores)
        {
            this.infoJugadores = infoJugadores;

            // All arrays are sized to the maximum player count, so slots not controlled by a user
            // still get an icon.
            hanDejadoPulsarBoton = new bool[InfoJugadores.NUM_MAX_JUGADORES];
            haSidoPulsadoBotonPorJugador = new bool[InfoJugadores.NUM_MAX_JUGADORES];
            fotogramasBoton = new Fotograma[InfoJugadores.NUM_MAX_JUGADORES];
            fotogramasAuraBoton = new Fotograma[InfoJugadores.NUM_MAX_JUGADORES];
            for (int i = 0; i < fotogramasBoton.Length; i++)
            {
                fotogramasBoton[i] = new Fotograma(motorGrafico2D.CargarTextura("texturas\\botones_30"), Rectangle.Empty);
                fotogramasAuraBoton[i] = new Fotograma(motorGrafico2D.CargarTextura("texturas\\botones_30"), Rectangle.Empty);
            }

            // Starts empty; Reset sets the label's text, colours and position.
            textoBoton = new Texto(motorGrafico2D.CargarFuente("fuentes\\fuente_20"), "", Color.Black);
            textoBoton.SetDistanciaSombra(2);
        }

        public void Reset(Vector2 posicionInferiorDcha, Buttons boton, string texto, Color colorTexto, Color colorSombra)
        {
            for (int i = 0; i < hanDejadoPulsarBoton.Length; i++)
            {
                hanDejadoPulsarBoton[i] = false;
                haSidoPulsadoBotonPorJugador[i] = false;
            }

            this.boton = boton;

            // Each icon's source region depends on the button and on whether the slot is
            // user-controlled.
            for (int i = 0; i < fotogramasBoton.Length; i++)
                fotogramasBoton[i].SetRectanguloOrigenImagen(Boton.GetRectanguloRecorteBoton(boton,
                    infoJugadores.GetInfoJugador(i).GetControladoPorUsr()));

            for (int i = 0; i < fotogramasAuraBoton.Length; i++)
            {
                // Only user-controlled slots get a visible aura, in their player's colour.
                if (!infoJugadores.GetInfoJugador(i).GetControladoPorUsr())
                    ((ObjetoDibujable)fotogramasAuraBoton[i]).SetVisible(false);
                else
                {
                    ((ObjetoDibujable)fotogramasAuraBoton[i]).SetVisible(true);
                    fotogramasAuraBoton[i].SetRectanguloOrigenImagen(Boton.GetRectanguloRecorteAuraBoton(infoJugadores.GetInfoJugador(i).GetColor()));
                }
            }

            textoBoton.SetTexto(texto);
            textoBoton.SetColor(colorTexto);
            textoBoton.SetColorSombra(colorSombra);

            // The text's right edge sits on posicionInferiorDcha.X, and its bottom sits 8 pixels
            // below that corner's Y.
            textoBoton.SetPosicion(
                new Vector2(posicionInferiorDcha.X - textoBoton.GetAncho(),
                posicionInferiorDcha.Y - textoBoton.GetAlto() + 8));

            Vector2 posicionBotones;
            // Icons run leftward from the text, each taking its width plus a 5-pixel gap. With
            // 30-wide icons, 4 slots and the text at x = 500, they sit at 355, 390, 425 and 460,
            // ending 10 pixels before the text.
            posicionBotones = new Vector2(textoBoton.GetPosicion().X - 5 - (fotogramasBoton[0].GetAncho() + 5) * fotogramasBoton.Length,
                posicionInferiorDcha.Y - fotogramasBoton[0].GetAlto());
            for (int i = 0; i < fotogramasAuraBoton.Length; i++)
                fotogramasBoton[i].SetPosicion(new Vector2(posicionBotones.X + (fotogramasBoton[0].GetAncho() + 5) * i, posicionBotones.Y));

            for (int i = 0; i < fotogramasAuraBoton.Length; i++)
            {
                // Each aura starts 3 pixels left of its icon (8 instead of 5) and 3 pixels lower,
                // with its vertical position measured from the aura's own height.
                Vector2 posicionAura = new Vector2(textoBoton.GetPosicion().X - 8 - (fotogramasBoton[0].GetAncho() + 5) * fotogramasBoton.Length,
                    posicionInferiorDcha.Y - fotogramasAuraBoton[i].GetAlto());
                fotogramasAuraBoton[i].SetPosicion(new Vector2(posicionAura.X + (fotogramasBoton[i].GetAncho() + 5) * i, posicionAura.Y + 3));
            }

            visible = true;
        }

        public bool GetTodosJugadoresHanPulsado()
        {
            bool ret = true;
            // Only user-controlled slots must have pressed, and the loop stops at the first one
            // that has not; with no user-controlled slot the result is true.
            for (int i = 0; ret && i < haSidoPulsadoBotonPorJugador.Length; i++)
                if (infoJugadores.GetInfoJugador(i).GetControladoPorUsr())
                    if (!haSidoPulsadoBotonPorJugador[i])
                        ret = false;
            return ret;
        }

        public bool GetJugadorHaPulsado(int numJugador)
        {
            bool ret = true;
            // Out-of-range indexes and slots not controlled by a user report true; only a
            // user-controlled slot that has not yet pressed gives false.
            if(numJugador >= 0 && numJugador < InfoJugadores.NUM_MAX_JUGADORES)
                if (infoJugadores.GetInfoJugador(numJugador).GetControladoPorUsr())
                    if (!haSidoPulsadoBotonPorJugador[numJugador])
                        ret = false;
            return ret;
        }

        public Vector2 GetPosicionInferiorIzquierda()
        {
            // Bottom-left corner of the leftmost icon, which is also the prompt's left edge.
            Vector2 ret = fotogramasBoton[0].GetPosicion();
            ret.Y += fotogramasBoton[0].GetAlto();
            return ret;
        }

        public int GetAncho()
        {
            // Sum of a single icon's width, 10 pixels and the text width.
            return fotogramasBoton[0].GetAncho() + 10 + textoBoton.GetAncho();
        }

        public int GetAlto()
        {
            return Math.Max(fotogramasBoton[0].GetAlto(), textoBoton.GetAlto());
        }

        public void Update(GameTime gameTime)
        {
            // Every slot's gamepad is polled, whether user-controlled or not.
            for (int i = 0; i < InfoJugadores.NUM_MAX_JUGADORES; i++)
            {
                if (!hanDejadoPulsarBoton[i])
                {
                    if (GamePad.GetState(infoJugadores.GetInfoJugador(i).GetPlayerIndex()).IsButtonUp(boton))
                        hanDejadoPulsarBoton[i] = true;
                }
                else
                {
                    // Once a release has been seen, any frame with the button down records the
                    // press and hides that slot's aura; later releases do not undo it.
                    if (GamePad.GetState(infoJugadores.GetInfoJugador(i).GetPlayerIndex()).IsButtonDown(boton))
                    {
                        haSidoPulsadoBotonPorJugador[i] = true;
                        ((ObjetoDibujable)fotogramasAuraBoton[i]).SetVisible(false);
                    }
                }
            }
        }

        public override void Draw(SpriteBatch spriteBatch, GameTime gameTime, Rectangle regionEnPantalla)
        {
            // Auras are drawn first so the icons cover them, and the text is drawn last.
            for (int i = 0; i < fotogramasAuraBoton.Length; i++)
                ((ObjetoDibujable)fotogramasAuraBoton[i]).Draw(spriteBatch, gameTime, regionEnPantalla);
            for (int i = 0; i < fotogramasBoton.Length; i++)
                ((ObjetoDibujable)fotogramasBoton[i]).Draw(spriteBatch, gameTime, regionEnPantalla);
            ((ObjetoDibujable)textoBoton).Draw(spriteBatch, gameTime, regionEnPantalla);
        }
    }
}
