using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using RenteRa.objetosDibujables;

namespace Nene_Minigames.Ranking
{
    /// <summary>
    /// Pages through the best scores of the ten minigames, showing six difficulty levels at once.
    /// The player whose index is passed to Reset drives the screen, and it ends when that player
    /// presses B.
    /// </summary>
    public class PantallaRanking
    {
        //Estado de la pantalla
        private enum Estado
        { CARGANDO, MOSTRANDO_PUNTUACIONES, FIN }
        /// <summary>
        /// Stays in CARGANDO, where Update does nothing, until Reset moves it to
        /// MOSTRANDO_PUNTUACIONES.
        /// </summary>
        private Estado estado = Estado.CARGANDO;

        //Info minijuegos
        private Configuracion.InfoMinijuegos infoMinijuegos = null;
        //Motor gráfico
        private RenteRa.MotorGrafico2D motorGrafico2D = null;
        //Info jugador que controla esta pantalla
        private Configuracion.InfoJugador infoJugador = null;

        //Textos
        private Texto textoTitulo = null;
        //Fotograma del rotulo del minijuego a mostrar
        private Fotograma fotogramaRotuloMinijuego = null;
        //Rankings
        private Minijuegos.RankingPuntuaciones[] rankingPuntuaciones = null;
        //Rankings niveles
        private Texto[] textosTitulosNivel = null;

        //Vamos almacenando el índice del elemento selecionado
        private int numMinijuegoSeleccionado = 0;
        //Indica el número máximo de minijuego a desbloqueado, en función del número mayor de minijuegos desbloqueados de todos los jugadores que han iniciado sesión ahora
        private int numMaxMinijuegoDesbloqueado = 0;

        //Controlamos los tiempos para controlar pulsaciones para selección de minijuego
        private TimeSpan instanteUltimaPulsacionIzda = TimeSpan.Zero;
        /// <summary>
        /// Each direction has its own timestamp, so holding one direction does not slow down
        /// presses of the other.
        /// </summary>
        private TimeSpan instanteUltimaPulsacionDcha = TimeSpan.Zero;
        //El de pasar minijuego
        private Minijuegos.Boton botonLStick = null;
        //El de salir
        private Minijuegos.Boton botonB = null;

        //Constructor de clase
        public PantallaRanking(Configuracion.InfoMinijuegos infoMinijuegos, GraphicsDeviceManager graphics, Microsoft.Xna.Framework.Content.ContentManager content)
        {
            //Guardamos la info minijuegos
            this.infoMinijuegos = infoMinijuegos;
            //Creamos el motor gráfico
            motorGrafico2D = new RenteRa.MotorGrafico2D(graphics, content);
            // Every position on this screen is laid out for a 1280x720 virtual resolution.
            motorGrafico2D.SetResolucion(1280, 720);
            //Añadimos el fondo
            Minijuegos.Fondo fondo = new Minijuegos.Fondo(motorGrafico2D);
            motorGrafico2D.AddObjetoDibujable(fondo);
            //Añadimos el texto del título
            textoTitulo = new Texto(motorGrafico2D.CargarFuente("fuentes\\fuente_30"), "", Color.White);
            motorGrafico2D.AddObjetoDibujable(textoTitulo);
            //Añadimos el fotograma del rotulo del minijuego
            fotogramaRotuloMinijuego = new Fotograma(motorGrafico2D.CargarTextura("texturas\\seleccionMinijuego\\rotulos_minijuegos"), Rectangle.Empty);
            fotogramaRotuloMinijuego.SetEscala(0.75f);
            fotogramaRotuloMinijuego.SetPosicion(new Vector2(150, 210));
            motorGrafico2D.AddObjetoDibujable(fotogramaRotuloMinijuego);
            //Añadimos las puntuaciones
            RenteRa.recursos.MiFuente fuenteTitulosNivel = motorGrafico2D.CargarFuente("fuentes\\fuente_20");
            // One ranking and one heading per difficulty level, six of each. ActualizarRankings
            // passes the loop index to GetMaximasPuntuacionesMinijuego as the level, so this
            // length must not exceed the number of levels kept there.
            rankingPuntuaciones = new Minijuegos.RankingPuntuaciones[6];
            textosTitulosNivel = new Texto[6];
            for(int i = 0 ; i < rankingPuntuaciones.Length; i++)
            {
                //Creamos el objeto y lo añadimos al motor gráfico
                rankingPuntuaciones[i] = new Minijuegos.RankingPuntuaciones(motorGrafico2D, 5);
                rankingPuntuaciones[i].SetColores(new Color(200, 200, 200), Color.Black);
                motorGrafico2D.AddObjetoDibujable(rankingPuntuaciones[i]);
                //Añadimos el título del ranking
                textosTitulosNivel[i] = new Texto(fuenteTitulosNivel, "", Color.White);
                motorGrafico2D.AddObjetoDibujable(textosTitulosNivel[i]);
            }
            //Añadimos los botones
            botonB = new Minijuegos.Boton(motorGrafico2D);
            motorGrafico2D.AddObjetoDibujable(botonB);
            botonLStick = new Minijuegos.Boton(motorGrafico2D);
            motorGrafico2D.AddObjetoDibujable(botonLStick);
        }

        //Reseteador de estado
        public void Reset(Configuracion.InfoJugadores infoJugadores, int numJugadorControlaEstaPantalla)
        {
            //Preparamos la info jugador de esta pantalla
            infoJugador = infoJugadores.GetInfoJugador(numJugadorControlaEstaPantalla);
            //Calculamos el número mayor de minijuegos desbloqueados
            numMaxMinijuegoDesbloqueado = 0;
            // The highest unlock count among all player slots is taken, so one player's progress
            // uncovers minigames for everyone on this screen.
            for(int i = 0; i < Configuracion.InfoJugadores.NUM_MAX_JUGADORES; i++)
                if(infoJugadores.GetInfoJugador(i).GetNumMinijuegosDesbloqueados() > numMaxMinijuegoDesbloqueado)
                    numMaxMinijuegoDesbloqueado = infoJugadores.GetInfoJugador(i).GetNumMinijuegosDesbloqueados();
            //Preparamos el fondo temático de la pantalla
            Minijuegos.Fondo.Reset(Minijuegos.Fondo.TipoFondo.MOSTRAR_RANKING);
            //Mostramos la info del primer minijuego
            numMinijuegoSeleccionado = 0;
            // Needs numMaxMinijuegoDesbloqueado, so it must run after the loop above.
            ActualizarRankings();
            //preparamos los botones
            botonB.Reset(infoJugador, new Vector2(1050, 600), Buttons.B, Idiomas.Idioma.Traducir("Volver"), Color.White, Color.Black, false);
            // The stick hint is placed relative to button B, 30 pixels to its left, so B must be
            // reset first.
            botonLStick.Reset(infoJugador, new Vector2(botonB.GetPosicion().X - 30, 600), Buttons.LeftThumbstickLeft, Idiomas.Idioma.Traducir("EligeMinijuego"), Color.White, Color.Black, false);
            //Preparamos el estado
            estado = Estado.MOSTRANDO_PUNTUACIONES;
        }

        public Configuracion.InfoJugador GetInfoJugador()
        {
            return infoJugador;
        }

        //Esta función indica que la pantalla ha terminado su ciclo
        public bool GetHaTerminado()
        {
            return (estado == Estado.FIN);
        }

        //UPDATE - Actualización de la pantalla por cada frame
        public void Update(GameTime gameTime)
        {
            // Only MOSTRANDO_PUNTUACIONES reacts to input; the other states wait for Reset.
            switch(estado)
            {
                #region Estado Cargando
                case Estado.CARGANDO:
                    break;
                #endregion
                
                #region Estado Mostrando Puntuaciones
                case Estado.MOSTRANDO_PUNTUACIONES:
                    //Actualizamos los botones
                    botonB.Update(gameTime);
                    //Comprobamos si el jugador ha seleccionado este botón
                    if(botonB.GetHaSidoPulsadoPorJugador())
                    {
                        //Ponemos el sondio
                        Configuracion.GestorMusica.ReproducirSonido(Configuracion.GestorMusica.TipoSonido.CANCELAR, 0.3f, 0f, 0f);
                        //Ponemos el estado fin
                        estado = Estado.FIN;
                    }


                    //Capturamos el estado de los gamepad
                    GamePadState estadoGamepad = GamePad.GetState(infoJugador.GetPlayerIndex());

                    //Comprobamos la pulsación izquierda del botón LStick
                    if((estadoGamepad.IsButtonDown(Buttons.LeftThumbstickLeft) || estadoGamepad.IsButtonDown(Buttons.DPadLeft)) && (gameTime.TotalGameTime.Subtract(instanteUltimaPulsacionIzda).TotalMilliseconds > 200))
                    {
                        //Hacemos sonido de vaso
                        Configuracion.GestorMusica.ReproducirSonido(Configuracion.GestorMusica.TipoSonido.VASO, 0.3f, 0.7f, 0f);
                        //Seleccionamos el anterior minijuego
                        numMinijuegoSeleccionado--;
                        // Moving left from the first minigame wraps round to the last one, index
                        // 9.
                        if(numMinijuegoSeleccionado < 0)
                            numMinijuegoSeleccionado = 9;
                        //Actualizamos los rankings
                        ActualizarRankings();
                        //Actualizamos el instante de ultima pulsación a la izquierda
                        instanteUltimaPulsacionIzda = gameTime.TotalGameTime;
                    }
                    // Releasing both the stick and the D-pad re-arms the left direction right
                    // away.
                    if(estadoGamepad.IsButtonUp(Buttons.LeftThumbstickLeft) && estadoGamepad.IsButtonUp(Buttons.DPadLeft))
                        instanteUltimaPulsacionIzda = TimeSpan.Zero;


                    //Comprobamos la pulsación derecha del botón LStick
                    if((estadoGamepad.IsButtonDown(Buttons.LeftThumbstickRight) || estadoGamepad.IsButtonDown(Buttons.DPadRight)) && (gameTime.TotalGameTime.Subtract(instanteUltimaPulsacionDcha).TotalMilliseconds > 200))
                    {
                        //Hacemos sonido de vaso
                        Configuracion.GestorMusica.ReproducirSonido(Configuracion.GestorMusica.TipoSonido.VASO, 0.3f, 0.7f, 0f);
                        //Seleccionamos el siguiente minijuego
                        numMinijuegoSeleccionado = (numMinijuegoSeleccionado + 1) % Configuracion.InfoMinijuegos.NUM_MAX_MINIJUEGOS;
                        //Actualizamos los rankings
                        ActualizarRankings();
                        //Actualizamos el instante de ultima pulsación a la derecha
                        instanteUltimaPulsacionDcha = gameTime.TotalGameTime;
                    }
                    // Releasing both the stick and the D-pad re-arms the right direction right
                    // away.
                    if(estadoGamepad.IsButtonUp(Buttons.LeftThumbstickRight) && estadoGamepad.IsButtonUp(Buttons.DPadRight))
                        instanteUltimaPulsacionDcha = TimeSpan.Zero;
                    break;
                #endregion
                
                #region Estado Fin
                case Estado.FIN:
                break; 
                #endregion
                
                default:
                    break;
            }
        }

        //DRAW - Dibujado de la pantalla por cada frame
        public void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
            if(motorGrafico2D != null)
                motorGrafico2D.Draw(spriteBatch, gameTime);
        }

        #region Auxiliares

        //Esta función actualiza las puntuaciones a mostrar
        private void ActualizarRankings()
        {
            //Mostramos el text de la selección
            textoTitulo.SetTexto(Idiomas.Idioma.Traducir("MejoresPuntuaciones") + " (" + (numMinijuegoSeleccionado+1) + "/10)");
            // The title is centred within a 1200-pixel width rather than the full 1280.
            textoTitulo.SetPosicion(new Vector2((1200 - textoTitulo.GetAncho()) / 2, 100));
            //Seleccionamos el rotulo y ajustamos su posición
            int indexRotuloMinijuego = numMinijuegoSeleccionado;
            // A minigame beyond the highest unlocked number uses image cell 10 instead of its own
            // label. The score tables are still shown for it.
            if(numMinijuegoSeleccionado > numMaxMinijuegoDesbloqueado)
                indexRotuloMinijuego = 10;
            // The label sheet is a grid of 310x450 cells, six per row. For example, index 7 is the
            // cell at (310, 450) and index 10 is the cell at (1240, 450).
            fotogramaRotuloMinijuego.SetRectanguloOrigenImagen(new Rectangle(310 * (indexRotuloMinijuego % 6), 450 * (indexRotuloMinijuego / 6), 310, 450));
            //Seleccionamos los rankings que debemos mostrar
            for(int i = 0; i < rankingPuntuaciones.Length; i++)
            {
                //Mostramos el título del ranking
                textosTitulosNivel[i].SetTexto(Idiomas.Idioma.Traducir("Nivel") + " " + (i + 1));
                // The six levels are arranged in a 3x2 grid. Columns are 260 pixels apart from x =
                // 480 and rows 200 pixels apart, with the heading 35 pixels above its table. For
                // example, level 5 (i = 4) sits at x = 740 and y = 370/405.
                textosTitulosNivel[i].SetPosicion(new Vector2(480 + 260 * (i % 3), 170 + 200 * (i / 3)));
                //Actualizamos el ranking
                rankingPuntuaciones[i].Reset(infoMinijuegos.GetMaximasPuntuacionesMinijuego(Configuracion.InfoMinijuegos.IntoToTipoMinijuego(numMinijuegoSeleccionado), i), new Vector2(480 + 260 * (i % 3), 205 + 200 * (i / 3)));
            }
        }

        #endregion
    }
}
