/*
 * Holds an ordered set of scenes and an index into it; callers advance with PasarASiguienteEscena,
 * detect the end with EsEscenaActualLaUltimaDelEvento, and Draw renders only the scene at the
 * index.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Storage;
using System;
using System.Linq;
using RenteRa.objetosDibujables;
using Microsoft.Xna.Framework.Input;

namespace Nene_Minigames.Mapa
{
    public class Evento : ObjetoDibujable
    {
        private Escena[] escenas = null;
        private int numEscenaActual = 0;
        public Evento(Escena[] escenas)
        {
            this.escenas = escenas;
            numEscenaActual = 0;
        }

        public void Reset()
        {
            numEscenaActual = 0;
        }

        public bool EsEscenaActualLaUltimaDelEvento()
        {
            // Also true when there are no scenes, since the bound is then -1.
            return numEscenaActual >= escenas.Length - 1;
        }

        public void PasarASiguienteEscena()
        {
            // Clamped at the last index: with 3 scenes, calling this at index 2 keeps it at 2.
            numEscenaActual = Math.Min(numEscenaActual+1, escenas.Length-1);
        }

        /// <summary>
        /// Reads the last scene, not the current one; falls back to white.
        /// </summary>
        public Color GetModulacionColorFinal()
        {
            Color retorno = Color.White;

            if (escenas != null)
            {
                if (escenas[escenas.Length-1] != null)
                    retorno = escenas[escenas.Length - 1].GetModulacionColor();
            }

            return retorno;
        }


        public override void Draw(SpriteBatch spriteBatch, GameTime gameTime, Rectangle regionEnPantalla)
        {
            escenas[numEscenaActual].Draw(spriteBatch, gameTime, regionEnPantalla);
        }
    }
}
