/*
 * Draws a numbered control point for the Callejero minigame and shows which players' hands are
 * touching it. Game code flags a player with SetColisionaConMano, and the next Draw paints a
 * highlight tinted in that player's colour and then clears the flag, so a highlight lasts only
 * while flags keep arriving before each Draw. The highlight frames are chosen with a rotating
 * offset that advances when more than 80 ms have passed, cycling the sheet cells under the player
 * colours. Reset reuses the point with a new number and position.
 */
using System;
using RenteRa;
using RenteRa.recursos;
using RenteRa.objetosDibujables;
using Microsoft.Xna.Framework;
using Nene_Minigames.Configuracion;
using Microsoft.Xna.Framework.Graphics;


namespace Nene_Minigames.Minijuegos.Callejero
{
    public class PuntoControl : ObjetoDibujable
    {
        private InfoJugadores infoJugadores = null;

        private int numPto = 0;
        private Fotograma fotogramaPunto = null;
        private Texto textoPunto = null;

        /// <summary>
        /// One highlight frame per possible player, taken from the 83x40 cells stacked below the
        /// point's own cell: frame i starts at Y = 40 + 40 i.
        /// </summary>
        private Fotograma[] fotogramasColisionConMano = null;
        private bool[] manoJugadorColisionaConPunto = null;

        /// <summary>
        /// Rotates which highlight frame each player uses; ultimoInstante records when it last
        /// advanced.
        /// </summary>
        private int desplazamientoColorColision = 0;
        private TimeSpan ultimoInstante = TimeSpan.Zero;


        public PuntoControl(MotorGrafico2D motorGrafico2D, InfoJugadores infoJugadores) : base()
        {
            this.infoJugadores = infoJugadores;

            MiTextura2D textura = motorGrafico2D.CargarTextura("texturas\\minijuegos\\callejero");
            this.fotogramaPunto = new Fotograma(textura, new Rectangle(1102, 0, 83, 40));

            this.textoPunto = new Texto(motorGrafico2D.CargarFuente("fuentes\\fuente_20"), "", Color.White);

            // Fotogramas de colisión
            this.manoJugadorColisionaConPunto = new bool[InfoJugadores.NUM_MAX_JUGADORES];
            this.fotogramasColisionConMano = new Fotograma[InfoJugadores.NUM_MAX_JUGADORES];
            for (int i = 0; i < this.fotogramasColisionConMano.Length; i++)
                this.fotogramasColisionConMano[i] = new Fotograma(textura, new Rectangle(1102, 40 + (i * 40), 83, 40));
        }


        //-----------------------------------
        // PÚBLICOS
        //-----------------------------------
        public void Reset(int numPto, Vector2 posicion)
        {
            this.numPto = numPto;

            this.fotogramaPunto.SetPosicion(posicion);

            this.textoPunto.SetTexto(this.numPto.ToString());
            // Centres the number inside the point's frame on both axes.
            this.textoPunto.SetPosicion(new Vector2(posicion.X + (this.fotogramaPunto.GetAncho() - this.textoPunto.GetAncho()) / 2,
                                                    posicion.Y + (this.fotogramaPunto.GetAlto() - this.textoPunto.GetAlto()) / 2));

            for (int i = 0; i < this.manoJugadorColisionaConPunto.Length; i++)
                this.manoJugadorColisionaConPunto[i] = false;

            // Every highlight frame sits exactly over the point and is drawn after it.
            for (int i = 0; i < this.fotogramasColisionConMano.Length; i++)
                this.fotogramasColisionConMano[i].SetPosicion(posicion);
        }
        public int GetNumPto()
        {
            return this.numPto;
        }
        public Vector2 GetPosicion()
        {
            return this.fotogramaPunto.GetPosicion();
        }
        /// <summary>
        /// Overlap test between the two points' frame rectangles, with positions truncated to whole
        /// pixels.
        /// </summary>
        public bool GetColisionaConPtoControl(PuntoControl puntoControl)
        {
            return this.GetRectanguloColision().Intersects(puntoControl.GetRectanguloColision());
        }
        public Rectangle GetRectanguloColision()
        {
            return new Rectangle((int)this.fotogramaPunto.GetPosicion().X, (int)this.fotogramaPunto.GetPosicion().Y,
                                 this.fotogramaPunto.GetAncho(), this.fotogramaPunto.GetAlto());
        }
        /// <summary>
        /// numJugador must be from 0 to NUM_MAX_JUGADORES - 1; the flag lasts until the next Draw
        /// clears it.
        /// </summary>
        public void SetColisionaConMano(int numJugador)
        {
            this.manoJugadorColisionaConPunto[numJugador] = true;
        }
        //-----------------------------------
        // DIBUJADO
        //-----------------------------------
        public override void Draw(SpriteBatch spriteBatch, GameTime gameTime, Rectangle regionEnPantalla)
        {
            // Dibujado del punto
            if (this.numPto > 0)
            {
                // Reached only when numPto is positive; for 0 or below nothing is drawn and no
                // flags are cleared.
                this.fotogramaPunto.Draw(spriteBatch, gameTime, regionEnPantalla);

                // Dibujado de las colisiones
                for (int i = 0; i < this.fotogramasColisionConMano.Length; i++)
                    if (this.manoJugadorColisionaConPunto[i] == true)
                    {
                        // Player i's colour goes on frame (i + offset) mod the player count, so
                        // with offset 1 the last player wraps to frame 0; the tint is set on every
                        // draw because the offset changes which frame each player gets.
                        this.fotogramasColisionConMano[(i + this.desplazamientoColorColision) % InfoJugadores.NUM_MAX_JUGADORES].SetModulacionColor(this.infoJugadores.GetInfoJugador(i).GetModulacionColor());
                        this.fotogramasColisionConMano[(i + this.desplazamientoColorColision) % InfoJugadores.NUM_MAX_JUGADORES].Draw(spriteBatch, gameTime, regionEnPantalla);
                        // Cleared after drawing, so the highlight needs a fresh
                        // SetColisionaConMano before every Draw.
                        this.manoJugadorColisionaConPunto[i] = false;
                    }

                // Dibujado del texto
                this.textoPunto.Draw(spriteBatch, gameTime, regionEnPantalla);

                // Actuliazación del desplazamiento del color de colisión
                TimeSpan instantePausaActual = gameTime.TotalGameTime;
                instantePausaActual = instantePausaActual.Subtract(this.ultimoInstante);
                // Compares the milliseconds component of the time since the last step: 85 ms
                // advances the offset, 60 ms does not.
                if (instantePausaActual.Milliseconds > 80)
                {
                    this.desplazamientoColorColision = (this.desplazamientoColorColision + 1) % InfoJugadores.NUM_MAX_JUGADORES;
                    this.ultimoInstante = gameTime.TotalGameTime;
                }
            }
        }
    }
}
