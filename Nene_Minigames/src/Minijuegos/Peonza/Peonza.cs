/*
 * Animates a spinning top that is wound with rope and then launched, using a state machine stepped
 * by Update. Reset places the top and its eleven rope-turn sprites relative to a position and
 * scale, and picks the top's image region by player color. AddVueltaDeCuerda winds one turn per
 * call. LanzarPeonza only stores the strength and starts unwinding. Once the rope is gone, Update
 * branches on strength: a weak launch tips the top over, an exact one hops, shrinks and orbits
 * with a star rain, and a strong one flings a copy away while shrinking it to zero. Reset must run
 * before Update or Draw, because it sets infoJugador and the top's image region.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using RenteRa.objetosDibujables;
using Microsoft.Xna.Framework.Content;
using RenteRa;
using Nene_Minigames.Configuracion;
using Nene_Minigames.Minijuegos;

namespace Nene_Minigames.Minijuegos.Peonza
{
    public class Peonza : ObjetoDibujable
    {
        /// <summary>
        /// Sizes fotogramasCuerdas and sets the winding threshold. The literal 10 used as the last
        /// index in Math.Min calls and the per-turn offsets in Reset depend on it, so they must
        /// change together.
        /// </summary>
        private const int NUM_TOTAL_VUELTAS = 11;

        /// <summary>
        /// Reset assigns this and reads its color at once, so the value passed to Reset must not be
        /// null. The exact launch reads it again to color the stars.
        /// </summary>
        private Configuracion.InfoJugador infoJugador = null;

        //Es el estado en el que se encuentra actualmente la peonza (reposo, desenrollandose, lanzado...)
        private Estado estado = Estado.RESPOSO;

        //Fuerza a la que se ha lanzado la peonza
        BarraFuerza.FuerzaLanzarPeonza fuerzaLanzarPeonza = BarraFuerza.FuerzaLanzarPeonza.DEMASIADA;

        //Fotogramas de la peonza
        private Fotograma fotogramaPeonza = null;

        //Fotogramas auxiliar de la peonza. Este se utiliza en el momento en el que se lanza para hacer la animación y que así el otro se quede estático y se pueda volver a utilizar practicamente de forma inmediata
        private Fotograma fotogramaPeonzaAuxiliar = null;

        //Fotogramas de las cuerdas que rodean a la peonza
        private Fotograma[] fotogramasCuerdas = null;

        //Fotograma de la cuerda suelta que sale de fondo cuando la cuerda se recoje alrededor de la peonza
        private Fotograma fotogramaCuerdaSuelta = null;

        //Número actual de vueltas de cuerda que tiene la peonza
        private int numVueltasCuerda = 0;

        //Instante en el que se cambió por última vez de imagen el sprite
        private TimeSpan ultimoInstante = TimeSpan.Zero;

        //Angulo actual del giro de la peonza
        private float angulo = 0.0f;

        //Velocidad angular del movimiento
        private float velocidadAngular = 0.0f;

        //Aceleración del movimiento angular
        private float aceleracionAngular = 0.0f;

        //Incremento de escala que se aplica en el lanzamiento de la peonza cuando la fuerza es demasiada o exacta
        private float incrementoEscala = 0.0f;

        //Velocidad actual del movimiento
        private Vector2 velocidad = Vector2.Zero;

        //Aceleración del movimiento
        private Vector2 aceleracion = Vector2.Zero;

        //Escala a la que quiere llegar en la animación del lanzamiento con fuerza exacta
        private float escalaDestinoFuerzaExacta = 1.0f;

        //Posición alrededor de la cual se hará el movimiento circular de la peonza
        private Vector2 posicionCentroGiroPeonzaExacto = Vector2.Zero;

        //Pitch del sonido enrollar
        private float sonidoPitchEnrollarPeonza = 0.0f;

        //Lluvia de estrellas que aparece si la fuerza es la adecuada
        private LluviaEstrellas lluviaEstrellas = null;

        /// <summary>
        /// Every sprite cuts a region from the same top texture. Both top frames start with an
        /// empty region because Reset chooses it from the player color.
        /// </summary>
        public Peonza(MotorGrafico2D motorGrafico2D, ContentManager content)
        {
            //*************************FOTOGRAMA PEONZA*************************
            fotogramaPeonza = new Fotograma(motorGrafico2D.CargarTextura(@"texturas\minijuegos\peonza\peonza"), Rectangle.Empty);

            // A second top frame lets the weak and strong launches rotate and move a copy while
            // the main frame is hidden and stays where it was placed.
            fotogramaPeonzaAuxiliar = new Fotograma(motorGrafico2D.CargarTextura(@"texturas\minijuegos\peonza\peonza"), Rectangle.Empty);

            //*************************FOTOGRAMAS CUERDAS*************************
            fotogramasCuerdas = new Fotograma[NUM_TOTAL_VUELTAS];
            // Turn regions are stacked down the texture. Their Y offsets in Reset fall from 247 to
            // 49, so index 0 is the lowest turn and the turns climb as the index grows.
            fotogramasCuerdas[0] = new Fotograma(motorGrafico2D.CargarTextura("texturas\\minijuegos\\peonza\\peonza"), new Rectangle(452, 0, 105, 29));
            fotogramasCuerdas[1] = new Fotograma(motorGrafico2D.CargarTextura("texturas\\minijuegos\\peonza\\peonza"), new Rectangle(452, 29, 124, 30));
            fotogramasCuerdas[2] = new Fotograma(motorGrafico2D.CargarTextura("texturas\\minijuegos\\peonza\\peonza"), new Rectangle(452, 59, 141, 30));
            fotogramasCuerdas[3] = new Fotograma(motorGrafico2D.CargarTextura("texturas\\minijuegos\\peonza\\peonza"), new Rectangle(452, 89, 154, 30));
            fotogramasCuerdas[4] = new Fotograma(motorGrafico2D.CargarTextura("texturas\\minijuegos\\peonza\\peonza"), new Rectangle(452, 119, 177, 31));
            fotogramasCuerdas[5] = new Fotograma(motorGrafico2D.CargarTextura("texturas\\minijuegos\\peonza\\peonza"), new Rectangle(452, 150, 197, 32));
            fotogramasCuerdas[6] = new Fotograma(motorGrafico2D.CargarTextura("texturas\\minijuegos\\peonza\\peonza"), new Rectangle(452, 182, 219, 38));
            fotogramasCuerdas[7] = new Fotograma(motorGrafico2D.CargarTextura("texturas\\minijuegos\\peonza\\peonza"), new Rectangle(452, 220, 231, 38));
            fotogramasCuerdas[8] = new Fotograma(motorGrafico2D.CargarTextura("texturas\\minijuegos\\peonza\\peonza"), new Rectangle(452, 258, 248, 39));
            fotogramasCuerdas[9] = new Fotograma(motorGrafico2D.CargarTextura("texturas\\minijuegos\\peonza\\peonza"), new Rectangle(452, 297, 238, 39));
            fotogramasCuerdas[10] = new Fotograma(motorGrafico2D.CargarTextura("texturas\\minijuegos\\peonza\\peonza"), new Rectangle(452, 336, 224, 40));

            // The loose end of the rope, which Reset, AddVueltaDeCuerda and the unwinding step
            // move next to the current top turn.
            fotogramaCuerdaSuelta = new Fotograma(motorGrafico2D.CargarTextura("texturas\\minijuegos\\peonza\\peonza"), new Rectangle(452, 544, 251, 69));

            // Created once and reused. Only the exact launch resets and updates it.
            lluviaEstrellas = new LluviaEstrellas(motorGrafico2D);
        }

        /// <summary>
        /// Motion values such as speeds, accelerations and angles are not touched here; each launch
        /// branch in Update sets the ones it reads. numVueltasInicial must not be negative, since
        /// it indexes fotogramasCuerdas through Math.Min.
        /// </summary>
        public void Reset(Configuracion.InfoJugador infoJugador, int numVueltasInicial, Vector2 posicion, float escala)
        {
            this.estado = Estado.RESPOSO;
            this.infoJugador = infoJugador;
            this.numVueltasCuerda = numVueltasInicial;
            sonidoPitchEnrollarPeonza = 0.0f;

            // At rest only the main frame shows. The copy appears only in weak and strong
            // launches.
            fotogramaPeonza.SetVisible(true);
            fotogramaPeonzaAuxiliar.SetVisible(false);

            // All offsets below are multiplied by escala, so the whole rig scales with the top.
            fotogramaPeonza.SetEscala(escala);
            fotogramaPeonzaAuxiliar.SetEscala(escala);
            for (int i = 0; i < fotogramasCuerdas.Length; i++)
                fotogramasCuerdas[i].SetEscala(escala);
            fotogramaCuerdaSuelta.SetEscala(escala);

            // Colors not listed keep Rectangle.Empty as the source region. Each color region is
            // 226x298, the size the rotation origins in Update are based on.
            Rectangle origenImagenPeonza = Rectangle.Empty;
            switch (this.infoJugador.GetColor())
            {
                case Configuracion.InfoJugador.ColorJugador.AZUL: origenImagenPeonza = new Rectangle(0, 0, 226, 298); break;
                case Configuracion.InfoJugador.ColorJugador.ROJO: origenImagenPeonza = new Rectangle(226, 0, 226, 298); break;
                case Configuracion.InfoJugador.ColorJugador.VERDE: origenImagenPeonza = new Rectangle(0, 298, 226, 298); break;
                case Configuracion.InfoJugador.ColorJugador.AMARILLO: origenImagenPeonza = new Rectangle(226, 298, 226, 298); break;
            }
            fotogramaPeonza.SetRectanguloOrigenImagen(origenImagenPeonza);
            fotogramaPeonzaAuxiliar.SetRectanguloOrigenImagen(origenImagenPeonza);


            // With escala 0.5, for example, turn 0 sits 31.5 right of and 123.5 below posicion.
            fotogramaPeonza.SetPosicion(posicion);
            fotogramasCuerdas[0].SetPosicion(new Vector2(posicion.X + 63.0f * escala, posicion.Y + 247.0f * escala));
            fotogramasCuerdas[1].SetPosicion(new Vector2(posicion.X + 54.0f * escala, posicion.Y + 229.0f * escala));
            fotogramasCuerdas[2].SetPosicion(new Vector2(posicion.X + 46.0f * escala, posicion.Y + 211.0f * escala));
            fotogramasCuerdas[3].SetPosicion(new Vector2(posicion.X + 39.0f * escala, posicion.Y + 194.0f * escala));
            fotogramasCuerdas[4].SetPosicion(new Vector2(posicion.X + 27.0f * escala, posicion.Y + 176.0f * escala));
            fotogramasCuerdas[5].SetPosicion(new Vector2(posicion.X + 17.0f * escala, posicion.Y + 157.0f * escala));
            fotogramasCuerdas[6].SetPosicion(new Vector2(posicion.X + 7.0f * escala, posicion.Y + 133.0f * escala));
            fotogramasCuerdas[7].SetPosicion(new Vector2(posicion.X - 1.0f * escala, posicion.Y + 112.0f * escala));
            fotogramasCuerdas[8].SetPosicion(new Vector2(posicion.X - 10.0f * escala, posicion.Y + 90.0f * escala));
            fotogramasCuerdas[9].SetPosicion(new Vector2(posicion.X - 3.0f * escala, posicion.Y + 70.0f * escala));
            fotogramasCuerdas[10].SetPosicion(new Vector2(posicion.X + 2.0f * escala, posicion.Y + 49.0f * escala));
            // The loose end hangs from the frame just above the last wound turn, with the index
            // capped at 10. With 3 initial turns it uses fotogramasCuerdas[3] and sits 50*escala
            // above it, its X shifted by frame 0's width minus 15*escala.
            fotogramaCuerdaSuelta.SetPosicion(new Vector2(fotogramasCuerdas[Math.Min(numVueltasCuerda, 10)].GetPosicion().X + fotogramasCuerdas[0].GetAncho() - 15.0f * escala,
                fotogramasCuerdas[Math.Min(numVueltasCuerda, 10)].GetPosicion().Y - 50.0f * escala));
            fotogramaCuerdaSuelta.SetVisible(true);
        }

        /// <summary>
        /// Peonza updates the rain during the exact launch, but its Draw never draws it; this
        /// getter is the only way to reach it.
        /// </summary>
        public LluviaEstrellas GetLluviaEstrellas()
        {
            return lluviaEstrellas;
        }

        /// <summary>
        /// No upper bound on the count. The pitch starts at 0 and rises 0.1 per call, so the
        /// eleventh call, which completes winding from zero, plays at 1.0; Reset returns the pitch
        /// to 0.
        /// </summary>
        public void AddVueltaDeCuerda()
        {
            numVueltasCuerda++;
            GestorMusica.ReproducirSonido(GestorMusica.TipoSonido.VASO,
                0.1f, sonidoPitchEnrollarPeonza, 0.0f);
            sonidoPitchEnrollarPeonza += 0.1f;
            float escala = this.fotogramaPeonza.GetEscala();
            // Math.Min keeps the index in range once more than 10 turns have been added.
            fotogramaCuerdaSuelta.SetPosicion(new Vector2(
                fotogramasCuerdas[Math.Min(numVueltasCuerda, 10)].GetPosicion().X + fotogramasCuerdas[Math.Min(numVueltasCuerda, 10)].GetAncho() - 20.0f * escala,
                fotogramasCuerdas[Math.Min(numVueltasCuerda, 10)].GetPosicion().Y - 50.0f * escala));
        }

        /// <summary>
        /// Uses &gt;= because AddVueltaDeCuerda keeps counting past eleven.
        /// </summary>
        public bool EstaPeonzaCompletamenteEnrollada()
        {
            return this.numVueltasCuerda >= NUM_TOTAL_VUELTAS;
        }

        /// <summary>
        /// The strength-specific motion is set up later in Update, on the first gated pass after
        /// the turn count reaches zero.
        /// </summary>
        public void LanzarPeonza(BarraFuerza.FuerzaLanzarPeonza fuerzaLanzarPeonza)
        {
            this.fuerzaLanzarPeonza = fuerzaLanzarPeonza;
            this.estado = Estado.DESENROLLANDOSE;
        }

        /// <summary>
        /// Each timed branch compares the Milliseconds component of the time since ultimoInstante
        /// with its own interval. The intervals, not the frame rate, set each animation's pace.
        /// </summary>
        public void Update(GameTime gameTime)
        {
            switch (estado)
            {
                case Estado.RESPOSO: break;
                case Estado.DESENROLLANDOSE:
                    // ultimoInstante is renewed only when unwinding ends, so while turns remain
                    // this gate does not space the removals, and a turn can go on each Update
                    // call.
                    if (gameTime.TotalGameTime.Subtract(ultimoInstante).Milliseconds >= 10)
                    {
                        if (numVueltasCuerda > 0)
                        {
                            // Draw shows only the first numVueltasCuerda turns, so this hides the
                            // highest one. The loose end then moves to the frame just above the
                            // new last turn.
                            numVueltasCuerda--;

                            float escala = this.fotogramaPeonza.GetEscala();
                            fotogramaCuerdaSuelta.SetPosicion(new Vector2(
                                fotogramasCuerdas[Math.Min(numVueltasCuerda, 10)].GetPosicion().X + fotogramasCuerdas[Math.Min(numVueltasCuerda, 10)].GetAncho() - 20.0f * escala,
                                fotogramasCuerdas[Math.Min(numVueltasCuerda, 10)].GetPosicion().Y - 50.0f * escala));
                        }
                        else
                        {
                            // Each branch sets only the motion values its own state reads.
                            switch (fuerzaLanzarPeonza)
                            {
                                case BarraFuerza.FuerzaLanzarPeonza.POCA:
                                    // The copy's rotation origin (113, 298) is the bottom middle
                                    // of the 226x298 region. Offsetting the position by the same
                                    // amount times the scale makes it pivot about the main frame's
                                    // bottom middle.
                                    fotogramaPeonzaAuxiliar.SetPosicion(new Vector2(
                                        fotogramaPeonza.GetPosicion().X + 113.0f * fotogramaPeonza.GetEscala(),
                                        fotogramaPeonza.GetPosicion().Y + 298.0f * fotogramaPeonza.GetEscala()));
                                    fotogramaPeonzaAuxiliar.SetRotacion(new Vector2(113.0f, 298.0f), 0.0f);
                                    fotogramaPeonzaAuxiliar.SetVisible(true);
                                    fotogramaPeonza.SetVisible(false);
                                    velocidadAngular = 0.0f;
                                    // Angular speed starts at 0 and grows by 0.01 on each 40 ms
                                    // tick.
                                    aceleracionAngular = 0.01f;
                                    estado = Estado.LANZAMIENTO_FLOJO;
                                    break;
                                // With escala 1, each tick the top moves 6.75 right with vertical
                                // speed starting at -22 and gaining 1.05. Its scale target is 0.9,
                                // reached in about 40 steps of -0.0025. By then it has moved 270
                                // right, its vertical speed is +20, and it has ended about 19
                                // above its start.
                                case BarraFuerza.FuerzaLanzarPeonza.EXACTA:
                                    float escala = fotogramaPeonza.GetEscala();
                                    velocidad.X = 270.0f * escala / 40.0f;
                                    velocidad.Y = -22.0f * escala;
                                    aceleracion.X = 0.0f;
                                    aceleracion.Y = 1.05f * escala;
                                    escalaDestinoFuerzaExacta = escala - escala / 10.0f;
                                    incrementoEscala = (escalaDestinoFuerzaExacta - escala) / 40.0f;

                                    estado = Estado.LANZAMIENTO_EXACTO_INICIO;
                                    break;
                                // escala is the variable declared in the EXACTA section. C# switch
                                // sections share one scope, so putting that declaration in its own
                                // block would break this assignment.
                                case BarraFuerza.FuerzaLanzarPeonza.DEMASIADA:
                                    escala = fotogramaPeonza.GetEscala();
                                    fotogramaPeonzaAuxiliar.SetPosicion(new Vector2(
                                        fotogramaPeonza.GetPosicion().X + 113.0f * escala,
                                        fotogramaPeonza.GetPosicion().Y + 158.0f * escala));
                                    fotogramaPeonzaAuxiliar.SetRotacion(new Vector2(113.0f * escala, 149.0f * escala), 0.0f);
                                    fotogramaPeonzaAuxiliar.SetVisible(true);
                                    fotogramaPeonza.SetVisible(false);
                                    // With escala 1 the copy moves 7.25 right per tick, starts at
                                    // 24 up under gravity 1.0, spins 0.4 radians per tick and
                                    // loses 1/40 of its scale each tick, so it vanishes in about
                                    // 40 ticks.
                                    velocidad.X = 290.0f * escala / 40.0f;
                                    velocidad.Y = -24.0f * escala;
                                    aceleracion.X = 0.0f;
                                    aceleracion.Y = 1.0f * escala;
                                    velocidadAngular = 0.4f;
                                    incrementoEscala = -escala / 40.0f;

                                    GestorMusica.ReproducirSonido(GestorMusica.TipoSonido.SILVIDO, 0.2f, 0.0f, 0.0f);

                                    estado = Estado.LANZAMIENTO_FUERTE;
                                    break;
                            }
                            // Runs after every branch, so the new state waits for its interval
                            // counted from this moment.
                            fotogramaCuerdaSuelta.SetVisible(false);
                            ultimoInstante = gameTime.TotalGameTime;
                        }
                    }
                    break;
                case Estado.LANZAMIENTO_FLOJO:
                    // The limit is checked before adding. If the frame reports back the angle last
                    // set, the steps 0.01, 0.02 and so on give 1.20 after 15 ticks and 1.36 on the
                    // 16th, and the 17th tick clamps to the limit, plays CAJON and ends.
                    if (gameTime.TotalGameTime.Subtract(ultimoInstante).Milliseconds >= 40)
                    {
                        float anguloRotacionActual = fotogramaPeonzaAuxiliar.GetAnguloRotacion();
                        if (anguloRotacionActual < 1.25663706143592F)
                        {
                            velocidadAngular += aceleracionAngular;
                            anguloRotacionActual += velocidadAngular;
                        }
                        else
                        {
                            anguloRotacionActual = 1.25663706143592F;
                            GestorMusica.ReproducirSonido(GestorMusica.TipoSonido.CAJON, 0.2f, 0.0f, 0.0f);
                            estado = Estado.FIN_LANZAMIENTO;
                        }
                        // Runs on every tick, including the clamping one, so the final pose rests
                        // exactly at the limit.
                        fotogramaPeonzaAuxiliar.SetRotacion(new Vector2(113.0f, 298.0f), anguloRotacionActual);
                        ultimoInstante = gameTime.TotalGameTime;
                    }
                    break;
                case Estado.LANZAMIENTO_EXACTO_INICIO:
                    if (gameTime.TotalGameTime.Subtract(ultimoInstante).Milliseconds >= 30)
                    {
                        // This state moves the main frame, not the copy, and the orbit that
                        // follows keeps using the main frame.
                        velocidad += aceleracion;
                        fotogramaPeonza.SetPosicion(fotogramaPeonza.GetPosicion() + velocidad);
                        float escala = fotogramaPeonza.GetEscala() + incrementoEscala;
                        fotogramaPeonza.SetEscala(escala);
                        // Uses <= because repeated float additions of incrementoEscala may not
                        // land exactly on the target.
                        if (escala <= escalaDestinoFuerzaExacta)
                        {
                            // The landing point becomes the orbit centre. The stars start at the
                            // bottom middle of the shrunk top and use 10 of the rain's 15 slots,
                            // colored by the player's color index.
                            posicionCentroGiroPeonzaExacto = fotogramaPeonza.GetPosicion();
                            angulo = 0.0f;
                            velocidadAngular = 0.1f;
                            lluviaEstrellas.Reset(new Vector2(fotogramaPeonza.GetPosicion().X + fotogramaPeonza.GetAncho() / 2,
                                fotogramaPeonza.GetPosicion().Y + fotogramaPeonza.GetAlto()), InfoJugador.ColorJugadorToInt(this.infoJugador.GetColor()), 10, true);

                            estado = Estado.LANZAMIENTO_EXACTO_FIN;
                        }
                        ultimoInstante = gameTime.TotalGameTime;
                    }
                    break;
                case Estado.LANZAMIENTO_EXACTO_FIN:
                    // Runs on every call, not only on orbit ticks. This state has no exit, so the
                    // top circles until Reset.
                    lluviaEstrellas.Update(gameTime);
                    // ultimoInstante is renewed on each pass, so the circle advances once every
                    // 50 ms of total elapsed time.
                    if (gameTime.TotalGameTime.Subtract(ultimoInstante).TotalMilliseconds >= 50)
                    {
                        // The modulo keeps angulo in the range 0 to 2π. At 0.1 radians per tick, a
                        // full circle takes about 63 ticks, about 3.1 s.
                        angulo = (angulo + velocidadAngular) % (float)(Math.PI * 2.0f);
                        // The path is an ellipse with radius 15*escala across and 10*escala down
                        // around the landing point. The first tick jumps the top about 15*escala
                        // right of that centre.
                        fotogramaPeonza.SetPosicion(new Vector2(posicionCentroGiroPeonzaExacto.X + (float)Math.Cos(angulo) * (15.0f * fotogramaPeonza.GetEscala()),
                            posicionCentroGiroPeonzaExacto.Y + (float)Math.Sin(angulo) * (10.0f * fotogramaPeonza.GetEscala())));
                        ultimoInstante = gameTime.TotalGameTime;
                    }
                    break;
                case Estado.LANZAMIENTO_FUERTE:
                    // The scale is read before shrinking, so one tick can leave it slightly
                    // negative. The next tick then clamps it to 0 and ends the launch.
                    if (gameTime.TotalGameTime.Subtract(ultimoInstante).Milliseconds >= 27)
                    {
                        float escala = fotogramaPeonzaAuxiliar.GetEscala();
                        if (escala >= 0.0f)
                        {
                            velocidad += aceleracion;
                            fotogramaPeonzaAuxiliar.SetPosicion(fotogramaPeonzaAuxiliar.GetPosicion() + velocidad);
                            fotogramaPeonzaAuxiliar.SetRotacion(new Vector2(113.0f, 149.0f), fotogramaPeonzaAuxiliar.GetAnguloRotacion() + velocidadAngular);
                            fotogramaPeonzaAuxiliar.SetEscala(escala + incrementoEscala);
                        }
                        else
                        {
                            fotogramaPeonzaAuxiliar.SetEscala(0.0f);
                            estado = Estado.FIN_LANZAMIENTO;
                        }
                        ultimoInstante = gameTime.TotalGameTime;
                    }
                    break;
                // End state for the weak and strong launches; nothing moves again until Reset sets
                // RESPOSO.
                case Estado.FIN_LANZAMIENTO: break;
            }
        }

        /// <summary>
        /// The exact launch counts as finished as soon as its orbit starts, though Update keeps
        /// animating it and its stars.
        /// </summary>
        public bool HaTerminadoLanzamiento()
        {
            return estado == Estado.FIN_LANZAMIENTO || estado == Estado.LANZAMIENTO_EXACTO_FIN;
        }

        /// <summary>
        /// Draw order sets the layering: the loose end behind the top, then both top frames, then
        /// the wound turns over the top.
        /// </summary>
        public override void Draw(SpriteBatch spriteBatch, GameTime gameTime, Rectangle regionEnPantalla)
        {
            fotogramaCuerdaSuelta.Draw(spriteBatch, gameTime, regionEnPantalla);

            fotogramaPeonza.Draw(spriteBatch, gameTime, regionEnPantalla);
            fotogramaPeonzaAuxiliar.Draw(spriteBatch, gameTime, regionEnPantalla);

            // Draws only the wound turns, at most the 11 sprites even when the count is higher.
            for (int i = 0; i < fotogramasCuerdas.Length && i < numVueltasCuerda; i++)
                fotogramasCuerdas[i].Draw(spriteBatch, gameTime, regionEnPantalla);
        }

        /// <summary>
        /// Weak and strong launches end in FIN_LANZAMIENTO, while the exact launch stays in
        /// LANZAMIENTO_EXACTO_FIN.
        /// </summary>
        private enum Estado
        {
            RESPOSO, DESENROLLANDOSE, LANZAMIENTO_FLOJO, LANZAMIENTO_EXACTO_INICIO, LANZAMIENTO_EXACTO_FIN, LANZAMIENTO_FUERTE, FIN_LANZAMIENTO
        }
    }
}
