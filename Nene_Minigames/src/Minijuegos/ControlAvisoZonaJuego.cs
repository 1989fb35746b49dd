/*
 * Shows a player's zone notice before a minigame: a background panel, the player's name, an action
 * text, a figure made of a body frame and a head frame, and an A button. Reset picks the panel
 * row, colours and texts depending on whether the player is user-controlled, and positions every
 * element relative to the given point. For user-controlled players the notice waits in
 * MOSTRAR_AVISO until Update sees the A button pressed, then plays a sound and moves to FIN. Other
 * players go straight to DESHABILITADO, which GetHaAceptadoJugador already counts as accepted, so
 * callers only poll that method after calling Update.
 */
using RenteRa;
using RenteRa.objetosDibujables;
using RenteRa.recursos;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;
using Nene_Minigames.Configuracion;
using Nene_Minigames.Idiomas;

namespace Nene_Minigames.Minijuegos
{
    public class ControlAvisoZonaJuego : ObjetoDibujable
    {
        // Variables privadas
        private InfoJugador infoJugador = null;
        /// <summary>
        /// Starting as DESHABILITADO means GetHaAceptadoJugador reports true even before the first
        /// Reset; Reset moves through CARGANDO to MOSTRAR_AVISO or DESHABILITADO.
        /// </summary>
        private Estado estado = Estado.DESHABILITADO;
        private Fotograma fotogramaFondoSelector = null;
        private Fotograma fotogramaCuerpoNene = null;
        private Fotograma fotogramaCabezaNene = null;
        private Texto textoJugadorX = null;
        private Texto textoAccion = null;
        private Boton botonA = null;

        public ControlAvisoZonaJuego(MotorGrafico2D motorGrafico2D)
        {
            MiTextura2D miTextura2D = motorGrafico2D.CargarTextura("texturas\\seleccionPersonaje\\seleccion_personaje");
            // The background and body frames share one texture and start with empty source
            // rectangles; Reset chooses their regions, and Draw reads infoJugador, so Reset must
            // run before the first Draw.
            this.fotogramaFondoSelector = new Fotograma(miTextura2D, Rectangle.Empty);
            this.textoJugadorX = new Texto(motorGrafico2D.CargarFuente("fuentes\\fuente_30"), "", new Color(150, 150, 150));
            this.textoAccion = new Texto(motorGrafico2D.CargarFuente("fuentes\\fuente_20"), "", new Color(150, 150, 150));
            this.textoAccion.SetDistanciaSombra(2);
            this.fotogramaCuerpoNene = new Fotograma(miTextura2D, Rectangle.Empty);
            // The head keeps this fixed region for every player, while the body's region is chosen
            // per player colour in Reset.
            this.fotogramaCabezaNene = new Fotograma(miTextura2D, new Rectangle(0, 628, 93, 104));
            this.botonA = new Boton(motorGrafico2D);
        }

        public void Reset(InfoJugador infoJugador, Vector2 posicion)
        {
            this.estado = Estado.CARGANDO;
            this.infoJugador = infoJugador;

            // The texts are set before the positions below are computed, because the centring
            // reads each text's current width.
            this.textoJugadorX.SetTexto(this.infoJugador.GetNombreUsuario());
            
            // User-controlled players get the first 288-pixel row of the sheet tinted with their
            // attenuated colour and black text; the others get the second row untinted with grey
            // text.
            if (this.infoJugador.GetControladoPorUsr())
            {
                this.fotogramaFondoSelector.SetRectanguloOrigenImagen(new Rectangle(0, 0, 512, 288));
                this.fotogramaFondoSelector.SetModulacionColor(this.infoJugador.GetModulacionColorAtenuada());
                textoJugadorX.SetColor(Color.Black);
                this.textoJugadorX.SetColorSombra(this.infoJugador.GetModulacionColorSombrasTexto());

                this.textoAccion.SetTexto(Idioma.Traducir("JuegasAqui"));
                this.textoAccion.SetColor(Color.Black);
                this.textoAccion.SetColorSombra(this.infoJugador.GetModulacionColorSombrasTexto());
            }
            else
            {
                this.fotogramaFondoSelector.SetRectanguloOrigenImagen(new Rectangle(0, 288, 512, 288));
                this.fotogramaFondoSelector.SetModulacionColor(Color.White);
                this.textoJugadorX.SetColor(new Color(150, 150, 150));
                this.textoJugadorX.SetColorSombra(new Color(64, 64, 64));

                this.textoAccion.SetTexto(Idioma.Traducir("NoJuega"));
                this.textoAccion.SetColor(new Color(150, 150, 150));
                this.textoAccion.SetColorSombra(new Color(64, 64, 64));
            }

            this.fotogramaFondoSelector.SetPosicion(posicion);
            // The name is centred horizontally on the panel, shifted 50 left, and placed above the
            // panel's vertical midpoint, shifted 30 up; for a panel width of 512, a text width of
            // 200 and posicion.X 128, X is 128 - 50 + 156 = 234.
            this.textoJugadorX.SetPosicion(new Vector2(posicion.X - 50 + (fotogramaFondoSelector.GetAncho() - this.textoJugadorX.GetAncho()) / 2, posicion.Y - 30 - this.textoJugadorX.GetAlto() + this.fotogramaFondoSelector.GetAlto() / 2));
            // Same centring as the name, but this line adds its own height instead of subtracting
            // the name's, so it sits below the midpoint while the name sits above it.
            this.textoAccion.SetPosicion(new Vector2(posicion.X - 50 + (fotogramaFondoSelector.GetAncho() - this.textoAccion.GetAncho()) / 2, posicion.Y - 30 + this.textoAccion.GetAlto() + this.fotogramaFondoSelector.GetAlto() / 2));

            this.fotogramaCuerpoNene.SetPosicion(new Vector2(posicion.X + 393, posicion.Y + 162));
            this.fotogramaCabezaNene.SetPosicion(new Vector2(posicion.X + 368, posicion.Y + 47));
            // Maps colour to a sheet column: AZUL 0, ROJO 1, VERDE 2, AMARILLO 3, so with 45-pixel
            // columns AMARILLO reads from X 135; any other colour keeps column 0.
            int indiceColorJugador = 0;
            switch(this.infoJugador.GetColor())
            {
                case InfoJugador.ColorJugador.AZUL:
                    indiceColorJugador = 0;
                    break;
                case InfoJugador.ColorJugador.ROJO:
                    indiceColorJugador = 1;
                    break;
                case InfoJugador.ColorJugador.VERDE:
                    indiceColorJugador = 2;
                    break;
                case InfoJugador.ColorJugador.AMARILLO:
                    indiceColorJugador = 3;
                    break;
            }
            this.fotogramaCuerpoNene.SetRectanguloOrigenImagen(new Rectangle(45 * indiceColorJugador, 576, 45, 52));
            // The body is hidden through its visibility flag for non-user players, while the head
            // is skipped inside Draw instead.
            this.fotogramaCuerpoNene.SetVisible(this.infoJugador.GetControladoPorUsr());
            // The button sits relative to the panel's bottom-right corner: 140 left of the right
            // edge and 30 above the bottom.
            Vector2 posicionBotonA = new Vector2(posicion.X - 140 + fotogramaFondoSelector.GetAncho(), posicion.Y - 30 + fotogramaFondoSelector.GetAlto());
            this.botonA.Reset(this.infoJugador, posicionBotonA, Buttons.A, Idioma.Traducir("Aceptar"), Color.Black, this.infoJugador.GetModulacionColorSombrasTexto(), true);
            this.botonA.SetVisible(this.infoJugador.GetControladoPorUsr());

            // Only user-controlled players must press A; everyone else ends disabled, which counts
            // as accepted.
            if (this.infoJugador.GetControladoPorUsr())
                this.estado = Estado.MOSTRAR_AVISO;
            else
                this.estado = Estado.DESHABILITADO;
        }

        public bool GetHaAceptadoJugador()
        {
            // Treating DESHABILITADO as accepted lets a caller proceed without waiting on players
            // who are not user-controlled.
            return this.estado == Estado.FIN || this.estado == Estado.DESHABILITADO;
        }

        public void Update(GameTime gameTime)
        {
            switch (this.estado)
            {
                case Estado.CARGANDO:
                    {
                        break;
                    }
                case Estado.DESHABILITADO:
                    {
                        break;
                    }
                case Estado.MOSTRAR_AVISO:
                    {
                        // The button is updated only in this state, so presses before Reset
                        // finishes or after acceptance are never seen.
                        this.botonA.Update(gameTime);
                        if(this.botonA.GetHaSidoPulsadoPorJugador())
                        {
                            GestorMusica.ReproducirSonido(GestorMusica.TipoSonido.ACEPTAR, 0.3f, 0f, 0f);
                            // Hiding the button and leaving MOSTRAR_AVISO means later Updates do
                            // nothing, so the sound plays once per Reset.
                            this.botonA.SetVisible(false);
                            this.estado = Estado.FIN;
                        }
                        break;
                    }
                case Estado.FIN:
                    {
                        break;
                    }
            }
        }

        public override void Draw(SpriteBatch spriteBatch, GameTime gameTime, Rectangle regionEnPantalla)
        {
            // Every element is drawn whatever the state; visibility flags and the user-controlled
            // check decide what actually appears.
            this.fotogramaFondoSelector.Draw(spriteBatch, gameTime, regionEnPantalla);
            this.fotogramaCuerpoNene.Draw(spriteBatch, gameTime, regionEnPantalla);
            if (this.infoJugador.GetControladoPorUsr()) this.fotogramaCabezaNene.Draw(spriteBatch, gameTime, regionEnPantalla);
            this.botonA.Draw(spriteBatch, gameTime, regionEnPantalla);
            this.textoJugadorX.Draw(spriteBatch, gameTime, regionEnPantalla);
            this.textoAccion.Draw(spriteBatch, gameTime, regionEnPantalla);   
        }

        // --------------------------
        // ENUMERADOS
        // --------------------------
        private enum Estado
        {
            CARGANDO,
            DESHABILITADO,
            MOSTRAR_AVISO,
            FIN
        }
    }
}
