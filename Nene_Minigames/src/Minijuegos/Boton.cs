/*
 * Draws an on-screen gamepad prompt and reports whether its player has pressed that button. The
 * prompt has a button icon, an optional aura in the player's colour, direction arrows and a
 * caption. Reset must run before use. It stores the player and button, picks sprite-sheet cells
 * through the three static lookup methods and lays the parts out from a bottom-right anchor.
 * Update then polls that player's gamepad each frame and latches the press, which callers read
 * through GetHaSidoPulsadoPorJugador.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using RenteRa;
using Nene_Minigames.Configuracion;
using RenteRa.objetosDibujables;
using Microsoft.Xna.Framework.Input;
namespace Nene_Minigames.Minijuegos
{
    public class Boton : ObjetoDibujable
    {
        /// <summary>
        /// Player whose gamepad is polled. When it is null the prompt is display-only: the icon
        /// uses the enabled row, no aura is shown and Update never registers a press.
        /// </summary>
        private InfoJugador infoJugador = null;
        private Buttons boton = Buttons.A;

        /// <summary>
        /// All three frames are cut from the same sprite sheet. Their source rectangles start empty
        /// and are chosen in Reset.
        /// </summary>
        private Fotograma fotogramaBoton = null;
        private Fotograma fotogramaAuraBoton = null;
        private Fotograma fotogramaFlechasBoton = null;

        private Texto textoBoton = null;

        /// <summary>
        /// Becomes true once the button is seen up, so a press still held when the prompt appears
        /// is not counted.
        /// </summary>
        private bool haDejadoPulsarBoton = false;
        /// <summary>
        /// Latched: once true it stays true until the next Reset clears it.
        /// </summary>
        private bool haSidoPulsadoBotonPorJugador = false;

        public Boton(MotorGrafico2D motorGrafico2D)
        {
            fotogramaBoton = new Fotograma(motorGrafico2D.CargarTextura("texturas\\botones_30"), new Rectangle());
            fotogramaAuraBoton = new Fotograma(motorGrafico2D.CargarTextura("texturas\\botones_30"), new Rectangle());
            fotogramaFlechasBoton = new Fotograma(motorGrafico2D.CargarTextura("texturas\\botones_30"), new Rectangle());

            textoBoton = new Texto(motorGrafico2D.CargarFuente("fuentes\\fuente_20"), "", Color.Black);
            textoBoton.SetDistanciaSombra(2);
            textoBoton.SetColorSombra(new Color(128, 128, 128));
        }

        /// <summary>
        /// Icons are 30x30 cells, one column per button, and each stick and the D-pad share one
        /// column for all their directions. The enabled row is at y 0 and the greyed row at y 30.
        /// For example, X enabled gives (60, 0, 30, 30) and Start disabled gives (210, 30, 30, 30).
        /// Any button not listed keeps column 0, the A cell.
        /// </summary>
        public static Rectangle GetRectanguloRecorteBoton(Buttons boton, bool botonHabilitado)
        {
            int columna = 0;
            switch(boton)
            {
                case Buttons.A: columna = 0;break;
                case Buttons.B: columna = 1; break;
                case Buttons.X: columna = 2; break;
                case Buttons.Y: columna = 3; break;
                case Buttons.LeftThumbstickLeft:
                case Buttons.LeftThumbstickUp:
                case Buttons.LeftThumbstickDown:
                case Buttons.LeftThumbstickRight: columna = 4; break;
                case Buttons.RightThumbstickUp:
                case Buttons.RightThumbstickDown:
                case Buttons.RightThumbstickRight:
                case Buttons.RightThumbstickLeft: columna = 5; break;
                case Buttons.DPadUp:
                case Buttons.DPadDown:
                case Buttons.DPadLeft:
                case Buttons.DPadRight: columna = 6; break;
                case Buttons.Start: columna = 7; break;
            }

            if(botonHabilitado)
                return new Rectangle(columna * 30, 0, 30, 30);
            else
                return new Rectangle(columna * 30, 30, 30, 30);
        }

        /// <summary>
        /// Auras are 36x36 cells in the row at y 60, one per player colour. A colour outside the
        /// four cases yields an empty rectangle.
        /// </summary>
        public static Rectangle GetRectanguloRecorteAuraBoton(InfoJugador.ColorJugador color)
        {
            Rectangle rectanguloRecorte = new Rectangle();
            switch (color)
            {
                case InfoJugador.ColorJugador.AZUL:
                    rectanguloRecorte = new Rectangle(0, 60, 36, 36);
                    break;
                case InfoJugador.ColorJugador.ROJO:
                    rectanguloRecorte = new Rectangle(36, 60, 36, 36);
                    break;
                case InfoJugador.ColorJugador.VERDE:
                    rectanguloRecorte = new Rectangle(72, 60, 36, 36);
                    break;
                case InfoJugador.ColorJugador.AMARILLO:
                    rectanguloRecorte = new Rectangle(108, 60, 36, 36);
                    break;
            }
            return rectanguloRecorte;
        }

        /// <summary>
        /// Vertical directions map to the arrow cell at x 144 and horizontal ones to x 180. Face
        /// buttons and Start get an empty rectangle.
        /// </summary>
        public static Rectangle GetRectanguloRecorteFlechas(Buttons boton)
        {
            Rectangle rectanguloRecorte = new Rectangle();
            switch (boton)
            {
                case Buttons.DPadUp:
                case Buttons.DPadDown:
                case Buttons.RightThumbstickUp:
                case Buttons.RightThumbstickDown:
                case Buttons.LeftThumbstickUp:
                case Buttons.LeftThumbstickDown: rectanguloRecorte = new Rectangle(144, 60, 36, 36); break;
                case Buttons.DPadLeft:
                case Buttons.DPadRight:
                case Buttons.LeftThumbstickLeft:
                case Buttons.LeftThumbstickRight:
                case Buttons.RightThumbstickLeft:
                case Buttons.RightThumbstickRight: rectanguloRecorte = new Rectangle(180, 60, 36, 36); break;
            }
            return rectanguloRecorte;
        }

        /// <summary>
        /// Lays out from the bottom-right anchor. The caption ends at the anchor's X with its
        /// bottom 10 pixels below the anchor's Y. The icon sits 10 pixels left of the caption with
        /// its bottom on the anchor's Y. With anchor (1050, 600), a caption 100 wide and 30 high
        /// and a 30-pixel icon, the caption lands at (950, 580) and the icon at (910, 570).
        /// </summary>
        public void Reset(InfoJugador infoJugador, Vector2 posicionInferiorDcha, Buttons boton, string texto, Color colorTexto, Color colorSombra, bool mostrarAura)
        {
            this.infoJugador = infoJugador;

            haDejadoPulsarBoton = false;
            haSidoPulsadoBotonPorJugador = false;

            this.boton = boton;
            textoBoton.SetTexto(texto);
            textoBoton.SetColor(colorTexto);
            textoBoton.SetColorSombra(colorSombra);
            textoBoton.SetPosicion(new Vector2(posicionInferiorDcha.X - textoBoton.GetAncho(), posicionInferiorDcha.Y - textoBoton.GetAlto() + 10));

            bool botonHabilitado = true;
            // Players not controlled by a user get the greyed icon row.
            if (this.infoJugador != null)
                botonHabilitado = this.infoJugador.GetControladoPorUsr();
            fotogramaBoton.SetRectanguloOrigenImagen( GetRectanguloRecorteBoton(boton, botonHabilitado) );
            fotogramaBoton.SetPosicion(new Vector2(textoBoton.GetPosicion().X - 10 - fotogramaBoton.GetAncho(), posicionInferiorDcha.Y - fotogramaBoton.GetAlto()));

            if (this.infoJugador == null)
                fotogramaAuraBoton.SetVisible(false);
            else
            {
                fotogramaAuraBoton.SetVisible(mostrarAura);
                fotogramaAuraBoton.SetRectanguloOrigenImagen(GetRectanguloRecorteAuraBoton(this.infoJugador.GetColor()));
                // The 36-pixel aura and arrow cells are shifted 3 pixels up and left so they
                // center on the 30-pixel icon, since (36 - 30) / 2 = 3.
                fotogramaAuraBoton.SetPosicion(new Vector2(fotogramaBoton.GetPosicion().X - 3, fotogramaBoton.GetPosicion().Y - 3));
            }

            fotogramaFlechasBoton.SetRectanguloOrigenImagen( GetRectanguloRecorteFlechas(boton) );
            fotogramaFlechasBoton.SetPosicion( new Vector2(fotogramaBoton.GetPosicion().X - 3, fotogramaBoton.GetPosicion().Y - 3) );
        }

        public Vector2 GetPosicion()
        {
            return fotogramaBoton.GetPosicion();
        }

        public int GetAncho()
        {
            // Matches the layout in Reset: icon width, the 10-pixel gap, then caption width.
            return fotogramaBoton.GetAncho() + 10 + textoBoton.GetAncho();
        }

        public int GetAlto()
        {
            return Math.Max(fotogramaBoton.GetAlto(), textoBoton.GetAlto());
        }

        public bool GetHaSidoPulsadoPorJugador()
        {
            return haSidoPulsadoBotonPorJugador;
        }

        public void Update(GameTime gameTime)
        {
            // Detects a press in two phases: first wait until the button is seen up, then latch on
            // the next frame it is down.
            if (visible && infoJugador != null)
            {
                if (!haDejadoPulsarBoton)
                {
                    if (GamePad.GetState(infoJugador.GetPlayerIndex()).IsButtonUp(boton))
                        haDejadoPulsarBoton = true;
                }
                else if (GamePad.GetState(infoJugador.GetPlayerIndex()).IsButtonDown(boton))
                {
                    haSidoPulsadoBotonPorJugador = true;
                }
            }
        }

        override public void Draw(SpriteBatch spriteBatch, GameTime gameTime, Rectangle regionEnPantalla)
        {
            if (visible)
            {
                // The aura is drawn first so it stays behind the icon, and the arrows and caption
                // are drawn over it.
                fotogramaAuraBoton.Draw(spriteBatch, gameTime, regionEnPantalla);
                fotogramaBoton.Draw(spriteBatch, gameTime, regionEnPantalla);
                fotogramaFlechasBoton.Draw(spriteBatch, gameTime, regionEnPantalla);
                textoBoton.Draw(spriteBatch, gameTime, regionEnPantalla);
            }
        }
    }
}
