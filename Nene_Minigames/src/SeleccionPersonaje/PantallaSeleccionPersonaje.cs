/*
 * Runs the character selection screen with its own 2D engine at 1280×720, holding a background,
 * one SelectorPersonaje per possible player and one star-rain effect per player slot. Reset
 * chooses the background for the current game mode and places the selectors in a grid. Update
 * advances every selector and then every star rain; Draw delegates to the engine. The screen
 * counts as finished only when every selector has finished and every star rain has ended.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Content;
using RenteRa;
using RenteRa.objetosDibujables;
using RenteRa.recursos;
using Nene_Minigames.Configuracion;

namespace Nene_Minigames.SeleccionPersonaje
{
    public class PantallaSeleccionPersonaje : IPantallaConLluviaEstrellas
    {
        // Mis variables privadas
        private Juego juego = null;
        private InfoJugador infoJugadorUltimoEnCancelarSeleccionPersonajes = null;

        private MotorGrafico2D motorGrafico2D = null;
        private SelectorPersonaje[] selectoresPersonajes = null;
        private Minijuegos.LluviaEstrellas[] lluviasEstrellas = null;

        private Minijuegos.Fondo fondo = null;

        public PantallaSeleccionPersonaje(Juego juego, InfoJugadores infoJugadores, GraphicsDeviceManager graphics, ContentManager content)
        {
            this.juego = juego;
            this.motorGrafico2D = new MotorGrafico2D(graphics, content);
            // The screen draws at a fixed 1280×720, and the selector grid in Reset is laid out for
            // that size.
            this.motorGrafico2D.SetResolucion(1280, 720);

            // Contruimos el fondo del juego
            this.fondo = new Minijuegos.Fondo(motorGrafico2D);
            this.motorGrafico2D.AddObjetoDibujable(this.fondo);

            // Creamos los selectores de personaje
            this.selectoresPersonajes = new SelectorPersonaje[InfoJugadores.NUM_MAX_JUGADORES];
            for (int i = 0; i < this.selectoresPersonajes.Length; i++)
            {
                this.selectoresPersonajes[i] = new SelectorPersonaje(this, motorGrafico2D, this);
                this.motorGrafico2D.AddObjetoDibujable(this.selectoresPersonajes[i]);
            }

            //Creamos los efectos de LluviaEstrellas
            this.lluviasEstrellas = new Minijuegos.LluviaEstrellas[InfoJugadores.NUM_MAX_JUGADORES];
            // Star rains are indexed by player slot, so each player has exactly one that
            // MostrarLluviaEstrellas restarts.
            for (int i = 0; i < this.lluviasEstrellas.Length; i++)
            {
                this.lluviasEstrellas[i] = new Minijuegos.LluviaEstrellas(motorGrafico2D);
                this.motorGrafico2D.AddObjetoDibujable(this.lluviasEstrellas[i]);
            }
        }

        ~PantallaSeleccionPersonaje()
        {
        }

        public bool HaFinalizadoSeleccionPersonajes()
        {
            //Miramos que todos los selectores de jugadores se hayan seleccionado
            bool hanTerminadoTodos = true;
            // Each loop stops at the first unfinished element; both conditions must hold, so a
            // last star rain still playing delays the end after all selections are done.
            for (int i = 0; i < this.selectoresPersonajes.Length && hanTerminadoTodos; i++)
            {
                if (!this.selectoresPersonajes[i].GetSeleccionFinalizada())
                    hanTerminadoTodos = false;
            }

            //Miramos que todos los efectos de las lluvias de estrellas hayan finalizado
            bool haFinalizadoTodasLasLluviasEstrellas = true;
            for (int i = 0; i < this.lluviasEstrellas.Length && haFinalizadoTodasLasLluviasEstrellas; i++)
            {
                if (!this.lluviasEstrellas[i].HaFinalizado())
                    haFinalizadoTodasLasLluviasEstrellas = false;
            }

            //Devolvemos el resultado
            return hanTerminadoTodos && haFinalizadoTodasLasLluviasEstrellas;
        }

        public void MostrarLluviaEstrellas(InfoJugador infoJugador, Vector2 posicion)
        {
            // The player index picks the slot's star rain and the player's colour is passed as an
            // integer, so calling again for the same player restarts that player's effect.
            this.lluviasEstrellas[InfoJugador.PlayerIndexToInt(infoJugador.GetPlayerIndex())].Reset(posicion, InfoJugador.ColorJugadorToInt(infoJugador.GetColor()), 15, true);
        }

        public void SetInfoJugadorUltimoEnCancelarSeleccionPersonajes(InfoJugador infoJugador)
        {
            // Holds a single player, so each call replaces the previous one; it stays null until
            // something sets it.
            this.infoJugadorUltimoEnCancelarSeleccionPersonajes = infoJugador;
        }

        public InfoJugador GetInfoJugadorUltimoEnCancelarSeleccionPersonajes()
        {
            return this.infoJugadorUltimoEnCancelarSeleccionPersonajes;
        }

        public void Reset(InfoJugadores infoJugadores)
        { 
            switch(this.juego.GetModoJuego())
            {
                case Juego.ModoJuego.ARCADE:
                    // The background is chosen through a static Fondo.Reset call, not through this
                    // screen's own fondo instance; a mode not listed leaves it unchanged.
                    Minijuegos.Fondo.Reset(Minijuegos.Fondo.TipoFondo.MODO_ARCADE);
                    break;
                case Juego.ModoJuego.COMPETICION:
                    Minijuegos.Fondo.Reset(Minijuegos.Fondo.TipoFondo.MODO_COMPETICION);
                    break;
                case Juego.ModoJuego.ENTRENAMIENTO:
                    Minijuegos.Fondo.Reset(Minijuegos.Fondo.TipoFondo.MODO_ENTRENAMIENTO);
                    break;
            }

            for (int i = 0; i < this.selectoresPersonajes.Length; i++)
            {
                // Places selectors in a two-column grid of 512×288 cells offset by (128, 72): slot
                // 0 at (128, 72), 1 at (640, 72), 2 at (128, 360), 3 at (640, 360).
                this.selectoresPersonajes[i].Reset(infoJugadores.GetInfoJugador(i), new Vector2((512) * (i % 2) + 128, 288 * (i / 2) + 72), false, infoJugadores);
            }
        }

        public void Update(GameTime gameTime)
        {
            //Actualizamos las casillas
            for (int i = 0; i < this.selectoresPersonajes.Length; i++)
                this.selectoresPersonajes[i].Update(gameTime);

            //Actualizamos los efectos de particulas de las lluvias de estrellas
            for (int i = 0; i < this.lluviasEstrellas.Length; i++)
                this.lluviasEstrellas[i].Update(gameTime);
        }

        public void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
 	        // Drawing goes through the engine, which holds every element added in the constructor.
 	        if (this.motorGrafico2D != null) this.motorGrafico2D.Draw(spriteBatch, gameTime);
        }
    }
}
