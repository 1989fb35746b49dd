using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using RenteRa.objetosDibujables; //MotorGrafico2D: 1.1
using RenteRa.recursos;
using RenteRa; //MotorGrafico2D: 1.1
using Nene_Minigames.Configuracion;
using Nene_Minigames.Minijuegos;
using Nene_Minigames.Idiomas;

/**
 * Nene Minigames
 * Área que engloba todas las clases de las pantallas de los minijuegos
 * @version 1.0
 */
namespace Nene_Minigames.SeleccionMinijuego
{
    /**
     * Pantalla de selección de los distintos minijuegos
     * @version 1.0
     */
    public class PantallaSeleccionMinijuego
    {
		/**
		 * Posibles estados en los que puede estar la pantalla
		 */
		private enum Estado {CARGANDO, ELIGIENDO_MINIJUEGO, MOSTRAR_ALERTA_MARKET_PLACE, ESPERAR_ALERTA_MARKET_PLACE};
		private Estado estado; //Estado actual de la pantalla
        
        //Referencias
        Juego juego; //Referencia al juego
        MotorGrafico2D motorGrafico2D; //Motor de ensamblado de imágenes
        InfoMinijuegos infoMinijuegos; //Referencia a los datos de los minijuegos
        InfoJugador infoJugador; //Referencia a los datos del jugador
        
        //Objetos
        private Fotograma[] fotogramasRotulosMinijuegos; //Fotogramas con los rótulos de los minijuegos
        private MedidorDificultad[] medidoresDificultad; //Medidores de dificultad de los minijuegos
        private Texto textoTitulo; //Texto con el título de la pantalla
        private Fotograma fotogramaRecuadroSeleccion; //Recuadro que marca el minijuego seleccionado
        private Fotograma fotogramaFlechaIzda; //Flecha que indica que hacia la izda se puede cambiar de minijuego
        private Fotograma fotogramaFlechaDcha; //Flecha que indica que hacia la dcha se puede cambiar de minijuego
        private Boton botonA; //Botón para aceptar
		private Boton botonStart; //Botón para abandonar (volver al menú principal)
        private Boton botonLThumbstickIzdaDcha; //Botón para desplazarse hacia la izda y dcha en el Thumbstick izdo
		private Boton botonLThumbstickArribaAbajo; //Botón para desplazarse verticalmente en el Thumstick izdo (se visualiza cuando se está en modo Entrenamiento)

        //Variables
        private int[] numRotulosMinijuegos; //Array con los índices que indican los rótulos de los minijuegos (3 rótulos)
        private int numRotuloSeleccionadoPorJugador; //Índice del rótulo que se ha seleccionado (0, 1 o 2)
        private bool jugadorHaSeleccionadoJuego; //Indica si el jugador ha seleccionado un juego
        private TimeSpan instanteUltimaPulsacionIzda; //Instante de la última pulsación hacia la izda (Thumbstick izdo o cruceta)
        private TimeSpan instanteUltimaPulsacionDcha; //Instante de la última pulsación hacia la dcha (Thumbstick izdo o cruceta)

		/**
		 * <p> Constructor </p>
		 * @param juego Referencia al juego
		 * @param infoMinijuegos Referencia a los datos de los miniujegos
		 * @param graphics Referencia al dispositivo gráfico
		 * @param content Referencia al gestor de contenido (recursos externos)
		 */
        public PantallaSeleccionMinijuego(Juego juego, InfoMinijuegos infoMinijuegos, GraphicsDeviceManager graphics, ContentManager content)
		{
            this.juego = juego;
            this.infoMinijuegos = infoMinijuegos;
            
            motorGrafico2D = new MotorGrafico2D(graphics, content);
            motorGrafico2D.SetResolucion(1280, 720);

            motorGrafico2D.AddObjetoDibujable(new Fondo(motorGrafico2D));

            // There are always exactly three card slots. Several loops and the wrap at 2 depend on
            // this length.
            numRotulosMinijuegos = new int[3];
        
            textoTitulo = new Texto(motorGrafico2D.CargarFuente(@"fuentes\fuente_40"), "", Color.White);
            motorGrafico2D.AddObjetoDibujable(textoTitulo);

            fotogramasRotulosMinijuegos = new Fotograma[3];
            medidoresDificultad = new MedidorDificultad[3];

            for (int i = 0; i < fotogramasRotulosMinijuegos.Length; i++)
            {
                fotogramasRotulosMinijuegos[i] = new Fotograma(motorGrafico2D.CargarTextura(@"texturas\seleccionMinijuego\rotulos_minijuegos"), Rectangle.Empty);
                motorGrafico2D.AddObjetoDibujable(fotogramasRotulosMinijuegos[i]);
                medidoresDificultad[i] = new MedidorDificultad(motorGrafico2D);
                motorGrafico2D.AddObjetoDibujable(medidoresDificultad[i]);
            }

            MiTextura2D texturaRecuadros = motorGrafico2D.CargarTextura(@"texturas\seleccionMinijuego\recuadros"); //Recuadro de selección y flechas

            fotogramaRecuadroSeleccion = new Fotograma(texturaRecuadros, new Rectangle(0, 0, 310, 450));
            motorGrafico2D.AddObjetoDibujable(fotogramaRecuadroSeleccion);

            fotogramaFlechaIzda = new Fotograma(texturaRecuadros, new Rectangle(310, 0, 50, 200));
            fotogramaFlechaIzda.SetPosicion(new Vector2(145f, 265f));
            motorGrafico2D.AddObjetoDibujable(fotogramaFlechaIzda);
            
            fotogramaFlechaDcha = new Fotograma(texturaRecuadros, new Rectangle(310, 200, 50, 200));
            fotogramaFlechaDcha.SetPosicion(new Vector2(1090f, 265f));
            motorGrafico2D.AddObjetoDibujable(fotogramaFlechaDcha);

            botonA = new Boton(motorGrafico2D);
            motorGrafico2D.AddObjetoDibujable(botonA);

			botonStart = new Boton(motorGrafico2D);
			motorGrafico2D.AddObjetoDibujable(botonStart);

            botonLThumbstickArribaAbajo = new Boton(motorGrafico2D);
            motorGrafico2D.AddObjetoDibujable(botonLThumbstickArribaAbajo);

            botonLThumbstickIzdaDcha = new Boton(motorGrafico2D);
            motorGrafico2D.AddObjetoDibujable(botonLThumbstickIzdaDcha);	    
        }

		/**
		 * <p> Resetea todos los parámetros de la pantalla </p>
		 * @param infoJugadores Información de todos los jugadores
		 * @param numJugadorSeleccionaMinijuego Número que identifica al jugador que se ha seleccionado un minijuego
		 * @param numUltimoMinijuegoDisponible Último minijuego disponible
		 */
        public void Reset(InfoJugadores infoJugadores, int numJugadorSeleccionaMinijuego, int numUltimoMinijuegoDisponible)
        {
            // The screen stays in CARGANDO while it is rebuilt, so Update ignores input until the
            // end of Reset.
            estado = Estado.CARGANDO;

            GestorMusica.ReproducirCancion(GestorMusica.TipoCancion.LENTA_RANDOM, false);

            // A new Random is created on every Reset. It is used for both the card draw and the
            // competition difficulties.
            Random r = new Random();
            
            infoJugador = infoJugadores.GetInfoJugador(numJugadorSeleccionaMinijuego);
            jugadorHaSeleccionadoJuego = false;
            
            switch (juego.GetModoJuego())
            {
                case Juego.ModoJuego.ARCADE:
                    Fondo.Reset(Fondo.TipoFondo.MODO_ARCADE); //Cambia el fondo a Arcade
                    break;
                case Juego.ModoJuego.COMPETICION:
                    Fondo.Reset(Fondo.TipoFondo.MODO_COMPETICION); //Cambia el fondo a Competición
                    break;
                case Juego.ModoJuego.ENTRENAMIENTO:
                    Fondo.Reset(Fondo.TipoFondo.MODO_ENTRENAMIENTO); //Cambia el fondo a Entrenamiento
                    break;
            }

            fotogramaRecuadroSeleccion.SetModulacionColor(infoJugador.GetModulacionColorAtenuada());
            fotogramaFlechaIzda.SetModulacionColor(infoJugador.GetModulacionColorAtenuada());
            fotogramaFlechaDcha.SetModulacionColor(infoJugador.GetModulacionColorAtenuada());
            fotogramaRecuadroSeleccion.SetVisible(true);

            //1) Calcula posiciones y escala de los rótulos de los minijuegos y las flechas de selección
            //2) Calcula los números que identifican a los rótulos de los minijuegos
            switch (juego.GetModoJuego())
            {
                case Juego.ModoJuego.ARCADE:
                case Juego.ModoJuego.COMPETICION:
                    numRotuloSeleccionadoPorJugador = 0;
                    fotogramaRecuadroSeleccion.SetPosicion(new Vector2(145f, 145f));
                    // The three random cards must be distinct, so the redraw loops need at least
                    // three games in range 0..numUltimoMinijuegoDisponible. With a value below 2
                    // they never end. Next has an exclusive upper bound, so the + 1 makes the last
                    // available game drawable.
                    numRotulosMinijuegos[0] = r.Next(0, numUltimoMinijuegoDisponible + 1);
                    do
                    {
                        numRotulosMinijuegos[1] = r.Next(0, numUltimoMinijuegoDisponible + 1);
                    } while (numRotulosMinijuegos[1] == numRotulosMinijuegos[0]);
                    do
                    {
                        numRotulosMinijuegos[2] = r.Next(0, numUltimoMinijuegoDisponible + 1);
                    } while (numRotulosMinijuegos[2] == numRotulosMinijuegos[0] || numRotulosMinijuegos[2] == numRotulosMinijuegos[1]);

                    for (int i = 0; i < fotogramasRotulosMinijuegos.Length; i++)
                    {                        
                        // Three full-size cards sit 340 px apart (310 width + 30 gap), at x = 145,
                        // 485 and 825.
                        fotogramasRotulosMinijuegos[i].SetPosicion(new Vector2(145f + 310 * i + (i * 30), 145));
                        fotogramasRotulosMinijuegos[i].SetEscala(1);
                    }
                    fotogramaFlechaIzda.SetVisible(false);
                    fotogramaFlechaDcha.SetVisible(false);
                    for (int i = 0; i < medidoresDificultad.Length; i++)
                        medidoresDificultad[i].SetVisible(true);
                    break;
                case Juego.ModoJuego.ENTRENAMIENTO:
                    // Training starts with the frame on the middle card, which is larger, while
                    // the side cards are scaled to 0.75 and shifted down.
                    numRotuloSeleccionadoPorJugador = 1;
                    fotogramaRecuadroSeleccion.SetPosicion(new Vector2(485f, 145f));
                    int ultimoJugado = InfoMinijuegos.TipoMinijuegoToInt(infoMinijuegos.GetUltimoMinijuegoJugado());
                    // Training shows the last played game in the middle with its neighbours on
                    // each side, wrapping over 10 games. Adding 10 before subtracting 1 keeps the
                    // result non-negative, so last played 0 gives a left card of 9 and a right
                    // card of 1.
                    numRotulosMinijuegos[0] = (ultimoJugado + InfoMinijuegos.NUM_MAX_MINIJUEGOS - 1) % InfoMinijuegos.NUM_MAX_MINIJUEGOS;
                    numRotulosMinijuegos[1] = ultimoJugado;
                    numRotulosMinijuegos[2] = (ultimoJugado + 1) % InfoMinijuegos.NUM_MAX_MINIJUEGOS;

                    fotogramasRotulosMinijuegos[0].SetPosicion(new Vector2(220f, 193));
                    fotogramasRotulosMinijuegos[1].SetPosicion(new Vector2(485f, 145f));
                    fotogramasRotulosMinijuegos[2].SetPosicion(new Vector2(830, 193));
                    fotogramasRotulosMinijuegos[0].SetEscala(0.75f);
                    fotogramasRotulosMinijuegos[1].SetEscala(1f);
                    fotogramasRotulosMinijuegos[2].SetEscala(0.75f);

                    fotogramaFlechaIzda.SetVisible(true);
                    fotogramaFlechaDcha.SetVisible(true);

                    medidoresDificultad[0].SetVisible(false);
                    medidoresDificultad[1].SetVisible(true);
                    medidoresDificultad[2].SetVisible(false);
                    break;
            }
            for (int i = 0; i < fotogramasRotulosMinijuegos.Length; i++)
            {
                //Comprueba si el jugador tiene desbloqueado el rótulo de minijuego
                if (numRotulosMinijuegos[i] <= infoJugador.GetNumMinijuegosDesbloqueados())
                    //Asigna el rectángulo que recorta el rótulo en caso de estar desbloqueado
                    fotogramasRotulosMinijuegos[i].SetRectanguloOrigenImagen(new Rectangle(310 * (numRotulosMinijuegos[i] % 6), 450 * (numRotulosMinijuegos[i] / 6), 310, 450));
                else
                    //Asigna el rectángulo que recorta el rótulo en caso de estar bloqueado
                    fotogramasRotulosMinijuegos[i].SetRectanguloOrigenImagen(new Rectangle(4 * 310, 450, 310, 450));
            }

            //1) Calcula el nivel de dificultad de los minijuegos seleccionados
            //2) Asigna posición a los medidores constantes
            float[] niveles = new float[medidoresDificultad.Length];

            for (int i = 0; i < niveles.Length; i++)
            {
                // Arcade and training take each card's difficulty from the minigame's own level.
                if (juego.GetModoJuego() != Juego.ModoJuego.COMPETICION)
                    niveles[i] = InfoMinijuegos.GetNivelDificultad(InfoMinijuegos.IntoToTipoMinijuego(numRotulosMinijuegos[i]));
                else
                    niveles[i] = r.Next(0, 6);
            }
                
            for (int i = 0; i < medidoresDificultad.Length; i++)
            {
                Vector2 posicionMedidorDificultad; //Posición de los medidores de dificultad
                float escala = fotogramasRotulosMinijuegos[i].GetEscala(); //Factor de escalado de los medidores de dificultad

                posicionMedidorDificultad = fotogramasRotulosMinijuegos[i].GetPosicion();
                // Puts the meter in the bottom-right corner of its card, inset by 20 pixels scaled
                // with the card. Example: a side training card at (220, 193) with scale 0.75 gives
                // (220 + width - 15, 193 + height - 15).
                posicionMedidorDificultad.X += (fotogramasRotulosMinijuegos[i].GetAncho() - 20 * escala);
                posicionMedidorDificultad.Y += (fotogramasRotulosMinijuegos[i].GetAlto() - 20 * escala);

                // Meters are reset after the cards are positioned and scaled, because their
                // position and scale are read from the cards.
                medidoresDificultad[i].Reset(niveles[i], infoJugador, posicionMedidorDificultad, escala);
            }

            textoTitulo.SetTexto(infoJugador.GetNombreUsuario() + " " + Idioma.Traducir("EligeMinijuego"));
            textoTitulo.SetColor(infoJugador.GetModulacionColor());
            // Centres the title on the 1280-pixel width.
            Vector2 posTitulo = new Vector2(640 - textoTitulo.GetAncho()/2, 65);
            textoTitulo.SetPosicion(posTitulo);
            
            botonA.Reset(infoJugador, new Vector2(1142, 643), Buttons.A, Idioma.Traducir("Aceptar"), Color.White, Color.Black, true);
            // Buttons are laid out right to left, each 30 px to the left of the previous one's
            // position.
            botonStart.Reset(infoJugador, new Vector2(botonA.GetPosicion().X - 30, 643), Buttons.Start, Idioma.Traducir("Menu"), Color.White, Color.Black, false);
            
            switch (juego.GetModoJuego())
            {
                case Juego.ModoJuego.ARCADE:
                    {
                        Vector2 posBotonLThumbstickIzdaDcha; //Posición del botón Thumbstick izdo hacia izda y dcha

                        posBotonLThumbstickIzdaDcha = new Vector2(botonStart.GetPosicion().X - 30, 643);
                        botonLThumbstickIzdaDcha.Reset(infoJugador, posBotonLThumbstickIzdaDcha, Buttons.LeftThumbstickLeft, Idioma.Traducir("CambiarMinijuego"), Color.White, Color.Black, false);
                    }
                    break;
                default:
                    {
                        Vector2 posBotonLThumbstickIzdaDcha; //Posición del botón Thumbstick izdo hacia izda y dcha
                        Vector2 posBotonLThumbstickArribaAbajo; //Posición del botón Thumbstick izdo hacia arriba y abajo

                        posBotonLThumbstickIzdaDcha = new Vector2(botonStart.GetPosicion().X - 30, 643);
                        botonLThumbstickIzdaDcha.Reset(infoJugador, posBotonLThumbstickIzdaDcha, Buttons.LeftThumbstickLeft, Idioma.Traducir("CambiarMinijuego"), Color.White, Color.Black, false);

                        posBotonLThumbstickArribaAbajo = new Vector2(botonLThumbstickIzdaDcha.GetPosicion().X - 30, 643);
                        botonLThumbstickArribaAbajo.Reset(infoJugador, posBotonLThumbstickArribaAbajo, Buttons.LeftThumbstickDown, Idioma.Traducir("CambiarDificultad"), Color.White, Color.Black, false);
                        // The difficulty control is shown only in training, where it is the only
                        // mode that lets the meter change.
                        botonLThumbstickArribaAbajo.SetVisible(juego.GetModoJuego() == Juego.ModoJuego.ENTRENAMIENTO);
                    }
                    break;
            }
            
            estado = Estado.ELIGIENDO_MINIJUEGO;
		}

		/**
		 * <p> Devuelve si el jugador ha seleccionado un juego </p>
		 * @return Si el jugador ha seleccionado un juego
		 */
        public bool GetJugadorHaSeleccionadoJuego()
        {
            return jugadorHaSeleccionadoJuego;
        }

		/**
		 * <p> Devuelve el nivel de dificultar del minijuego seleccionado </p>
		 * @return Nivel de dificultad del minijuego seleccionado
		 */
		public float GetNivelDificultadMinijuegoSeleccionado()
		{
            // The selected difficulty is read back from the meter, not from the array built in
            // Reset. In training, meter 1 is updated every frame and the player can move it with
            // the stick up and down.
            return medidoresDificultad[numRotuloSeleccionadoPorJugador].GetNivelDificultad();
		}

		/**
		 * <p> Devuelve el jugador que ha seleccionado un minijuego </p>
		 * @return Jugador que ha seleccionado el minijuego
		 */
        public InfoJugador GetInfoJugadorQueHaSeleccionadoMinijuego()
		{
            return infoJugador;
		}

		/**
		 * <p> Devuelve el tipo del minijuego seleccionado </p>
		 * @return Minijuego seleccionado
		 */
        public InfoMinijuegos.TipoMinijuego GetMinijuegoSeleccionado()
        {
            // In training the selected slot is always 1, the middle card, and browsing shifts the
            // indexes under it instead of moving the frame.
            return InfoMinijuegos.IntoToTipoMinijuego(numRotulosMinijuegos[numRotuloSeleccionadoPorJugador]);
        }
        
        /**
         * <p> Actualiza los elementos de la pantalla </p>
         * @param gameTime Referencia con información del tiempo en el juego
         */
        public void Update(GameTime gameTime)
        {
            switch (estado)
            {
                case Estado.CARGANDO:
                    break;
                case Estado.ELIGIENDO_MINIJUEGO:
                    {
                        if (!jugadorHaSeleccionadoJuego)
                        {
							//Actualiza el botón A
							botonA.Update(gameTime);

                            if (botonA.GetHaSidoPulsadoPorJugador()) //Si se acepta el juego
                            {
                                GestorMusica.ReproducirSonido(GestorMusica.TipoSonido.ACEPTAR, 0.3f, 0f, 0f);
                                // In training the player can browse to locked cards, and pressing
                                // A on one only rearms the button, so a locked game is never
                                // returned as the selection.
                                if (juego.GetModoJuego() == Juego.ModoJuego.ENTRENAMIENTO && numRotulosMinijuegos[numRotuloSeleccionadoPorJugador] > infoJugador.GetNumMinijuegosDesbloqueados())
                                {
                                    // Rearms button A so the player can press again after the
                                    // rejected choice.
                                    botonA.Reset(infoJugador, new Vector2(1142, 643), Buttons.A, Idioma.Traducir("Aceptar"), Color.White, Color.Black, true);
                                }
                                else
                                {
                                    // Under trial mode only indexes 0 to 4 can be played. Choosing
                                    // a higher index opens the store prompt instead of confirming.
                                    // The result comes back asynchronously in
                                    // ObtenerResultadoAvisoJuegoModoDemo, which may then move the
                                    // state to MOSTRAR_ALERTA_MARKET_PLACE.
                                    if (Guide.IsTrialMode && numRotulosMinijuegos[numRotuloSeleccionadoPorJugador] > 4) //Si es Trial y no es un minijuego de los 5 disponibles
                                    {
                                        // Show the message box
                                        List<String> opciones = new List<string>();
                                        opciones.Add(Idioma.Traducir("DesbloquearJuegoCompleto"));
                                        opciones.Add(Idioma.Traducir("Cancelar"));
                                        Guide.BeginShowMessageBox(infoJugador.GetPlayerIndex(),
                                            "Nene Minigames",
                                            Idioma.Traducir("AlertaSoloDisponibles5Minijuegos"),
                                            opciones,
                                            1,
                                            MessageBoxIcon.Alert,
                                            ObtenerResultadoAvisoJuegoModoDemo,
                                            null);
                                        // Resetting button A clears its pressed state, so the same
                                        // press is not read again on the next frame while the
                                        // prompt is open.
                                        botonA.Reset(infoJugador, new Vector2(1142, 643), Buttons.A, Idioma.Traducir("Aceptar"), Color.White, Color.Black, true);
                                    }
                                    else
                                        jugadorHaSeleccionadoJuego = true;
                                }
                            }
                            // When neither the stick nor the D-pad is held in a direction, that
                            // direction's timestamp goes back to zero. The next press then passes
                            // the 200 ms check at once, so only held input is throttled.
                            if (GamePad.GetState(infoJugador.GetPlayerIndex()).IsButtonUp(Buttons.LeftThumbstickLeft) && GamePad.GetState(infoJugador.GetPlayerIndex()).IsButtonUp(Buttons.DPadLeft))  //Si no se está pulsando la acción de movimiento izdo
                                instanteUltimaPulsacionIzda = TimeSpan.Zero;
                            if (GamePad.GetState(infoJugador.GetPlayerIndex()).IsButtonUp(Buttons.LeftThumbstickRight) && GamePad.GetState(infoJugador.GetPlayerIndex()).IsButtonUp(Buttons.DPadRight)) //Si no se está pulsando la acción de movimiento dcho
                                instanteUltimaPulsacionDcha = TimeSpan.Zero;
                            switch (juego.GetModoJuego())
                            {
                                case Juego.ModoJuego.ARCADE:
                                case Juego.ModoJuego.COMPETICION:
                                    if ((GamePad.GetState(infoJugador.GetPlayerIndex()).IsButtonDown(Buttons.LeftThumbstickLeft) || GamePad.GetState(infoJugador.GetPlayerIndex()).IsButtonDown(Buttons.DPadLeft))
                                        && (gameTime.TotalGameTime.Subtract(instanteUltimaPulsacionIzda).TotalMilliseconds > 200))
                                    {
                                        GestorMusica.ReproducirSonido(GestorMusica.TipoSonido.VASO, 0.3f, 0.7f, 0f);
                                        numRotuloSeleccionadoPorJugador--; //Cambia de minijuego
                                        // Selection wraps around the three cards: 0 goes to 2, and
                                        // 2 goes to 0.
                                        if (numRotuloSeleccionadoPorJugador < 0)
                                            numRotuloSeleccionadoPorJugador = 2;
                                        // This uses the same spacing as the cards in Reset: 310 px
                                        // of card width plus a 30 px gap. Slot 2 lands at x = 145
                                        // + 620 + 60 = 825.
                                        fotogramaRecuadroSeleccion.SetPosicion(new Vector2(145f + 310 * numRotuloSeleccionadoPorJugador + (numRotuloSeleccionadoPorJugador * 30), 145)); //Cambia el recuadro 
                                        instanteUltimaPulsacionIzda = gameTime.TotalGameTime;
                                    }
                                    if ((GamePad.GetState(infoJugador.GetPlayerIndex()).IsButtonDown(Buttons.LeftThumbstickRight) || GamePad.GetState(infoJugador.GetPlayerIndex()).IsButtonDown(Buttons.DPadRight))
                                        && (gameTime.TotalGameTime.Subtract(instanteUltimaPulsacionDcha).TotalMilliseconds > 200))
                                    {
                                        GestorMusica.ReproducirSonido(GestorMusica.TipoSonido.VASO, 0.3f, 0.7f, 0f);
                                        numRotuloSeleccionadoPorJugador++; //Cambia de minijuego
                                        if (numRotuloSeleccionadoPorJugador > 2)
                                            numRotuloSeleccionadoPorJugador = 0;
                                        fotogramaRecuadroSeleccion.SetPosicion(new Vector2(145f + 310 * numRotuloSeleccionadoPorJugador + (numRotuloSeleccionadoPorJugador * 30), 145)); //Cambia el recuadro 
                                        instanteUltimaPulsacionDcha = gameTime.TotalGameTime;
                                    }
                                    break;
                                case Juego.ModoJuego.ENTRENAMIENTO:
                                    // Only the middle meter is interactive in training, because
                                    // the side meters are hidden.
                                    medidoresDificultad[1].Update(gameTime);
                                    if ((GamePad.GetState(infoJugador.GetPlayerIndex()).IsButtonDown(Buttons.LeftThumbstickLeft) || GamePad.GetState(infoJugador.GetPlayerIndex()).IsButtonDown(Buttons.DPadLeft))
                                        && (gameTime.TotalGameTime.Subtract(instanteUltimaPulsacionIzda).TotalMilliseconds > 200))
                                    {
                                        GestorMusica.ReproducirSonido(GestorMusica.TipoSonido.VASO, 0.3f, 0.7f, 0f);
                                        // Every card shifts one game to the left and wraps from 0
                                        // to 9. Each card's source rectangle must be recomputed
                                        // because its index changed.
                                        for (int i = 0; i < numRotulosMinijuegos.Length; i++)
                                        {
                                            numRotulosMinijuegos[i] --; //Cambia de minijuego
                                            if (numRotulosMinijuegos[i] < 0)
                                                numRotulosMinijuegos[i] = 9;
                                            
                                            // The unlocked check is repeated here, because
                                            // browsing can bring a locked game onto any card.
                                            if (numRotulosMinijuegos[i] <= infoJugador.GetNumMinijuegosDesbloqueados())
                                            {
                                                //Asigna el rectángulo que recorta el rótulo en caso de estar desbloqueado
                                                fotogramasRotulosMinijuegos[i].SetRectanguloOrigenImagen(new Rectangle(310 * (numRotulosMinijuegos[i] % 6), 450 * (numRotulosMinijuegos[i] / 6), 310, 450));
                                            }
                                            else
                                            {
                                                //Asigna el rectángulo que recorta el rótulo en caso de estar bloqueado
                                                fotogramasRotulosMinijuegos[i].SetRectanguloOrigenImagen(new Rectangle(4 * 310, 450, 310, 450));
                                            }
                                            
                                        }
                                        instanteUltimaPulsacionIzda = gameTime.TotalGameTime;
                                    }
                                    if ((GamePad.GetState(infoJugador.GetPlayerIndex()).IsButtonDown(Buttons.LeftThumbstickRight) || GamePad.GetState(infoJugador.GetPlayerIndex()).IsButtonDown(Buttons.DPadRight))
                                        && (gameTime.TotalGameTime.Subtract(instanteUltimaPulsacionDcha).TotalMilliseconds > 200))
                                    {
                                        GestorMusica.ReproducirSonido(GestorMusica.TipoSonido.VASO, 0.3f, 0.7f, 0f);
                                        for (int i = 0; i < numRotulosMinijuegos.Length; i++)
                                        {
                                            // Shifting right wraps from 9 to 0, which keeps
                                            // indexes within the 10 training games.
                                            numRotulosMinijuegos[i] ++; //Cambia de minijuego
                                            if (numRotulosMinijuegos[i] >= InfoMinijuegos.NUM_MAX_MINIJUEGOS)
                                                numRotulosMinijuegos[i] = 0;
                                            
                                            if (numRotulosMinijuegos[i] <= infoJugador.GetNumMinijuegosDesbloqueados())
                                            {
                                                //Asigna el rectángulo que recorta el rótulo en caso de estar desbloqueado
                                                fotogramasRotulosMinijuegos[i].SetRectanguloOrigenImagen(new Rectangle(310 * (numRotulosMinijuegos[i] % 6), 450 * (numRotulosMinijuegos[i] / 6), 310, 450));
                                            }
                                            else
                                            {
                                                //Asigna el rectángulo que recorta el rótulo en caso de estar bloqueado
                                                fotogramasRotulosMinijuegos[i].SetRectanguloOrigenImagen(new Rectangle(4 * 310, 450, 310, 450));
                                            }
                                            
                                        }
                                        instanteUltimaPulsacionDcha = gameTime.TotalGameTime;
                                    }
                                    break;
                            }
                        }
                    }
                    break;
                case Estado.MOSTRAR_ALERTA_MARKET_PLACE: //Desbloquear juego completo
                    // The store is only opened once the message box from the Guide has closed,
                    // because the Guide cannot show two things at once.
                    if (!Guide.IsVisible)
                    {
                        int index = -1;
                        // Finds the signed-in profile whose gamertag matches this player's name.
                        // If none matches, the state stays unchanged and the search runs again on
                        // every frame.
                        for (int i = 0; i < Gamer.SignedInGamers.Count && index == -1; i++)
                        {
                            if (infoJugador.GetNombreUsuario() == Gamer.SignedInGamers[i].Gamertag)
                                index = i;
                        }
                        if (index != -1)
                        {
                            // The store needs a Live sign-in. Without one, the player only gets a
                            // notice.
                            if (Gamer.SignedInGamers[index].IsSignedInToLive)
                            {
                                Guide.ShowMarketplace(infoJugador.GetPlayerIndex());
                            }
                            else
                            {
                                List<String> opciones = new List<string>();
                                opciones.Add(Idioma.Traducir("Aceptar"));
                                
                                Guide.BeginShowMessageBox(infoJugador.GetPlayerIndex(),
                                    "Nene Minigames",
                                    infoJugador.GetNombreUsuario() + ", " + Idioma.Traducir("DebesIniciarSesionXboxLive"),
                                    opciones,
                                    0,
                                    MessageBoxIcon.Alert,
                                    ObtenerResultadoAvisoUsuarioNoConectadoXboxLive,
                                    null);
                            }
                            // Waits until the store or the notice closes before allowing selection
                            // again.
                            estado = Estado.ESPERAR_ALERTA_MARKET_PLACE;
                        }
                    }
                    break;
                case Estado.ESPERAR_ALERTA_MARKET_PLACE: //Desbloquear juego completo
                    if (!Guide.IsVisible)
                    {
                        // Returns to choosing once the Guide is hidden. Button A is not rearmed
                        // here, so the player can only press it again if the callback has already
                        // rearmed it.
                        estado = Estado.ELIGIENDO_MINIJUEGO;
                    }
                    break;
            }
        }

        /**
        * <p> Dibuja los elementos de la interfaz en la pantalla </p>
        * @param spriteBatch Objeto que administra las peticiones de dibujado
        * @param gameTime Referencia con información del tiempo en el juego
        */
		public void Draw(GameTime gameTime, SpriteBatch spriteBatch)
		{
            // Draw skips rendering if the engine is missing.
            if (motorGrafico2D != null)
			    motorGrafico2D.Draw(spriteBatch, gameTime);
		}

        /**
         * <p> Acciones a realizar segun la respuesta dada al aviso de comprar el juego en modo demo </p>
         * @param result Objeto cuya respuesta indica lo que se ha pulsado
         */
		private void ObtenerResultadoAvisoJuegoModoDemo(IAsyncResult result)
		{
			bool seleccion = false;

			// EndShowMessageBox can throw, and a dismissed box gives a null result, so .Value
			// throws too. Both cases leave seleccion false and are treated as Cancel.
			try
			{
				//Obtiene la respuesta a la alerta
				int? returnValue = Guide.EndShowMessageBox(result);

				// Option 0 is "unlock full game", the first entry in the options list passed to
				// BeginShowMessageBox.
				if (returnValue.Value == 0) //Si se pulsó en el botón Desbloquear Versión Completa
					seleccion = true;
			}
			catch
			{
			}

			if (seleccion) //Si se pulsó en el botón Desbloquear Versión Completa
			{
				// This callback runs outside Update, so it only changes the state. The store
				// itself is opened on the next Update.
				estado = Estado.MOSTRAR_ALERTA_MARKET_PLACE; //Cambia al estado de mostrar la alerta del Market Place
			}
			else //Si se pulsó en el botón Cancelar, o no se pulso nada
				botonA.Reset(infoJugador, new Vector2(1142, 643), Buttons.A, Idioma.Traducir("Aceptar"), Color.White, Color.Black, true);
		}

        /**
         * <p> Acciones a realizar segun la respuesta dada al aviso de que no estás conectado a Xbox Live
         * para comprar un juego en modo Trial </p>
         * @param result Objeto cuya respuesta indica lo que se ha pulsado
         */
        private void ObtenerResultadoAvisoUsuarioNoConectadoXboxLive(IAsyncResult result)
        {
        }
    }
}
