/*
 * Guides one player through a full circle of the left thumbstick and reports each finished lap to
 * the minigame. Reset binds the player, takes the eight arrow sprites from the player's color row
 * and lays them out clockwise around the thumbstick icon, starting above it. Update polls that
 * player's gamepad and moves numPoscionFlechaActual one step when the stick reaches the next of
 * eight directions. Draw shows only the arrow for the step being waited on. Reset has to run
 * before Update, which reads the pad index from the bound player.
 */
using Microsoft.Xna.Framework;
using RenteRa.objetosDibujables;
using Nene_Minigames.Configuracion;
using RenteRa;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace Nene_Minigames.Minijuegos.Peonza
    {
    /// <summary>
    /// Este obeto dibujable sirve para mostrar al jugador los botones que tiene que pulsar para dar una vuelta.
    /// </summary>
    public class ContadorVueltas:ObjetoDibujable
        {
        /// <summary>
        /// Receives AvisoEventoJugadorHaCompletadoUnaVuelta each time the eighth step is reached.
        /// </summary>
        private Minijuego_PeonzaIndividual minijuegoPeonzaIndividual = null;
        private InfoJugador infoJugador = null;
        /// <summary>
        /// Step the player must reach next, 0 to 7, in the order up, up-right, right, down-right,
        /// down, down-left, left, up-left; it also indexes the arrow that Draw shows.
        /// </summary>
        private int numPoscionFlechaActual = 0;
        private Fotograma fotogramaLThumbStick = null;
        private Fotograma[] fotogramaFlechas = null;
        private Fotograma fotogramaEspiral = null;
        /// <summary>
        /// Contructor que inicializa el objeto.
        /// </summary>
        /// <param name="minijuegoPeonzaIndividual">La referecnia al minijuego que representa la peonza.</param>
        /// <param name="motorGrafico2D">La referencia al motor gráfico2D.</param>
        public ContadorVueltas(Minijuego_PeonzaIndividual minijuegoPeonzaIndividual,MotorGrafico2D motorGrafico2D)
            {
            this.minijuegoPeonzaIndividual = minijuegoPeonzaIndividual;
            // Cell at x 400 of the shared 100-pixel button sheet.
            this.fotogramaLThumbStick = new Fotograma(motorGrafico2D.CargarTextura("texturas\\botones_100"),new Rectangle(400,0,100,100));
            this.fotogramaFlechas = new Fotograma[8];
            // Eight arrows, each its own Fotograma so each can have its own source cell and
            // position; their source rectangles stay empty until Reset picks the color row.
            for (int i = 0; i < fotogramaFlechas.Length; i++)
                {
                fotogramaFlechas[i] = new Fotograma(motorGrafico2D.CargarTextura("texturas\\flechas_63"), Rectangle.Empty);
                }
            this.fotogramaEspiral = new Fotograma(motorGrafico2D.CargarTextura("texturas\\minijuegos\\peonza\\peonza"),new Rectangle(452,376,192,168));

                
            }
        /// <summary>
        /// Resetea los parámetros del objeto.
        /// </summary>
        /// <param name="infoJugador">El objeto infoJugador asociado al jugador.</param>
        /// <param name="posicion">La posición donde me situaré en pantalla.</param>
        /// <param name="escala">El tamaño que se utiliza para mostrarme en pantalla.</param>
        public void Reset(InfoJugador infoJugador,Vector2 posicion,float escala)
            {
            this.infoJugador = infoJugador;
            // Restarts the lap at step 0, dropping any partial progress.
            this.numPoscionFlechaActual = 0;

            int fila = 0;
            // Each color maps to a row of the 63-pixel arrow sheet; a color not listed keeps row
            // 0, the same as AZUL.
            switch (infoJugador.GetColor())
                {
                case InfoJugador.ColorJugador.AZUL:
                    fila = 0;
                    break;
                case InfoJugador.ColorJugador.ROJO:
                    fila = 1;
                    break;
                case InfoJugador.ColorJugador.VERDE:
                    fila = 2;
                    break;
                case InfoJugador.ColorJugador.AMARILLO:
                    fila = 3;
                    break;
                default:
                    break;
                }
                
                    // Arrow i uses column i of that row; for ROJO, arrow 3 takes the cell (189,
                    // 63, 63, 63).
                    for (int i = 0; i < fotogramaFlechas.Length; i++)
                {
                    fotogramaFlechas[i].SetRectanguloOrigenImagen(new Rectangle(63 * i, 63 * fila, 63, 63));
                }
                // The spiral behind the stick is tinted with the player's attenuated color.
                fotogramaEspiral.SetModulacionColor(this.infoJugador.GetModulacionColorAtenuada());

                    fotogramaLThumbStick.SetEscala(escala);
                for (int i = 0; i < fotogramaFlechas.Length; i++)
                {
                    fotogramaFlechas[i].SetEscala(escala);
                }
                fotogramaEspiral.SetEscala(escala);
                fotogramaLThumbStick.SetPosicion(posicion);
                // Scaled offsets from the stick's position place arrow 0 above the stick and the
                // rest clockwise around it, matching the step order in Update; at scale 1 arrow 2
                // sits 103 pixels right and 15 down.
                fotogramaFlechas[0].SetPosicion(new Vector2(posicion.X + 14 * escala, posicion.Y - 73 * escala));
                fotogramaFlechas[1].SetPosicion(new Vector2(posicion.X + 73 * escala, posicion.Y - 47 * escala));
                fotogramaFlechas[2].SetPosicion(new Vector2(posicion.X + 103 * escala, posicion.Y + 15 * escala));
                fotogramaFlechas[3].SetPosicion(new Vector2(posicion.X + 73 * escala, posicion.Y + 68 * escala));
                fotogramaFlechas[4].SetPosicion(new Vector2(posicion.X + 16 * escala, posicion.Y + 100 * escala));
                fotogramaFlechas[5].SetPosicion(new Vector2(posicion.X - 47 * escala, posicion.Y + 70 * escala));
                fotogramaFlechas[6].SetPosicion(new Vector2(posicion.X - 73 * escala, posicion.Y + 15 * escala));
                fotogramaFlechas[7].SetPosicion(new Vector2(posicion.X - 46 * escala, posicion.Y - 46 * escala));
                // The spiral is moved up and left of the stick by 35 and 34 scaled pixels.
                fotogramaEspiral.SetPosicion(new Vector2(posicion.X - 35 * escala, posicion.Y - 34 * escala));
                
            }

        /// <summary>
        /// Comprueba si se ha completado la vuelta.
        /// </summary>
        /// <param name="gameTime">El instante de juego en el que comprobamos esto.</param>
        public void Update(GameTime gameTime)
            {
            // Each call checks only the next expected direction and advances at most one step, so
            // turning the stick the other way or holding it still never moves the count.
            GamePadState gamePadState = GamePad.GetState(infoJugador.GetPlayerIndex());
            switch (numPoscionFlechaActual)
                {
                case 0:
                    // Straight directions also require the previous diagonal's other axis to be
                    // released: after a lap ends on up-left, step 0 needs left let go, so the held
                    // position that closed the lap cannot count as a new step right away.
                    if (gamePadState.IsButtonDown(Buttons.LeftThumbstickUp) && gamePadState.IsButtonUp(Buttons.LeftThumbstickLeft))
                        {
                        numPoscionFlechaActual++;
                        }
                    break;
                case 1:
                    // Diagonal steps need both axis buttons down at once.
                    if (gamePadState.IsButtonDown(Buttons.LeftThumbstickUp) &&
                        gamePadState.IsButtonDown(Buttons.LeftThumbstickRight))
                        {
                        numPoscionFlechaActual++;
                        }
                    break;
                case 2:
                    // Right counts only with up released, so the stick has to leave the up-right
                    // diagonal first.
                    if (gamePadState.IsButtonDown(Buttons.LeftThumbstickRight)&& gamePadState.IsButtonUp(Buttons.LeftThumbstickUp))
                        {
                        numPoscionFlechaActual++;
                        }
                    break;
                case 3:
                    if (gamePadState.IsButtonDown(Buttons.LeftThumbstickRight) &&
                        gamePadState.IsButtonDown(Buttons.LeftThumbstickDown))
                        {
                        numPoscionFlechaActual++;
                        }
                    break;
                case 4:
                    if (gamePadState.IsButtonDown(Buttons.LeftThumbstickDown) && gamePadState.IsButtonUp(Buttons.LeftThumbstickRight))
                        {
                        numPoscionFlechaActual++;
                        }
                    break;
                case 5:
                    if (gamePadState.IsButtonDown(Buttons.LeftThumbstickDown) &&
                        gamePadState.IsButtonDown(Buttons.LeftThumbstickLeft))
                        {
                        numPoscionFlechaActual++;
                        }
                    break;
                case 6:
                    if (gamePadState.IsButtonDown(Buttons.LeftThumbstickLeft)&& gamePadState.IsButtonUp(Buttons.LeftThumbstickDown))
                        {
                        numPoscionFlechaActual++;
                        }
                    break;
                case 7:
                    if (gamePadState.IsButtonDown(Buttons.LeftThumbstickLeft) &&
                        gamePadState.IsButtonDown(Buttons.LeftThumbstickUp))
                        {
                        // Completing the up-left diagonal closes the lap: the step wraps to 0 and
                        // the minigame is told once.
                        numPoscionFlechaActual = 0;
                        minijuegoPeonzaIndividual.AvisoEventoJugadorHaCompletadoUnaVuelta();
                        }
                    break;
                default:
                    break;
                }
            }
        public override void Draw(SpriteBatch spriteBatch, GameTime gameTime, Rectangle regionEnPantalla)
            {
            // Spiral first, then the stick icon, then the single current arrow;
            // numPoscionFlechaActual stays within 0 to 7, so the array index is always valid.
            fotogramaEspiral.Draw(spriteBatch, gameTime,regionEnPantalla);
            
            fotogramaLThumbStick.Draw(spriteBatch, gameTime,regionEnPantalla);
            fotogramaFlechas[numPoscionFlechaActual].Draw(spriteBatch, gameTime,regionEnPantalla);
                        
            }

        }
    }
