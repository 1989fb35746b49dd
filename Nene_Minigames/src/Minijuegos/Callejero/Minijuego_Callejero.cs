/*
 * Runs a timed point-to-point minigame. Each round a difficulty-based number of control points is
 * scattered without overlap in a 1024x400 play area. Every player steers a hand cursor and holds A
 * on the points in numbered order, which advances that player's progress viewer and moves their
 * character. Reset must run before each round; it places the points, characters, hands and viewers
 * and starts the countdown. Update then plays until either the countdown ends, which shows a
 * time-up text for three seconds, or every user-controlled player finishes, which waits for their
 * star rains. Both paths reach a step that writes each user-controlled player's win flag, texts
 * and points into their last-minigame result, and then the game ends.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

using RenteRa;
using RenteRa.objetosDibujables;

using Nene_Minigames.Configuracion;

namespace Nene_Minigames.Minijuegos.Callejero
{
    public class Minijuego_Callejero : Minijuego
    {
        /// <summary>
        /// Size of the control-point pool; Reset uses difficulty + 4 of them, so a pool of 11 holds
        /// up to difficulty 7.
        /// </summary>
        private const int NUM_MAX_PTOS_CONTROL = 11;

        #region Enumerados
        /// <summary>
        /// Reset holds CARGANDO while placing objects and leaves it in JUGAR; both ways out of
        /// JUGAR end in CALCULAR_RESULTADO, which moves straight to FIN.
        /// </summary>
        private enum Estado { CARGANDO, JUGAR, MOSTRAR_AVISO_FIN_TIEMPO, ESPERAR_LLUVIAS_ESTRELLAS, CALCULAR_RESULTADO, FIN };
        #endregion

        #region Variables de instancia
        private Estado estado = Estado.CARGANDO;
        private Fotograma fotogramaFondo = null;

        private Nene[] nenes = null;
        private Mano[] manos = null;
        private PuntoControl[] puntosControl = null;
        /// <summary>
        /// Number of control points in use this round; Update only tests indices below it.
        /// </summary>
        private int numPtosControl = 0;

        private Cronometro cronometro = null;
        private VisorPuntoControl[] visoresPtoControl = null;

        private Random random = new Random();

        private LluviaEstrellas[] lluviasEstrellas = null;
        /// <summary>
        /// Per-player pitch of the pop sound, raised by 0.1 for each correct point, so a player's
        /// run of presses climbs in tone.
        /// </summary>
        private float[] pitchSonidosPoi = null;

        private Texto textoTiempoAgotado = null;
        /// <summary>
        /// Game time at which the time-up notice began, used to hold that state for three seconds.
        /// </summary>
        private TimeSpan instanteInicioMostrarFinTiempo = TimeSpan.Zero;
        #endregion

        public Minijuego_Callejero(InfoJugadores infoJugadores, GraphicsDeviceManager graphics, ContentManager content) : base(infoJugadores, graphics, content)
        {
            //Fondo del minijuego
            this.fotogramaFondo = new Fotograma(this.motorGrafico2D.CargarTextura(@"texturas\minijuegos\callejero"), new Rectangle(0, 0, 1024, 400));
            // Same rectangle as areaMinijuego in Reset, so the points are placed over this
            // background.
            this.fotogramaFondo.SetPosicion(new Vector2(128, 247));
            this.motorGrafico2D.AddObjetoDibujable(this.fotogramaFondo);

            //Visores de los puntos de control
            this.visoresPtoControl = new VisorPuntoControl[Nene_Minigames.Configuracion.InfoJugadores.NUM_MAX_JUGADORES];
            // One viewer per possible player, indexed by player number like the characters, hands
            // and star rains.
            for (int a = 0; a < this.visoresPtoControl.Length; a++)
            {
                this.visoresPtoControl[a] = new VisorPuntoControl(this.motorGrafico2D);
                this.motorGrafico2D.AddObjetoDibujable(this.visoresPtoControl[a]);
            }

            //Cronometro
            this.cronometro = new Cronometro(this.motorGrafico2D, true);
            this.motorGrafico2D.AddObjetoDibujable(this.cronometro);

            //Puntos de control
            this.puntosControl = new PuntoControl[NUM_MAX_PTOS_CONTROL];
            // All eleven points are created once; Reset hides the ones beyond the round's count.
            for (int a = 0; a < this.puntosControl.Length; a++)
            {
                this.puntosControl[a] = new PuntoControl(this.motorGrafico2D, this.infoJugadores);
                this.motorGrafico2D.AddObjetoDibujable(this.puntosControl[a]);
            }

            //Nens
            this.nenes = new Nene[Nene_Minigames.Configuracion.InfoJugadores.NUM_MAX_JUGADORES];
            for (int a = 0; a < this.nenes.Length; a++)
            {
                this.nenes[a] = new Nene(this.motorGrafico2D);
                this.motorGrafico2D.AddObjetoDibujable(this.nenes[a]);
            }

            //Manos de los jugadores
            this.manos = new Mano[Nene_Minigames.Configuracion.InfoJugadores.NUM_MAX_JUGADORES];
            for (int a = 0; a < this.manos.Length; a++)
            {
                this.manos[a] = new Mano(this.motorGrafico2D);
                this.motorGrafico2D.AddObjetoDibujable(this.manos[a]);
            }

            //Lluvias de estrellas
            this.lluviasEstrellas = new LluviaEstrellas[Nene_Minigames.Configuracion.InfoJugadores.NUM_MAX_JUGADORES];
            for (int a = 0; a < this.lluviasEstrellas.Length; a++)
            {
                this.lluviasEstrellas[a] = new LluviaEstrellas(this.motorGrafico2D);
                this.motorGrafico2D.AddObjetoDibujable(this.lluviasEstrellas[a]);
            }

            //Texto de tiempo agotado
            this.textoTiempoAgotado = new Texto(this.motorGrafico2D.CargarFuente("fuentes\\fuente_40"), "", Color.White);
            this.motorGrafico2D.AddObjetoDibujable(this.textoTiempoAgotado);

            //Array con los pitch de los sonidos de los puntos
            this.pitchSonidosPoi = new float[Nene_Minigames.Configuracion.InfoJugadores.NUM_MAX_JUGADORES];
        }


        /// <summary>
        /// Devuelve la duración del minijuego en segundos en función de su nivel de dificultad
        /// </summary>
        public static int GetDuracionSegundosMinijuego(int nivelDificultad)
        {
            // Any level outside 0-5 falls back to 5 s. Levels pair up: 0-1 give 12 s, 2-3 give 15
            // s and 4-5 give 17 s.
            int resul = 5;

            switch (nivelDificultad)
            {
                case 0: resul = 12; break;
                case 1: resul = 12; break;

                case 2: resul = 15; break;
                case 3: resul = 15; break;

                case 4: resul = 17; break;
                case 5: resul = 17; break;
            }

            return resul;
        }


        /// <summary>
        /// Every use of the float difficulty here truncates it to int, so 3.9 is treated as 3.
        /// </summary>
        public override void Reset(float nivelDificultad)
        {
            //Estado de fase de carga
            this.estado = Estado.CARGANDO;

            //Establecemos el nivel de dificultad
            Nene_Minigames.Configuracion.InfoMinijuegos.SetNivelDificultad(nivelDificultad, Nene_Minigames.Configuracion.InfoMinijuegos.TipoMinijuego.CALLEJERO);

            //Reseteamos los puntos de control
            this.numPtosControl = (int)nivelDificultad + 4;
            // E.g. difficulty 2 gives 6 points and a 15 s countdown.
            int tiempoCronometro = GetDuracionSegundosMinijuego((int)nivelDificultad);
            
            // Play area in screen pixels, matching the background placed in the constructor; it is
            // also handed to each hand below.
            Rectangle areaMinijuego = new Rectangle(128, 247, 1024, 400);
            for (int a = 0; a < this.puntosControl.Length; a++)
            {
                // Hidden points are skipped by Update, which only loops up to numPtosControl.
                if (a >= this.numPtosControl)
                {
                    this.puntosControl[a].SetVisible(false);
                }
                else
                {
                    //Buscamos una posición aleatoria que no colisione con otro punto de control
                    bool colisiona;
                    // Picks random positions until the new point overlaps none of the points
                    // placed before it; X is drawn from 138 to 1058 and Y from 257 to 596, leaving
                    // 93 px and 50 px before the area's right and bottom edges.
                    do
                    {
                        this.puntosControl[a].Reset(a, new Vector2(this.random.Next(areaMinijuego.Left + 10, areaMinijuego.Right - 93), this.random.Next(areaMinijuego.Top + 10, areaMinijuego.Bottom - 50)));
                        colisiona = false;
                        // Only earlier points are compared, so each accepted point is checked
                        // against every point placed so far.
                        for (int b = a - 1; b >= 0 && !colisiona; b--)
                        {
                            if (this.puntosControl[a].GetColisionaConPtoControl(this.puntosControl[b])) colisiona = true;
                        }
                    } while (colisiona == true);

                    this.puntosControl[a].SetVisible(true);
                }
            }
            //Posición del primer punto de control
            Vector2 posPrimerPtoControl = this.puntosControl[0].GetPosicion();

            //Reseteamos los nenes
            for (int a = 0; a < this.nenes.Length; a++)
            {
                // Characters start side by side 35 px apart above point 0; e.g. player 2 starts at
                // the point's X + 40 and Y - 91.
                this.nenes[a].Reset(infoJugadores.GetInfoJugador(a), new Vector2(posPrimerPtoControl.X - 30 + (a * 35), posPrimerPtoControl.Y - 91));
            }

            //Reseteamos las manos
            for (int a = 0; a < this.manos.Length; a++)
            {
                // Hands start in a 2x2 grid: even players at x = 320 and odd players at x = 832,
                // players 0-1 at y = 285 and players 2-3 at y = 465.
                this.manos[a].Reset(infoJugadores.GetInfoJugador(a), new Vector2(320 + ((a % 2) * 512), 285 + ((a / 2) * 180)), areaMinijuego);
                this.manos[a].SetVisible(true);
            }

            //Reseteamos los visores de los puntos de control
            for (int a = 0; a < this.visoresPtoControl.Length; a++)
            {
                // Viewers sit 170 px apart from x = 460 along y = 100.
                this.visoresPtoControl[a].Reset(this.motorGrafico2D, this.infoJugadores.GetInfoJugador(a), new Vector2(460 + (170 * a), 100));
            }

            //Reseteamos los pitch de los sonidos de los pov
            for (int a = 0; a < this.pitchSonidosPoi.Length; a++)
            {
                // Restarts each player's pop pitch at 0 for the new round.
                this.pitchSonidosPoi[a] = 0;
            }

            //Texto de tiempo agotado
            this.textoTiempoAgotado.SetTexto(Nene_Minigames.Idiomas.Idioma.Traducir("FinTiempo"));
            // Centres the time-up text horizontally and 90 px below the vertical centre; it stays
            // hidden until the countdown ends.
            this.textoTiempoAgotado.SetPosicion(new Vector2((this.motorGrafico2D.GetResolucionAncho() - this.textoTiempoAgotado.GetAncho()) / 2, 90 + ((this.motorGrafico2D.GetResolucionAlto() - this.textoTiempoAgotado.GetAlto()) / 2)));
            this.textoTiempoAgotado.SetVisible(false);

            //Cronometro
            this.cronometro.Reset(new Vector2(160, 150), 1, Color.White);
            // Start takes milliseconds, so a 15 s level starts at 15000.
            this.cronometro.Start(1000 * tiempoCronometro);

            //Pasamos al estado de juego
            this.estado = Estado.JUGAR;
        }


        /// <summary>
        /// True once CALCULAR_RESULTADO has written the results.
        /// </summary>
        public override bool GetHaFinalizadoMinijuego()
        {
            return this.estado == Estado.FIN;
        }


        public override void ReanudarMinijuego(GameTime gameTime)
        {
            // Only JUGAR has a running countdown, so only it asks the cronometro to resume from
            // the current game time.
            if (this.estado == Estado.JUGAR)
            {
                this.cronometro.ReanudarCuentaDesdeInstanteActual(gameTime);
            }
        }


        public override void Update(GameTime gameTime)
        {
            switch (this.estado)
            {
                case Estado.CARGANDO:
                    break;


                // Star rains in every slot are advanced, including those of players who are not
                // user-controlled.
                case Estado.JUGAR:
                    //Actualizamos el efecto de las lluvias de estrellas
                    for (int b = 0; b < this.lluviasEstrellas.Length; b++)
                    {
                        this.lluviasEstrellas[b].Update(gameTime);
                    }

                    //Actualizamos las manos
                    for (int a = 0; a < this.manos.Length; a++)
                    {
                        // Only user-controlled players move their hand or can score.
                        if (infoJugadores.GetInfoJugador(a).GetControladoPorUsr())
                        {
                            //Actualizamos la mano
                            this.manos[a].Update(gameTime);
                            //Calculamos si ha pulsado un punto de control
                            for (int b = 0; b < this.numPtosControl; b++)
                            {
                                // Once a player's viewer reports finished, that player's hand no
                                // longer touches any point.
                                if (!this.visoresPtoControl[a].GetHaFinalizado())
                                {
                                    if (this.manos[a].GetColisionaConPtoControl(this.puntosControl[b]))
                                    {
                                        // Marks the point as under player a's hand. Below, holding
                                        // A scores the point only if its index is one above the
                                        // viewer's current number, so touching or pressing a point
                                        // out of order does nothing. The test is on A being held,
                                        // not newly pressed, so keeping A down while moving onto
                                        // the correct point scores it.
                                        this.puntosControl[b].SetColisionaConMano(a);

                                        //Comprobamos si ha pulsado el boton de acción
                                        if (GamePad.GetState(infoJugadores.GetInfoJugador(a).GetPlayerIndex()).IsButtonDown(Buttons.A))
                                        {
                                            //Comprobamos si es el orden correcto el que ha seleccionado
                                            if (this.visoresPtoControl[a].GetNumPtoActual() + 1 == b)
                                            {
                                                //Reproducir sonido de POP
                                                GestorMusica.ReproducirSonido(GestorMusica.TipoSonido.POP, 0.6f, this.pitchSonidosPoi[a], 0);
                                                // Pitch rises after the sound plays, so the first
                                                // correct point of a round plays at 0 and the third
                                                // at 0.2.
                                                this.pitchSonidosPoi[a] += 0.1f;

                                                // The viewer is given the round's point count, and
                                                // right after this step GetHaFinalizado reports
                                                // whether that was the last point.
                                                this.visoresPtoControl[a].IncrementarNumPtoActual(this.numPtosControl);
                                                this.nenes[a].IntentarMoverAlPtoControl(this.puntosControl[b], a);

                                                // On the finishing press the viewer stores the
                                                // current cronometro value, the hand is hidden and a
                                                // star rain starts at x = 400 + 190 per player, y =
                                                // 100.
                                                if (this.visoresPtoControl[a].GetHaFinalizado())
                                                {
                                                    //Guardamos el instante en que a llegado a la meta
                                                    this.visoresPtoControl[a].SetGuardarInstanteNeneLlegaDestino(this.cronometro);
                                                    //Ocultamos la mano
                                                    this.manos[a].SetVisible(false);

                                                    //Iniciamos la lluvia de estrellas
                                                    this.lluviasEstrellas[a].Reset(new Vector2(400 + (190 * a), 100), InfoJugador.ColorJugadorToInt(infoJugadores.GetInfoJugador(a).GetColor()), 10, true);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }

                    //Actualizamos los nenes
                    for (int a = 0; a < this.nenes.Length; a++)
                    {
                        // Characters of players who are not user-controlled are not updated.
                        if (infoJugadores.GetInfoJugador(a).GetControladoPorUsr())
                            this.nenes[a].Update(gameTime);
                    }
                    //Actualizamos el cronometro
                    this.cronometro.Update(gameTime);
                    //Si el tiempo se ha agotado, pasamos a mostrar el aviso de fin de tiempo
                    if (this.cronometro.HaFinalizadoLaCuenta())
                    {
                        //Registramos en instante de inicio de esta fase
                        this.instanteInicioMostrarFinTiempo = gameTime.TotalGameTime;
                        // This does not skip the finish check below; if every user-controlled
                        // player also finished in this frame, that later check sets
                        // ESPERAR_LLUVIAS_ESTRELLAS instead.
                        this.estado = Estado.MOSTRAR_AVISO_FIN_TIEMPO;
                    }

                    //Comprobamos si todos los visores han finalizado
                    bool todosHanFinalizado = true;
                    // Players who are not user-controlled are ignored, so with no user-controlled
                    // players at all this stays true and the round moves on at once.
                    for (int a = 0; a < this.visoresPtoControl.Length && todosHanFinalizado; a++)
                    {
                        if (infoJugadores.GetInfoJugador(a).GetControladoPorUsr())
                            if (!this.visoresPtoControl[a].GetHaFinalizado()) todosHanFinalizado = false;
                    }

                    //Si todos los jugadores han llegado a la meta
                    if (todosHanFinalizado)
                    {
                        this.estado = Estado.ESPERAR_LLUVIAS_ESTRELLAS;
                    }
                    break;

                case Estado.MOSTRAR_AVISO_FIN_TIEMPO:
                    //Actualizamos el efecto de las lluvias de estrellas
                    for (int b = 0; b < this.lluviasEstrellas.Length; b++)
                    {
                        // Star rains keep animating during the notice, but the characters, hands
                        // and countdown are no longer updated.
                        this.lluviasEstrellas[b].Update(gameTime);
                    }

                    //Mostramos el texto de tiempo agotado
                    this.textoTiempoAgotado.SetVisible(true);
                    //Si ya ha pasado este estado durante un tiempo pasamos al cálculo de los resultados
                    if ((gameTime.TotalGameTime - this.instanteInicioMostrarFinTiempo).Seconds >= 3)
                    {
                        // Uses the Seconds part of the elapsed time, so the notice stays up for
                        // three seconds before the results are computed.
                        this.estado = Estado.CALCULAR_RESULTADO;
                    }
                    break;


                case Estado.ESPERAR_LLUVIAS_ESTRELLAS:
                    //Actualizamos los nenes y las lluvias de estrellas
                    bool lluviasHaFinalizado = true;
                    // The state ends only when every user-controlled player's rain reports
                    // finished; the scan stops at the first one still running.
                    for (int a = 0; a < this.lluviasEstrellas.Length && lluviasHaFinalizado; a++)
                    {
                        if (infoJugadores.GetInfoJugador(a).GetControladoPorUsr())
                        {
                            this.nenes[a].Update(gameTime);
                            this.lluviasEstrellas[a].Update(gameTime);
                            lluviasHaFinalizado = this.lluviasEstrellas[a].HaFinalizado();
                        }
                    }

                    if (lluviasHaFinalizado)
                        this.estado = Estado.CALCULAR_RESULTADO;
                    break;


                case Estado.CALCULAR_RESULTADO:
                    //Definimos el resultado
                    for (int a = 0; a < Nene_Minigames.Configuracion.InfoJugadores.NUM_MAX_JUGADORES; a++)
                    {
                        if (infoJugadores.GetInfoJugador(a).GetControladoPorUsr())
                        {
                            // Each user-controlled player's last-minigame record is overwritten
                            // with this round's outcome.
                            InfoResultadoMinijuego resul = infoJugadores.GetInfoJugador(a).GetInfoUltimoMinijuegoJugado();
                            // Reads back the difficulty stored by Reset, so the score uses the
                            // same level as the round.
                            float nivelDificultad = InfoMinijuegos.GetNivelDificultad(InfoMinijuegos.TipoMinijuego.CALLEJERO);

                            bool haVencido = false;
                            string frase = "";
                            string fraseTiempo = "";
                            int puntos = 0;
                            //Si el jugador ha llegado a la meta antes que se agote el tiempo
                            if (this.visoresPtoControl[a].GetHaFinalizado())
                            {
                                // The win text shows the level as difficulty + 1 and its base
                                // points; e.g. difficulty 2 shows level 3 and +3000.
                                frase = Nene_Minigames.Idiomas.Idioma.Traducir("Win") + " " + (nivelDificultad + 1) + ".   (+" + ((nivelDificultad + 1) * 1000) + ")";

                                fraseTiempo = Nene_Minigames.Idiomas.Idioma.Traducir("TeHanSobrado") + " " + this.visoresPtoControl[a].GetStrTiempoCronometro()
                                        + " " + Nene_Minigames.Idiomas.Idioma.Traducir("Segundos") + Nene_Minigames.Idiomas.Idioma.Traducir("TeHanSobrado2") 
                                        + ".    (+" + ((int)(1000 * (this.visoresPtoControl[a].GetTiempoCronometro() / ((double)(GetDuracionSegundosMinijuego((int)nivelDificultad) * 1000))))) + ")";
                                haVencido = true; 
                                // Points are (difficulty + 1) x 1000 plus a bonus of 1000 times
                                // the stored cronometro value over the full duration in ms,
                                // truncated to int; e.g. difficulty 2 (15 s) with a stored 6000
                                // gives 3000 + 400 = 3400. The time text above shows the same
                                // bonus.
                                puntos = ((int)nivelDificultad + 1) * 1000
                                    + (int)(1000 * (this.visoresPtoControl[a].GetTiempoCronometro() / ((double)(GetDuracionSegundosMinijuego((int)nivelDificultad) * 1000))));
                            }
                            else
                            {
                                haVencido = false;
                                // Players who did not reach their last point get a loss with 0
                                // points.
                                frase = Nene_Minigames.Idiomas.Idioma.Traducir("Lose");
                                fraseTiempo = Nene_Minigames.Idiomas.Idioma.Traducir("LoseTiempo");
                                puntos = 0;
                            }

                            resul.Reset(haVencido, frase, fraseTiempo , puntos);
                        }
                    }


                    // All results are written in one frame, and from then on
                    // GetHaFinalizadoMinijuego returns true.
                    this.estado = Estado.FIN;
                    break;


                case Estado.FIN:
                    break;


                default:
                    break;
            }
        }
    }
}
