/*
 * Runs the spinning-top minigame as one sub-game per player slot, each owning a star-rain effect
 * that is registered with the shared engine. Reset chooses between a single-player layout, where
 * only the human's slot is reset and shown at full scale, and a half-scale two-column grid where
 * every slot is reset and shown. Update, resume and the finished check skip slots not controlled
 * by a human. Static lookups give the starting turn count and the duration for a difficulty level.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using RenteRa;
using RenteRa.objetosDibujables;
using Nene_Minigames.Configuracion;

namespace Nene_Minigames.Minijuegos.Peonza
{
    public class Minijuego_Peonza : Minijuego
    {
        private Minijuego_PeonzaIndividual[] minijuegosPeonzaIndividuales = null;

        public Minijuego_Peonza(InfoJugadores infoJugadores, GraphicsDeviceManager graphics, ContentManager content) : base(infoJugadores, graphics, content)
        {
            // Creamos un minijuego individual para cada jugador
            this.minijuegosPeonzaIndividuales = new Minijuego_PeonzaIndividual[InfoJugadores.NUM_MAX_JUGADORES];
            for (int i = 0; i < minijuegosPeonzaIndividuales.Length; i++)
            {
                // Each sub-game gets the shared engine and is registered with it so the engine
                // draws it.
                minijuegosPeonzaIndividuales[i] = new Minijuego_PeonzaIndividual(this.motorGrafico2D, content);
                motorGrafico2D.AddObjetoDibujable(minijuegosPeonzaIndividuales[i]);
            }
        
            // Añadimos las lluvia de estrellas
            for (int i = 0; i < minijuegosPeonzaIndividuales.Length; i++)
            {
                // The star rains come from the sub-games themselves; this second loop registers
                // all of them after every sub-game in the engine's list.
                motorGrafico2D.AddObjetoDibujable(minijuegosPeonzaIndividuales[i].GetLluviaEstrellas());
            }
        }

        /// <summary>
        /// Starting turns drop by one per level: level 0 gives 9, level 3 gives 6, level 5 gives 4;
        /// levels outside 0 to 5 give 9.
        /// </summary>
        public static int GetNumVueltasIniciales(int nivelDificultad)
        {
            int numVueltasIniciales = 9;
            switch (nivelDificultad)
            {
                case 0: numVueltasIniciales = 9; break;
                case 1: numVueltasIniciales = 8; break;
                case 2: numVueltasIniciales = 7; break;
                case 3: numVueltasIniciales = 6; break;
                case 4: numVueltasIniciales = 5; break;
                case 5: numVueltasIniciales = 4; break;
            }
            return numVueltasIniciales;
        }

        /// <summary>
        /// Every level, and the fallback for unknown levels, returns 5 seconds.
        /// </summary>
        public static int GetDuracionSegundosMinijuego(int nivelDificultad)
        {
            int duracionSegundos = 5;
            switch (nivelDificultad)
            {
                case 0: duracionSegundos = 5; break;
                case 1: duracionSegundos = 5; break;
                case 2: duracionSegundos = 5; break;
                case 3: duracionSegundos = 5; break;
                case 4: duracionSegundos = 5; break;
                case 5: duracionSegundos = 5; break;
            }
            return duracionSegundos;
        }

        public override void Reset(float nivelDificultad)
        {
            // Inicializamos información de dificultades
            Configuracion.InfoMinijuegos.SetNivelDificultad(nivelDificultad, Configuracion.InfoMinijuegos.TipoMinijuego.PEONZA);
            
            // Inicializamos minijuegos individuales según el número de jugadores que haya
            if (infoJugadores.GetNumJugadoresControladosPorUsrs() == 1)
            {
                // Deshabilitamos todos los minijuegos salvo el del jugador
                for (int i = 0; i < minijuegosPeonzaIndividuales.Length; i++)
                {
                    // Only the human slot is reset; the other slots are just hidden and keep
                    // whatever state their last Reset left them in.
                    if (infoJugadores.GetInfoJugador(i).GetControladoPorUsr())
                    {
                        minijuegosPeonzaIndividuales[i].Reset(motorGrafico2D, nivelDificultad, infoJugadores.GetInfoJugador(i), new Vector2(128, 72), 1.0f);
                        minijuegosPeonzaIndividuales[i].SetVisible(true);
                    }
                    else
                        minijuegosPeonzaIndividuales[i].SetVisible(false);
                }
            }else
            {
                // Creamos todos y cada uno de los minijuegos
                for (int i = 0; i < minijuegosPeonzaIndividuales.Length; i++)
                {
                    // Slot i goes to column i % 2 and row i / 2, so slot 3 sits at (640, 360).
                    // This branch also covers zero human players, resetting and showing every
                    // slot.
                    Vector2 posicion = new Vector2(128 + 512 * (i % 2), 72 + 288 * (i / 2));
                    minijuegosPeonzaIndividuales[i].Reset(motorGrafico2D, nivelDificultad, infoJugadores.GetInfoJugador(i), posicion, 0.5f);
                    minijuegosPeonzaIndividuales[i].SetVisible(true);
                }
            }
        }

        public override bool GetHaFinalizadoMinijuego()
        {
            bool haFinalizado = true;
            
            int i=0;
            // The loop stops at the first human slot that has not finished; with no human slots
            // the result stays true.
            while (i<minijuegosPeonzaIndividuales.Length && haFinalizado)
            {
                if (infoJugadores.GetInfoJugador(i).GetControladoPorUsr())
                    if (!minijuegosPeonzaIndividuales[i].HaFinalizadoMinijuego())
                        haFinalizado = false;
                i++;
            }
                
            return haFinalizado;
        }

        public override void ReanudarMinijuego(GameTime gameTime) // llamar cuando se reanude el videojuego tras pausarse
        {
            int i=0;
            while (i<minijuegosPeonzaIndividuales.Length)
            {
                // Reanudamos todos los minijuegos que tenga algún humano controlándolo
                if (infoJugadores.GetInfoJugador(i).GetControladoPorUsr())
                    minijuegosPeonzaIndividuales[i].ReanudarMinijuego(gameTime);

                i++;
            }
        }

        public override void Update(GameTime gameTime)
        {
            int i=0;
            while (i<minijuegosPeonzaIndividuales.Length)
            {
                // Actualizamos todos los minijuegos que tenga algún humano controlándolo
                if (infoJugadores.GetInfoJugador(i).GetControladoPorUsr())
                    minijuegosPeonzaIndividuales[i].Update(gameTime);

                i++;
            }
        }
    }
}
