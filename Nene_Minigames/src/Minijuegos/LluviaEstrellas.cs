using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using RenteRa.objetosDibujables;
using RenteRa;

namespace Nene_Minigames.Minijuegos
{
    public class LluviaEstrellas : ObjetoDibujable
    {

        /// <summary>
        /// Fixed pool created once; Reset reuses these stars instead of allocating.
        /// </summary>
        private const int NUM_MAX_ESTRELLAS = 15;


        //Estrellas pudiendo mostrar en base al número de estrellas
        private Estrella[] estrellas = null;

        //Número de estrellas que quieres mostrar
        private int numEstrellasAMostrar = 0;

        //Determina si el objeto de forma forzada ha terminado su animación. Si es así es que puede borrarse
        private bool finalizacionForzada = false;

        public LluviaEstrellas(MotorGrafico2D motorGrafico2D)
        {
            estrellas = new Estrella[NUM_MAX_ESTRELLAS];
            for (int i = 0; i < estrellas.Length; i++)
                estrellas[i] = new Estrella(motorGrafico2D);
        }

        public void Reset(Vector2 posicionOrigen, int numColorEstrellas, int numEstrellasAMostrar, bool reproducirSonido)
        {
            // A count of zero or less keeps the previous count and stars, plays no sound, but
            // still clears the forced end.
            if (numEstrellasAMostrar > 0)
            {
                // Requests above the pool size are clamped to 15.
                if (numEstrellasAMostrar > NUM_MAX_ESTRELLAS)
                    numEstrellasAMostrar = NUM_MAX_ESTRELLAS;
                this.numEstrellasAMostrar = numEstrellasAMostrar;
                for (int i = 0; i < numEstrellasAMostrar; i++)
                {
                    estrellas[i].Reset(posicionOrigen, numColorEstrellas);
                }
                if (reproducirSonido)
                    Configuracion.GestorMusica.ReproducirSonido(Configuracion.GestorMusica.TipoSonido.LLUVIA_ESTRELLAS, 1.0f, 0.0f, 0.0f);
            }
            this.finalizacionForzada = false;
        }

        /// <summary>
        /// Fuerza a que la animación finalice aunque no hayan desaparecido todas las estrellas de la pantalla
        /// </summary>
        public void Finalizar()
        {
            this.finalizacionForzada = true;
        }

        /// <summary>
        /// Determina si la lluvia de estrellas ha finalizado su animación (El motivo o no no importa)
        /// </summary>
        public bool HaFinalizado()
        {
            // A forced end reports finished at once and also stops Update and Draw.
            if (finalizacionForzada)
                return true;
            bool ret = true;
            // Only the active stars are checked; with none active this returns true.
            for (int i = 0; i < numEstrellasAMostrar && ret == true; i++)
                if (estrellas[i].SeHaSalidoDeLaPantalla() == false)
                    ret = false;
            return ret;
        }

        public void Update(GameTime gameTime)
        {
            if (finalizacionForzada == false)
            {
                if (estrellas != null)
                    for (int i = 0; i < this.numEstrellasAMostrar; i++)
                        estrellas[i].Update(gameTime);
            }
        }

        public override void Draw(SpriteBatch spriteBatch, GameTime gameTime, Rectangle regionEnPantalla)
        {
            if (finalizacionForzada == false)
            {
                if (estrellas != null)
                    for (int i = 0; i < this.numEstrellasAMostrar; i++)
                        estrellas[i].Draw(spriteBatch, gameTime, regionEnPantalla);
            }
        }
    }
}
