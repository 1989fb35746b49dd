/*
 * Shows a minigame tile from the competition texture with a "+ N" counter beside it for each
 * player slot, and keeps those counters. Reset must run before drawing. It picks the tile cell,
 * zeroes every counter, lays the labels out in rows and colours each one by whether that player is
 * user-controlled and has unlocked the minigame. IncrementarValorNumCasillas changes one slot and
 * refreshes its label, GetNumCasillas reads one slot or the total, and GetPosicionMano gives a
 * point beside a player's row.
 */
using System;
using System.Linq;
using RenteRa;
using RenteRa.objetosDibujables;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Nene_Minigames.Configuracion;
using RenteRa.recursos;




namespace Nene_Minigames.Competicion
{
    public class SelectorNumCasillasMinijuego : ObjetoDibujable
    {


        private InfoJugadores infoJugadores = null;

        private Fotograma fotogramaRotuloMinijuego = null;
        /// <summary>
        /// Per-slot counters indexed by player number. Increments are added with no bound, so a
        /// slot can drop below zero.
        /// </summary>
        private int[] numCasillasJugador = null;
        private Texto[] textoNumCasillasJugador = null;


        public SelectorNumCasillasMinijuego(MotorGrafico2D motorGrafico2D, InfoJugadores infoJugadores)
            : base()
        {
            this.infoJugadores = infoJugadores;
            
            // Starts with an empty source rectangle, so no cell of the texture is chosen until
            // Reset sets one.
            fotogramaRotuloMinijuego = new Fotograma(motorGrafico2D.CargarTextura("texturas\\competicion"), Rectangle.Empty);
            numCasillasJugador = new int[InfoJugadores.NUM_MAX_JUGADORES];
            for (int n = 0; n < numCasillasJugador.Length; n++)
            {
                numCasillasJugador[n] = 0;
            }
            MiFuente fuente = motorGrafico2D.CargarFuente("fuentes\\fuente_20");
            textoNumCasillasJugador = new Texto[InfoJugadores.NUM_MAX_JUGADORES];
            for (int n = 0; n < textoNumCasillasJugador.Length; n++)
            {
                textoNumCasillasJugador[n] = new Texto(fuente, "+ 0", Color.White);
                textoNumCasillasJugador[n].SetDistanciaSombra(2);
            }

        }      



        public void Reset(int numMinijuego, Vector2 posicion)
        {
            // Stays true unless some user-controlled player has unlocked at least numMinijuego
            // minigames; the loop stops at the first such player.
            bool minijuegoDesconocido = true;
            for (int n = 0; n < InfoJugadores.NUM_MAX_JUGADORES && minijuegoDesconocido; n++)
            {
                if (infoJugadores.GetInfoJugador(n).GetControladoPorUsr())
                {
                    if (infoJugadores.GetInfoJugador(n).GetNumMinijuegosDesbloqueados() >= numMinijuego) minijuegoDesconocido = false;
                }
            }

            if (minijuegoDesconocido)
            {
                fotogramaRotuloMinijuego.SetRectanguloOrigenImagen(new Rectangle(308, 112, 77, 112));
            }
            else
            {
                // Cells are 77 by 112 in rows of six. For example, numMinijuego 8 gives column 8 %
                // 6 = 2 and row 8 / 6 = 1, so the rectangle is (154, 112, 77, 112).
                fotogramaRotuloMinijuego.SetRectanguloOrigenImagen(new Rectangle(77 * (numMinijuego % 6), 112 * (numMinijuego / 6), 77, 112));
            }
            fotogramaRotuloMinijuego.SetPosicion(posicion);

            for (int n = 0; n < numCasillasJugador.Length; n++)
            {
                numCasillasJugador[n] = 0;
            }
            for (int n = 0; n < textoNumCasillasJugador.Length; n++)
            {
                textoNumCasillasJugador[n].SetTexto("+ " + numCasillasJugador[n].ToString());
                // Labels sit 90 to the right of the tile, one row every 28 down, so player 2's
                // label is at posicion.Y + 56.
                textoNumCasillasJugador[n].SetPosicion(new Vector2(posicion.X + 90f, posicion.Y + 28 * n));
                InfoJugador infoJugador = infoJugadores.GetInfoJugador(n);
                // Applies the unlock test per player: only such a player gets their own colours,
                // and every other slot gets fixed greys.
                if (infoJugador.GetControladoPorUsr() && infoJugador.GetNumMinijuegosDesbloqueados() >= numMinijuego)
                {
                    textoNumCasillasJugador[n].SetColor(infoJugador.GetModulacionColorAtenuada());
                    textoNumCasillasJugador[n].SetColorSombra(infoJugador.GetModulacionColorSombrasTexto());
                }
                else
                {
                    textoNumCasillasJugador[n].SetColor(new Color(120, 120, 120));
                    textoNumCasillasJugador[n].SetColorSombra(new Color(90, 90, 90)); 
                }
            }
        }



        public Vector2 GetPosicionMano(int numJugador)
        {
            // Point 140 right of the tile and 1 + 28 * numJugador down, one pixel below that
            // player's label row; player 2 gives Y + 57.
            return new Vector2(fotogramaRotuloMinijuego.GetPosicion().X + 140f, fotogramaRotuloMinijuego.GetPosicion().Y + 1f + 28 * numJugador);
        }


        public void IncrementarValorNumCasillas(int incremento, int numJugador)
        {
            // Clamps instead of throwing: -1 becomes 0 and any number past the last slot becomes
            // the last one, so a bad index changes an edge slot.
            numJugador = Math.Max(numJugador, 0);
            numJugador = Math.Min(numJugador, numCasillasJugador.Length - 1);

            // A zero increment takes the else branch, the same call as a negative one, whose
            // second argument is -0.1 instead of 0.3.
            if (incremento > 0) GestorMusica.ReproducirSonido(GestorMusica.TipoSonido.POP, 0.3f, 0.3f, 0f);
            else GestorMusica.ReproducirSonido(GestorMusica.TipoSonido.POP, 0.3f, -0.1f, 0f);

            

            numCasillasJugador[numJugador] += incremento;
            GestorMusica.ReproducirSonido(GestorMusica.TipoSonido.POP, 0.3f, 0f, 0f);
            // Only this slot's label is rebuilt, and the "+ " prefix stays even for a negative
            // count, giving for example "+ -2".
            textoNumCasillasJugador[numJugador].SetTexto("+ " + numCasillasJugador[numJugador].ToString());
        }



        public int GetNumCasillas(int numJugador)
        {
            numJugador = Math.Max(numJugador, 0);
            numJugador = Math.Min(numJugador, numCasillasJugador.Length - 1);
            return numCasillasJugador[numJugador];
        }

        public int GetNumCasillas()
        {
            int numCasillas = 0;
            // Sums every slot, including grey ones for players who are not user-controlled or have
            // not unlocked the minigame.
            for (int n = 0; n < numCasillasJugador.Length; n++) numCasillas = numCasillas + numCasillasJugador[n];
            return numCasillas;
        }


        

        public override void Draw(SpriteBatch spriteBatch, GameTime gameTime, Rectangle regionEnPantalla)
        {
            fotogramaRotuloMinijuego.Draw(spriteBatch, gameTime, regionEnPantalla);
            for (int n = 0; n < textoNumCasillasJugador.Length; n++) textoNumCasillasJugador[n].Draw(spriteBatch, gameTime, regionEnPantalla);
        }
    }
}
