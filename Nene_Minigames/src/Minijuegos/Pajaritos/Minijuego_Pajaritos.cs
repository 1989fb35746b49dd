/*
 * Runs a timed minigame in which each player's bird has to catch bugs of the player's colour,
 * while bombs can carbonize birds. The constructor creates fixed pools of bugs, bombs, birds and
 * counters and registers them with the graphics engine once. Reset then chooses how many of each
 * are active and how bombs move, based on the difficulty level. Update moves from MOVER_PAJARITOS
 * either to a timeout message or to results, once every user-controlled bird has been eliminated.
 * CALCULAR_RESULTADOS runs once and writes each player's outcome into their InfoJugador, and after
 * that GetHaFinalizadoMinijuego reports that the game is over.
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

namespace Nene_Minigames.Minijuegos.Pajaritos
{
    public class Minijuego_Pajaritos : Minijuego
    {
        /// <summary>
        /// CARGANDO holds until Reset finishes. The usual path is MOVER_PAJARITOS, then optionally
        /// ESPERAR_SMS_FIN_TIEMPO, then CALCULAR_RESULTADOS, then FIN.
        /// </summary>
        private enum Estado { CARGANDO, MOVER_PAJARITOS, ESPERAR_SMS_FIN_TIEMPO, CALCULAR_RESULTADOS, FIN }


        private Estado estado = Estado.CARGANDO;


        /// <summary>
        /// Pools indexed by player: the bird, counter and InfoJugador at the same index belong to
        /// the same player.
        /// </summary>
        private ContadorBichos[] contadorBichos = null;
        private Pajarito[] pajaritos = null;
        private Bicho[] bichos = null;
        /// <summary>
        /// Number of bugs at the front of the pool that are active this round. Update and
        /// collisions only look at indices below this.
        /// </summary>
        private int numBichosMinijuego = 0;
        private Bomba[] bombas = null;
        /// <summary>
        /// Number of bombs at the front of the pool that are active this round. It is 0 on levels
        /// without bombs.
        /// </summary>
        private int numBombasMinijuego = 0;

        private Cronometro cronometro = null;
        private Fotograma fotogramaFondo = null;

        private bool bichosSeMuevenPorPantalla = false;

        private Texto textoTiempoAgotado = null;
        /// <summary>
        /// Time at which the timeout message appeared; the wait before results is measured from it.
        /// </summary>
        private TimeSpan ultimoInstante = TimeSpan.Zero;

        public Minijuego_Pajaritos(Configuracion.InfoJugadores infoJugadores, GraphicsDeviceManager graphics, ContentManager content)
            : base(infoJugadores, graphics, content)
        {
            // The background covers the same area, 1024×495 at (128,152), that Reset uses as the
            // play area for bugs, bombs and birds.
            fotogramaFondo = new Fotograma(motorGrafico2D.CargarTextura("texturas\\minijuegos\\pajaritos"), new Rectangle(330, 0, 1024, 495));
            fotogramaFondo.SetPosicion(new Vector2(128, 152));
            motorGrafico2D.AddObjetoDibujable(fotogramaFondo);

            //Inicializar bichos.
            bichos = new Bicho[Configuracion.InfoJugadores.NUM_MAX_JUGADORES * 6];
            // Six bugs per player is the largest per-colour count that GetNumMinBichosColorJugador
            // can return, so the pool always fits the active bugs.
            for (int i = 0; i < bichos.Length; i++)
            {
                bichos[i] = new Bicho(motorGrafico2D, content);
                motorGrafico2D.AddObjetoDibujable(bichos[i]);
            }
            
            //Inicializar bombas.
            bombas = new Bomba[5];
            // Five bombs are created, but Reset never activates more than two.
            for (int i = 0; i < bombas.Length; i++)
            {
                bombas[i] = new Bomba(motorGrafico2D);
                motorGrafico2D.AddObjetoDibujable(bombas[i]);
            }

            //Inicializar pajaritos.
            pajaritos = new Pajarito[Configuracion.InfoJugadores.NUM_MAX_JUGADORES];
            for (int i = 0; i < pajaritos.Length; i++)
            {
                pajaritos[i] = new Pajarito(motorGrafico2D);
                motorGrafico2D.AddObjetoDibujable(pajaritos[i]);
            }

            //Inicializar contadores.
            contadorBichos = new ContadorBichos[Configuracion.InfoJugadores.NUM_MAX_JUGADORES];
            for (int i = 0; i < contadorBichos.Length; i++)
            {
                contadorBichos[i] = new ContadorBichos(motorGrafico2D);
                motorGrafico2D.AddObjetoDibujable(contadorBichos[i]);
            }

            // Created once and reused. Reset starts it again each round.
            cronometro = new Cronometro(motorGrafico2D, false);
            motorGrafico2D.AddObjetoDibujable(cronometro);

            // Hidden until time runs out. Its text is set and centred in Reset, once the
            // translation is known.
            textoTiempoAgotado = new Texto(motorGrafico2D.CargarFuente("fuentes\\fuente_40"), "", Color.White);
            motorGrafico2D.AddObjetoDibujable(textoTiempoAgotado);
            textoTiempoAgotado.SetVisible(false);
        }

        /// <summary>
        /// Number of bugs a player must catch to pass, rising from 9 at levels 0–1 to 11 at levels
        /// 4–5. Any other level gets 10.
        /// </summary>
        public static int GetNumMinBichosSuperarMinijuego(int nivelDificultad)
        {
            int numMin = 10;
            switch (nivelDificultad)
            {
                case 0: numMin = 9; break;
                case 1: numMin = 9; break;
                case 2: numMin = 10; break;
                case 3: numMin = 10; break;
                case 4: numMin = 11; break;
                case 5: numMin = 11; break;
            }
            return numMin;
        }

        /// <summary>
        /// Bugs spawned per player colour, falling from 6 to 4 as the level rises. Any other level
        /// gets 6.
        /// </summary>
        public static int GetNumMinBichosColorJugador(int nivelDificultad)
        {
            int numMin = 6;
            switch (nivelDificultad)
            {
                case 0: numMin = 6; break;
                case 1: numMin = 6; break;
                case 2: numMin = 5; break;
                case 3: numMin = 5; break;
                case 4: numMin = 4; break;
                case 5: numMin = 4; break;
            }
            return numMin;
        }

        /// <summary>
        /// Bugs move around the screen at every level from 1 up. Level 0 and negative values give
        /// still bugs.
        /// </summary>
        public static bool GetBichosSeMuevenPorPantalla(int nivelDificultad)
        {
            if (nivelDificultad < 1)
                return false;

            return true;
        }

        /// <summary>
        /// Table of bomb counts by level. Levels outside 0–5 give 6.
        /// </summary>
        public static int GetNumBombas(int nivelDificultad)
        {
            int numBombas = 6;
            switch (nivelDificultad)
            {
                case 0: numBombas = 0; break;
                case 1: numBombas = 0; break;
                case 2: numBombas = 1; break;
                case 3: numBombas = 2; break;
                case 4: numBombas = 2; break;
                case 5: numBombas = 2; break;
            }
            return numBombas;
        }

        /// <summary>
        /// Sets up a full round for the given difficulty and then enters MOVER_PAJARITOS. The level
        /// is truncated to an int for each table, so 2.7 behaves as level 2.
        /// </summary>
        public override void Reset(float nivelDificultad)
        {
            estado = Estado.CARGANDO;

            Configuracion.InfoMinijuegos.SetNivelDificultad(nivelDificultad, Configuracion.InfoMinijuegos.TipoMinijuego.PAJARITOS);

            Rectangle zonaJuegoBichos = new Rectangle(128, 152, 1024, 495);
            Vector2[] posicionesOriginalesBombas = null;
            Bomba.TipoMovimiento tipoMovimientoBombas = Bomba.TipoMovimiento.QUIETO;
            int tiempoMax = 25;

            // For example, level 4 gives 4 bugs per colour, so NUM_MAX_JUGADORES × 4 bugs are
            // active.
            numBichosMinijuego = Configuracion.InfoJugadores.NUM_MAX_JUGADORES * GetNumMinBichosColorJugador((int)nivelDificultad);
            bichosSeMuevenPorPantalla = GetBichosSeMuevenPorPantalla((int)nivelDificultad);

            // Only levels 2–5 get bombs. Levels 0–1 leave the positions null, which makes the bomb
            // count 0 below.
            switch ((int)nivelDificultad)
            {
                case 2:
                    posicionesOriginalesBombas = new Vector2[1];
                    posicionesOriginalesBombas[0] = new Vector2(590, 358);
                    tipoMovimientoBombas = Bomba.TipoMovimiento.QUIETO;
                    break;
                case 3:
                    posicionesOriginalesBombas = new Vector2[2];
                    posicionesOriginalesBombas[0] = new Vector2(590, 250);
                    posicionesOriginalesBombas[1] = new Vector2(590, 465);
                    tipoMovimientoBombas = Bomba.TipoMovimiento.QUIETO;
                    break;
                case 4:
                    posicionesOriginalesBombas = new Vector2[2];
                    posicionesOriginalesBombas[0] = new Vector2(420, 358);
                    posicionesOriginalesBombas[1] = new Vector2(760, 358);
                    tipoMovimientoBombas = Bomba.TipoMovimiento.ARRIBA_ABAJO;
                    break;
                case 5:
                    posicionesOriginalesBombas = new Vector2[2];
                    posicionesOriginalesBombas[0] = new Vector2(330, 358);
                    posicionesOriginalesBombas[1] = new Vector2(850, 358);
                    tipoMovimientoBombas = Bomba.TipoMovimiento.CIRCULO;
                    break;
            }

            //Resetear bichos.
            for (int i = 0; i < bichos.Length; i++)
            {
                // Colours cycle with i % 4, so active bugs are shared evenly among the colours.
                // Bugs past the active count stay hidden and are skipped by Update.
                if (i < numBichosMinijuego)
                {
                    bichos[i].Reset(Configuracion.InfoJugador.IntToColorJugador(i % 4),
                                    new Vector2(random.Next(128, 1152), random.Next(72, 648)),
                                    bichosSeMuevenPorPantalla,
                                    zonaJuegoBichos);
                    bichos[i].SetVisible(true);
                }
                else
                    bichos[i].SetVisible(false);
            }

            //Resetear bombas.
            if (posicionesOriginalesBombas == null)
                numBombasMinijuego = 0;
            else
                numBombasMinijuego = posicionesOriginalesBombas.Length;

            // Inactive bombs are hidden and, because Update and collisions stop at
            // numBombasMinijuego, they never take part.
            for (int i = 0; i < bombas.Length; i++)
            {
                if (i < numBombasMinijuego)
                {
                    bombas[i].Reset(posicionesOriginalesBombas[i], zonaJuegoBichos, tipoMovimientoBombas);
                    bombas[i].SetVisible(true);
                }
                else
                    bombas[i].SetVisible(false);
            }

            //Resetear pajaritos.
            for (int i = 0; i < pajaritos.Length; i++)
            {
                // Birds form a grid. Even indices sit at x 300 and odd ones at x 880, rows start
                // at y 260 and step 160 for every two players, and the last argument is true for
                // the left column.
                pajaritos[i].Reset(infoJugadores.GetInfoJugador(i), new Vector2(300 + i % 2 * 580, 260 + (i / 2) * 160), zonaJuegoBichos, i % 2 == 0);
            }

            //Resetear cuadros de texto.
            for (int i = 0; i < contadorBichos.Length; i++)
            {
                // Counters sit in a row at y 90, spaced 200 pixels apart starting from x 370.
                contadorBichos[i].Reset(infoJugadores.GetInfoJugador(i), new Vector2(370 + 200 * i, 90));
            }

            cronometro.Reset(new Vector2(155, 90), 1.0f, Color.White);
            // The round lasts tiempoMax seconds, and Start is given the time in milliseconds (25 ×
            // 1000 = 25000).
            cronometro.Start(tiempoMax * 1000);

            textoTiempoAgotado.SetTexto(Idiomas.Idioma.Traducir("FinTiempo"));
            // Centres the text horizontally on x 640 using its measured width, so the text must be
            // set first.
            textoTiempoAgotado.SetPosicion(new Vector2(640 - textoTiempoAgotado.GetAncho() / 2, 360));
            textoTiempoAgotado.SetVisible(false);

            estado = Estado.MOVER_PAJARITOS;
        }

        public override bool GetHaFinalizadoMinijuego()
        {
            return estado == Estado.FIN;
        }

        public override void ReanudarMinijuego(GameTime gameTime)
        {
            // The timer is only resumed while play is active, because in the other states it has
            // already finished or is not running.
            if(estado == Estado.MOVER_PAJARITOS)
                cronometro.ReanudarCuentaDesdeInstanteActual(gameTime);
        }

        public override void Update(GameTime gameTime)
        {
            switch (estado)
            {
                case Estado.CARGANDO:
                    break;

                case Estado.MOVER_PAJARITOS:
                    // The timer check comes first. Even when time runs out, the rest of this
                    // update still moves objects and checks collisions.
                    cronometro.Update(gameTime);

                    if (cronometro.HaFinalizadoLaCuenta())
                    {
                        textoTiempoAgotado.SetVisible(true);
                        ultimoInstante = gameTime.TotalGameTime;
                        estado = Estado.ESPERAR_SMS_FIN_TIEMPO;
                    }

                    for (int i = 0; i < pajaritos.Length; i++)
                        pajaritos[i].Update(gameTime);

                    for (int i = 0; i < numBichosMinijuego; i++)
                        bichos[i].Update(gameTime);

                    for (int i = 0; i < numBombasMinijuego; i++)
                        bombas[i].Update(gameTime);

                    ResolverColisiones();

                    // Becomes true when every user-controlled bird is eliminated. If no player is
                    // user-controlled, the round goes straight to results.
                    bool finYaPartidaSuperada = true;

                    for (int i = 0; i < pajaritos.Length && finYaPartidaSuperada; i++)
                    {
                        if (infoJugadores.GetInfoJugador(i).GetControladoPorUsr())
                        {
                            if (!pajaritos[i].GetEstaEliminado())
                                finYaPartidaSuperada = false;
                        }
                    }

                    // This can override the timeout state set earlier in the same update, which
                    // skips the timeout message.
                    if (finYaPartidaSuperada)
                    {
                        estado = Estado.CALCULAR_RESULTADOS;
                    }
                    break;

                case Estado.ESPERAR_SMS_FIN_TIEMPO:
                    TimeSpan tiempoActual = gameTime.TotalGameTime;
                    tiempoActual = tiempoActual.Subtract(ultimoInstante);

                    // Seconds is the whole-seconds part of the elapsed time, so results start once
                    // at least 4 seconds have passed.
                    if (tiempoActual.Seconds > 3)
                    {
                        estado = Estado.CALCULAR_RESULTADOS;
                    }
                    break;

                case Estado.CALCULAR_RESULTADOS:
                    // Every player slot gets a result, including players who are not
                    // user-controlled.
                    for (int j = 0; j < Configuracion.InfoJugadores.NUM_MAX_JUGADORES; j++)
                    {
                        float nivelDificultad = Configuracion.InfoMinijuegos.GetNivelDificultad(Configuracion.InfoMinijuegos.TipoMinijuego.PAJARITOS);
                        string textoResultado = "";
                        string textoPuntuacion = "";
                        // The stored level is read back and truncated to choose the same pass
                        // threshold that applied during play.
                        bool haSuperadoMin = contadorBichos[j].GetNumBichos() >= GetNumMinBichosSuperarMinijuego((int)nivelDificultad);
                        int puntuacion = 0;

                        //Guardar info del resultado en el InfoJugador.
                        Configuracion.InfoResultadoMinijuego infoResMinijuego = infoJugadores.GetInfoJugador(j).GetInfoUltimoMinijuegoJugado();

                        if (haSuperadoMin)
                        {
                            textoResultado = Idiomas.Idioma.Traducir("Win") + " " + (nivelDificultad + 1) + ".   (+" + ((nivelDificultad + 1) * 1000) + ")";
                            textoPuntuacion = Idiomas.Idioma.Traducir("WinPajaritos") + " " + contadorBichos[j].GetNumBichos() + " / " + GetNumMinBichosSuperarMinijuego((int)nivelDificultad) + " " + Idiomas.Idioma.Traducir("Bichos") + ".   (+" + (contadorBichos[j].GetNumBichos() * 30) + ")";
                            
                            // A win scores (level+1)×1000 plus 30 per bug. For example, at level 3
                            // with 12 bugs the threshold is 10, so the score is 4000 + 360 = 4360.
                            // A loss scores 0.
                            puntuacion += ((int)(nivelDificultad) + 1) * 1000 + contadorBichos[j].GetNumBichos() * 30;
                        }
                        else
                        {
                            textoResultado = Idiomas.Idioma.Traducir("Lose");
                            textoPuntuacion = Idiomas.Idioma.Traducir("LosePajaritos") + " " + contadorBichos[j].GetNumBichos() + " / " + GetNumMinBichosSuperarMinijuego((int)nivelDificultad) + " " + Idiomas.Idioma.Traducir("Bichos") + ".";
                        }

                        infoResMinijuego.Reset(haSuperadoMin, textoResultado, textoPuntuacion, puntuacion);
                    }

                    // Runs only once, because the next update finds the FIN state.
                    estado = Estado.FIN;
                    break;

                case Estado.FIN:
                    break;
            }
        }

        /// <summary>
        /// Shared generator for bug spawn positions, used both in Reset and when bugs respawn.
        /// </summary>
        private static System.Random random = new System.Random();
        /// <summary>
        /// Checks only user-controlled birds. Each bird can catch only bugs of its player's colour,
        /// and any bomb can hit it.
        /// </summary>
        private void ResolverColisiones()
        {
            //Detectar colisiones entre pajaritos y bichos y bombas
            for (int i = 0; i < pajaritos.Length; i++)
            {
                if (infoJugadores.GetInfoJugador(i).GetControladoPorUsr())
                {
                    //Pajaritos VS bichos.
                    for (int j = 0; j < numBichosMinijuego; j++)
                    {
                        if (infoJugadores.GetInfoJugador(i).GetColor() == bichos[j].GetColor())
                        {
                            // A catch kills the bug, passing the bird's horizontal speed to Matar,
                            // and adds one to the catching player's counter.
                            if (pajaritos[i].GetRectanguloColision().Intersects(bichos[j].GetRectanguloRecibeColision()))
                            {
                                bichos[j].Matar(pajaritos[i].GetVelocidad().X);
                                contadorBichos[i].Incrementar();
                            }

                            // A dead bug of this colour respawns straight away at a random spot,
                            // so the number of active bugs stays constant.
                            if (bichos[j].GetEstaMuerto())
                                bichos[j].Reset(infoJugadores.GetInfoJugador(i).GetColor(), new Vector2(random.Next(128, 1152), random.Next(72, 648)), bichosSeMuevenPorPantalla, new Rectangle(128, 152, 1024, 495));
                        }
                    }

                    //Pajaritos VS bombas.
                    for (int j = 0; j < numBombasMinijuego; j++)
                    {
                        // A moving or exploding bomb has a real hit box, so the sound and
                        // Carbonizar run on each update in which the boxes still overlap. Explotar
                        // only starts the explosion while the bomb is moving.
                        if (pajaritos[i].GetRectanguloColision().Intersects(bombas[j].GetRectanguloColision()))
                        {
                            Configuracion.GestorMusica.ReproducirSonido(Configuracion.GestorMusica.TipoSonido.BOMBA, 0.6f, 0.3f, 0.0f);
                            pajaritos[i].Carbonizar();
                            bombas[j].Explotar();
                        }
                    }
                }
            }
        }
    }
}
