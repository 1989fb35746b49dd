/*
 * Shows a seven-day calendar where the player from GetInfoJugadorPrimeroControladoPorUsr picks
 * which day to play, with that day's best scores and a viewer for the selected day. The
 * constructor loads the atlas, fonts and widgets once. Reset must run before Update or Draw,
 * because it sets infoJugador, the unlocked range and the merged per-day scores. Update is a state
 * machine polled each frame; Guide message-box callbacks move it to FIN or to the marketplace
 * states. Callers poll GetHaTerminadoSeleccionDia and then read GetNumDiaSeleccionado.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using RenteRa;
using RenteRa.recursos;
using RenteRa.objetosDibujables;
using Nene_Minigames.Idiomas;
using Nene_Minigames.Configuracion;
using Nene_Minigames.Minijuegos;

namespace Nene_Minigames.Mapa
{
    public class PantallaSeleccionDia : ObjetoDibujable
    {
        //IMPORTANTE CAMBIAR ESTAS 2 CONSTANTES SI AMPLIAMOS EN EL DISCO EL NUMERO MAX DE DIAS 
        public static int NUM_DIAS = 7;
        /// <summary>
        /// Capacity of each day's GrupoPuntuaciones and the number of rows given to
        /// RankingPuntuaciones.
        /// </summary>
        public static int NUM_MAXIMAS_PUNTUACIONES_DIA = 5;

        /// <summary>
        /// Shared roster of all players; Reset picks infoJugador from it, and the unlock check and
        /// the removal callback walk it.
        /// </summary>
        private InfoJugadores infoJugadores = null;
        /// <summary>
        /// The player whose pad drives this screen and whose colour tints the marker and texts; it
        /// is null until Reset runs.
        /// </summary>
        private InfoJugador infoJugador = null;

        /// <summary>
        /// CARGANDO until Reset finishes, SELECCIONANDO_DIA while browsing, the two marketplace
        /// states while the Guide is involved, and FIN once a day is confirmed.
        /// </summary>
        private enum Estado { CARGANDO, SELECCIONANDO_DIA, MOSTRAR_ALERTA_MARKET_PLACE, ESPERAR_ALERTA_MARKET_PLACE, FIN }

        private Estado estado = Estado.CARGANDO;

        private Fotograma fotogramaFondo = null;
        private Fotograma fotogramaMarca = null;

        private Vector2[] posicionesMarcaCalendario = null;

        private string[] textosDiasCalendario = null;

        private Fotograma[] fotogramasCandados = null;

        /// <summary>
        /// Index of the first locked day; days with a lower index can be selected, and padlocks are
        /// drawn from this index to the end.
        /// </summary>
        private int primerDiaBloqueado = 0;

        /// <summary>
        /// Index from 0 to NUM_DIAS - 1 into every per-day array; ActualizarPantalla indexes with
        /// it directly.
        /// </summary>
        private int numDiaSeleccionado = 0;

        private RankingPuntuaciones rankingPuntuaciones = null;

        private Texto textoDiaSeleccionado = null;

        private Boton botonA = null;
        private Boton botonStart = null;
        private Boton botonLStick = null;

        /// <summary>
        /// Time of the last accepted left or right step, used for the 200 ms auto-repeat; Zero
        /// means the direction was released.
        /// </summary>
        private TimeSpan instanteUltimaPulsacionIzda = TimeSpan.Zero;
        private TimeSpan instanteUltimaPulsacionDcha = TimeSpan.Zero;

        private Texto textoNombreJugador = null;

        /// <summary>
        /// One score group per day, filled from the players' saved maxima in Reset and by
        /// TryRegistrarPuntuacionesObtenidasEnDia.
        /// </summary>
        private GrupoPuntuaciones[] puntuacionesDia = null;

        private VisorNenesPuedenJugarDia visorNenesPudenJugarDia = null;

        private Texto textoMejoresPuntuaciones = null;

        private Texto textoQuienDesbloqueadoDia = null;

        public PantallaSeleccionDia(MotorGrafico2D motorGrafico2D, InfoJugadores infoJugadores)
        {
            // The screen stays in CARGANDO until Reset, so Update does nothing before then.
            this.estado = Estado.CARGANDO;
            this.infoJugadores = infoJugadores; 

            MiTextura2D texturaMapa = motorGrafico2D.CargarTextura("texturas\\mapa\\seleccion_dia");

            // The 1024-wide background is placed at x = 128, which centres it on a 1280-wide
            // screen (128 + 1024 + 128).
            this.fotogramaFondo = new Fotograma(texturaMapa, new Rectangle(0, 0, 1024, 350));
            this.fotogramaFondo.SetPosicion(new Vector2(128, 142));

            // The marker and padlock sprites sit in the same texture, to the right of the
            // 1024-pixel background.
            this.fotogramaMarca = new Fotograma(texturaMapa, new Rectangle(1024, 0, 52, 44));

            this.puntuacionesDia = new GrupoPuntuaciones[NUM_DIAS];
            for (int i = 0; i < this.puntuacionesDia.Length; i++) this.puntuacionesDia[i] = new GrupoPuntuaciones(NUM_MAXIMAS_PUNTUACIONES_DIA);

            this.rankingPuntuaciones = new RankingPuntuaciones(motorGrafico2D, NUM_MAXIMAS_PUNTUACIONES_DIA);

            this.textosDiasCalendario = new string[NUM_DIAS];

            this.posicionesMarcaCalendario = new Vector2[NUM_DIAS];
            // Screen positions of the marker over each calendar day, in day order; the padlocks
            // are derived from them.
            this.posicionesMarcaCalendario[0] = new Vector2(671, 254);
            this.posicionesMarcaCalendario[1] = new Vector2(720, 255);
            this.posicionesMarcaCalendario[2] = new Vector2(774, 254);
            this.posicionesMarcaCalendario[3] = new Vector2(827, 255);
            this.posicionesMarcaCalendario[4] = new Vector2(881, 254);
            this.posicionesMarcaCalendario[5] = new Vector2(937, 254);
            this.posicionesMarcaCalendario[6] = new Vector2(988, 255);

            this.fotogramasCandados = new Fotograma[NUM_DIAS];
            for (int i = 0; i < this.fotogramasCandados.Length; i++)
            {
                this.fotogramasCandados[i] = new Fotograma(texturaMapa, new Rectangle(1024, 44, 39, 40));
                // Each padlock is drawn 10 px right of and 3 px below its day's marker position,
                // e.g. day 0 at (681, 257).
                this.fotogramasCandados[i].SetPosicion(new Vector2(this.posicionesMarcaCalendario[i].X + 10, this.posicionesMarcaCalendario[i].Y + 3));
            }

            this.textoDiaSeleccionado = new Texto(motorGrafico2D.CargarFuente("fuentes\\fuente_40"), "", Color.White);
            this.textoDiaSeleccionado.SetColorSombra(Color.Black);

            this.textoNombreJugador = new Texto(motorGrafico2D.CargarFuente("fuentes\\fuente_30"), "", Color.White);
            this.textoNombreJugador.SetColorSombra(Color.Black);
            this.textoNombreJugador.SetDistanciaSombra(3);

            this.textoMejoresPuntuaciones = new Texto(motorGrafico2D.CargarFuente("fuentes\\fuente_20"), "", Color.Black);
            this.textoMejoresPuntuaciones.SetColorSombra(new Color(235, 225, 120));
            this.textoMejoresPuntuaciones.SetDistanciaSombra(2);

            this.textoQuienDesbloqueadoDia = new Texto(motorGrafico2D.CargarFuente("fuentes\\fuente_20"), "", Color.Black);
            this.textoQuienDesbloqueadoDia.SetColorSombra(new Color(235, 225, 120));
            this.textoQuienDesbloqueadoDia.SetDistanciaSombra(2);

            this.visorNenesPudenJugarDia = new VisorNenesPuedenJugarDia(motorGrafico2D, infoJugadores);

            this.botonA = new Boton(motorGrafico2D);
            this.botonLStick = new Boton(motorGrafico2D);
            this.botonStart = new Boton(motorGrafico2D);
        }

        public void Reset()
        {
            this.estado = Estado.CARGANDO;

            this.infoJugador = this.infoJugadores.GetInfoJugadorPrimeroControladoPorUsr();

            // GetNumDiasDesbloqueados acts as the index of the last playable day: a value of 2
            // makes days 0 to 2 selectable and gives primerDiaBloqueado = 3, so padlocks cover
            // days 3 to 6.
            this.primerDiaBloqueado = this.infoJugador.GetNumDiasDesbloqueados() + 1;

            //cargamos mensajes mostrados en los dias del calendario, en el idioma actual
            this.textosDiasCalendario[0] = Idioma.Traducir("dia1");
            this.textosDiasCalendario[1] = Idioma.Traducir("dia2");
            this.textosDiasCalendario[2] = Idioma.Traducir("dia3");
            this.textosDiasCalendario[3] = Idioma.Traducir("dia4");
            this.textosDiasCalendario[4] = Idioma.Traducir("dia5");
            this.textosDiasCalendario[5] = Idioma.Traducir("dia6");
            this.textosDiasCalendario[6] = Idioma.Traducir("dia7");

            this.botonA.Reset(infoJugador, new Vector2(1050, 600), Buttons.A, Idioma.Traducir("SeleccionarDia"), Color.White, Color.Black, true);
            // The hints are chained leftwards, each placed 30 px left of the previous button's X
            // on row 600.
            this.botonLStick.Reset(infoJugador, new Vector2(this.botonA.GetPosicion().X - 30, 600), Buttons.LeftThumbstickLeft, Idioma.Traducir("CambiarDia"), Color.White, Color.Black, true);
            // The Start hint is tied to the player at index 0 rather than to infoJugador.
            this.botonStart.Reset(infoJugadores.GetInfoJugador(0), new Vector2(this.botonLStick.GetPosicion().X - 30, 600), Buttons.Start, Idioma.Traducir("Menu"), Color.White, Color.Black, false);

            this.fotogramaMarca.SetModulacionColor(infoJugador.GetModulacionColor());

            // The cursor starts on the last unlocked day.
            this.numDiaSeleccionado = infoJugador.GetNumDiasDesbloqueados();

            //actualizamos datos visuales de pantalla
            Color modulacionColorJugador = infoJugador.GetModulacionColor();
            this.textoNombreJugador.SetTexto(infoJugador.GetNombreUsuario() + ", " + Idioma.Traducir("DiaQuieresJugar"));
            // Centred on a 1280-wide screen: x = (1280 - width) / 2.
            this.textoNombreJugador.SetPosicion(new Vector2((1280 - this.textoNombreJugador.GetAncho()) / 2, 80));
            this.textoNombreJugador.SetColor(modulacionColorJugador);

            this.textoMejoresPuntuaciones.SetTexto(Idioma.Traducir("MejoresPuntuacionesDia"));
            this.textoMejoresPuntuaciones.SetPosicion(new Vector2(135, 150));

            this.textoQuienDesbloqueadoDia.SetTexto(Idioma.Traducir("QuienDesbloqueadoEsteDia"));
            this.textoQuienDesbloqueadoDia.SetPosicion(new Vector2(135, 350));
            
            // This has to run after infoJugador, primerDiaBloqueado and the day texts are set,
            // because it reads all three.
            ActualizarPantalla();
                        
            //Actualizamos las puntuaciones obtenidas en cada dia actualmente por cada jugador controlado por el usr
            for (int i = 0; i < NUM_DIAS; i++)
            {
                for (int j = 0; j < InfoJugadores.NUM_MAX_JUGADORES; j++)
                {
                    // Only user-controlled players contribute scores; the others are skipped.
                    if (infoJugadores.GetInfoJugador(j).GetControladoPorUsr())
                        this.puntuacionesDia[i].TryRegistrarPuntuaciones(infoJugadores.GetInfoJugador(j).GetMaximasPuntuacionesDia(i));
                }
            }
            
            // Selection starts only once every field has been rebuilt.
            this.estado = Estado.SELECCIONANDO_DIA;
        }

        public bool GetHaTerminadoSeleccionDia()
        {
            return (this.estado == Estado.FIN);
        }

        public int GetNumDiaSeleccionado()
        {
            return this.numDiaSeleccionado;
        }

        public bool TryRegistrarPuntuacionesObtenidasEnDia(int numDia,double puntuacion, string nombreAutor)
        {
            // Days outside 0 to NUM_DIAS - 1 are rejected with false and no score group is
            // touched.
            if (numDia >= 0 && numDia < NUM_DIAS)
                return this.puntuacionesDia[numDia].TryRegistrarPuntuacion(puntuacion, nombreAutor);

            return false;
        }

        public void Update(GameTime gameTime)
        {
            switch (this.estado)
            {
                case Estado.CARGANDO:
                    break;
                case Estado.SELECCIONANDO_DIA:
                    this.botonA.Update(gameTime);

                    // Confirming is only accepted for an unlocked day; a locked day plays the
                    // CANCELAR sound and stays on the screen.
                    if (this.botonA.GetHaSidoPulsadoPorJugador())
                    {
                        if (this.numDiaSeleccionado < this.primerDiaBloqueado)
                        {
                            GestorMusica.ReproducirSonido(GestorMusica.TipoSonido.ACEPTAR, 0.3f, 0f, 0f);

                            // In trial mode only day 0 is playable; any later unlocked day opens
                            // an unlock prompt instead. The focus argument 1 puts the initial
                            // focus on Cancelar.
                            if (Guide.IsTrialMode && this.numDiaSeleccionado > 0)
                            {
                                List<string> options = new List<string>();

                                options.Add(Idioma.Traducir("DesbloquearJuegoCompleto"));
                                options.Add(Idioma.Traducir("Cancelar"));

                                Guide.BeginShowMessageBox(this.infoJugador.GetPlayerIndex(), "Nene Minigames", Idioma.Traducir("AlertaSoloDisponibleDia1"), options, 1, MessageBoxIcon.Alert, new System.AsyncCallback(ObtenerResultadoAvisoJuegoModoDemo), null);
                                
                                // In every branch that stays on this screen, botonA is reset with
                                // the same arguments Reset used before the next press is read.
                                this.botonA.Reset(infoJugador, new Vector2(1050, 600), Buttons.A, Idioma.Traducir("SeleccionarDia"), Color.White, Color.Black, true);
                            }
                            else
                            {
                                // Checks whether any user-controlled player has not yet unlocked
                                // the chosen day; the loop stops at the first such player.
                                bool hayAlgunJugadorSinDesbloqueArDiaSiguiente = false;

                                for (int i = 0; i < InfoJugadores.NUM_MAX_JUGADORES && !hayAlgunJugadorSinDesbloqueArDiaSiguiente; i++)
                                {
                                    if (infoJugadores.GetInfoJugador(i).GetControladoPorUsr())
                                    {
                                        // A player with fewer unlocked days than the selected
                                        // index cannot play it, e.g. an unlocked count of 1
                                        // against day 3.
                                        if (infoJugadores.GetInfoJugador(i).GetNumDiasDesbloqueados() < this.numDiaSeleccionado)
                                            hayAlgunJugadorSinDesbloqueArDiaSiguiente = true;
                                    }
                                }

                                if (hayAlgunJugadorSinDesbloqueArDiaSiguiente)
                                {
                                    List<string> options = new List<string>();

                                    options.Add(Idioma.Traducir("Si"));
                                    options.Add(Idioma.Traducir("No"));

                                    // Asks whether to continue without those players; the focus
                                    // starts on No, and only a Si answer (index 0) in the callback
                                    // ends the screen.
                                    Guide.BeginShowMessageBox(this.infoJugador.GetPlayerIndex(), "Nene Minigames", Idioma.Traducir("AlgunosJugadoresNoDesbloqueadoDia"), options, 1, MessageBoxIcon.Alert, new System.AsyncCallback(ObtenerResultadoAvisoNoTodosJugadoresDesbloqueadoDia), null);

                                    this.botonA.Reset(infoJugador, new Vector2(1050, 600), Buttons.A, Idioma.Traducir("SeleccionarDia"), Color.White, Color.Black, true);
                                }
                                else this.estado = Estado.FIN;
                            }
                        }
                        else
                        {
                            GestorMusica.ReproducirSonido(GestorMusica.TipoSonido.CANCELAR, 0.3f, 0f, 0f);

                            this.botonA.Reset(infoJugador, new Vector2(1050, 600), Buttons.A, Idioma.Traducir("SeleccionarDia"), Color.White, Color.Black, true);
                        }

                    }

                    // Navigation is read from infoJugador's pad every frame, even on a frame where
                    // A was pressed.
                    GamePadState gamePadState = GamePad.GetState(infoJugador.GetPlayerIndex());
                    bool cambioDia = false;

                    // A held direction steps once and then repeats every 200 ms; releasing it
                    // resets the timestamp to Zero so the next press fires at once.
                    if ((gamePadState.IsButtonDown(Buttons.LeftThumbstickLeft) || gamePadState.IsButtonDown(Buttons.DPadLeft)) && (gameTime.TotalGameTime.Subtract(this.instanteUltimaPulsacionIzda).TotalMilliseconds > 200))
                    {
                        GestorMusica.ReproducirSonido(GestorMusica.TipoSonido.VASO, 0.3f, 0.7f, 0f);
                        // Adding Length - 1 before the modulo wraps left without a negative value:
                        // from day 0, (0 + 7 - 1) % 7 = 6.
                        this.numDiaSeleccionado = (this.numDiaSeleccionado + this.posicionesMarcaCalendario.Length - 1) % this.posicionesMarcaCalendario.Length;
                        cambioDia = true;
                        this.instanteUltimaPulsacionIzda = gameTime.TotalGameTime;
                    }
                    else if (gamePadState.IsButtonUp(Buttons.LeftThumbstickLeft) && gamePadState.IsButtonUp(Buttons.DPadLeft)) this.instanteUltimaPulsacionIzda = TimeSpan.Zero;

                    if ((gamePadState.IsButtonDown(Buttons.LeftThumbstickRight) || gamePadState.IsButtonDown(Buttons.DPadRight)) && (gameTime.TotalGameTime.Subtract(this.instanteUltimaPulsacionDcha).TotalMilliseconds > 200))
                    {
                        GestorMusica.ReproducirSonido(GestorMusica.TipoSonido.VASO, 0.3f, 0.7f, 0f);
                        // Wraps right: from day 6, (6 + 1) % 7 = 0. Locked days can be browsed but
                        // not confirmed.
                        this.numDiaSeleccionado = (this.numDiaSeleccionado + 1) % this.posicionesMarcaCalendario.Length;
                        cambioDia = true;
                        this.instanteUltimaPulsacionDcha = gameTime.TotalGameTime;
                    }
                    else if(gamePadState.IsButtonUp(Buttons.LeftThumbstickRight) && gamePadState.IsButtonUp(Buttons.DPadRight)) this.instanteUltimaPulsacionDcha = TimeSpan.Zero;
                    
                    //actualizamos datos visuales de la pantalla
                    if (cambioDia) ActualizarPantalla();
                    break;
                case Estado.MOSTRAR_ALERTA_MARKET_PLACE:
                    // Waits for the message box to close, because the Guide can show only one
                    // thing at a time.
                    if (!Guide.IsVisible)
                    {
                        // Finds the signed-in gamer whose Gamertag equals the player's name; if
                        // none matches, the state stays here and the search repeats on the next
                        // frame.
                        int sessionIdUsrActual = -1;
                        for (int i = 0; i < SignedInGamer.SignedInGamers.Count && sessionIdUsrActual == -1; i++)
                        {
                            if (this.infoJugador.GetNombreUsuario() == SignedInGamer.SignedInGamers[i].Gamertag)
                                sessionIdUsrActual = i;
                        }

                        if (sessionIdUsrActual != -1)
                        {
                            // A Live-connected gamer is sent straight to the marketplace;
                            // otherwise a notice asks them to sign in.
                            if (SignedInGamer.SignedInGamers[sessionIdUsrActual].IsSignedInToLive) Guide.ShowMarketplace(this.infoJugador.GetPlayerIndex());
                            else
                            {
                                List<string> options = new List<string>();

                                options.Add(Idioma.Traducir("Aceptar"));

                                Guide.BeginShowMessageBox(this.infoJugador.GetPlayerIndex(), "Nene Minigames", infoJugador.GetNombreUsuario() + ", " + Idioma.Traducir("DebesIniciarSesionXboxLive"), options, 0, MessageBoxIcon.Alert, new System.AsyncCallback(ObtenerResultadoAvisoUsuarioNoConectadoXboxLive), null);
                            }

                            // Either way, the next state waits until the Guide closes before
                            // returning to selection.
                            this.estado = Estado.ESPERAR_ALERTA_MARKET_PLACE;
                        }
                    }
                    break;
                case Estado.ESPERAR_ALERTA_MARKET_PLACE:
                    // Covers both the marketplace and the sign-in notice closing; the day
                    // selection then resumes with its current values.
                    if (!Guide.IsVisible) this.estado = PantallaSeleccionDia.Estado.SELECCIONANDO_DIA;
                    break;
                case Estado.FIN:
                    break;
            }
        }

        public override void Draw(SpriteBatch spriteBatch, GameTime gameTime, Rectangle regionEnPantalla)
        {
            this.fotogramaFondo.Draw(spriteBatch, gameTime, regionEnPantalla);

            // Padlocks are drawn only for locked days; if primerDiaBloqueado is 7 or more, none
            // are drawn.
            for (int i = this.primerDiaBloqueado; i < this.fotogramasCandados.Length; i++) this.fotogramasCandados[i].Draw(spriteBatch, gameTime, regionEnPantalla);
            this.fotogramaMarca.Draw(spriteBatch, gameTime, regionEnPantalla);

            this.textoDiaSeleccionado.Draw(spriteBatch, gameTime, regionEnPantalla);

            this.textoNombreJugador.Draw(spriteBatch, gameTime, regionEnPantalla);

            this.textoMejoresPuntuaciones.Draw(spriteBatch, gameTime, regionEnPantalla);
            this.textoQuienDesbloqueadoDia.Draw(spriteBatch, gameTime, regionEnPantalla);

            this.visorNenesPudenJugarDia.Draw(spriteBatch, gameTime, regionEnPantalla);
            this.rankingPuntuaciones.Draw(spriteBatch, gameTime, regionEnPantalla);
            
            this.botonA.Draw(spriteBatch, gameTime, regionEnPantalla);
            this.botonStart.Draw(spriteBatch, gameTime, regionEnPantalla);
            this.botonLStick.Draw(spriteBatch, gameTime, regionEnPantalla);
        }

        /// <summary>
        /// Rebuilds everything that depends on numDiaSeleccionado: marker position, that day's
        /// ranking, the player viewer and the centred day name.
        /// </summary>
        private void ActualizarPantalla()
        {
            this.fotogramaMarca.SetPosicion(this.posicionesMarcaCalendario[numDiaSeleccionado]);

            this.rankingPuntuaciones.Reset(this.puntuacionesDia[this.numDiaSeleccionado],new Vector2(350,185));
            this.visorNenesPudenJugarDia.Reset(this.numDiaSeleccionado, new Vector2(180, 385));

            this.textoDiaSeleccionado.SetTexto(this.textosDiasCalendario[this.numDiaSeleccionado]);
            // Centred like the player name: x = (1280 - width) / 2 at y = 495.
            this.textoDiaSeleccionado.SetPosicion(new Vector2((1280 - this.textoDiaSeleccionado.GetAncho()) / 2, 495));

            //Si el dia seleccionado ha sido desbloqueado
            if (this.numDiaSeleccionado < this.primerDiaBloqueado)
            {
                this.textoDiaSeleccionado.SetColor(this.infoJugador.GetModulacionColor());
                this.textoDiaSeleccionado.SetColorSombra(Color.Black);
            }
            else
            {
                // Locked days use the player's dimmed colour and text-shadow colour, so an
                // unavailable choice stands out.
                this.textoDiaSeleccionado.SetColor(this.infoJugador.GetModulacionColorAtenuada());
                this.textoDiaSeleccionado.SetColorSombra(this.infoJugador.GetModulacionColorSombrasTexto());
            }

        }

        /// <summary>
        /// Completes the prompt about players who have not unlocked the day. If EndShowMessageBox
        /// throws, or returns no value so that .Value throws, the empty catch leaves querido false
        /// and the answer counts as No.
        /// </summary>
        private void ObtenerResultadoAvisoNoTodosJugadoresDesbloqueadoDia(System.IAsyncResult result)
        {
            bool querido = false;
            try
            {
                int? retorno = Guide.EndShowMessageBox(result);

                if (retorno.Value == 0) querido = true;

            }
            catch
            {
            }

            if (querido)
            {
                //Eliminamos a los usuarios que no han desbloqueado el dia seleccionado 
                for (int i = 0; i < InfoJugadores.NUM_MAX_JUGADORES; i++)
                {
                    // This local shadows the infoJugador field inside the loop; the field is used
                    // again in the else branch.
                    InfoJugador infoJugador = infoJugadores.GetInfoJugador(i);
                    if (infoJugador.GetControladoPorUsr())
                    {
                        // Same test as in Update: fewer unlocked days than the chosen index.
                        if (infoJugador.GetNumDiasDesbloqueados() < this.numDiaSeleccionado)
                        {
                            // Removed players are marked eliminated and taken out of user control,
                            // so later checks over user-controlled players skip them.
                            infoJugador.SetEliminado(true);
                            infoJugador.SetControladoPorUsr(false);

                            // Adds the negative of the current lives to bring them to zero, e.g. 3
                            // lives gives IncrementarNumVidas(-3).
                            infoJugador.IncrementarNumVidas(- infoJugador.GetNumVidas());
                        }
                    }
                }

                // The remaining players can all play the day, so the selection ends.
                this.estado = Estado.FIN;
            }
            else
            {
                this.botonA.Reset(infoJugador, new Vector2(1050, 600), Buttons.A, Idioma.Traducir("SeleccionarDia"), Color.White, Color.Black, true);
            }

        }
        /// <summary>
        /// Completes the trial-mode prompt; index 0 is DesbloquearJuegoCompleto, and any other
        /// answer or an exception keeps the player on the calendar.
        /// </summary>
        private void ObtenerResultadoAvisoJuegoModoDemo(System.IAsyncResult result)
        {
            bool querido = false;
            try
            {
                int? retorno = Guide.EndShowMessageBox(result);

                if (retorno.Value == 0) querido = true;

            }
            catch
            {
            }

            if (querido)
            {
                // The marketplace is opened later from Update, once the Guide is no longer
                // visible.
                this.estado = Estado.MOSTRAR_ALERTA_MARKET_PLACE;
            }
            else
            {
                this.botonA.Reset(infoJugador, new Vector2(1050, 600), Buttons.A, Idioma.Traducir("SeleccionarDia"), Color.White, Color.Black, true);
            }

        }

        /// <summary>
        /// The sign-in notice needs no result; ESPERAR_ALERTA_MARKET_PLACE returns to selection
        /// once the Guide closes.
        /// </summary>
        private void ObtenerResultadoAvisoUsuarioNoConectadoXboxLive(System.IAsyncResult result)
        {
        }
        /// <summary>
        /// No range check here; the value must be 0 to NUM_DIAS - 1 before ActualizarPantalla runs,
        /// and Reset overwrites it with the last unlocked day.
        /// </summary>
        public void SetNumDiaSeleccionado(int numDiaSeleccionado)
        {
            this.numDiaSeleccionado = numDiaSeleccionado;
        }
    }
}
