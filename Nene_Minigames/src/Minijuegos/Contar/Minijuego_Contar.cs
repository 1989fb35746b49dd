/*
 * Implements a counting minigame: pieces are laid out on a board by difficulty, each player slot
 * gets a control holding one target piece, and players pick how many board pieces match it before
 * a countdown ends. Update walks a one-way state machine. Play lasts until the timer runs out or
 * every control has finished. Then one frame dims the board and highlights each human player's
 * matches, a pause of about four seconds shows star effects, and one frame writes each human
 * player's result. The piece pool, its active count numPiezas and ContarNumeroApariciones are
 * shared by layout, control setup, solution display and scoring.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Content;
using RenteRa;
using RenteRa.objetosDibujables;
using Nene_Minigames.Configuracion;
using Nene_Minigames.Idiomas;


namespace Nene_Minigames.Minijuegos.Contar
{
    public class Minijuego_Contar : Minijuego
    {
        /// <summary>
        /// MOSTRAR_SOLUCION and CALCULANDO_RESULTADO each last for exactly one Update call before
        /// moving on.
        /// </summary>
        private enum Estado { CARGANDO, JUGANDO, MOSTRAR_SOLUCION, ESPERAR_MOSTRANDO_SOLUCION, CALCULANDO_RESULTADO, FIN };
        private Estado estado = Estado.CARGANDO;

        private ControlObtenerCifras[] controlesObtenerCifras = null;
        
        /// <summary>
        /// Fixed pool of 50 pieces; only indices below numPiezas are active in a round, and every
        /// count and highlight loop stops at numPiezas.
        /// </summary>
        private Pieza[] piezas = null;
        private int numPiezas = 0;
        
        private Cronometro cronometro = null;

        private LluviaEstrellas[] lluviasEstrellas = null;

        private RenteRa.objetosDibujables.Texto textoTiempoAgotado = null;

        /// <summary>
        /// Game time at which the solution was shown, used to time the pause before scoring.
        /// </summary>
        private TimeSpan ultimoInstante = TimeSpan.Zero;


        public Minijuego_Contar(InfoJugadores infoJugadores, GraphicsDeviceManager graphics, ContentManager content)
                            : base(infoJugadores, graphics, content)
        {
            controlesObtenerCifras = new ControlObtenerCifras[InfoJugadores.NUM_MAX_JUGADORES];
            for (int i = 0; i < controlesObtenerCifras.Length; i++)
            {
                controlesObtenerCifras[i] = new ControlObtenerCifras(motorGrafico2D);
                motorGrafico2D.AddObjetoDibujable(controlesObtenerCifras[i]);
            }
            
            // 50 covers the largest board, which is 42 pieces at levels 1 and 3.
            piezas = new Pieza[50];
            for (int i = 0; i < piezas.Length; i++)
            {
                piezas[i] = new Pieza(motorGrafico2D);
                motorGrafico2D.AddObjetoDibujable(piezas[i]);
            }
            
            cronometro = new Cronometro(motorGrafico2D, true);
            motorGrafico2D.AddObjetoDibujable(cronometro);

            lluviasEstrellas = new LluviaEstrellas[InfoJugadores.NUM_MAX_JUGADORES];
            for (int i = 0; i < lluviasEstrellas.Length; i++)
            {
                lluviasEstrellas[i] = new LluviaEstrellas(motorGrafico2D);
                motorGrafico2D.AddObjetoDibujable(lluviasEstrellas[i]);
            }

            textoTiempoAgotado = new RenteRa.objetosDibujables.Texto(motorGrafico2D.CargarFuente("fuentes\\fuente_40"), "", Color.White);
            motorGrafico2D.AddObjetoDibujable(textoTiempoAgotado);
            textoTiempoAgotado.SetVisible(false);
        }


        /// <summary>
        /// Every level gets 7 seconds, whatever the parameter. Reset and scoring both read this
        /// value, so the bonus ratio uses the same 7000 ms that the timer starts with.
        /// </summary>
        public static int GetDuracionSegundosMinijuego(int nivelDificultad)
        {
            int retVal = 7;

            return retVal;
        }


        /// <summary>
        /// Scale changes are on for levels 2, 3 and 5; any other value, including out-of-range
        /// levels, yields false.
        /// </summary>
        public static bool GetPiezasCambianEscala(int nivelDificultad)
        {
            bool retVal = false;

            switch (nivelDificultad)
            {
                case 0: retVal = false; break;
                case 1: retVal = false; break;
                case 2: retVal = true; break;
                case 3: retVal = true; break;
                case 4: retVal = false; break;
                case 5: retVal = true; break;
            }

            return retVal;
        }


        /// <summary>
        /// Movement is on for levels 4 and 5 only.
        /// </summary>
        public static bool GetPiezasSeMueven(int nivelDificultad)
        {
            bool retVal = false;

            switch (nivelDificultad)
            {
                case 0: retVal = false; break;
                case 1: retVal = false; break;
                case 2: retVal = false; break;
                case 3: retVal = false; break;
                case 4: retVal = true; break;
                case 5: retVal = true; break;
            }

            return retVal;
        }


        /// <summary>
        /// Gives 42 pieces for levels 1 and 3, which is 6 rows of 7, and 30 for every other level,
        /// which is 5 rows of 6.
        /// </summary>
        public static int GetNumPiezas(int nivelDificultad)
        {
            int numPiezasLocal = 30;

            switch (nivelDificultad)
            {
                case 1:
                case 3: numPiezasLocal = 42; break;
            }

            return numPiezasLocal;
        }


        /// <summary>
        /// Reads the level truncated to int for every table but stores the float level for later
        /// scoring. It sets CARGANDO first and JUGANDO last, so Update ignores a half-built round.
        /// </summary>
        public override void Reset(float nivelDificultad)
        {
            this.estado = Estado.CARGANDO;
            InfoMinijuegos.SetNivelDificultad(nivelDificultad, InfoMinijuegos.TipoMinijuego.CONTAR);
            
            int piezasPorFilaColumna = 1;
            int duracionSegundos = GetDuracionSegundosMinijuego((int)nivelDificultad);
            bool cambiarEscala = GetPiezasCambianEscala((int)nivelDificultad);
            bool seMueven = GetPiezasSeMueven((int)nivelDificultad);
            numPiezas = GetNumPiezas((int)nivelDificultad);
            Vector2 posIniPiezas = Vector2.Zero;
            
            // Levels 1 and 3 use 7 columns from (350,140) to fit 42 pieces, and the other levels
            // use 6 columns from (390,175). Any level outside 0-5 keeps one column starting at the
            // origin.
            switch ((int)nivelDificultad)
            {
                case 0:
                    piezasPorFilaColumna = 6;
                    posIniPiezas = new Vector2(390, 175);
                    break;
                case 1:
                    piezasPorFilaColumna = 7;
                    posIniPiezas = new Vector2(350, 140);
                    break;
                case 2:
                    piezasPorFilaColumna = 6;
                    posIniPiezas = new Vector2(390, 175);
                    break;
                case 3:
                    piezasPorFilaColumna = 7;
                    posIniPiezas = new Vector2(350, 140);
                    break;
                case 4:
                    piezasPorFilaColumna = 6;
                    posIniPiezas = new Vector2(390, 175);
                    break;
                case 5:
                    piezasPorFilaColumna = 6;
                    posIniPiezas = new Vector2(390, 175);
                    break;
            }

            for (int i = 0; i < piezas.Length; i++)
            {
                if (i < numPiezas)
                {
                    // The grid step is 85 px. Example with 6 columns from (390,175): i = 13 gives
                    // column 1 and row 2, so the piece goes to (475, 345).
                    piezas[i].Reset(new Vector2(posIniPiezas.X + 85 * (i % piezasPorFilaColumna),
                                                posIniPiezas.Y + 85 * (i / piezasPorFilaColumna)));
                    piezas[i].SetVisible(true);
                    if (cambiarEscala) piezas[i].ActivarCambiosEscala();
                    // Moving pieces are confined to the rectangle that starts at (320,165) and is
                    // 645 wide and 480 tall.
                    if (seMueven) piezas[i].ActivarDesplazamiento(new Rectangle(320, 165, 645, 480));
                }
                else
                {
                    // Unused pool pieces are hidden and fall outside numPiezas, so they are never
                    // counted.
                    piezas[i].SetVisible(false);
                }
            }

            for (int i = 0; i < controlesObtenerCifras.Length; i++)
            {
                // Slots go two per row, 834 px apart horizontally and 288 px vertically: slot 0 at
                // (128,72), slot 1 at (962,72), slot 2 at (128,360) and slot 3 at (962,360).
                controlesObtenerCifras[i].Reset(infoJugadores.GetInfoJugador(i), 
                                                new Vector2(128 + 834 * (i % 2), 72 + 288 * (i / 2)));
                // Resets the control again until its target piece appears at most 9 times on the
                // active board; this relies on the board having been laid out above.
                while (ContarNumeroApariciones(controlesObtenerCifras[i].GetPieza()) > 9)
                {
                    controlesObtenerCifras[i].Reset(infoJugadores.GetInfoJugador(i),
                                                new Vector2(128 + 834 * (i % 2), 72 + 288 * (i / 2)));
                }
            }

            // The timer counts in milliseconds, so 7 seconds becomes 7000.
            cronometro.Reset(new Vector2(525, 85), 1.0f, Color.White);
            cronometro.Start(duracionSegundos * 1000);

            textoTiempoAgotado.SetTexto(Idioma.Traducir("FinTiempo"));
            // Centres the timeout text using its measured size, which is why the translated text
            // is set first.
            textoTiempoAgotado.SetPosicion(new Vector2((motorGrafico2D.GetResolucionAncho() - textoTiempoAgotado.GetAncho()) / 2f,
                                                       (motorGrafico2D.GetResolucionAlto() - textoTiempoAgotado.GetAlto()) / 2f));
            textoTiempoAgotado.SetVisible(false);

            this.estado = Estado.JUGANDO;
        }
        
        
        public override bool GetHaFinalizadoMinijuego()
        {
            return this.estado == Estado.FIN;
        }


        /// <summary>
        /// Resumes the timer only during play, because later states no longer update it.
        /// </summary>
        public override void ReanudarMinijuego(GameTime gameTime)
        {
            if (this.estado == Estado.JUGANDO) cronometro.ReanudarCuentaDesdeInstanteActual(gameTime);
        }


        public override void Update(GameTime gameTime)
        {
            bool JugadorControladoHaJugado;

            switch (this.estado)
            {
                case Estado.CARGANDO: break;

                // The timer is checked before the controls are updated, so in the frame it runs
                // out the controls still get one last Update with the expired timer.
                case Estado.JUGANDO:
                    cronometro.Update(gameTime);
                    if (cronometro.HaFinalizadoLaCuenta())
                    {
                        textoTiempoAgotado.SetVisible(true);
                        this.estado = Estado.MOSTRAR_SOLUCION;
                    }
                    // Moves on early only when every slot's control reports a finished selection,
                    // whether or not the slot is human-controlled.
                    JugadorControladoHaJugado = true;
                    for (int i = 0; i < controlesObtenerCifras.Length; i++)
                    {
                        controlesObtenerCifras[i].Update(gameTime, cronometro);
                        if (!controlesObtenerCifras[i].GetHaFinalizadoSeleccion()) JugadorControladoHaJugado = false;
                    }
                    if (JugadorControladoHaJugado)
                    {
                        this.estado = Estado.MOSTRAR_SOLUCION;
                        break;
                    }
                    
                    break;
                
                // Runs in a single Update: it dims every active piece to gray, then for each human
                // player re-lights in white every piece equal to that player's target and labels
                // it with the true count.
                case Estado.MOSTRAR_SOLUCION:

                    for (int i = 0; i < numPiezas; i++)
                    {
                        piezas[i].SetModulacionColor(new Microsoft.Xna.Framework.Color(80, 80, 80, 255));
                    }
                    for (int i = 0; i < InfoJugadores.NUM_MAX_JUGADORES; i++)
                    {
                        if (infoJugadores.GetInfoJugador(i).GetControladoPorUsr())
                        {
                            Pieza piezaSeleccionada = controlesObtenerCifras[i].GetPieza();
                            int numPiezasEncontradas = ContarNumeroApariciones(piezaSeleccionada);
                            
                            if (controlesObtenerCifras[i].GetHaFinalizadoSeleccion())
                            {
                                // Stars fall only for a finished, correct answer. They are centred
                                // on the slot at an offset of (95,144) from its control position,
                                // for example (223,216) for slot 0.
                                if (controlesObtenerCifras[i].GetNumeroSeleccionado() == numPiezasEncontradas)
                                    lluviasEstrellas[i].Reset(new Vector2(223 + 834 * (i % 2), 216 + 288 * (i / 2)), 
                                                              InfoJugador.ColorJugadorToInt(infoJugadores.GetInfoJugador(i).GetColor()),
                                                              15, true);
                            }
                            
                            for (int j = 0; j < numPiezas; j++)
                            {
                                if (piezas[j].EsIgual(piezaSeleccionada))
                                {
                                    piezas[j].SetModulacionColor(Microsoft.Xna.Framework.Color.White);
                                    piezas[j].SetTexto(numPiezasEncontradas);
                                }
                            }
                        }
                    }

                    // Marks the start of the pause measured in the next state.
                    ultimoInstante = gameTime.TotalGameTime;
                    this.estado = Estado.ESPERAR_MOSTRANDO_SOLUCION;
                    break;

                case Estado.ESPERAR_MOSTRANDO_SOLUCION:
                    for (int i = 0; i < lluviasEstrellas.Length; i++)
                    {
                        lluviasEstrellas[i].Update(gameTime);
                    }
                    TimeSpan tiempo = gameTime.TotalGameTime;
                    tiempo = tiempo.Subtract(ultimoInstante);
                    // Compares the seconds component of the elapsed time, so scoring starts once
                    // at least 4 whole seconds have passed.
                    if (tiempo.Seconds > 3)
                    {
                        this.estado = Estado.CALCULANDO_RESULTADO;
                    }
                    break;

                // Runs in a single Update and writes a result only for human-controlled players,
                // leaving the other players' results untouched.
                case Estado.CALCULANDO_RESULTADO:
                    for (int i = 0; i < InfoJugadores.NUM_MAX_JUGADORES; i++)
                    {
                        if (infoJugadores.GetInfoJugador(i).GetControladoPorUsr())
                        {
                            InfoResultadoMinijuego infoResultado = infoJugadores.GetInfoJugador(i).GetInfoUltimoMinijuegoJugado();
                            float nivelDificultad = InfoMinijuegos.GetNivelDificultad(InfoMinijuegos.TipoMinijuego.CONTAR);
                            bool acerto = false;
                            string strTitulo = "";
                            string strDetalles = "";
                            int puntuacion = 0;

                            if (controlesObtenerCifras[i].GetHaFinalizadoSeleccion())
                            {
                                // The answer counts as right only if it equals the true number of
                                // matches on the active board.
                                if (controlesObtenerCifras[i].GetNumeroSeleccionado() == ContarNumeroApariciones(controlesObtenerCifras[i].GetPieza()))
                                {
                                    strTitulo = Idioma.Traducir("Win") + " " + (nivelDificultad + 1) + ".   (+" + ((nivelDificultad + 1) * 1000) + ")";
                                    strDetalles = Idioma.Traducir("TeHanSobrado") + " " +
                                                  controlesObtenerCifras[i].GetStrTiempoCronometro() + " " +
                                                  Idioma.Traducir("Segundos") + Idioma.Traducir("TeHanSobrado2") + ".    (+" +
                                                  (int)(1000.0 * (controlesObtenerCifras[i].GetTiempoCronometro() / (GetDuracionSegundosMinijuego((int)nivelDificultad) * 1000))) + ")";
                                    acerto = true;
                                    // The score is (level + 1) * 1000 plus a time bonus of 1000
                                    // times the control's timer value over the full duration in
                                    // ms, truncated. Example: level 2 with a ratio of 0.5 gives
                                    // 3000 + 500 = 3500.
                                    puntuacion = ((int)nivelDificultad + 1) * 1000 + (int)(1000.0 * (controlesObtenerCifras[i].GetTiempoCronometro() / (GetDuracionSegundosMinijuego((int)nivelDificultad) * 1000)));
                                }
                                else
                                {
                                    acerto = false;
                                    strTitulo = Idioma.Traducir("Lose");
                                    strDetalles = Idioma.Traducir("LoseContar");
                                    puntuacion = 0;
                                }
                            }
                            else
                            {
                                // If no selection was finished by the time scoring runs, the
                                // player loses on time and scores 0.
                                acerto = false;
                                strTitulo = Idioma.Traducir("Lose");
                                strDetalles = Idioma.Traducir("LoseTiempo");
                                puntuacion = 0;
                            }
                            infoResultado.Reset(acerto, strTitulo, strDetalles, puntuacion);
                        }
                    }
                    this.estado = Estado.FIN;
                    break;

                case Estado.FIN: break;
            }
        }

        
        /// <summary>
        /// Counts matches among the active pieces only, using Pieza.EsIgual, so hidden pool pieces
        /// never affect the answer.
        /// </summary>
        private int ContarNumeroApariciones(Pieza pieza)
        {
            int retVal = 0;
            for (int i = 0; i < numPiezas; i++)
            {
                if (piezas[i].EsIgual(pieza)) retVal++;
            }
            return retVal;
        }
    }
}
