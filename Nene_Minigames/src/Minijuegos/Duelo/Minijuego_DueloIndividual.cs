/*
 * Runs one player's round of a duel as a frame-driven state machine. Reset places a judge, two
 * opposing figures and a countdown. With a scale of exactly 1 they fill the screen; otherwise they
 * sit in one cell of a 2x2 grid picked by the player's index, and a zone notice must be accepted
 * first. Update then waits three seconds, has the judge speak and starts the countdown, and checks
 * the player's button against the judge's. The side that gets the call right throws at the other.
 * The result goes into the player's InfoResultadoMinijuego, and after three more seconds the state
 * reaches FIN, which HaFinalizadoMinijuego reports.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Nene_Minigames.Configuracion;
using Nene_Minigames.Idiomas;
using RenteRa;
using RenteRa.objetosDibujables;
using System;

namespace Nene_Minigames.Minijuegos.Duelo
{
    public class Minijuego_DueloIndividual : ObjetoDibujable
    {
        /// <summary>
        /// Update moves through these states roughly in declaration order. CARGANDO and FIN do
        /// nothing until the next Reset.
        /// </summary>
        private enum Estado
        {
            CARGANDO, MOSTRAR_ZONAS_DE_JUEGO, INICIO_JUEGO, ESPERA_HASTA_HABLAR_JUEZ,
            ESPERAR_RESPUESTA_NENES, MOSTRAR_GLOBOS, ESPERAR_VEREDICTO_JUEZ, OCULTAR_GLOBO,
            LANZAR_GLOBAZO, ESPERAR_RECIBIR_GLOBAZOS, ESPERAR_TIEMPO, FIN
        }

        public enum Botones { A, B, X, Y, NULL }

        private Estado estado = Estado.CARGANDO;
        private float nivelDificultad = 0f;
        private InfoJugador infoJugador = null;
        private ControlAvisoZonaJuego controlAvisoZonaJuego = null;
        private Juez juez = null;
        /// <summary>
        /// Length of the countdown in milliseconds, taken from Minijuego_Duelo for the current
        /// difficulty.
        /// </summary>
        private int tiempoJuezHablar = 0;
        private Nene nene_izda = null;
        private Nene nene_dcha = null;
        private Cronometro cronometro = null;
        /// <summary>
        /// Timestamp shared by both three-second waits. INICIO_JUEGO sets it before the judge
        /// speaks, and the result step sets it again before the final pause.
        /// </summary>
        private TimeSpan ultimoInstante = TimeSpan.Zero;


        public Minijuego_DueloIndividual(MotorGrafico2D motorGrafico2D, ContentManager content)
        {
            estado = Estado.CARGANDO;
            controlAvisoZonaJuego = new ControlAvisoZonaJuego(motorGrafico2D);
            juez = new Juez(motorGrafico2D);
            nene_izda = new Nene(motorGrafico2D, content);
            nene_dcha = new Nene(motorGrafico2D, content);
            cronometro = new Cronometro(motorGrafico2D, true);
        }

        /// <summary>
        /// Any scale other than exactly 1f takes the grid layout, with a fixed 0.5 scale, so the
        /// value of escala itself only chooses the layout.
        /// </summary>
        public void Reset(float nivelDificultad, InfoJugador infoJugador, float escala)
        {
            estado = Estado.CARGANDO;
            this.nivelDificultad = nivelDificultad;
            this.infoJugador = infoJugador;
            tiempoJuezHablar = Minijuego_Duelo.GetTiempoMilisegundosJuezHablar(this.nivelDificultad);
            cronometro.SetVisible(false);

            if (escala == 1f)
            {
                // Each figure is given the other as its opponent. The right one gets no
                // InfoJugador and is mirrored.
                nene_izda.Reset(infoJugador, new Vector2(245, 235), escala, SpriteEffects.None, nene_dcha);
                nene_izda.SetVisible(true);
                juez.Reset(new Vector2(546, 270), escala);
                juez.SetVisible(true);
                nene_dcha.Reset(null, new Vector2(840, 235), 1f, SpriteEffects.FlipHorizontally, nene_izda);
                nene_dcha.SetVisible(true);
                cronometro.Reset(new Vector2(530, 173), 1f, Color.Gray);
            }
            else
            {
                // The player index picks a grid cell: column = index % 2, row = index / 2, with
                // offsets of 512 and 288 px. Index 3, for example, is column 1, row 1, so the
                // judge lands at (854, 475).
                int zonaAsignada = InfoJugador.PlayerIndexToInt(infoJugador.GetPlayerIndex());

                controlAvisoZonaJuego.Reset(this.infoJugador, new Vector2(128 + 512 * (zonaAsignada % 2), 72 + 288 * (zonaAsignada / 2)));
                juez.Reset(new Vector2(342 + 512 * (zonaAsignada % 2), 187 + 288 * (zonaAsignada / 2)), 0.5f);
                juez.SetVisible(true);
                nene_izda.Reset(infoJugador, new Vector2(195 + 512 * (zonaAsignada % 2), 165 + 288 * (zonaAsignada / 2)), 0.5f, SpriteEffects.None, nene_dcha);
                nene_izda.SetVisible(true);
                nene_dcha.Reset(null, new Vector2(490 + 512 * (zonaAsignada % 2), 165 + 288 * (zonaAsignada / 2)), 0.5f, SpriteEffects.FlipHorizontally, nene_izda);
                nene_dcha.SetVisible(true);
                cronometro.Reset(new Vector2(342 + 512 * (zonaAsignada % 2), 137 + 288 * (zonaAsignada / 2)), 0.5f, Color.Gray);
            }

            // The full-screen layout skips the zone notice and starts straight away.
            if (escala == 1f) estado = Estado.INICIO_JUEGO;
            else estado = Estado.MOSTRAR_ZONAS_DE_JUEGO;
        }

        public bool HaFinalizadoMinijuego()
        {
            return estado == Estado.FIN;
        }

        /// <summary>
        /// Only a running countdown is resumed, from the current game time. In other states nothing
        /// happens.
        /// </summary>
        public void ReanudarMinijuego(GameTime gameTime)
        {
            if (estado == Estado.ESPERAR_RESPUESTA_NENES)
            {
                cronometro.ReanudarCuentaDesdeInstanteActual(gameTime);
            }
        }

        public int GetPuntuacionObtenida()
        {
            int puntuacion = 0;

            if (infoJugador.GetControladoPorUsr())
            {
                if (estado == Estado.FIN)
                {
                    if (juez.GetBotonDicho() == nene_izda.GetBotonSeleccionado())
                    {
                    }
                }
            }

            return puntuacion;
        }

        public void Update(GameTime gameTime)
        {
            switch (estado)
            {
                case Estado.CARGANDO:
                    break;

                case Estado.MOSTRAR_ZONAS_DE_JUEGO:
                    controlAvisoZonaJuego.Update(gameTime);
                    if (controlAvisoZonaJuego.GetHaAceptadoJugador())
                    {
                        estado = Estado.INICIO_JUEGO;
                    }
                    break;

                // Takes the start time once, so the three-second wait is measured from the first
                // frame of play.
                case Estado.INICIO_JUEGO:
                    ultimoInstante = gameTime.TotalGameTime;
                    estado = Estado.ESPERA_HASTA_HABLAR_JUEZ;
                    break;

                // The player may already choose before the judge speaks. That leads straight to
                // showing the choice.
                case Estado.ESPERA_HASTA_HABLAR_JUEZ:
                    nene_izda.Update(gameTime);

                    if (nene_izda.GetHaElegidoSuJugada())
                    {
                        juez.OcultarBocadillo();
                        cronometro.SetVisible(false);
                        if (nene_izda.GetControladoPorUsr()) nene_izda.SacarGlobo();
                        estado = Estado.MOSTRAR_GLOBOS;
                    }

                    TimeSpan tmp = gameTime.TotalGameTime;
                    tmp = tmp.Subtract(ultimoInstante);
                    // After three seconds the countdown starts with tiempoJuezHablar ms. The judge
                    // only speaks if one of the two sides is controlled by a user.
                    if (tmp.Seconds >= 3)
                    {
                        if (nene_izda.GetControladoPorUsr() || nene_dcha.GetControladoPorUsr()) juez.Hablar();
                        cronometro.Start(tiempoJuezHablar);
                        cronometro.SetVisible(true);
                        estado = Estado.ESPERAR_RESPUESTA_NENES;
                    }
                    break;

                // If the countdown runs out, the state moves to throwing. The check below runs
                // afterwards, so a choice made in the same frame overrides that and shows the
                // player's choice instead.
                case Estado.ESPERAR_RESPUESTA_NENES:
                    cronometro.Update(gameTime);
                    if (cronometro.HaFinalizadoLaCuenta())
                    {
                        juez.OcultarBocadillo();
                        cronometro.SetVisible(false);
                        estado = Estado.LANZAR_GLOBAZO;
                    }

                    if (nene_izda.GetControladoPorUsr())
                    {
                        if (!nene_izda.GetHaElegidoSuJugada())
                        {
                            nene_izda.Update(gameTime);
                        }
                        else
                        {
                            juez.OcultarBocadillo();
                            cronometro.SetVisible(false);
                            if (nene_izda.GetControladoPorUsr()) nene_izda.SacarGlobo();
                            estado = Estado.MOSTRAR_GLOBOS;
                        }
                    }
                    break;

                // Waits until the player's balloon is showing. The judge then affirms or denies,
                // depending on whether the button chosen matches the one the judge said.
                case Estado.MOSTRAR_GLOBOS:
                    if (nene_izda.GetControladoPorUsr())
                    {
                        if (nene_izda.GetMostrandoGlobo())
                        {
                            if (nene_izda.GetControladoPorUsr())
                            {
                                if (juez.GetBotonDicho() == nene_izda.GetBotonSeleccionado()) juez.Afirmar();
                                else juez.Negar();
                            }
                            estado = Estado.ESPERAR_VEREDICTO_JUEZ;
                        }
                    }
                    break;

                case Estado.ESPERAR_VEREDICTO_JUEZ:
                    // Holds until the judge's affirm or deny animation has settled.
                    if (juez.GetEstaQuieto()) estado = Estado.OCULTAR_GLOBO;
                    break;

                case Estado.OCULTAR_GLOBO:
                    if (nene_izda.GetControladoPorUsr())
                    {
                        // Only a wrong answer puts the player's balloon away. A right one stays
                        // out to be thrown next.
                        if (juez.GetBotonDicho() != nene_izda.GetBotonSeleccionado())
                        {
                            nene_izda.OcultarGlobo();
                        }
                    }
                    estado = Estado.LANZAR_GLOBAZO;
                    break;

                case Estado.LANZAR_GLOBAZO:
                    if (nene_izda.GetControladoPorUsr())
                    {
                        // A right answer lets the player throw. Otherwise the opponent draws a
                        // balloon for the judge's button and throws it back.
                        if (juez.GetBotonDicho() == nene_izda.GetBotonSeleccionado())
                        {
                            nene_izda.LanzarGlobo();
                        }
                        else
                        {
                            nene_dcha.SacarYLanzarGlobo(juez.GetBotonDicho());
                        }
                    }
                    estado = Estado.ESPERAR_RECIBIR_GLOBAZOS;
                    break;

                case Estado.ESPERAR_RECIBIR_GLOBAZOS:
                    // A player not controlled by a user counts as finished at once, and the result
                    // below then stays a loss with empty messages and 0 points.
                    bool haAcabadoRebentarGlobo = !nene_izda.GetControladoPorUsr();

                    if (nene_izda.GetControladoPorUsr())
                    {
                        // The step waits on the target of the throw: the opponent after a right
                        // answer, the player after a wrong one.
                        if (juez.GetBotonDicho() == nene_izda.GetBotonSeleccionado()) haAcabadoRebentarGlobo = nene_dcha.GetHaTerminadoRebentarGlobo();
                        else haAcabadoRebentarGlobo = nene_izda.GetHaTerminadoRebentarGlobo();
                    }

                    if (haAcabadoRebentarGlobo)
                    {
                        bool ganado = false;
                        string mensajeHaGanado = "";
                        string mensajeBonus = "";
                        int puntos = 0;

                        if (nene_izda.GetControladoPorUsr())
                        {
                            if (juez.GetBotonDicho() == nene_izda.GetBotonSeleccionado())
                            {
                                nene_dcha.RecibirGlobazo();
                                ganado = true;
                                // The win text shows the difficulty plus one and the base points.
                                // With difficulty 2, for example, it reads level 3 with +3000.
                                mensajeHaGanado = Idioma.Traducir("Win") + " " + (nivelDificultad + 1) + ".   (+" + ((nivelDificultad + 1) * 1000) + ")";
                                mensajeBonus = Idioma.Traducir("TeHanSobrado") + " " + cronometro.GetTextoCronometro() + " " + Idioma.Traducir("Segundos")
                                    + Idioma.Traducir("TeHanSobrado2") + ".    (+"
                                    + (int)(1000 * (cronometro.GetTiempoRestanteJuego() / Minijuego_Duelo.GetTiempoMilisegundosJuezHablar(nivelDificultad))) + ")";
                                // Points are the base (difficulty + 1) * 1000 plus a time bonus.
                                // The bonus is 1000 times the share of the countdown still left,
                                // cast to int, so difficulty 0 with no time left scores 1000.
                                puntos = (int)(nivelDificultad + 1) * 1000 + (int)(1000 * (cronometro.GetTiempoRestanteJuego() / Minijuego_Duelo.GetTiempoMilisegundosJuezHablar(nivelDificultad)));
                            }
                            else
                            {
                                nene_izda.RecibirGlobazo();
                                ganado = false;
                                mensajeHaGanado = Idioma.Traducir("Lose");
                            }
                        }

                        // The result is written into the object the player info holds, rather than
                        // returned. After that a three-second pause runs before FIN.
                        InfoResultadoMinijuego resutado = infoJugador.GetInfoUltimoMinijuegoJugado();
                        resutado.Reset(ganado, mensajeHaGanado, mensajeBonus, puntos);
                        ultimoInstante = gameTime.TotalGameTime;
                        estado = Estado.ESPERAR_TIEMPO;
                    }
                    break;

                case Estado.ESPERAR_TIEMPO:
                    TimeSpan tmpEspera = gameTime.TotalGameTime;
                    tmpEspera = tmpEspera.Subtract(ultimoInstante);
                    if (tmpEspera.Seconds >= 3)
                    {
                        estado = Estado.FIN;
                    }
                    break;

                case Estado.FIN:
                    break;
            }
        }

        public override void Draw(SpriteBatch spriteBatch, GameTime gameTime, Rectangle regionEnPantalla)
        {
            // While the zone notice is up, only the notice is drawn. Afterwards the scene is drawn
            // only for players controlled by a user, in the order judge, both figures, countdown.
            if (estado == Estado.MOSTRAR_ZONAS_DE_JUEGO) controlAvisoZonaJuego.Draw(spriteBatch, gameTime, regionEnPantalla);
            else
            {
                if (infoJugador.GetControladoPorUsr())
                {
                    juez.Draw(spriteBatch, gameTime, regionEnPantalla);
                    nene_izda.Draw(spriteBatch, gameTime, regionEnPantalla);
                    nene_dcha.Draw(spriteBatch, gameTime, regionEnPantalla);
                    cronometro.Draw(spriteBatch, gameTime, regionEnPantalla);
                }
            }
        }
    }
}
