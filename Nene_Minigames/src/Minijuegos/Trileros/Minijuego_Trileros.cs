using System;
using System.Linq;
using Nene_Minigames.Configuracion;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework;
using RenteRa.objetosDibujables;
using Microsoft.Xna.Framework.Input;

namespace Nene_Minigames.Minijuegos.Trileros
{
    /// <summary>
    /// Round flow runs through Estado in order: raise cups, lower them, swap random pairs
    /// numMovimientosVasos times, let players point, raise cups, show stars, then write results and
    /// stop at FIN.
    /// </summary>
    public class Minijuego_Trileros : Minijuego
    {
        /// <summary>Enumerado con los estados del minijuego</summary>
        public enum Estado { CARGANDO = 0, INICIO_JUEGO, LEVANTAR_VASOS, BAJAR_VASOS, CALCULAR_MOVIMIENTO, MOVER_VASOS, SELECCIONAR_VASOS, MOSTRAR_CONTENIDOS, ESPERAR_MOSTRANDO_CONTENIDO, CALCULAR_RESULTADO_MINIJUEGO, FIN }

        private Estado estado = Estado.CARGANDO;

        /// <summary>
        /// Five cups hold four prizes, one per player colour, so exactly one cup stays empty after
        /// Reset.
        /// </summary>
        private Vaso[] vasos = null;
        private int contadorMovimientos = 0;
        private int numMovimientosVasos = 5;    //Movimientos de vasos que harán de forma aleatoria
        private int velocidadMoverVasos = 30;   //Velocidad en la que se moverán los vasos
        /// <summary>
        /// Indices of the two cups in the current swap; they are set in CALCULAR_MOVIMIENTO and
        /// read again in MOVER_VASOS once both cups have arrived.
        /// </summary>
        private int vasoEnMovimientoA = 0, vasoEnMovimientoB = 0;

        private Mano[] manos = null;

        private LluviaEstrellas[] lluviasEstrellas = null;
        /// <summary>
        /// Game time at which the cups finished rising, used to hold the results on screen for at
        /// least three seconds.
        /// </summary>
        private TimeSpan instanteInicioMostrarFinTiempo = TimeSpan.Zero;

        private BotonMultiple botonMultipleA = null;

        public Minijuego_Trileros(InfoJugadores infoJugadores, GraphicsDeviceManager graphics, ContentManager content)
            : base(infoJugadores, graphics, content)
        {
            estado = Estado.CARGANDO;

            //Creamos los vasos
            vasos = new Vaso[5];
            // Cups are created once here; each round reuses them and sets their slot and speed
            // through ResetVaso.
            for (int i = 0; i < vasos.Length; i++) vasos[i] = new Vaso(this.motorGrafico2D);

            //Creamos las manos
            this.manos = new Mano[InfoJugadores.NUM_MAX_JUGADORES];
            // Hand i belongs to player i, and the result code relies on that same index.
            for (int i = 0; i < manos.Length; i++) manos[i] = new Mano(this.motorGrafico2D, infoJugadores.GetInfoJugador(i));

            //Creamos 4 lluvias de estrellas para mostrar cuáles han sido los jugadores acertadores y, vamos añadiéndolas al motor grafico
            lluviasEstrellas = new LluviaEstrellas[InfoJugadores.NUM_MAX_JUGADORES];
            // One star shower per possible player, indexed like the players, so a winner's shower
            // is lluviasEstrellas[i].
            for (int i = 0; i < lluviasEstrellas.Length; i++)
            {
                lluviasEstrellas[i] = new LluviaEstrellas(this.motorGrafico2D);
                this.motorGrafico2D.AddObjetoDibujable(lluviasEstrellas[i]);
            }

            //Creamos el botón y añadimos al motorGráfico 2D
            botonMultipleA = new BotonMultiple(this.motorGrafico2D, this.infoJugadores);
            this.motorGrafico2D.AddObjetoDibujable(this.botonMultipleA);
        }

        /// <summary>Obtiene el número de movimientos aleatorios de vasos a realizar en el minijuego</summary>
        public static int GetNumMovimientosVasos(int nivelDificultad)
        {
            // An unknown level gives 0 moves, so MOVER_VASOS still performs one swap before
            // reaching the count check.
            int movimientos = 0;
            switch (nivelDificultad)
            {
                // Even levels give 10 swaps and odd levels 20, so difficulty grows in pairs
                // together with the speed table below.
                case 0:                    movimientos = 10;                    break;
                case 1:                    movimientos = 20;                    break;
                case 2:                    movimientos = 10;                    break;
                case 3:                    movimientos = 20;                    break;
                case 4:                    movimientos = 10;                    break;
                case 5:                    movimientos = 20;                    break;
            }
            return movimientos;
        }
        /// <summary>Obtiene la velocidad en la que se moverán los vasos a velocidad en el minijuego</summary>
        public static int GetVelocidadMoverVasos(int nivelDificultad)
        {
            // 23 is the speed for any level outside 0..5. Levels 2..3 give 16 and levels 4..5 give
            // 12. Since a lower value is paired with a harder level, this is presumably a frame or
            // step count rather than a speed.
            int velocidad = 23;
            switch (nivelDificultad)
            {
                case 0:                    velocidad = 23;                    break;
                case 1:                    velocidad = 23;                    break;
                case 2:                    velocidad = 16;                    break;
                case 3:                    velocidad = 16;                    break;
                case 4:                    velocidad = 12;                    break;
                case 5:                    velocidad = 12;                    break;
            }
            return velocidad;
        }

        /// <summary>
        /// Casting to int truncates the level, so 2.7 uses the table row for 2, while the coin
        /// reward still uses the float value in its text.
        /// </summary>
        public override void Reset(float nivelDificultad)
        {
            InfoMinijuegos.SetNivelDificultad(nivelDificultad, InfoMinijuegos.TipoMinijuego.TRILEROS);
            Fondo.Reset(Fondo.TipoFondo.MINIJUEGO_TRILEROS);

            //Obtenemos el número de movimientos de vasos y la velocidad de estos vasos en base al nivel de dificultad
            this.numMovimientosVasos = Minijuego_Trileros.GetNumMovimientosVasos((int)nivelDificultad);
            this.velocidadMoverVasos = Minijuego_Trileros.GetVelocidadMoverVasos((int)nivelDificultad);

            //Reseteamos los vasos
            for (int i = 0; i < vasos.Length; i++) vasos[i].ResetVaso(i, velocidadMoverVasos);

            //Reseteamos las manos
            for (int i = 0; i < manos.Length; i++) manos[i].ResetMano();

            //Colocamos el premio de cada color bajo un vaso aleatorio distinto
            Random rnd = new Random();
            // Each prize starts from its own random cup; later colours are redrawn until they land
            // on an empty cup. Because four prizes go into five cups, every loop can always
            // finish.
            int vasoPremioAzul = rnd.Next(0, 5); int vasoPremioRojo = rnd.Next(0, 5); 
            int vasoPremioVerde = rnd.Next(0, 5); int vasoPremioAmarillo = rnd.Next(0, 5);
            vasos[vasoPremioAzul].SetContenido(Vaso.Contenido.AZUL);
            while (vasos[vasoPremioRojo].GetContenido() != Vaso.Contenido.VACIO) vasoPremioRojo = rnd.Next(0, 5);
            vasos[vasoPremioRojo].SetContenido(Vaso.Contenido.ROJO);
            while (vasos[vasoPremioVerde].GetContenido() != Vaso.Contenido.VACIO) vasoPremioVerde = rnd.Next(0, 5);
            vasos[vasoPremioVerde].SetContenido(Vaso.Contenido.VERDE);
            while (vasos[vasoPremioAmarillo].GetContenido() != Vaso.Contenido.VACIO) vasoPremioAmarillo = rnd.Next(0, 5);
            vasos[vasoPremioAmarillo].SetContenido(Vaso.Contenido.AMARILLO);

            //Inicializamos los contadores y estados de la máquina de estados
            contadorMovimientos = 0;

            //Reseteamos los botones
            this.botonMultipleA.SetVisible(false);

            //Colocamos el minijuego en modo INICIO_JUEGO
            estado = Estado.INICIO_JUEGO;
        }

        public override bool GetHaFinalizadoMinijuego()
        {
            return estado == Estado.FIN;
        }

        public override void ReanudarMinijuego(Microsoft.Xna.Framework.GameTime gameTime)
        {

        }

        /// <summary>Actualiza lo necesario para el progreso del compilado de minijuegos.</summary>
        public override void Update(GameTime gameTime)
        {
            switch (estado)
            {
                case Estado.CARGANDO: break;

                case Estado.INICIO_JUEGO:        //Inicio del juego
                    {
                        for (int i = 0; i < this.vasos.Length; i++) this.vasos[i].LevantarVaso();
                        estado = Estado.LEVANTAR_VASOS;
                    }
                    break;

                case Estado.LEVANTAR_VASOS:     //Espera a que los vasos se hayan levantado
                    {
                        bool levantados = true;
                        // All cups are updated every frame, even after some have finished rising,
                        // so they stay in step.
                        for (int i = 0; i < this.vasos.Length; i++) { this.vasos[i].Update(gameTime); levantados &= this.vasos[i].EstaLevantado(); }
                        if (levantados) { for (int i = 0; i < this.vasos.Length; i++) this.vasos[i].AgacharVaso(); estado = Estado.BAJAR_VASOS; }
                    }
                    break;

                case Estado.BAJAR_VASOS:        //Espera a que los vasos se hayan bajado
                    {
                        bool enReposo = true;
                        for (int i = 0; i < this.vasos.Length; i++) { this.vasos[i].Update(gameTime); enReposo &= this.vasos[i].EstaEnReposo(); }
                        if (enReposo) { estado = Estado.CALCULAR_MOVIMIENTO; }
                    }
                    break;

                case Estado.CALCULAR_MOVIMIENTO:        //Calcula un movimiento aleatorio de vaso
                    {
                        Random rnd = new Random();
                        // Next(0, 5) already returns 0..4, so Math.Min never changes the value.
                        vasoEnMovimientoA = Math.Min(rnd.Next(0, 5), 4);
                        vasoEnMovimientoB = Math.Min(rnd.Next(0, 5), 4);
                        while (vasoEnMovimientoA == vasoEnMovimientoB) vasoEnMovimientoB = Math.Min(rnd.Next(0, 5), 4);
                        // Each cup is sent to the other's slot, and both animate at the same time.
                        vasos[vasoEnMovimientoA].MoverVaso(vasoEnMovimientoB);
                        vasos[vasoEnMovimientoB].MoverVaso(vasoEnMovimientoA);

                        //Sonido
                        GestorMusica.ReproducirSonido(GestorMusica.TipoSonido.VASO, 0.3f, 0.00f, 0.00f);

                        //Cambiamos de estado
                        estado = Estado.MOVER_VASOS;
                    }
                    break;

                case Estado.MOVER_VASOS:        //Espera a que los vasos hayan llegado a su posición
                    {
                        bool enPosicion = true;
                        // Only when both moving cups are at rest can the swap be committed.
                        for (int i = 0; i < this.vasos.Length; i++) { this.vasos[i].Update(gameTime); enPosicion &= this.vasos[i].EstaEnReposo(); }

                        if (enPosicion)
                        {
                            //Obtenemos los contenidos de ls vasos móviles
                            //Se tienen que guardar acá los dos contenidos para no corromper los datos
                            Vaso.Contenido contenidoVasoA = this.vasos[vasoEnMovimientoA].GetContenido();
                            // Both contents are read before either is written; writing A first
                            // would overwrite the value B needs.
                            Vaso.Contenido contenidoVasoB = this.vasos[vasoEnMovimientoB].GetContenido();

                            //Cambiamos de lugar los vasos
                            this.vasos[vasoEnMovimientoA].ResetVaso(vasoEnMovimientoA, this.velocidadMoverVasos);
                            this.vasos[vasoEnMovimientoB].ResetVaso(vasoEnMovimientoB, this.velocidadMoverVasos);

                            //Intercambiamos los contenidos de forma permanente
                            this.vasos[vasoEnMovimientoA].SetContenido(contenidoVasoB);
                            this.vasos[vasoEnMovimientoB].SetContenido(contenidoVasoA);

                            //Contabilizamos el movimiento
                            contadorMovimientos++;

                            //Pasamos a un nuevo estado
                            if (contadorMovimientos >= this.numMovimientosVasos)
                            {                               
                                // Hands and the A-button prompt appear only after the last swap,
                                // so players cannot point while cups are still moving.
                                for (int i = 0; i < this.manos.Length; i++) manos[i].MostrarMano();
                                this.botonMultipleA.Reset(new Vector2(1050.00f, 600.00f), Buttons.A, Nene_Minigames.Idiomas.Idioma.Traducir("SeleccionaVaso"), Color.White, Color.Black);
                                estado = Estado.SELECCIONAR_VASOS;
                            }
                            else estado = Estado.CALCULAR_MOVIMIENTO;
                        }
                    }
                    break;

                case Estado.SELECCIONAR_VASOS:      //Los usuarios eligen vasos
                    {
                        //Actualizamos las manos y comprobamos si todos los jugadores tienen seleccionado su vaso
                        bool todosSeleccionados = true;
                        // CPU-controlled players are skipped and never block the round; their
                        // hands are not updated.
                        for (int i = 0; i < this.manos.Length; i++) if (this.infoJugadores.GetInfoJugador(i).GetControladoPorUsr())
                        {
                            this.manos[i].Update(gameTime);
                            todosSeleccionados &= this.manos[i].GetSeleccionadoVaso();
                        }

                        //Actualizamos los botones
                        this.botonMultipleA.Update(gameTime);

                        //Si ya han elegido todos los jugadores los vasos, pasamos al siguiente estado
                        if (!todosSeleccionados) { }
                        else
                        {
                            //Sonido
                            GestorMusica.ReproducirSonido(GestorMusica.TipoSonido.ACEPTAR, 0.3f, 0.00f, 0.00f);

                            //Levantamos todos los vasos
                            for (int i = 0; i < this.vasos.Length; i++) this.vasos[i].LevantarVaso();
                            //Ocultamos los botones de la parte del SELECCIONAR_VASOS
                            this.botonMultipleA.SetVisible(false);
                            //Cambiamos de estado
                            estado = Estado.MOSTRAR_CONTENIDOS;
                        }
                    }
                    break;

                case Estado.MOSTRAR_CONTENIDOS:     //Mostramos si han sido acertados los vasos elegidos por los jugadores
                    {
                        //Esperamos a que los vasos se hayan levantado y actualizamos vasos
                        bool vasosLevantados = true;
                        // Results stay hidden until every cup is fully raised.
                        for (int i = 0; i < this.vasos.Length; i++) { this.vasos[i].Update(gameTime); if (!vasos[i].EstaLevantado()) vasosLevantados = false; }

                        //Si los vasos se han levantado mostramos los resultados
                        if (vasosLevantados)
                        {
                            //Guardamos el instante el cuál hemos ordenado mostrar los contenidos de los vasos y el estado
                            this.instanteInicioMostrarFinTiempo = gameTime.TotalGameTime;
                            // Setting the state here, before the showers start, means this branch
                            // runs only once.
                            this.estado = Estado.ESPERAR_MOSTRANDO_CONTENIDO;

                            //Mostramos los resultados
                            for (int i = 0; i < this.manos.Length; i++) 
                                if (infoJugadores.GetInfoJugador(i).GetControladoPorUsr())
                                {
                                    bool vasoSeleccionadoCorrectamente = false;

                                    switch (infoJugadores.GetInfoJugador(i).GetColor())
                                    {
                                        case InfoJugador.ColorJugador.AZUL: vasoSeleccionadoCorrectamente = vasos[manos[i].GetNumVasoSenyalado()].GetContenido() == Vaso.Contenido.AZUL; break;
                                        case InfoJugador.ColorJugador.ROJO: vasoSeleccionadoCorrectamente = vasos[manos[i].GetNumVasoSenyalado()].GetContenido() == Vaso.Contenido.ROJO; break;
                                        case InfoJugador.ColorJugador.VERDE: vasoSeleccionadoCorrectamente = vasos[manos[i].GetNumVasoSenyalado()].GetContenido() == Vaso.Contenido.VERDE; break;
                                        case InfoJugador.ColorJugador.AMARILLO: vasoSeleccionadoCorrectamente = vasos[manos[i].GetNumVasoSenyalado()].GetContenido() == Vaso.Contenido.AMARILLO; break;
                                    }
                                    if (vasoSeleccionadoCorrectamente)
                                    {
                                        Vector2 posEsquinaInferiorIzquierdo = vasos[manos[i].GetNumVasoSenyalado()].GetPosicionContenidoVaso();
                                        // The shower starts 37 pixels right of and below the
                                        // content position of the chosen cup.
                                        posEsquinaInferiorIzquierdo.X += 37.00f; posEsquinaInferiorIzquierdo.Y += 37.00f;
                                        lluviasEstrellas[i].Reset(posEsquinaInferiorIzquierdo, InfoJugador.ColorJugadorToInt(infoJugadores.GetInfoJugador(i).GetColor()), 15, true);
                                    }
                                }
                        }
                    }
                    break;

                case Estado.ESPERAR_MOSTRANDO_CONTENIDO:     //Esperamos a que se vean las estrellas
                    {
                        bool finLluviasEstrellas = true;
                        for (int i = 0; i < this.lluviasEstrellas.Length; i++)
                        {
                            this.lluviasEstrellas[i].Update(gameTime);
                            if (!this.lluviasEstrellas[i].HaFinalizado()) finLluviasEstrellas = false;
                        }

                        // TimeSpan.Seconds is only the seconds component, not the total, so this
                        // waits until at least 3 seconds have passed, provided the showers finish
                        // within a minute.
                        if (finLluviasEstrellas && gameTime.TotalGameTime.Subtract(this.instanteInicioMostrarFinTiempo).Seconds >= 3) this.estado = Estado.CALCULAR_RESULTADO_MINIJUEGO;
                    }
                    break;

                case Estado.CALCULAR_RESULTADO_MINIJUEGO:       //Actualizamos los resultados del minijuego
                    {
                        //Calculamos los AcertadoresEnMinijuego de los jugadores
                        int[] auxFianlizadosCorrectamente = new int[InfoJugadores.NUM_MAX_JUGADORES];
                        for (int i = 0; i < auxFianlizadosCorrectamente.Length; i++) auxFianlizadosCorrectamente[i] = 0;
                        //Identificamos qué jugadores han superado el minijuego y cuáles no
                        for (int i = 0; i < InfoJugadores.NUM_MAX_JUGADORES; i++)
                        {
                            bool vasoSeleccionadoCorrectamente = false;
                            switch (infoJugadores.GetInfoJugador(i).GetColor())
                            {
                                case InfoJugador.ColorJugador.AZUL: vasoSeleccionadoCorrectamente = vasos[manos[i].GetNumVasoSenyalado()].GetContenido() == Vaso.Contenido.AZUL; break;
                                case InfoJugador.ColorJugador.ROJO: vasoSeleccionadoCorrectamente = vasos[manos[i].GetNumVasoSenyalado()].GetContenido() == Vaso.Contenido.ROJO; break;
                                case InfoJugador.ColorJugador.VERDE: vasoSeleccionadoCorrectamente = vasos[manos[i].GetNumVasoSenyalado()].GetContenido() == Vaso.Contenido.VERDE; break;
                                case InfoJugador.ColorJugador.AMARILLO: vasoSeleccionadoCorrectamente = vasos[manos[i].GetNumVasoSenyalado()].GetContenido() == Vaso.Contenido.AMARILLO; break;
                            }
                            vasoSeleccionadoCorrectamente = vasoSeleccionadoCorrectamente && this.infoJugadores.GetInfoJugador(i).GetControladoPorUsr();
                            if (vasoSeleccionadoCorrectamente) auxFianlizadosCorrectamente[i] = 1;

                            //Guardamos el resultado del minijuego en la estructura de datos de InfoJugador
                            InfoResultadoMinijuego infoMinijuego = infoJugadores.GetInfoJugador(i).GetInfoUltimoMinijuegoJugado();
                            float nivelDificultad = InfoMinijuegos.GetNivelDificultad(InfoMinijuegos.TipoMinijuego.TRILEROS);
                            string textoGanado = ""; int monedasGanadas = 0;
                            if (vasoSeleccionadoCorrectamente)
                            {
                                // For example, level 2 gives "Win 3.   (+3000)", while coins use
                                // the truncated level, so 2.5 shows +3500 but pays 3000.
                                textoGanado = Nene_Minigames.Idiomas.Idioma.Traducir("Win") + " " + (nivelDificultad + 1) + ".   (+" + ((nivelDificultad + 1) * 1000) + ")";
                                monedasGanadas = ((int)nivelDificultad + 1) * 1000;
                            }
                            else
                            {
                                textoGanado = Nene_Minigames.Idiomas.Idioma.Traducir("Lose");
                            }
                            infoMinijuego.Reset(vasoSeleccionadoCorrectamente, textoGanado, "", monedasGanadas);
                        }

                        //Pasamos de estado
                        this.estado = Estado.FIN;
                    }
                    break;

                case Estado.FIN:        //Anuncia que el minijuego ha terminado

                    break;
            }
        }
    }
}
