using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using RenteRa;
using RenteRa.objetosDibujables;
using Nene_Minigames.Configuracion;

namespace Nene_Minigames.Minijuegos
{
    /// <summary>
    /// Base of every minigame. It owns its own 1280x720 engine, with the background added first so
    /// that later objects are drawn over it.
    /// </summary>
    public abstract class Minijuego
    {
        protected InfoJugadores infoJugadores = null;
        protected MotorGrafico2D motorGrafico2D = null;

        public abstract void Reset(float nivelDificultad);
        public abstract bool GetHaFinalizadoMinijuego();
        /// <summary>
        /// Must be called when the game resumes after a pause, so that the minigames can pick up
        /// timing again.
        /// </summary>
        public abstract void ReanudarMinijuego(GameTime gameTime); // llamar cuando se reanude el videojuego tras pausarse
        public abstract void Update(GameTime gameTime);

        public Minijuego(InfoJugadores infoJugadores, GraphicsDeviceManager graphics, ContentManager content)
        {
            // Guardamos referencia de la información de los jugadores
            this.infoJugadores = infoJugadores;
            
            // Creamos motor para el minijuego y establecemos una resolución especial
            motorGrafico2D = new MotorGrafico2D(graphics, content);
            motorGrafico2D.SetResolucion(1280, 720);

            // No se actualiza, pues solo cambiará en las pantallas de inicio y final del juego
            motorGrafico2D.AddObjetoDibujable(new Fondo(motorGrafico2D));
        }

        public virtual void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
            if (motorGrafico2D != null)
                motorGrafico2D.Draw(spriteBatch, gameTime);
        }
    }
}
