using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using RenteRa;
using RenteRa.objetosDibujables;
using Nene_Minigames.Configuracion;
using Nene_Minigames.Idiomas;

namespace Nene_Minigames.Minijuegos.Topos
{
    /// <summary>
    /// Clase que representa el Mini-juego "Topos".
    /// </summary>
    public class Minijuego_Topos : Minijuego
    {
        #region ENUMERACIONES

        /// <summary>
        /// Identificadores de los diferentes estados en que puede encontrarse el Mini-juego "Topos".
        /// </summary>
        public enum Estado
        {
            /// <summary>
            /// The order is the flow of one round: play, show the time-up notice, then write the
            /// results.
            /// </summary>
            JUGANDO = 0,
            MOSTRAR_AVISO_FIN_TIEMPO = 1,
            FIN = 2
        }

        #endregion

        #region PROPIEDADES DE LA CLASE

        /// <summary>
        /// Número máximo de Nenes que aparecen en el mini-juego simultáneamente.
        /// </summary>
        private int numMaxNenesAsomados = 3;

        /// <summary>
        /// Número máximo de Nenes que aparecen en el mini-juego simultáneamente con el color seleccionado (por cada color seleccionado).
        /// </summary>
        private int numMaxNenesAsomadosColorJugador = 0;

        /// <summary>
        /// Número de Nenes mínimo que tiene que golpear un jugador para superar el juego (en modo 1 vs 1).
        /// </summary>
        private int numMinNenesGolpearSuperarJuego = 5;

        /// <summary>
        /// Emplearemos la generación de números aleatorios estándar de C#.
        /// </summary>
        Random random = new Random();

        /// <summary>
        /// El mini-juego está "Jugando", "Mostrando aviso de que se ha acabado el tiempo" o "Finalizado".
        /// </summary>
        private Estado estado = Estado.JUGANDO;

        /// <summary>
        /// Atributo que indica si el mini-juego ha terminado su ejecución.
        /// </summary>
        private bool haFinalizadoMinijuego = false;

        /// <summary>
        /// Array con los marcadores de puntuación asociados a cada jugador.
        /// </summary>
        private int[] marcadoresPuntuacion = null;

        /// <summary>
        /// Array con las mazas que utilizarán cada uno de los jugadores.
        /// </summary>
        private Maza[] mazas = null;

        /// <summary>
        /// Colección de 9 agujeritos dispuestos en forma de matriz de 3x3.
        /// </summary>
        private Agujero[] agujeros = null;

        /// <summary>
        /// Se trata del control cronómetro que se encargará de mostrar el tiempo jugado.
        /// </summary>
        private Cronometro cronometro = null;

        /// <summary>
        /// Texto con la puntuación de un jugador.
        /// </summary>
        private Texto[] textoMarcadores = null;
        /// <summary>
        /// Fotogramas con las mazas de los jugadores (en su color de modulación).
        /// </summary>
        private Fotograma[] fotogramasMazaMarcadores = null;

        /// <summary>
        /// Objeto de texto que muestra el string "Tiempo agotado" cuando se ha producido el final del tiempo.
        /// </summary>
        private Texto textoTiempoAgotado = null;
        /// <summary>
        /// Instante en que comenzamos a mostrar el aviso de fin de tiempo.
        /// </summary>
        private TimeSpan instanteInicioMostrarFinTiempo = TimeSpan.Zero;

        /// <summary>
        /// Array de lluvias de estrellas para asociarlas a cada jugador y que cuando se golpée a un nene de color suyo, les salga una lluvia
        /// de estrellas con su color.
        /// </summary>
        private LluviaEstrellas[] lluviaEstrellas = null;

        #endregion

        #region METODOS DE LA CLASE

        /// <summary>
        /// Constructor de la clase a la que llamaremos cuando comenzamos un mini-juego.
        /// </summary>
        public Minijuego_Topos(Configuracion.InfoJugadores infoJugadores, GraphicsDeviceManager graphics, ContentManager content): base(infoJugadores, graphics, content)
        {
            // Every per-player array is sized to the maximum player count, not to how many people
            // are playing. Machine slots still get a mallet, a score and a marker, so the index of
            // each array is always the player index.
            marcadoresPuntuacion = new int[InfoJugadores.NUM_MAX_JUGADORES];
            
            // The nine holes form a 3x3 grid, 330 px apart across and 170 px apart down. Update
            // picks holes with random.Next(0, 9), so that range has to match this array's length.
            agujeros = new Agujero[9];
            agujeros[0] = new Agujero(motorGrafico2D, new Vector2(200, 200));
            agujeros[1] = new Agujero(motorGrafico2D, new Vector2(530, 200));
            agujeros[2] = new Agujero(motorGrafico2D, new Vector2(860, 200));
            agujeros[3] = new Agujero(motorGrafico2D, new Vector2(200, 370));
            agujeros[4] = new Agujero(motorGrafico2D, new Vector2(530, 370));
            agujeros[5] = new Agujero(motorGrafico2D, new Vector2(860, 370));
            agujeros[6] = new Agujero(motorGrafico2D, new Vector2(200, 540));
            agujeros[7] = new Agujero(motorGrafico2D, new Vector2(530, 540));
            agujeros[8] = new Agujero(motorGrafico2D, new Vector2(860, 540));
            
            mazas = new Maza[InfoJugadores.NUM_MAX_JUGADORES];
            textoMarcadores = new RenteRa.objetosDibujables.Texto[InfoJugadores.NUM_MAX_JUGADORES];
            fotogramasMazaMarcadores = new Fotograma[InfoJugadores.NUM_MAX_JUGADORES];
            // Each player's score text and mallet icon sit 200 px to the right of the previous
            // player's. Player 2's icon is at x = 350 + 400 = 750 and its text at x = 800.
            for (int i=0; i<InfoJugadores.NUM_MAX_JUGADORES; i++)
            {
                InfoJugador jugador = this.infoJugadores.GetInfoJugador(i);
                textoMarcadores[i] = new RenteRa.objetosDibujables.Texto(motorGrafico2D.CargarFuente("fuentes\\fuente_40"), "", Color.Silver);
                textoMarcadores[i].SetPosicion(new Vector2(400 + i*200, 65));
                motorGrafico2D.AddObjetoDibujable(textoMarcadores[i]);

                // The source rectangle is only a placeholder. Reset picks the real frame from the
                // player's colour.
                fotogramasMazaMarcadores[i] = new Fotograma(motorGrafico2D.CargarTextura("texturas\\Minijuegos\\topos"), new Rectangle(0,0, 60, 55));
                fotogramasMazaMarcadores[i].SetPosicion(new Vector2(350 + i*200, 70));
                motorGrafico2D.AddObjetoDibujable(fotogramasMazaMarcadores[i]);

                mazas[i] = new Maza(this, motorGrafico2D, jugador);
                motorGrafico2D.AddObjetoDibujable(mazas[i]);
            }

            // Cronometro is started with the playing time in Reset, not here, so each new round
            // begins with a fresh countdown.
            cronometro = new Cronometro(motorGrafico2D, false);
            motorGrafico2D.AddObjetoDibujable(cronometro);

            lluviaEstrellas = new LluviaEstrellas[InfoJugadores.NUM_MAX_JUGADORES];
            for (int i=0; i<lluviaEstrellas.Length; i++)
            {
                lluviaEstrellas[i] = new LluviaEstrellas(motorGrafico2D);
                motorGrafico2D.AddObjetoDibujable(lluviaEstrellas[i]);
            }

            // The notice starts empty and hidden. Its text and centring are set in Reset, after
            // the current language is known.
            textoTiempoAgotado = new RenteRa.objetosDibujables.Texto(motorGrafico2D.CargarFuente("fuentes\\fuente_40"), "", Color.White);
            motorGrafico2D.AddObjetoDibujable(textoTiempoAgotado);
            textoTiempoAgotado.SetVisible(false);
        }

        /// <summary>
        /// Método que nos devuelve el número máximo de Nenes que podrán asomarse simultáneamente dependiendo del nivel de dificultad.
        /// </summary>
        public static int GetNumMaxNenesAsomadosSimultaneamente(int nivelDificultad)
        {
            // The result is 8 for difficulty 2 and below, and 4 above that. Any value outside 0..5
            // also lands in one of the two branches.
            int maxNenesAsomadosSimultaneamente = 8;

            if (nivelDificultad <= 2)
                maxNenesAsomadosSimultaneamente = 8;

            else
                maxNenesAsomadosSimultaneamente = 4;

            return maxNenesAsomadosSimultaneamente;
        }

        /// <summary>
        /// Método que nos devuelve el número máximo de Nenes que podrán asomarse simultáneamente de un mismo color que el seleccionado por
        /// un jugador dependiendo del nivel de dificultad (per-cápita).
        /// </summary>
        public static int GetNumMaxNenesColorJugadorAsomadosSimultaneamente(int nivelDificultad)
        {
            // This is a limit per human player. At difficulty 2 and below, each human colour can
            // have 2 figures out at once; above that, only 1.
            int maxNenesAsomadosSimultaneamente = 2;

            if (nivelDificultad <= 2)
                maxNenesAsomadosSimultaneamente = 2;

            else
                maxNenesAsomadosSimultaneamente = 1;

            return maxNenesAsomadosSimultaneamente;
        }

        /// <summary>
        /// Método que nos devuelve la velocidad a la que un Nene se asomará y ocultará en sus agujeros, dependiendo del nivel de dificultad.
        /// </summary>
        public static int GetVelocidadNene(int nivelDificultad)
        {
            // Speeds run from 3 at difficulty 0 up to 8 at difficulty 5. Any difficulty outside
            // 0..5 keeps the default of 8.
            int velocidad = 8;

            switch (nivelDificultad)
            {
                case 0: velocidad = 3; break;
                case 1: velocidad = 4; break;
                case 2: velocidad = 5; break;
                case 3: velocidad = 6; break;
                case 4: velocidad = 7; break;
                case 5: velocidad = 8; break;
            }

            return velocidad;
        }

        /// <summary>
        /// Método que nos devuelve el número mínimo de nenes que tiene que golpear un jugador para ganar el juego (en modo 1 vs 1), dependiendo del nivel de dificultad.
        /// </summary>
        public static int GetNumMinNenesGolpearSuperarJuego(int nivelDificultad)
        {
            // The required hits drop when moving from difficulty 2 to difficulty 3, because the
            // figures are faster there and fewer come out. Any difficulty outside 0..5 needs 20
            // hits.
            int numNenesGolpear = 20;

            switch (nivelDificultad)
            {
                case 0: numNenesGolpear = 10; break;
                case 1: numNenesGolpear = 11; break;
                case 2: numNenesGolpear = 12; break;
                case 3: numNenesGolpear = 7; break;
                case 4: numNenesGolpear = 8; break;
                case 5: numNenesGolpear = 9; break;
            }

            return numNenesGolpear;
        }

        /// <summary>
        /// Método que reinicia los objetos pertenecientes al mini-juego y nos permite seleccionar un nivel de dificultad.
        /// </summary>
        public override void Reset(float nivelDificultad)
        {
            // The difficulty is saved so that the FIN state can read it back when it builds the
            // results.
            InfoMinijuegos.SetNivelDificultad(nivelDificultad, Configuracion.InfoMinijuegos.TipoMinijuego.TOPOS);

            this.estado = Estado.JUGANDO;
            Fondo.Reset(Fondo.TipoFondo.MINIJUEGO_TOPOS);

            haFinalizadoMinijuego = false;

            int tiempoRestanteJuego = 20;

            // The float difficulty is cut down to an int for every lookup table, so 2.9 counts as
            // 2.
            int velocidadNene = GetVelocidadNene((int)nivelDificultad);

            /// Definimos el número máximo de Nenes que aparecerán simultáneamente en la pantalla. Y el máximo de Nenes de un mismo color que el
            /// color seleccionado por un jugador que saldrán simultáneamente.
            numMaxNenesAsomados = GetNumMaxNenesAsomadosSimultaneamente((int)nivelDificultad);
            numMaxNenesAsomadosColorJugador = GetNumMaxNenesColorJugadorAsomadosSimultaneamente((int)nivelDificultad);

            /// Con esto fijaremos el número mínimo de nenes que tiene que golpear un jugador para ganarle al otro (en el modo 1 vs 1).
            numMinNenesGolpearSuperarJuego = GetNumMinNenesGolpearSuperarJuego((int)nivelDificultad);

            // The holes are reset before the scores because each Agujero takes the figure speed
            // for this round.
            for (int i = 0; i < agujeros.Length; i++)
            {
                agujeros[i].Reset(velocidadNene);
            }

            for (int i = 0; i < marcadoresPuntuacion.Length; i++)
            {
                marcadoresPuntuacion[i] = 0;
                textoMarcadores[i].SetTexto("x " + 0);
                mazas[i].ResetMaza();
                textoMarcadores[i].SetColor(Color.Silver);
                textoMarcadores[i].SetColorSombra(new Color(100, 100, 100));
                // Frame 0 is the grey mallet used for machine players. Human colours use frames 1
                // to 4. For example, red uses frame 2, so its source x is 913 + 2*60 = 1033.
                int numFotogramaMaza = 0;
                if (infoJugadores.GetInfoJugador(i).GetControladoPorUsr())
                {
                    switch (infoJugadores.GetInfoJugador(i).GetColor())
                    {
                        case Nene_Minigames.Configuracion.InfoJugador.ColorJugador.AZUL:
                            textoMarcadores[i].SetColor(Color.Blue);
                            textoMarcadores[i].SetColorSombra(Color.Black);
                            numFotogramaMaza = 1;
                            break;
                        case Nene_Minigames.Configuracion.InfoJugador.ColorJugador.ROJO:
                            textoMarcadores[i].SetColor(Color.Red);
                            textoMarcadores[i].SetColorSombra(Color.Black);
                            numFotogramaMaza = 2;
                            break;
                        case Nene_Minigames.Configuracion.InfoJugador.ColorJugador.VERDE:
                            textoMarcadores[i].SetColor(Color.Green);
                            textoMarcadores[i].SetColorSombra(Color.Black);
                            numFotogramaMaza = 3;
                            break;
                        case Nene_Minigames.Configuracion.InfoJugador.ColorJugador.AMARILLO:
                            textoMarcadores[i].SetColor(Color.Yellow);
                            textoMarcadores[i].SetColorSombra(Color.Black);
                            numFotogramaMaza = 4;
                            break;
                    }
                }

                fotogramasMazaMarcadores[i].SetRectanguloOrigenImagen(new Rectangle(913 + numFotogramaMaza * 60, 320, 60, 55));
            }

            // The text is set first, and only then centred. The centring reads the width of the
            // translated string.
            textoTiempoAgotado.SetTexto(Idioma.Traducir("FinTiempo"));
            textoTiempoAgotado.SetPosicion(new Vector2(
                (this.motorGrafico2D.GetResolucionAncho() - textoTiempoAgotado.GetAncho()) / 2,
                (this.motorGrafico2D.GetResolucionAlto() - textoTiempoAgotado.GetAlto()) / 2));

            cronometro.Reset(new Vector2(150, 70), 1.0f, Color.White);
            // The countdown takes milliseconds: 20 s becomes 20000.
            cronometro.Start(tiempoRestanteJuego * 1000);
        }

        /// <summary>
        /// Método que se llama cuando una maza del Mini-juego "Topos" ha golpeado a un agujero.
        /// </summary>
        public void AvisoEventoMazaHaGolpeado(int numMaza, int numAgujero)
        {
            // Any exception raised while handling a hit is swallowed. The hit is then simply
            // dropped, with no score and no sound.
            try
            {
                /// Comprobamos si un nene se acaba de asomar por el agujero al que ha golpeado
                if (agujeros[numAgujero].ComprobarSiMazaImpacta(this.infoJugadores.GetInfoJugador(numMaza).GetModulacionColor()))
                {
                    // The figure is removed before the score goes up, so it cannot be counted
                    // twice.
                    agujeros[numAgujero].EliminarNene();
                    Vector2 posicion = agujeros[numAgujero].GetPosicion();
                    // This offset moves the star burst from the hole's corner towards the figure.
                    posicion.X += 110;
                    posicion.Y += 37;
                    lluviaEstrellas[numMaza].Reset(posicion, InfoJugador.ColorJugadorToInt(this.infoJugadores.GetInfoJugador(numMaza).GetColor()), 5, false);
                    marcadoresPuntuacion[numMaza]++;
                    textoMarcadores[numMaza].SetTexto("x " + marcadoresPuntuacion[numMaza].ToString());

                    Nene_Minigames.Configuracion.GestorMusica.ReproducirSonido(Configuracion.GestorMusica.TipoSonido.MEGUI, 0.1f, 0.1f, 0.0f);
                }

                else
                    Nene_Minigames.Configuracion.GestorMusica.ReproducirSonido(Configuracion.GestorMusica.TipoSonido.CAJON, 0.1f, 0.1f, 0.0f);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Método que nos indica si el proceso de ejecución del mini-juego ha terminado.
        /// </summary>
        public override bool GetHaFinalizadoMinijuego()
        {
            return haFinalizadoMinijuego;
        }

        public override void ReanudarMinijuego(GameTime gameTime)
        {
            // The clock only resumes while the game is being played. Once it has run out, the
            // time-up notice and results follow gameTime directly.
            if (estado == Estado.JUGANDO)
                cronometro.ReanudarCuentaDesdeInstanteActual(gameTime);
        }

        /// <summary>
        /// Método que llamaremos cada ciclo de ejecución para actualizar los diferentes elementos del juego.
        /// </summary>
        public override void Update(GameTime gameTime)
        {
            switch (estado)
            {
                case Estado.JUGANDO:
                    for (int i = 0; i < lluviaEstrellas.Length; i ++)
                    {
                        lluviaEstrellas[i].Update(gameTime);
                    }

                    // This counts the figures that are up: entering, leaving or in the PAJARITOS
                    // state. It also counts, per player, how many of those figures carry that
                    // player's colour.
                    int numNenesAsomados = 0;
                    int[] numNenesAsomadosColorJugador = new int[InfoJugadores.NUM_MAX_JUGADORES];
                    for (int i = 0; i < agujeros.Length; i++)
                    {
                        agujeros[i].Update(gameTime);

                        if (agujeros[i].GetEstadoNene() == Nene.Estado.ENTRANDO_AGUJERO || agujeros[i].GetEstadoNene() == Nene.Estado.SALIENDO_AGUJERO ||
                            agujeros[i].GetEstadoNene() == Nene.Estado.PAJARITOS)
                        {
                            numNenesAsomados++;
                            for (int j = 0; j < numNenesAsomadosColorJugador.Length; j++)
                            {
                                if (agujeros[i].GetModulacionColorNene() == this.infoJugadores.GetInfoJugador(j).GetModulacionColor())
                                    numNenesAsomadosColorJugador[j] ++;
                            }
                        }
                    }

                    /// Comprobamos la cantidad de nenes asomados.
                    /// Si no llega a cierto valor, hacemos que aparezcan nenes en algunos de los agujeros ocultos que queden hasta llegar a la máxima
                    /// cantidad que queremos que sea visible.
                    if (numNenesAsomados < this.numMaxNenesAsomados)
                    {
                        for (int i=0; i<InfoJugadores.NUM_MAX_JUGADORES; i++)
                        {
                            if (this.infoJugadores.GetInfoJugador(i).GetControladoPorUsr())
                            {
                                // Only players controlled by a user get figures in their colour.
                                // Machine slots are skipped.
                                while (numNenesAsomadosColorJugador[i] < this.numMaxNenesAsomadosColorJugador)
                                {
                                    int agujeroDestino = random.Next(0, 9);
                                    /// Buscamos el agujero oculto
                                    while (agujeros[agujeroDestino].GetEstadoNene() != Nene.Estado.OCULTO)
                                    {
                                        agujeroDestino = random.Next(0, 9);
                                    }

                                    agujeros[agujeroDestino].AsomarNene(this.infoJugadores.GetInfoJugador(i).GetModulacionColor());
                                    // Both counters go up, so that the figures in a player's
                                    // colour also count against the general limit.
                                    numNenesAsomadosColorJugador[i]++;
                                    numNenesAsomados ++;
                                }
                            }
                        }                        

                        while (numNenesAsomados < this.numMaxNenesAsomados)
                        {
                            int agujeroDestino = random.Next(0, 9);
                            /// Buscamos el agujero oculto
                            while (agujeros[agujeroDestino].GetEstadoNene() != Nene.Estado.OCULTO)
                            {
                                agujeroDestino = random.Next(0, 9);
                            }

                            agujeros[agujeroDestino].AsomarNene(Color.White);
                            numNenesAsomados++;
                        }
                    }

                    for (int i = 0; i < mazas.Length; i++)
                    {
                        if (mazas[i] != null)
                            mazas[i].Update(gameTime);
                    }

                    cronometro.Update(gameTime);
                    if (cronometro.HaFinalizadoLaCuenta())
                    {
                        // The moment the time ran out is kept, so the notice can be timed from
                        // that point.
                        instanteInicioMostrarFinTiempo = gameTime.TotalGameTime;
                        estado = Estado.MOSTRAR_AVISO_FIN_TIEMPO;
                    }
                    break;

                case Estado.MOSTRAR_AVISO_FIN_TIEMPO:
                    this.textoTiempoAgotado.SetVisible(true);
                    // The notice stays on screen for 3 seconds before the round moves to FIN.
                    if (gameTime.TotalGameTime.Subtract(instanteInicioMostrarFinTiempo).Seconds >= 3)
                        estado = Estado.FIN;
                            break;

                case Estado.FIN:
                     // FIN runs the results pass in a single Update. The pass then sets
                     // haFinalizadoMinijuego, and the caller uses that flag to stop the minigame.
                     this.textoTiempoAgotado.SetVisible(false);

                     for (int i=0; i < InfoJugadores.NUM_MAX_JUGADORES; i ++)
                     {
                         float nivelDificultad = InfoMinijuegos.GetNivelDificultad(InfoMinijuegos.TipoMinijuego.TOPOS);
                         string strResumenPuntos = "";
                         string strResumenDescripcion = "";
                         // Every slot is judged the same way: reaching the minimum number of hits
                         // wins.
                         bool hanGanado = marcadoresPuntuacion[i] >= numMinNenesGolpearSuperarJuego;
                         int puntuacionParcial = 0;
                         InfoResultadoMinijuego infoResultadoMinijuego = infoJugadores.GetInfoJugador(i).GetInfoUltimoMinijuegoJugado();

                         if (hanGanado)
                        {
                            // Points are (difficulty + 1) * 1000 for winning plus 30 per hit. At
                            // difficulty 2 with 12 hits, that is 3000 + 360 = 3360.
                            strResumenPuntos = Idioma.Traducir("Win") + " " + (nivelDificultad + 1) + ".   (+" + ((nivelDificultad + 1) * 1000) + ")";
                            /// Descripción del Win!
                            strResumenDescripcion = Idioma.Traducir("WinTopos") + " " + (marcadoresPuntuacion[i]) + " / " + GetNumMinNenesGolpearSuperarJuego((int)nivelDificultad) + " Nenes.   (+" + (marcadoresPuntuacion[i] * 30) + ")";

                            /// Damos puntos por ganar
                            puntuacionParcial += ((int)nivelDificultad + 1) * 1000;
                            /// Damos puntos por los Nenes golpeados
                            puntuacionParcial += marcadoresPuntuacion[i] * 30;
                        }

                        else
                        {
                            // A loss awards 0 points, whatever the number of hits.
                            strResumenPuntos = Idioma.Traducir("Lose");
                            strResumenDescripcion = Idioma.Traducir("LoseTopos1") + " " + marcadoresPuntuacion[i] + " / " + GetNumMinNenesGolpearSuperarJuego((int)nivelDificultad) + " Nenes.";
                        }

                        infoResultadoMinijuego.Reset(hanGanado, strResumenPuntos, strResumenDescripcion, puntuacionParcial);
                    }

                     for (int i=0; i<lluviaEstrellas.Length; i ++)
                    {
                        lluviaEstrellas[i].Finalizar();
                    }

                     this.haFinalizadoMinijuego = true;
                    break;
            }
        }

        #endregion
    }
}
