/*
 * Shows how many of a map's remaining tiles each player gets, as a framed label followed by one "+
 * n" text per player slot. Reset places everything relative to a given position and shares the
 * tile count out among user-controlled players. After that, IncrementarValorNumCasillas and
 * GetNumCasillas change and read the per-player counts, and each text is kept in step with its
 * count. The constructor loads the frame texture and font once, and Reset must run before the
 * first Draw so the texts get their positions and the label gets its text.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using RenteRa;
using RenteRa.objetosDibujables;
using RenteRa.recursos;

namespace Nene_Minigames.Competicion
{
    public class SelectorCasillasRestantes : ObjetoDibujable
    {
        private Nene_Minigames.Configuracion.InfoJugadores infoJugadores = null;

        private Fotograma fotogramaCasilla = null;
        /// <summary>
        /// One count per player slot, indexed like the InfoJugadores slots; slots not controlled by
        /// a user stay at 0 after Reset.
        /// </summary>
        private int[] numCasillasJugador = null;

        private Texto[] textoNumCasillasJugador = null;
        private Texto textoCasillasRestantes = null;

        public SelectorCasillasRestantes(MotorGrafico2D motorGrafico2D, Nene_Minigames.Configuracion.InfoJugadores infoJugadores)
        {
            this.infoJugadores = infoJugadores;

            fotogramaCasilla = new Fotograma(motorGrafico2D.CargarTextura("texturas\\competicion"), new Rectangle(385,113,77,41));
            numCasillasJugador = new int[Nene_Minigames.Configuracion.InfoJugadores.NUM_MAX_JUGADORES];
            for (int i = 0; i < numCasillasJugador.Length; i++)
            {
                numCasillasJugador[i] = 0;
            }

            MiFuente fuente = motorGrafico2D.CargarFuente("fuentes\\fuente_20");

            textoNumCasillasJugador = new Texto[Nene_Minigames.Configuracion.InfoJugadores.NUM_MAX_JUGADORES];
            for (int i = 0; i < textoNumCasillasJugador.Length; i++)
            {
                textoNumCasillasJugador[i] = new Texto(fuente, "+ 0", Color.White);
                textoNumCasillasJugador[i].SetDistanciaSombra(2);
            }

            textoCasillasRestantes = new Texto(fuente, "", Color.White);
            textoCasillasRestantes.SetDistanciaSombra(2);

        }

        public void Reset( Vector2 posicion, int numCasillasMapa)
        {
            fotogramaCasilla.SetPosicion(posicion);

            for (int i = 0; i < numCasillasJugador.Length; i++)
            {
                numCasillasJugador[i] = 0;
            }

            // Shares the tiles round-robin, giving one to each user-controlled slot per pass and
            // stopping as soon as none are left. For example, 7 tiles with slots 0, 1 and 3
            // controlled end as 3, 2, 0, 2.
            while (numCasillasMapa > 0)
            {
                for (int i = 0; i < numCasillasJugador.Length && numCasillasMapa > 0; i++)
                {
                    if (infoJugadores.GetInfoJugador(i).GetControladoPorUsr())
                    {
                        numCasillasJugador[i]++;
                        numCasillasMapa--;
                    }
                }
            }

            for (int i = 0; i < textoNumCasillasJugador.Length; i++)
            {
                // Per-player texts run left to right, 65 pixels apart, starting 90 pixels right of
                // the frame position.
                textoNumCasillasJugador[i].SetPosicion(new Vector2(posicion.X + 90 + 65 * i, posicion.Y + 5));
                Nene_Minigames.Configuracion.InfoJugador infoJ = infoJugadores.GetInfoJugador(i);

                textoNumCasillasJugador[i].SetTexto("+ " + numCasillasJugador[i].ToString());
                if (infoJ.GetControladoPorUsr())
                {
                    textoNumCasillasJugador[i].SetColor(infoJ.GetModulacionColorAtenuada());
                    textoNumCasillasJugador[i].SetColorSombra(infoJ.GetModulacionColorSombrasTexto());
                }
                else
                {
                    // Slots not controlled by a user still show their "+ 0", in grey.
                    textoNumCasillasJugador[i].SetColor( new Color( 120,120,120));
                    textoNumCasillasJugador[i].SetColorSombra(new Color(90,90,90));
                }


            }

            textoCasillasRestantes.SetTexto(Nene_Minigames.Idiomas.Idioma.Traducir("CasillasRestantes") + ":");
            // The translated label is set before it is measured, so it can be right-aligned to end
            // 30 pixels left of the frame position.
            textoCasillasRestantes.SetPosicion(new Vector2(posicion.X - textoCasillasRestantes.GetAncho() - 30, posicion.Y + 5));
            
        }

        public Vector2 GetPosicionMano(int numJugador)
        {
            // The marker point for a player sits 140 pixels right of the frame and moves down 28
            // pixels per player number, so player 2 is at frame Y + 57.
            return (new Vector2(fotogramaCasilla.GetPosicion().X + 140, fotogramaCasilla.GetPosicion().Y + 1 + 28 * numJugador));
        }

        public void IncrementarValorNumCasillas(int incremento, int numJugador)
        {
            // Out-of-range player numbers are clamped rather than rejected: -1 changes slot 0, and
            // any number past the end changes the last slot. The increment may be negative, and
            // the count has no bound.
            numJugador = Math.Max(numJugador, 0);
            numJugador = Math.Min(numJugador, numCasillasJugador.Length - 1);

            numCasillasJugador[numJugador] += incremento;
            textoNumCasillasJugador[numJugador].SetTexto("+ " + numCasillasJugador[numJugador].ToString());
        }

        public int GetNumCasillas(int numJugador)
        {
            // Uses the same clamping as IncrementarValorNumCasillas, so an out-of-range index
            // returns the count of the nearest valid slot.
            numJugador = Math.Max(numJugador, 0);
            numJugador = Math.Min(numJugador, numCasillasJugador.Length - 1);

            return (numCasillasJugador[numJugador]);
        }

        public void Update(GameTime gameTime)
        {

        }
        #region Draw
        public override void Draw(SpriteBatch spriteBatch, GameTime gameTime, Rectangle regionEnPantalla)
        {            
            fotogramaCasilla.Draw(spriteBatch, gameTime, regionEnPantalla);

            for (int i = 0; i < textoNumCasillasJugador.Length; i++)
                textoNumCasillasJugador[i].Draw(spriteBatch, gameTime, regionEnPantalla);
            textoCasillasRestantes.Draw(spriteBatch, gameTime, regionEnPantalla);

        }

        #endregion

    }

}
