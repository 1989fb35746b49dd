/*
 * Shows one figure per player slot in a row for a day selected on the map, marking whether each
 * user-controlled player has unlocked that day. The constructor only creates three sprite frames
 * per slot with empty source rectangles. Reset picks the image regions and positions from the
 * players' data, and Draw then paints them, so Reset has to run before the first Draw and again
 * whenever the day, the position or the players change.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using RenteRa.objetosDibujables;
using Nene_Minigames.Configuracion;
using RenteRa.recursos;
using RenteRa;

namespace Nene_Minigames.Mapa {
    public class VisorNenesPuedenJugarDia : ObjetoDibujable {
        private InfoJugadores infoJugadores = null;

        private Fotograma[] fotogramasNenes = null;
        private Fotograma[] fotogramasCuerposNenes = null;
        private Fotograma[] fotogramasCandado = null;

        public VisorNenesPuedenJugarDia(MotorGrafico2D motorGrafico2D, InfoJugadores infoJugadores) {
            this.infoJugadores = infoJugadores;
            MiTextura2D texturaPersonajes = motorGrafico2D.CargarTextura(@"texturas\mapa\personajes");
            MiTextura2D texturaSeleccionDia = motorGrafico2D.CargarTextura(@"texturas\mapa\seleccion_dia");
            // Three parallel arrays indexed by player slot: figure, coloured body marker and
            // padlock; the figure and body are scaled to 0.8, the padlock is not.
            fotogramasNenes = new Fotograma[InfoJugadores.NUM_MAX_JUGADORES];
            fotogramasCuerposNenes = new Fotograma[InfoJugadores.NUM_MAX_JUGADORES];
            fotogramasCandado = new Fotograma[InfoJugadores.NUM_MAX_JUGADORES];

            for (int i = 0; i < fotogramasNenes.Length; i++) {
                fotogramasNenes[i] = new Fotograma(texturaPersonajes, Rectangle.Empty);
                fotogramasNenes[i].SetEscala(0.8f);
                fotogramasCuerposNenes[i] = new Fotograma(texturaPersonajes, Rectangle.Empty);
                fotogramasCuerposNenes[i].SetEscala(0.8f);
                fotogramasCandado[i] = new Fotograma(texturaSeleccionDia, Rectangle.Empty);
            }
        }

        /// <summary>
        /// A user-controlled player whose unlocked day count is at least the selected day gets one
        /// figure and no padlock; otherwise a different figure plus the padlock region. CPU players
        /// get a third figure, with the body and padlock rectangles cleared.
        /// </summary>
        public void Reset(int numDiaSeleccionado, Vector2 posicion) {
            for (int i = 0; i < InfoJugadores.NUM_MAX_JUGADORES; i++) {
                InfoJugador infoJugador = infoJugadores.GetInfoJugador(i);
                if (infoJugador.GetControladoPorUsr()) {
                    //Jugador controdao por el usuario
                    if (infoJugador.GetNumDiasDesbloqueados() >= numDiaSeleccionado) {
                        fotogramasNenes[i].SetRectanguloOrigenImagen(new Rectangle(343, 652, 59, 116)); 
                        fotogramasCandado[i].SetRectanguloOrigenImagen(Rectangle.Empty);
                    } else {
                        fotogramasNenes[i].SetRectanguloOrigenImagen(new Rectangle(354, 536, 59, 116));
                        fotogramasCandado[i].SetRectanguloOrigenImagen(new Rectangle(1024, 44, 39, 40));
                    }
                    // Picks one 28-pixel row of the texture per player colour: colour index 2
                    // gives y = 652 + 56 = 708.
                    fotogramasCuerposNenes[i].SetRectanguloOrigenImagen(new Rectangle(0, 652 + 28 * InfoJugador.ColorJugadorToInt(infoJugador.GetColor()), 24, 28));
                    
                } else {
                    //Jugador controlado por la CPU
                    fotogramasNenes[i].SetRectanguloOrigenImagen(new Rectangle(284, 652, 59, 116));
                    fotogramasCuerposNenes[i].SetRectanguloOrigenImagen(Rectangle.Empty);
                    fotogramasCandado[i].SetRectanguloOrigenImagen(Rectangle.Empty);
                }
                // Slots are 115 px apart horizontally, e.g. slot 2 sits at posicion.X + 230; the
                // body and padlock are placed at fixed offsets inside that slot.
                fotogramasNenes[i].SetPosicion(new Vector2(posicion.X + 115*i, posicion.Y));
                fotogramasCuerposNenes[i].SetPosicion(new Vector2(posicion.X + 115 * i + 14f, posicion.Y + 51f));
                fotogramasCandado[i].SetPosicion(new Vector2(posicion.X + 115 * i + 40f, posicion.Y + 50f));
            }
        }

        /// <summary>
        /// For each slot, submits the figure, then the body, then the padlock, all to the same
        /// SpriteBatch.
        /// </summary>
        public override void Draw(SpriteBatch spriteBatch, GameTime gameTime, Rectangle regionEnPantalla) {
            for (int i = 0; i < InfoJugadores.NUM_MAX_JUGADORES; i++) {
                fotogramasNenes[i].Draw(spriteBatch, gameTime, regionEnPantalla);
                fotogramasCuerposNenes[i].Draw(spriteBatch, gameTime, regionEnPantalla);
                fotogramasCandado[i].Draw(spriteBatch, gameTime, regionEnPantalla);
            }
        }

    }

}
