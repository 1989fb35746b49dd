/*
 * Runs the balloon-inflating minigame as a state machine driven by Update. Reset configures the
 * difficulty, places one Nene per player slot, starts a shared countdown and enters JUGANDO. While
 * playing, user-controlled Nenes are updated with the countdown. The round ends either when all of
 * them have fully inflated their balloon or when the countdown runs out, in which case a timeout
 * notice shows for three seconds. The game then waits for every finished Nene to reach its end
 * state, writes each user-controlled player's result and points once, and reports completion
 * through GetHaFinalizadoMinijuego.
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

using Nene_Minigames.Idiomas;
using Nene_Minigames.Configuracion;
using Nene_Minigames.Minijuegos;

namespace Nene_Minigames.Minijuegos.HincharGlobo
{
    public class Minijuego_HincharGlobo : Minijuego
    {
        #region ESTADOS
        private enum Estado
        {
            CARGANDO,
            JUGANDO,
            MOSTRAR_AVISO_FIN_TIEMPO,
            ESPERAR_GLOBOS_DESAPAREZCAN,
            CALCULAR_RESULTADO,
            FIN
        };
        #endregion

        /// <summary>
        /// Holds CARGANDO while Reset runs, and FIN once results are written.
        /// </summary>
        private Estado estado = Estado.CARGANDO;
        /// <summary>
        /// One Nene per player slot, each created with this minigame so it can call back into it,
        /// for example through MostrarLluviaEstrellas.
        /// </summary>
        private Nene[] nenes = null;
        private LluviaEstrellas[] lluviasEstrellas = null;
        private Cronometro cronometro = null;
        private Texto textoTiempoAgotado = null;
        /// <summary>
        /// Game time when the timeout notice began; used to hold the notice for three seconds.
        /// </summary>
        private TimeSpan instanteInicioMostrarFinTiempo = TimeSpan.Zero;

        /// <summary>
        /// Every drawable is created and registered once here; Reset only repositions and restarts
        /// them.
        /// </summary>
        public Minijuego_HincharGlobo(InfoJugadores infoJugadores, GraphicsDeviceManager graphics, ContentManager content) : base(infoJugadores, graphics, content)
        {
            // General
            nenes = new Nene[InfoJugadores.NUM_MAX_JUGADORES];
            for (int i = 0; i < nenes.Length; i++)
            {
                nenes[i] = new Nene(this, motorGrafico2D);
                motorGrafico2D.AddObjetoDibujable(nenes[i]);
            }

            // Efectos
            lluviasEstrellas = new LluviaEstrellas[InfoJugadores.NUM_MAX_JUGADORES];
            for (int i = 0; i < lluviasEstrellas.Length; i++)
            {
                lluviasEstrellas[i] = new LluviaEstrellas(motorGrafico2D);
                motorGrafico2D.AddObjetoDibujable(lluviasEstrellas[i]);
            }

            // GUI
            cronometro = new Cronometro(motorGrafico2D, true);
            motorGrafico2D.AddObjetoDibujable(cronometro);
            textoTiempoAgotado = new Texto(motorGrafico2D.CargarFuente("fuentes\\fuente_40"), "", Color.White);
            motorGrafico2D.AddObjetoDibujable(textoTiempoAgotado);
            // Hidden until the countdown runs out.
            textoTiempoAgotado.SetVisible(false);
        }

        /// <summary>
        /// Levels 0 and 1 give 15 s, levels 2 and 3 give 18 s, levels 4 and 5 give 20 s, and any
        /// other level falls back to 5 s.
        /// </summary>
        public static int GetDuracionSegundosMinijuego(int nivelDificultad)
        {
            int duracionSegundos = 5;
            switch (nivelDificultad)
            {
                case 0: duracionSegundos = 15; break;
                case 1: duracionSegundos = 15; break;
                case 2: duracionSegundos = 18; break;
                case 3: duracionSegundos = 18; break;
                case 4: duracionSegundos = 20; break;
                case 5: duracionSegundos = 20; break;
            }
            return duracionSegundos;
        }
        public override void Reset(float nivelDificultad)
        {
            // General
            estado = Estado.CARGANDO;
            // The stored level is read back in CALCULAR_RESULTADO to score the round.
            InfoMinijuegos.SetNivelDificultad(nivelDificultad, InfoMinijuegos.TipoMinijuego.HINCHAR_GLOBOS);
            // The float level is truncated, so 2.7 becomes 2 and gives 18 s.
            int duracionSegundos = GetDuracionSegundosMinijuego((int)nivelDificultad);

            // Nenes
            for (int i = 0; i < nenes.Length; i++)
            {
                // Nenes stand 250 px apart on y = 380: slot 0 at x = 180, slot 1 at x = 430, and
                // so on.
                nenes[i].Reset (infoJugadores.GetInfoJugador(i), new Vector2(180 + 250 * i, 380), (int)nivelDificultad);
            }

            // GUI
            textoTiempoAgotado.SetTexto(Idioma.Traducir("FinTiempo"));
            // The translated text is set before it is measured, so the centring uses its real
            // width. It is centred horizontally and lifted 40 px above the vertical centre.
            textoTiempoAgotado.SetPosicion(new Vector2((motorGrafico2D.GetResolucionAncho() - textoTiempoAgotado.GetAncho()) / 2f, (motorGrafico2D.GetResolucionAlto() - textoTiempoAgotado.GetAlto()) / 2 - 40));
            textoTiempoAgotado.SetVisible(false);

            // Scale 1 selects the full-size font branch in Cronometro.Reset, and the countdown was
            // built to show milliseconds, so it reads like "x 12:345".
            cronometro.Reset(new Vector2(155, 90), 1.0f, Color.White);
            cronometro.Start(duracionSegundos * 1000);
            estado = Estado.JUGANDO;
        }
        public override bool GetHaFinalizadoMinijuego()
        {
            return estado == Estado.FIN;
        }

        public void MostrarLluviaEstrellas(InfoJugador infoJugador, Vector2 posicion)
        {
            // Picks the effect slot from the player's PlayerIndex and passes the player's colour
            // as an int.
            lluviasEstrellas[InfoJugador.PlayerIndexToInt(infoJugador.GetPlayerIndex())].Reset(posicion, InfoJugador.ColorJugadorToInt(infoJugador.GetColor()), 10, true);
        }

        public override void ReanudarMinijuego(GameTime gameTime)
        {
            // Only the running countdown needs shifting, because the clock is updated only in
            // JUGANDO.
            if (estado == Estado.JUGANDO) cronometro.ReanudarCuentaDesdeInstanteActual(gameTime);
        }

        public override void Update(GameTime gameTime)
        {
            switch (estado)
            {
                case Estado.CARGANDO:
                    break;

                case Estado.JUGANDO:
                    for (int i = 0; i < lluviasEstrellas.Length; i++) lluviasEstrellas[i].Update(gameTime);

                    // Starts true and is cleared by any user-controlled Nene still inflating, so
                    // with no user-controlled players the round ends at once.
                    bool haFinalizado = true;
                    for (int i = 0; i < nenes.Length; i++)
                    {
                        // Slots not controlled by a user are neither updated nor scored.
                        if (infoJugadores.GetInfoJugador(i).GetControladoPorUsr())
                        {
                            nenes[i].Update(gameTime, cronometro);
                            if (!nenes[i].GetHaHinchadoGloboCompletamente()) haFinalizado = false;
                        }
                    }
                    // Once all balloons are done the countdown is no longer updated, so its value
                    // stays where the last player finished.
                    if (haFinalizado)
                    {
                        estado = Estado.ESPERAR_GLOBOS_DESAPAREZCAN;
                    }
                    else
                    {
                        // The countdown advances only while someone is still inflating.
                        cronometro.Update(gameTime);
                        if (cronometro.HaFinalizadoLaCuenta())
                        {
                            instanteInicioMostrarFinTiempo = gameTime.TotalGameTime;
                            estado = Estado.MOSTRAR_AVISO_FIN_TIEMPO;
                        }
                    }
                    break;

                case Estado.MOSTRAR_AVISO_FIN_TIEMPO:
                    textoTiempoAgotado.SetVisible(true);
                    for (int i = 0; i < lluviasEstrellas.Length; i++) lluviasEstrellas[i].Update(gameTime);
                    // During the notice only Nenes that finished are updated; the others stay
                    // frozen.
                    for (int i = 0; i < nenes.Length; i++)
                    {
                        if (infoJugadores.GetInfoJugador(i).GetControladoPorUsr())
                        {
                            if (nenes[i].GetHaHinchadoGloboCompletamente())
                            {
                                nenes[i].Update(gameTime, cronometro);
                            }
                        }
                    }
                    TimeSpan tiempoTranscurridoDesdeFinTiempo = gameTime.TotalGameTime;
                    tiempoTranscurridoDesdeFinTiempo = tiempoTranscurridoDesdeFinTiempo.Subtract(instanteInicioMostrarFinTiempo);
                    // Uses the seconds component of the span since the notice began, so the notice
                    // lasts three seconds.
                    if (tiempoTranscurridoDesdeFinTiempo.Seconds >= 3)
                    {
                        estado = Estado.ESPERAR_GLOBOS_DESAPAREZCAN;
                    }
                    break;

                case Estado.ESPERAR_GLOBOS_DESAPAREZCAN:
                    for (int i = 0; i < lluviasEstrellas.Length; i++) lluviasEstrellas[i].Update(gameTime);
                    bool haFinalizadoEsperaGlobos = true;
                    // Waits for every finished Nene to reach its end state; Nenes that never
                    // finished are not waited on.
                    for (int i = 0; i < nenes.Length; i++)
                    {
                        if (infoJugadores.GetInfoJugador(i).GetControladoPorUsr())
                        {
                            if (nenes[i].GetHaHinchadoGloboCompletamente())
                            {
                                nenes[i].Update(gameTime, cronometro);
                                if (!nenes[i].GetHaLlegadoAEstadoFin()) haFinalizadoEsperaGlobos = false;
                            }
                        }
                    }
                    if (haFinalizadoEsperaGlobos)
                    {
                        estado = Estado.CALCULAR_RESULTADO;
                    }
                    break;

                case Estado.CALCULAR_RESULTADO:
                    // Runs once: results are written for every user-controlled slot, and the state
                    // then moves straight to FIN.
                    for (int i = 0; i < InfoJugadores.NUM_MAX_JUGADORES; i++)
                    {
                        if (infoJugadores.GetInfoJugador(i).GetControladoPorUsr())
                        {
                            InfoResultadoMinijuego infoResultadoMinijuego = infoJugadores.GetInfoJugador(i).GetInfoUltimoMinijuegoJugado();

                            float nivelDificultad = InfoMinijuegos.GetNivelDificultad(InfoMinijuegos.TipoMinijuego.HINCHAR_GLOBOS);

                            bool ganado = false;
                            string resultado = "";
                            string detalleResultado = "";
                            int puntos = 0;

                            // A win scores (level + 1) * 1000, plus up to 1000 more in proportion
                            // to time left over the full duration. If GetTiempoCronometro yields
                            // 9000.0 on level 2 (18 s), the score is 3000 + 1000 * 9000 / 18000 =
                            // 3500.
                            if (nenes[i].GetHaHinchadoGloboCompletamente())
                            {
                                resultado = Idioma.Traducir("Win") + " " + (nivelDificultad + 1) + ".   (+" + ((nivelDificultad + 1) * 1000) + ")";
                                // The detail string shows the same time bonus that is added to the
                                // points.
                                detalleResultado = Idioma.Traducir("TeHanSobrado") + " " + nenes[i].GetStrTiempoCronometro() + " " + Idioma.Traducir("Segundos") + Idioma.Traducir("TeHanSobrado2") + ".    (+" +((int)(1000 * (nenes[i].GetTiempoCronometro() / (GetDuracionSegundosMinijuego((int)nivelDificultad) * 1000)))) + ")";
                                ganado = true;
                                puntos = (((int)nivelDificultad + 1 ) * 1000) + (int)(1000 * (nenes[i].GetTiempoCronometro() / (GetDuracionSegundosMinijuego((int)nivelDificultad) * 1000)));
                            }
                            else
                            {
                                ganado = false;
                                // A player who did not fully inflate in time loses and gets 0
                                // points.
                                resultado = Idioma.Traducir("Lose");
                                detalleResultado = Idioma.Traducir("LoseTiempo");
                                puntos = 0;
                            }
                            infoResultadoMinijuego.Reset(ganado, resultado, detalleResultado, puntos);
                        }
                    }
                    estado = Estado.FIN;

                    break;

                case Estado.FIN:
                    break;
            }
            
        }
    }
}
