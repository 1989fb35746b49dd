/*
 * Runs the burger minigame as one sub-game per player slot, each paired with a star-rain effect,
 * all drawn by the engine the base class creates. Reset picks the layout: with exactly one human
 * player every slot is reset at full scale in the same place and only the human's slot is shown;
 * otherwise every slot is shown at half scale in a two-column grid. Update, resume and the
 * finished check only touch slots controlled by a human, so computer slots never advance.
 * Difficulty tables are static lookups indexed by level.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using RenteRa;
using RenteRa.objetosDibujables;
using Nene_Minigames.Configuracion;

namespace Nene_Minigames.Minijuegos.Hamburguesas
{
    public class Minijuego_Hamburguesas : Minijuego
    {
        /// <summary>
        /// Equals the largest count GetNumIngredientesNivel can return, which is for levels 4 and
        /// 5.
        /// </summary>
        public static int NUM_MAX_INGREDIENTES = 8;

        private Minijuego_HamburguesasIndividual[] minijuegosIndividuales = null;
        private LluviaEstrellas[] lluviaEstrellas = null;

        public Minijuego_Hamburguesas(InfoJugadores infoJugadores, GraphicsDeviceManager graphics, ContentManager content)
            : base(infoJugadores, graphics, content)
        {
            // Creamos todos los minijuegos individuales
            minijuegosIndividuales = new Minijuego_HamburguesasIndividual[InfoJugadores.NUM_MAX_JUGADORES];
            for (int i = 0; i < minijuegosIndividuales.Length; i++)
            {
                // Each sub-game receives the shared engine and this parent instance, and is
                // registered with the engine so it is drawn with the rest of the scene.
                minijuegosIndividuales[i] = new Minijuego_HamburguesasIndividual(this.motorGrafico2D, content, this);
                motorGrafico2D.AddObjetoDibujable(minijuegosIndividuales[i]);
            }

            // Creamos todas las lluvias de estrellas
            lluviaEstrellas = new LluviaEstrellas[InfoJugadores.NUM_MAX_JUGADORES];
            for (int i = 0; i < lluviaEstrellas.Length; i++)
            {
                // Slot i of this array is the one MostrarLluviaEstrellas picks for the player
                // whose index converts to i.
                lluviaEstrellas[i] = new LluviaEstrellas(this.motorGrafico2D);
                motorGrafico2D.AddObjetoDibujable(lluviaEstrellas[i]);
            }
        }

        /// <summary>
        /// Levels 0 to 5 map to 4, 4, 6, 6, 8, 8 ingredients; any other level, negatives included,
        /// falls back to 4.
        /// </summary>
        public static int GetNumIngredientesNivel(int nivelDificultad)
        {
            int numIngredientes = 4;
            switch (nivelDificultad)
            {
                case 0: numIngredientes=4; break;
                case 1: numIngredientes=4; break;
                case 2: numIngredientes=6; break;
                case 3: numIngredientes=6; break;
                case 4: numIngredientes=8; break;
                case 5: numIngredientes=8; break;
            }
            return numIngredientes;
        }

        /// <summary>
        /// Even levels give 6 seconds and odd levels 5, so levels 0 and 1 share 4 ingredients but
        /// level 1 allows a second less; unknown levels give 5.
        /// </summary>
        public static int GetDuracionSegundosMinijuego(int nivelDificultad)
        {
            int duracionSegundos = 5;
            switch (nivelDificultad)
            {
                case 0: duracionSegundos = 6; break;
                case 1: duracionSegundos = 5; break;
                case 2: duracionSegundos = 6; break;
                case 3: duracionSegundos = 5; break;
                case 4: duracionSegundos = 6; break;
                case 5: duracionSegundos = 5; break;
            }
            return duracionSegundos;
        }

        public override void Reset(float nivelDificultad)
        {
            // Inicializamos información de dificultades
            Configuracion.InfoMinijuegos.SetNivelDificultad(nivelDificultad, Configuracion.InfoMinijuegos.TipoMinijuego.HAMBURGUESAS);

            // Mostramos el fondo del minijuego
            Fondo.Reset(Fondo.TipoFondo.MINIJUEGO_HAMBURGUESA);

            // Inicializamos minijuegos individuales según el número de jugadores que haya
            if (infoJugadores.GetNumJugadoresControladosPorUsrs() == 1)
            {
                // Ocultamos todos los minijuegos salvo el del jugador
                for (int i = 0; i < minijuegosIndividuales.Length; i++)
                {
                    // Every slot is reset here, hidden ones included, at (128, 72) and scale 1.0;
                    // only the human slot is made visible.
                    minijuegosIndividuales[i].Reset(infoJugadores.GetInfoJugador(i), nivelDificultad, new Vector2(128, 72), 1.0f);
                    if (infoJugadores.GetInfoJugador(i).GetControladoPorUsr())
                        minijuegosIndividuales[i].SetVisible(true);
                    else
                        minijuegosIndividuales[i].SetVisible(false);
                }
            }else
            {
                // Creamos todos y cada uno de los minijuegos
                for (int i = 0; i < minijuegosIndividuales.Length; i++)
                {
                    // Slot i goes to column i % 2 and row i / 2, so slot 1 lands at (640, 72) and
                    // slot 3 at (640, 360). This branch also runs with no human players, showing
                    // every slot.
                    Vector2 posicion = new Vector2(128 + 512 * (i % 2), 72 + 288 * (i / 2));
                    minijuegosIndividuales[i].Reset(infoJugadores.GetInfoJugador(i), nivelDificultad, posicion, 0.5f);
                    minijuegosIndividuales[i].SetVisible(true);
                }
            }
        }

        /// <summary>
        /// Restarts the star rain of the given player's slot at the given position in that player's
        /// colour, with 15 stars when the sound is requested and 7 otherwise.
        /// </summary>
        public void MostrarLluviaEstrellas(InfoJugador infoJugador, Vector2 posicion, bool reproducirSonidoEstrellas)
        {
            int numEstrellas = 7;
            if (reproducirSonidoEstrellas) numEstrellas = 15;
            this.lluviaEstrellas[InfoJugador.PlayerIndexToInt(infoJugador.GetPlayerIndex())].Reset(posicion, InfoJugador.ColorJugadorToInt(infoJugador.GetColor()), numEstrellas, reproducirSonidoEstrellas);
        }

        public override bool GetHaFinalizadoMinijuego()
        {
            // Starts true and only a human slot that has not finished clears it, so with no human
            // players the minigame counts as finished at once; every slot is scanned, without an
            // early exit.
            bool haFinalizado = true;

            int i = 0;
            while (i < minijuegosIndividuales.Length)
            {
                if (infoJugadores.GetInfoJugador(i).GetControladoPorUsr())
                    if (!minijuegosIndividuales[i].HaFinalizado())
                        haFinalizado = false;
                i++;
            }

            return haFinalizado;
        }

        public override void ReanudarMinijuego(GameTime gameTime) // llamar cuando se reanude el videojuego tras pausarse
        {
            int i = 0;
            while (i < minijuegosIndividuales.Length)
            {
                // Reanudamos todos los minijuegos que tenga algún humano controlándolo
                if (infoJugadores.GetInfoJugador(i).GetControladoPorUsr())
                    minijuegosIndividuales[i].ReanudarMinijuego(gameTime);

                i++;
            }
        }

        public override void Update(GameTime gameTime)
        {
            int i = 0;
            while (i < minijuegosIndividuales.Length)
            {
                // Computer slots are skipped, so in the grid layout their sub-game and star rain
                // stay visible but are never updated.
                if (infoJugadores.GetInfoJugador(i).GetControladoPorUsr())
                {
                    // Actualiamos toda la lógica del minijuego indiviudal
                    minijuegosIndividuales[i].Update(gameTime);

                    // Actualizamos la animación de la lluvia de estrellas
                    this.lluviaEstrellas[i].Update(gameTime);
                }

                i++;
            }
        }
    }
}
