using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace Nene_Minigames.Resultados
{
    /// <summary>
    /// Shows each human player's result after a minigame and, once all of them have confirmed,
    /// records the new scores in the personal and global tables. Call Reset before each showing;
    /// Update does nothing more once GetHaTerminadoMostrarResultados returns true.
    /// </summary>
    public class PantallaMostrarResultados
    {
        //Motor gráfico
        private RenteRa.MotorGrafico2D motorGrafico2D = null;
        //Info jugadores
        private Configuracion.InfoJugadores infoJugadores = null;
        //Info minijuegos
        private Configuracion.InfoMinijuegos infoMinijuegos = null;
        //Controles de resultados para los personajes
        private ControlResultadoPersonajeMinijuego[] controlResultadosPersonajes = null;
        //Indica si se ha terminado mostrar los resultados
        private bool haTerminadoMostrarResultados = false;
 
        //Constructor de clase
        public PantallaMostrarResultados(Configuracion.InfoJugadores infoJugadores, Configuracion.InfoMinijuegos infoMinijuegos, GraphicsDeviceManager graphics, ContentManager content)
        {
            //Inicializamos la info
            this.infoJugadores = infoJugadores;
            this.infoMinijuegos = infoMinijuegos;
            //Creamos el motor gráfico
            motorGrafico2D = new RenteRa.MotorGrafico2D(graphics, content);
            // Every position on this screen is laid out for a 1280x720 virtual resolution.
            motorGrafico2D.SetResolucion(1280, 720);
            //Añadimos el fondo
            Minijuegos.Fondo fondo = new Minijuegos.Fondo(motorGrafico2D);
            // The background is added first so the result controls added after it are drawn on
            // top.
            motorGrafico2D.AddObjetoDibujable(fondo);
            //Añadimos los controles de resultados de los personajes
            controlResultadosPersonajes = new ControlResultadoPersonajeMinijuego[Configuracion.InfoJugadores.NUM_MAX_JUGADORES];
            // One control per player slot, four in all. The loops in Reset and Update index the
            // players with this same length, so it must match the number of players in
            // InfoJugadores.
            for(int i = 0; i < controlResultadosPersonajes.Length; i++)
            {
                //Creamos el control
                controlResultadosPersonajes[i] = new ControlResultadoPersonajeMinijuego(motorGrafico2D);
                //Lo añadimos al motor gráfico
                motorGrafico2D.AddObjetoDibujable(controlResultadosPersonajes[i]);
            }
        }

        //Reseteador de estado
        public void Reset()
        {
            //Paramos la música del sistema
            Microsoft.Xna.Framework.Media.MediaPlayer.Stop();
            //Ajustamos los resultados de los personajes
            bool hayGanador = false;
            // The controls are stacked in 144-pixel rows starting at y = 72, so slot 3 sits at y =
            // 504. Only human players who cleared the minigame count as winners; computer players
            // never decide which tune plays.
            for(int i = 0; i < controlResultadosPersonajes.Length; i++)
            {
                //Ajustamos la posición y el estado del control de los resultados del personaje
                controlResultadosPersonajes[i].Reset(infoJugadores.GetInfoJugador(i), new Vector2(128, 72 + 144 * i));
                //Comprobamos si el personaje es controlado por el usuario...
                if(infoJugadores.GetInfoJugador(i).GetControladoPorUsr())
                    //...y además ha superado el minijuego
                    if(infoJugadores.GetInfoJugador(i).GetInfoUltimoMinijuegoJugado().GetMinijuegoSuperado())
                        //Entonces se indica que ha habido al menos un ganador
                        hayGanador = true;
            }
            //Al temrinar comprobamos si se ha reproducir la melodía final buena o mala
            if(hayGanador)
            {
                //Reproducimos melodía final buena
                Configuracion.GestorMusica.ReproducirSonido(Configuracion.GestorMusica.TipoSonido.FINAL_BUENO, 0.6f, 0.5f, 0f);
            }
            else
            {
                //Reproducimos melodía final mala
                Configuracion.GestorMusica.ReproducirSonido(Configuracion.GestorMusica.TipoSonido.FINAL_MALO, 0.6f, 0.5f, 0f);
            }
            //Indicamos que no ha terminado de mostrar los resultados
            haTerminadoMostrarResultados = false;
        }


        //Esta función indica que se ha terminado mostrar los resultados de los minijuegos
        public bool GetHaTerminadoMostrarResultados()
        {
            // Becomes true only after the scores have been recorded, so callers can leave this
            // screen as soon as it returns true.
            return haTerminadoMostrarResultados;
        }

        //UPDATE - Actualización de la pantalla por cada frame
        public void Update(GameTime gameTime)
        {
            //Solo actualizamos si no se ha terminado mostrar los resultados
            if(!haTerminadoMostrarResultados)
            {
                //Solo acabaremos esta actualización en false si el usuario ha aceptado mostrar los resultados de todos los usuarios controlados por él
                bool todosUsuariosHanAceptadoResultados = true;
                //Actualizamos los personajes
                for(int i = 0; i < controlResultadosPersonajes.Length; i++)
                {
                    //Comprobamos si el personaje está controlado por el usuario de turno
                    if(infoJugadores.GetInfoJugador(i).GetControladoPorUsr())
                    {
                        //Actualizamos el control
                        controlResultadosPersonajes[i].Update(gameTime);
                        //Comprobamos si en el control se han aceptado los resultados
                        if(!controlResultadosPersonajes[i].GetHaAceptadoResultadoUsuario())
                            //Si no, marcamos que aún no se han aceptado todos los resultados
                            todosUsuariosHanAceptadoResultados = false;
                    }
                }
                //Comprobamos si el usuario ha aceptado los resultados de todos los usuarios controlados por él
                if(todosUsuariosHanAceptadoResultados)
                {
                    //Actualizamos las puntuaciones de usuario (Todas las puntuaciones: Globales y las de cada minijuego)
                    for(int i = 0; i < Configuracion.InfoJugadores.NUM_MAX_JUGADORES; i++)
                    {
                        //Guardamos un acceso a la información del usuario
                        Configuracion.InfoJugador infoJugador = infoJugadores.GetInfoJugador(i);
                        //Comprobamos si el usuario es controlado por el usuario de turno
                        if(infoJugador.GetControladoPorUsr())
                        {
                            //Obtenemos el ranking de este usuario correspondiente a la puntación de este minijuego
                            Configuracion.InfoMinijuegos.TipoMinijuego minijuegoJugado = infoMinijuegos.GetUltimoMinijuegoJugado();
                            // The personal table is chosen by the last minigame played and its
                            // current difficulty level. If that level changes between the game and
                            // this screen, the score goes into the wrong table.
                            Configuracion.GrupoPuntuaciones rankingMinijuegoUsuario = infoJugador.GetMaximasPuntuacionesMinijuego(minijuegoJugado, (int)(Configuracion.InfoMinijuegos.GetNivelDificultad(minijuegoJugado)));
                            //Registramos en el ranking del usuario la puntuación recién obtenida, si la cumple
                            if(rankingMinijuegoUsuario.TryRegistrarPuntuacion(infoJugador.GetInfoUltimoMinijuegoJugado().GetIncrementoPuntuacion(), infoJugador.GetNombreUsuario()))
                            {
                                //al registrar la nueva puntuación guardamos la información de este jugador
                                infoJugador.TryGuardarInfoJugadorEnFichero();
                                //Guardamos la nueva puntuación en las maxs puntuaciones globales
                                infoMinijuegos.GetMaximasPuntuacionesMinijuego(minijuegoJugado, (int)(Configuracion.InfoMinijuegos.GetNivelDificultad(minijuegoJugado))).TryRegistrarPuntuacion(infoJugador.GetInfoUltimoMinijuegoJugado().GetIncrementoPuntuacion(), infoJugador.GetNombreUsuario());
                            }
                        }
                    }
                    //Indicamos que se ha terminado de mostrar los resultados
                    haTerminadoMostrarResultados = true;
                }
            }
        }


        //DRAW - Dibujado de la pantalla por cada frame
        public void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
            //Dibujamos el motor gráfico
            if(motorGrafico2D != null)
                motorGrafico2D.Draw(spriteBatch, gameTime);
        }
    }
}
