/*
 * Holds the result of one minigame round: whether it was passed, two result texts and the score
 * gained. The four values are written together through Reset and read back through the getters.
 */
using System;

namespace Nene_Minigames.Configuracion
{
    /// <summary>
    /// A reusable result object that is overwritten each round. In the hamburger minigame it is
    /// fetched from the player info and refilled when the round's result is calculated.
    /// </summary>
    public class InfoResultadoMinijuego
    {
        private bool minijuegoSuperado = true;
        private String textoComentarioResultado = "";
        private String textoComentarioResultadoAdicional = "";
        private double incrementoPuntuacion = 0;

        public InfoResultadoMinijuego()
        {
            this.minijuegoSuperado = true;
            this.textoComentarioResultado = "";
            this.textoComentarioResultadoAdicional = "";
            this.incrementoPuntuacion = 0;
        }

        /// <summary>
        /// Replaces all four values in one call and checks none of them, so null texts are stored
        /// as given.
        /// </summary>
        public void Reset(bool minijuegoSuperado, String textoComentarioResultado, String textoComentarioResultadoAdicional, double incrementoPuntuacion)
        {
            this.minijuegoSuperado = minijuegoSuperado;
            this.textoComentarioResultado = textoComentarioResultado;
            this.textoComentarioResultadoAdicional = textoComentarioResultadoAdicional;
            this.incrementoPuntuacion = incrementoPuntuacion;
        }

        //GETTERS
        public bool GetMinijuegoSuperado()
        {
            return this.minijuegoSuperado;
        }

        public String GetTextoComentarioResultado()
        {
            return this.textoComentarioResultado;
        }

        public String GetTextoComentarioResultadoAdicional()
        {
            return this.textoComentarioResultadoAdicional;
        }

        public double GetIncrementoPuntuacion()
        {
            return this.incrementoPuntuacion;
        }
    }
}
