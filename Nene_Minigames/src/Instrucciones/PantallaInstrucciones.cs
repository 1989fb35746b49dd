/*
 * Shows how to play one minigame at a time. The screen has two modes, chosen per player by
 * pressing X: an objective mode and an instructions mode. The objective mode builds a sentence
 * from difficulty-dependent values that it asks each minigame class for. The instructions mode
 * shows a translated how-to text with one or two image cells cut from shared sheets. The
 * constructor creates every drawable once and registers it with a private 2D engine. Reset then
 * picks the minigame, images and background and enters objective mode. Update does nothing until
 * Reset has run, and it reaches FIN once every player has pressed A. Both modes wrap their text
 * into fourteen fixed lines by measured pixel width.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;
using Nene_Minigames.Configuracion;
using Nene_Minigames.Idiomas;
using Nene_Minigames.Minijuegos.Topos;
using Nene_Minigames.Minijuegos;
using Nene_Minigames.Minijuegos.Trileros;
using Nene_Minigames.Minijuegos.Duelo;
using Nene_Minigames.Minijuegos.SeBusca;
using Nene_Minigames.Minijuegos.Hamburguesas;
using Nene_Minigames.Minijuegos.Peonza;
using Nene_Minigames.Minijuegos.Contar;
using Nene_Minigames.Minijuegos.Pajaritos;
using Nene_Minigames.Minijuegos.Callejero;
using Nene_Minigames.Minijuegos.HincharGlobo;

using RenteRa;
using RenteRa.objetosDibujables;

namespace Nene_Minigames.Instrucciones
{
    /// <summary>
    /// Pantalla para, dado un tipo de minijuego, mostrar sus instrucciones (como jugar con él)
    /// </summary>
    public class PantallaInstrucciones
    {

        #region CampoConstantes

        /// <summary>
        /// Máxima longitud de cada línea de texto informativo.
        /// </summary>
        private const int MAX_LONGITUD_LINEA = 590;

        #endregion
        #region CampoEstado

        /// <summary>
        /// Estados lógicos posibles de esta pantalla.
        /// </summary>
        private enum Estado
        {
            /// <summary>
            /// CARGANDO is both the initial value and the value held while a mode is being rebuilt.
            /// Update ignores input in CARGANDO and in FIN, so the screen only reacts while one of
            /// the two display states is set.
            /// </summary>
            CARGANDO = 0,
            MOSTRAR_INSTRUCCIONES_MINIJUEGO = 1,
            MOSTRAR_OBJETIVO_MINIJUEGO = 2,
            FIN = 3
        }

        /// <summary>
        /// Estado lógico de esta clase.
        /// </summary>
        private Estado estado = Estado.CARGANDO;

        #endregion
        #region CampoDatos

        /// <summary>
        /// Usado en esta clase para dibujar en pantalla.
        /// </summary>
        private MotorGrafico2D motorGrafico2D = null;

        /// <summary>
        /// Gestor de idiomas recibido en la construcción de esta pantalla.
        /// </summary>
        private GestorIdioma gestorIdioma = null;

        /// <summary>
        /// Usado en esta clase para extraer valores de cada jugador.
        /// </summary>
        private InfoJugadores infoJugadores = null;

        /// <summary>
        /// Minijuego cuyas instrucciones se muestran actualmente en esta pantalla.
        /// </summary>
        private InfoMinijuegos.TipoMinijuego tipoMinijuego = InfoMinijuegos.TipoMinijuego.TOPOS;

        /// <summary>
        /// Nivel de dificultad de este minijuego.
        /// </summary>
        private float nivelDificultad = 0;

        /// <summary>
        /// Recuadro gris sobre el que se muestran las instrucciones.
        /// </summary>
        private Fotograma fotogramaRecuadroGris = null;

        /// <summary>
        /// Fondo de este minijuego.
        /// </summary>
        private Fondo fondo = null;

        /// <summary>
        /// Texto que deja en claro de que se trata esta pantalla.
        /// </summary>
        private Texto textoTitulo = null;

        /// <summary>
        /// Fotograma de la primera imagen con las instrucciones del minijuego correspondiente a la actual pantalla.
        /// </summary>
        private Fotograma fotogramaImagenInfo1 = null;

        /// <summary>
        /// Fotograma de la segunda imagen con las instrucciones del minijuego correspondiente a la actual pantalla.
        /// </summary>
        private Fotograma fotogramaImagenInfo2 = null;

        /// <summary>
        /// Rótulo para cada minijuego diferente.
        /// </summary>
        private Fotograma fotogramaRotuloMinijuego = null;

        /// <summary>
        /// Texto que explica las instrucciones o el objetivo del minijuego. Uno por cada linea posible.
        /// </summary>
        private Texto[] textosExplicativos = null;

        /// <summary>
        /// Fotograma que muestra la x, que representa aber pulsado el botón X del mando que activa las instrucciones/objetivo correspondiente.
        /// </summary>
        private Fotograma fotogramaBotonX = null;

        /// <summary>
        /// Texto para explicar como cambiar de objetivo minijuego a instrucciones.
        /// </summary>
        private Texto textoCambiarModo = null;

        /// <summary>
        /// Guardar aquí aquellos jugadores que han dejado pulsado el botón X que alterna los modos de estar en esta pantalla. Activo solo entremedias de jugadores que SÍ han pulsado dicho botón.
        /// </summary>
        private bool[] hanDejadoPulsarBotonX = null;

        /// <summary>
        /// Botón multiple A.
        /// </summary>
        private BotonMultiple botonMultipleA = null;

        /// <summary>
        /// Botón indicador de start.
        /// </summary>
        private Boton botonStart = null;

        #endregion
        #region Constructor

        /// <summary>
        /// Constructor. Inicializa todas las variables del juego.
        /// </summary>
        /// <param name="gestorIdioma">gestorIdioma de idiomas a usar en esta clase.</param>
        /// <param name="infoJugadores">Manager de información de los jugadores que usar en esta pantalla.</param>
        /// <param name="graphics">GraphicsDeviceManager que REALMENTE sirve para dibujar.</param>
        /// <param name="content">ContentManager que realmente sirve para cargar imágenes o los elementos multimedia que quieras.</param>
        public PantallaInstrucciones(GestorIdioma gestorIdioma, InfoJugadores infoJugadores, GraphicsDeviceManager graphics, ContentManager content)
        {
            // Both collaborators are kept, not copied. infoJugadores is read again on every Update
            // to find which player slots are user-controlled and which gamepad each one uses.
            this.gestorIdioma = gestorIdioma;
            this.infoJugadores = infoJugadores;

            //Motor gráfico 2D
            this.motorGrafico2D = new MotorGrafico2D(graphics, content);
            // The title centring in both mode methods uses a hard-coded 1280, so this width and
            // those formulas must stay in step.
            this.motorGrafico2D.SetResolucion(1280, 720);

            //Fondo
            fondo = new Fondo(motorGrafico2D);
            motorGrafico2D.AddObjetoDibujable(fondo);

            //Recuadro gris
            this.fotogramaRecuadroGris = new Fotograma(motorGrafico2D.CargarTextura("texturas\\recuadro_gris_off"), new Rectangle(0, 0, 1024, 576));
            this.fotogramaRecuadroGris.SetPosicion(new Vector2(128, 72));
            motorGrafico2D.AddObjetoDibujable(fotogramaRecuadroGris);

            //Título de esta pantalla
            this.textoTitulo = new Texto(motorGrafico2D.CargarFuente("fuentes\\fuente_40"), "", Color.White);
            motorGrafico2D.AddObjetoDibujable(textoTitulo);

            //Imagen de instrucciones base, primer fotograma
            this.fotogramaImagenInfo1 = new Fotograma(motorGrafico2D.CargarTextura("texturas\\instrucciones\\instrucciones"), Rectangle.Empty);
            this.fotogramaImagenInfo1.SetPosicion(new Vector2(170, 180));
            motorGrafico2D.AddObjetoDibujable(fotogramaImagenInfo1);

            //Imagen de instrucciones base, segundo fotograma
            this.fotogramaImagenInfo2 = new Fotograma(motorGrafico2D.CargarTextura("texturas\\instrucciones\\instrucciones"), Rectangle.Empty);
            // The second image sits 220 pixels below the first, 20 more than a cell's height, so
            // the two cells stack with a small gap.
            this.fotogramaImagenInfo2.SetPosicion(new Vector2(170, 400));
            motorGrafico2D.AddObjetoDibujable(fotogramaImagenInfo2);

            //Rótulo para el minijuego 'x'
            this.fotogramaRotuloMinijuego = new Fotograma(motorGrafico2D.CargarTextura("texturas\\seleccionMinijuego\\rotulos_minijuegos"), Rectangle.Empty);
            this.fotogramaRotuloMinijuego.SetPosicion(new Vector2(195, 190));
            this.fotogramaRotuloMinijuego.SetEscala(0.9f);
            motorGrafico2D.AddObjetoDibujable(fotogramaRotuloMinijuego);

            //Textos explicativos, inicialmente vacíos, teniendo estas propiedades ya inicializadas, presentándose en pantalla cuando puedan.
            textosExplicativos = new Texto[14];

            // Line i is drawn at y = 180 + 30*i, so the last line (i = 13) lands at 570, inside
            // the grey box that ends at 648. x = 540 keeps the text right of the images, which
            // span 170 to 520.
            for (int i = 0; i < textosExplicativos.Length; i++)
            {
                textosExplicativos[i] = new Texto(motorGrafico2D.CargarFuente("fuentes\\fuente_20"), "", Color.White);
                textosExplicativos[i].SetDistanciaSombra(2);
                textosExplicativos[i].SetColorSombra(Color.Black);
                textosExplicativos[i].SetPosicion(new Vector2(540, 180 + 30 * i));
                motorGrafico2D.AddObjetoDibujable(textosExplicativos[i]);
            }

            //Fotograma X
            this.fotogramaBotonX = new Fotograma(this.motorGrafico2D.CargarTextura("texturas\\botones_30"), new Rectangle(60, 0, 30, 30));
            motorGrafico2D.AddObjetoDibujable(fotogramaBotonX);

            //Texto para cambiar de modo
            this.textoCambiarModo = new Texto(this.motorGrafico2D.CargarFuente("fuentes\\fuente_20"), "", Color.White);
            this.textoCambiarModo.SetDistanciaSombra(2);
            motorGrafico2D.AddObjetoDibujable(this.textoCambiarModo);

            //Usados para saber cuando un jugador deja de pulsar el botón
            this.hanDejadoPulsarBotonX = new bool[InfoJugadores.NUM_MAX_JUGADORES];

            //Botón Multiple A
            botonMultipleA = new BotonMultiple(this.motorGrafico2D, this.infoJugadores);
            motorGrafico2D.AddObjetoDibujable(botonMultipleA);

            //Botón Start
            botonStart = new Boton(this.motorGrafico2D);
            motorGrafico2D.AddObjetoDibujable(botonStart);
        }

        #endregion

        #region Logica

        #region PublicosEstaticos

        /// <summary>
        /// Resetea esta pantalla de instrucciones, cambiando el tipo de minijuego actual y su nivel de dificultad.
        /// </summary>
        /// <param name="tipoMinijuego">Tiupo de minijuego a iniciar.</param>
        /// <param name="nivelDificultad">Nivel de dificultad del minijuega a iniciar.</param>
        public void Reset(InfoMinijuegos.TipoMinijuego tipoMinijuego, float nivelDificultad)
        {
            // Both values are kept because ResetModoObjetivoMinijuego and
            // ResetModoInstruccionesMinijuego read them every time the mode changes, not only
            // here.
            this.tipoMinijuego = tipoMinijuego;
            this.nivelDificultad = nivelDificultad;

            int numMinijuego = InfoMinijuegos.TipoMinijuegoToInt(this.tipoMinijuego);
            // Six signs per row: column = n % 6 and row = n / 6. For example n = 7 gives the
            // rectangle (310, 450, 310, 450), the second cell of the second row.
            fotogramaRotuloMinijuego.SetRectanguloOrigenImagen(new Rectangle((numMinijuego % 6) * 310, (numMinijuego / 6) * 450, 310, 450));

            // Each case picks the sheet and one or two 350x200 cells, then selects the background
            // through the static Fondo.Reset. Minigames with one picture give the second image
            // Rectangle.Empty. A type with no case here, for example BUZON_AMBULANCIAS, leaves the
            // images and background from the previous Reset in place.
            switch (tipoMinijuego)
            {
                case InfoMinijuegos.TipoMinijuego.TOPOS:
                    fotogramaImagenInfo1.SetTextura(motorGrafico2D.CargarTextura("texturas\\instrucciones\\instrucciones"));
                    fotogramaImagenInfo2.SetTextura(motorGrafico2D.CargarTextura("texturas\\instrucciones\\instrucciones"));
                    fotogramaImagenInfo1.SetRectanguloOrigenImagen(new Rectangle(0, 0, 350, 200));
                    fotogramaImagenInfo2.SetRectanguloOrigenImagen(new Rectangle(350, 0, 350, 200));
                    Fondo.Reset(Fondo.TipoFondo.MINIJUEGO_TOPOS);
                    break;
                case InfoMinijuegos.TipoMinijuego.TRILEROS:
                    fotogramaImagenInfo1.SetTextura(motorGrafico2D.CargarTextura("texturas\\instrucciones\\instrucciones"));
                    fotogramaImagenInfo2.SetTextura(motorGrafico2D.CargarTextura("texturas\\instrucciones\\instrucciones"));
                    fotogramaImagenInfo1.SetRectanguloOrigenImagen(new Rectangle(0, 200, 350, 200));
                    fotogramaImagenInfo2.SetRectanguloOrigenImagen(new Rectangle(350, 200, 350, 200));
                    Fondo.Reset(Fondo.TipoFondo.MINIJUEGO_TRILEROS);
                    break;
                case InfoMinijuegos.TipoMinijuego.DUELO:
                    fotogramaImagenInfo1.SetTextura(motorGrafico2D.CargarTextura("texturas\\instrucciones\\instrucciones"));
                    fotogramaImagenInfo2.SetTextura(motorGrafico2D.CargarTextura("texturas\\instrucciones\\instrucciones"));
                    // Duelo uses a single cell, (350, 600) on the first sheet. The second image is
                    // emptied so no stale cell from an earlier minigame shows.
                    fotogramaImagenInfo1.SetRectanguloOrigenImagen(new Rectangle(350, 600, 350, 200));
                    fotogramaImagenInfo2.SetRectanguloOrigenImagen(Rectangle.Empty);
                    Fondo.Reset(Fondo.TipoFondo.MINIJUEGO_DUELO);
                    break;
                case InfoMinijuegos.TipoMinijuego.HAMBURGUESAS:
                    fotogramaImagenInfo1.SetTextura(motorGrafico2D.CargarTextura("texturas\\instrucciones\\instrucciones"));
                    fotogramaImagenInfo2.SetTextura(motorGrafico2D.CargarTextura("texturas\\instrucciones\\instrucciones"));
                    fotogramaImagenInfo1.SetRectanguloOrigenImagen(new Rectangle(0, 600, 350, 200));
                    fotogramaImagenInfo2.SetRectanguloOrigenImagen(Rectangle.Empty);
                    Fondo.Reset(Fondo.TipoFondo.MINIJUEGO_HAMBURGUESA);
                    break;
                case InfoMinijuegos.TipoMinijuego.SE_BUSCA:
                    fotogramaImagenInfo1.SetTextura(motorGrafico2D.CargarTextura("texturas\\instrucciones\\instrucciones"));
                    fotogramaImagenInfo2.SetTextura(motorGrafico2D.CargarTextura("texturas\\instrucciones\\instrucciones"));
                    fotogramaImagenInfo1.SetRectanguloOrigenImagen(new Rectangle(0, 400, 350, 200));
                    fotogramaImagenInfo2.SetRectanguloOrigenImagen(new Rectangle(350, 400, 350, 200));
                    Fondo.Reset(Fondo.TipoFondo.MINIJUEGO_SE_BUSCA);
                    break;
                case InfoMinijuegos.TipoMinijuego.PEONZA:
                    fotogramaImagenInfo1.SetTextura(motorGrafico2D.CargarTextura("texturas\\instrucciones\\instrucciones"));
                    fotogramaImagenInfo2.SetTextura(motorGrafico2D.CargarTextura("texturas\\instrucciones\\instrucciones"));
                    fotogramaImagenInfo1.SetRectanguloOrigenImagen(new Rectangle(0, 800, 350, 200));
                    fotogramaImagenInfo2.SetRectanguloOrigenImagen(new Rectangle(350, 800, 350, 200));
                    Fondo.Reset(Fondo.TipoFondo.MINIJUEGO_PEONZA);
                    break;
                case InfoMinijuegos.TipoMinijuego.CONTAR:
                    // Only the first image switches to the second sheet. The second image keeps
                    // its old texture but is given an empty rectangle, so nothing from it is
                    // drawn.
                    fotogramaImagenInfo1.SetTextura(motorGrafico2D.CargarTextura("texturas\\instrucciones\\instrucciones_2"));
                    fotogramaImagenInfo1.SetRectanguloOrigenImagen(new Rectangle(0, 0, 350, 200));
                    fotogramaImagenInfo2.SetRectanguloOrigenImagen(Rectangle.Empty);
                    Fondo.Reset(Fondo.TipoFondo.MINIJUEGO_CONTAR);
                    break;
                case InfoMinijuegos.TipoMinijuego.PAJARITOS:
                    fotogramaImagenInfo1.SetTextura(motorGrafico2D.CargarTextura("texturas\\instrucciones\\instrucciones_2"));
                    fotogramaImagenInfo1.SetRectanguloOrigenImagen(new Rectangle(350, 0, 350, 200));
                    fotogramaImagenInfo2.SetRectanguloOrigenImagen(Rectangle.Empty);
                    Fondo.Reset(Fondo.TipoFondo.MINIJUEGO_PAJARITOS);
                    break;
                case InfoMinijuegos.TipoMinijuego.CALLEJERO:
                    fotogramaImagenInfo1.SetTextura(motorGrafico2D.CargarTextura("texturas\\instrucciones\\instrucciones"));
                    fotogramaImagenInfo2.SetTextura(motorGrafico2D.CargarTextura("texturas\\instrucciones\\instrucciones"));
                    fotogramaImagenInfo1.SetRectanguloOrigenImagen(new Rectangle(0, 400, 350, 200));
                    fotogramaImagenInfo2.SetRectanguloOrigenImagen(new Rectangle(350, 400, 350, 200));
                    Fondo.Reset(Fondo.TipoFondo.MINIJUEGO_CALLEJERO);
                    break;
                case InfoMinijuegos.TipoMinijuego.HINCHAR_GLOBOS:
                    fotogramaImagenInfo1.SetTextura(motorGrafico2D.CargarTextura("texturas\\instrucciones\\instrucciones_2"));
                    fotogramaImagenInfo2.SetTextura(motorGrafico2D.CargarTextura("texturas\\instrucciones\\instrucciones_2"));
                    fotogramaImagenInfo1.SetRectanguloOrigenImagen(new Rectangle(0, 200, 350, 200));
                    fotogramaImagenInfo2.SetRectanguloOrigenImagen(new Rectangle(350, 200, 350, 200));
                    Fondo.Reset(Fondo.TipoFondo.HINCHAR_GLOBOS);
                    break;
            }

            // Clearing the flags means an X still held from the previous screen cannot toggle the
            // mode straight away. Each player must release X once first.
            for (int i = 0; i < hanDejadoPulsarBotonX.Length; i++)
                hanDejadoPulsarBotonX[i] = false;

            // The A prompt goes 30 pixels inside the box's bottom-right corner: 128+1024-30 = 1122
            // and 72+576-30 = 618.
            this.botonMultipleA.Reset(new Vector2(fotogramaRecuadroGris.GetX() + fotogramaRecuadroGris.GetAncho() - 30, fotogramaRecuadroGris.GetY() + fotogramaRecuadroGris.GetAlto() - 30), Buttons.A, Idioma.Traducir("Aceptar"), Color.White, Color.Black);
            // This call must follow the A button reset. It places the mode label and X icon from
            // the A button's bottom-left corner, and it also sets estado to the objective state,
            // which lets Update start reading input.
            this.ResetModoObjetivoMinijuego();
            // The Start prompt is tied to player 0 and placed 30 pixels left of the X icon. That
            // is why it can only be positioned after the previous call has laid the icon out.
            this.botonStart.Reset(infoJugadores.GetInfoJugador(0), new Vector2(fotogramaBotonX.GetPosicion().X - 30, fotogramaRecuadroGris.GetY() + fotogramaRecuadroGris.GetAlto() - 30), Buttons.Start, Idioma.Traducir("Menu"), Color.White, Color.Black, false);
            this.botonStart.SetVisible(true);
        }

        /// <summary>
        /// Indica si esta pantalla de instrucciones ha finalizado, es decir, si todos los jugadores han pulsado A.
        /// </summary>
        /// <returns>true o false en consecuencia.</returns>
        public bool GetHaFinalizadoPantallaInstrucciones()
        {
            // Becomes true only when Update has seen every player press A. It stays true until the
            // next Reset rebuilds a mode.
            return estado == Estado.FIN;
        }

        /// <summary>
        /// Método usado para actulizar la lógica de este juego.
        /// </summary>
        /// <param name="gameTime">Control del tiempo en milisegundos.</param>
        public void Update(GameTime gameTime)
        {
            switch (estado)
            {
                case Estado.CARGANDO:
                    break;
                case Estado.FIN:
                    break;
            }

            // Input is handled only in the two display states, so nothing happens before the first
            // Reset or after FIN.
            if (estado == Estado.MOSTRAR_INSTRUCCIONES_MINIJUEGO || estado == Estado.MOSTRAR_OBJETIVO_MINIJUEGO)
            {
                // The A button is updated first so that its all-pressed check reflects this
                // frame's input.
                botonMultipleA.Update(gameTime);

                if (botonMultipleA.GetTodosJugadoresHanPulsado())
                {
                    GestorMusica.ReproducirSonido(GestorMusica.TipoSonido.ACEPTAR, 0.3f, 0, 0);

                    // The song to play is chosen per minigame. A type not listed here, such as
                    // CALLEJERO, starts no new song at this point.
                    switch (tipoMinijuego)
                    {
                        case InfoMinijuegos.TipoMinijuego.TOPOS:
                        case InfoMinijuegos.TipoMinijuego.DUELO:
                        case InfoMinijuegos.TipoMinijuego.BUZON_AMBULANCIAS:
                            GestorMusica.ReproducirCancion(GestorMusica.TipoCancion.RANCHERA, true);
                            break;

                        case InfoMinijuegos.TipoMinijuego.TRILEROS:
                        case InfoMinijuegos.TipoMinijuego.PAJARITOS:
                        case InfoMinijuegos.TipoMinijuego.HINCHAR_GLOBOS:
                            GestorMusica.ReproducirCancion(GestorMusica.TipoCancion.FELICIDAD, true);
                            break;

                        case InfoMinijuegos.TipoMinijuego.HAMBURGUESAS:
                        case InfoMinijuegos.TipoMinijuego.SE_BUSCA:
                        case InfoMinijuegos.TipoMinijuego.PEONZA:
                        case InfoMinijuegos.TipoMinijuego.CONTAR:
                            GestorMusica.ReproducirCancion(GestorMusica.TipoCancion.ESCALA_DE_BLUES, true);
                            break;
                    }

                    // The X loop below still runs in this frame. It switches on estado, which is
                    // now FIN and matches no case, so a simultaneous X press plays the sound but
                    // changes no mode.
                    estado = Estado.FIN;
                }

                // Every slot up to the maximum is scanned, but only slots marked as
                // user-controlled read a gamepad.
                for (int i = 0; i < InfoJugadores.NUM_MAX_JUGADORES; i++)
                {
                    if (infoJugadores.GetInfoJugador(i).GetControladoPorUsr())
                    {
                        // This is edge detection. While the flag is false the code only waits for
                        // X to be released, so holding X for ten frames produces one toggle, not
                        // ten.
                        if (!hanDejadoPulsarBotonX[i])
                        {
                            // Each player's own gamepad is read through the PlayerIndex stored in
                            // their player info.
                            GamePadState gps = GamePad.GetState(infoJugadores.GetInfoJugador(i).GetPlayerIndex());

                            if (gps.IsButtonUp(Buttons.X))
                            {
                                hanDejadoPulsarBotonX[i] = true;
                            }
                        }
                        else
                        {
                            GamePadState gps = GamePad.GetState(infoJugadores.GetInfoJugador(i).GetPlayerIndex());

                            // A press after a release toggles to the other mode and clears the
                            // flag again. If two players press on the same frame, the mode toggles
                            // twice and returns to where it started.
                            if (gps.IsButtonDown(Buttons.X))
                            {
                                GestorMusica.ReproducirSonido(GestorMusica.TipoSonido.ACEPTAR, 0.3f, 0, 0);

                                switch (estado)
                                {
                                    case Estado.MOSTRAR_INSTRUCCIONES_MINIJUEGO:
                                        this.ResetModoObjetivoMinijuego();
                                        break;
                                    case Estado.MOSTRAR_OBJETIVO_MINIJUEGO:
                                        this.ResetModoInstruccionesMinijuego();
                                        break;
                                }

                                hanDejadoPulsarBotonX[i] = false;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Método usado para dibujar todos los elementos de este juego en el buffer designado por el parámetro.
        /// </summary>
        /// <param name="gameTime">Control del tiempo en milisegundos.</param>
        /// <param name="spriteBatch">Buffer en el que dibujar.</param>
        public void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
            // The null check guards drawing, although the constructor always creates the engine.
            if (motorGrafico2D != null)
                motorGrafico2D.Draw(spriteBatch, gameTime);
        }

        /// <summary>
        /// Ajusta esta pantalla para mostrar su objetivo.
        /// </summary>
        private void ResetModoObjetivoMinijuego()
        {
            // estado is CARGANDO while the mode is rebuilt and is set to the objective state only
            // at the end.
            this.estado = Estado.CARGANDO;

            // Objective mode hides both instruction pictures and shows the minigame's sign in
            // their place.
            fotogramaImagenInfo1.SetVisible(false);
            fotogramaImagenInfo2.SetVisible(false);
            fotogramaRotuloMinijuego.SetVisible(true);

            string texto = "";

            switch (tipoMinijuego)
            {
                case InfoMinijuegos.TipoMinijuego.TOPOS:
                    // The level shown is nivelDificultad + 1, so a level of 2 reads as 3. The
                    // minigame helpers get the value truncated to int.
                    texto = Idioma.Traducir("ObjetivoMinijuegoTopos1") + " Nenes " + Idioma.Traducir("ObjetivoMinijuegoTopos2") + " " + (nivelDificultad + 1) + Idioma.Traducir("ObjetivoMinijuegoTopos3") + " " + Minijuego_Topos.GetNumMaxNenesColorJugadorAsomadosSimultaneamente((int)nivelDificultad).ToString() + " " + Idioma.Traducir("ObjetivoMinijuegoTopos4") + " " + Minijuego_Topos.GetNumMinNenesGolpearSuperarJuego((int)nivelDificultad).ToString() + " Nenes";
                    break;

                case InfoMinijuegos.TipoMinijuego.TRILEROS:
                    string cadena = "";
                    // The level is grouped for display: 0-1 reads Baja, 2-3 Media and 4-5 Alta.
                    // Any other level leaves cadena empty, and the sentence then shows nothing in
                    // that slot.
                    switch ((int)nivelDificultad)
                    {
                        case 0:
                        case 1:
                            cadena = Idioma.Traducir("Baja");
                            break;

                        case 2:
                        case 3:
                            cadena = Idioma.Traducir("Media");
                            break;

                        case 4:
                        case 5:
                            cadena = Idioma.Traducir("Alta");
                            break;
                    }

                    texto = Idioma.Traducir("ObjetivoMinijuegoTrileros1") + " " + (nivelDificultad + 1) + Idioma.Traducir("ObjetivoMinijuegoTrileros2") + " " + cadena + " " + Idioma.Traducir("ObjetivoMinijuegoTrileros3") + " " + Minijuego_Trileros.GetNumMovimientosVasos((int)nivelDificultad).ToString();
                    break;

                case InfoMinijuegos.TipoMinijuego.DUELO:
                    // The judge time is asked for twice, with the float level uncast. The sentence
                    // shows the time divided by 1000 and the remainder modulo 1000, joined by the
                    // translated decimal separator.
                    texto = Idioma.Traducir("ObjetivoMinijuegoDuelo1") + " " + (nivelDificultad + 1) + Idioma.Traducir("ObjetivoMinijuegoDuelo2") + " " + (Minijuego_Duelo.GetTiempoMilisegundosJuezHablar(nivelDificultad) / 1000) + Idioma.Traducir("SeparadorDecimal") + (Minijuego_Duelo.GetTiempoMilisegundosJuezHablar(nivelDificultad) % 1000) + " " + Idioma.Traducir("Segundos");
                    break;

                case InfoMinijuegos.TipoMinijuego.HAMBURGUESAS:
                    texto = Idioma.Traducir("ObjetivoMinijuegoHamburguesa1") + " " + (nivelDificultad + 1) + Idioma.Traducir("ObjetivoMinijuegoHamburguesa2") + " " + Minijuego_Hamburguesas.GetDuracionSegundosMinijuego((int)nivelDificultad).ToString() + " " + Idioma.Traducir("ObjetivoMinijuegoHamburguesa3") + " " + Minijuego_Hamburguesas.GetNumIngredientesNivel((int)nivelDificultad).ToString() + " " + Idioma.Traducir("Ingredientes");
                    break;

                case InfoMinijuegos.TipoMinijuego.SE_BUSCA:
                    texto = Idioma.Traducir("ObjetivoMinijuegoSeBusca1") + " " + (nivelDificultad + 1) + Idioma.Traducir("ObjetivoMinijuegoSeBusca2") + " " + Minijuego_SeBusca.GetDuracionSegundosMinijuego((int)nivelDificultad).ToString() + " " + Idioma.Traducir("ObjetivoMinijuegoSeBusca3") + " " + Minijuego_SeBusca.GetNumCarasMostradas((int)nivelDificultad).ToString() + " " + Idioma.Traducir("Caras");
                    break;

                case InfoMinijuegos.TipoMinijuego.PEONZA:
                    // Unlike the other cases, no spaces are added around the level and duration,
                    // so the translated keys must carry their own spacing. The count shown is 11
                    // minus the initial spins: for example, 4 initial spins shows 7.
                    texto = Idioma.Traducir("ObjetivoMinijuegoPeonza1") + (nivelDificultad + 1) + Idioma.Traducir("ObjetivoMinijuegoPeonza2") + Minijuego_Peonza.GetDuracionSegundosMinijuego((int)nivelDificultad) + " " + Idioma.Traducir("ObjetivoMinijuegoPeonza3") + " " + (11 - Minijuego_Peonza.GetNumVueltasIniciales((int)nivelDificultad)).ToString() + " " + Idioma.Traducir("ObjetivoMinijuegoPeonza4");
                    break;

                case InfoMinijuegos.TipoMinijuego.CONTAR:
                    // The two yes/no properties are turned into translated words by BoolToString.
                    texto = Idioma.Traducir("ObjetivoMinijuegoContar1") + " " + (nivelDificultad + 1) + Idioma.Traducir("ObjetivoMinijuegoContar2") + " " + Minijuego_Contar.GetNumPiezas((int)nivelDificultad) + " " + Idioma.Traducir("ObjetivoMinijuegoContar3") + " " + BoolToString(Minijuego_Contar.GetPiezasCambianEscala((int)nivelDificultad)) + " " + Idioma.Traducir("ObjetivoMinijuegoContar4") + " " + BoolToString(Minijuego_Contar.GetPiezasSeMueven((int)nivelDificultad));
                    break;

                case InfoMinijuegos.TipoMinijuego.PAJARITOS:
                    texto = Idioma.Traducir("ObjetivoMinijuegoPajaritos1") + " " + (nivelDificultad + 1) + Idioma.Traducir("ObjetivoMinijuegoPajaritos2") + " " + Minijuego_Pajaritos.GetNumMinBichosSuperarMinijuego((int)nivelDificultad) + " " + Idioma.Traducir("ObjetivoMinijuegoPajaritos3") + " " + Minijuego_Pajaritos.GetNumMinBichosColorJugador((int)nivelDificultad) + " " + Idioma.Traducir("ObjetivoMinijuegoPajaritos4") + " " + BoolToString(Minijuego_Pajaritos.GetBichosSeMuevenPorPantalla((int)nivelDificultad)) + " " + Idioma.Traducir("ObjetivoMinijuegoPajaritos5") + " " + Minijuego_Pajaritos.GetNumBombas((int)nivelDificultad);
                    break;

                case InfoMinijuegos.TipoMinijuego.CALLEJERO:
                    // The number after the level is computed here as the truncated level plus 3,
                    // so level 2 shows 5, rather than read from the minigame class.
                    texto = Idioma.Traducir("ObjetivoMinijuegoCallejero1") + " " + (nivelDificultad + 1) + Idioma.Traducir("ObjetivoMinijuegoCallejero2") + " " + ((int)nivelDificultad+3) + " " + Idioma.Traducir("ObjetivoMinijuegoCallejero3") + " " + Minijuego_Callejero.GetDuracionSegundosMinijuego((int)nivelDificultad).ToString() + " " + Idioma.Traducir("Segundos") + ".";
                    break;

                case InfoMinijuegos.TipoMinijuego.HINCHAR_GLOBOS:
                    texto = Idioma.Traducir("ObjetivoMinijuegoGlobos1") + " " + (nivelDificultad + 1) + Idioma.Traducir("ObjetivoMinijuegoGlobos2") + " " + Minijuego_HincharGlobo.GetDuracionSegundosMinijuego((int)nivelDificultad).ToString() + " " + Idioma.Traducir("Segundos") + ".";
                    break;
            }

            this.textoTitulo.SetTexto(Idioma.Traducir("ObjetivoMinijuego"));
            // The title is centred horizontally as (1280 - width) / 2. For example, a width of 400
            // gives x = 440.
            this.textoTitulo.SetPosicion(new Vector2((1280 - textoTitulo.GetAncho()) / 2, 100));
            // The label names the other mode, because pressing X switches to how-to-play from
            // here.
            this.textoCambiarModo.SetTexto(Idioma.Traducir("ComoJugar"));
            // The label's right edge sits 30 pixels left of the A button's bottom-left corner. Its
            // bottom is aligned to that corner with a 9-pixel downward offset.
            this.textoCambiarModo.SetPosicion(new Vector2(botonMultipleA.GetPosicionInferiorIzquierda().X - 30 - textoCambiarModo.GetAncho(), botonMultipleA.GetPosicionInferiorIzquierda().Y - textoCambiarModo.GetAlto() + 9));
            // The X icon goes 10 pixels left of the label, bottom-aligned with the A button. It
            // must be placed after the label because it uses the label's position.
            this.fotogramaBotonX.SetPosicion(new Vector2(textoCambiarModo.GetPosicion().X - 10 - fotogramaBotonX.GetAncho(), botonMultipleA.GetPosicionInferiorIzquierda().Y - fotogramaBotonX.GetAlto()));
            // The Start prompt is placed 30 pixels left of the X icon just positioned. Because the
            // label's width differs between modes, the prompt moves with each switch.
            this.botonStart.Reset(infoJugadores.GetInfoJugador(0), new Vector2(fotogramaBotonX.GetPosicion().X - 30, fotogramaRecuadroGris.GetY() + fotogramaRecuadroGris.GetAlto() - 30), Buttons.Start, Idioma.Traducir("Menu"), Color.White, Color.Black, false);
            this.botonStart.SetVisible(true);
            // Text is wrapped last, after the layout is settled. The wrap only touches the
            // fourteen explanatory lines.
            this.MostrarTextoInformativo(texto);

            // The display state is set only after everything is laid out, so Update starts
            // toggling again from the next frame.
            this.estado = Estado.MOSTRAR_OBJETIVO_MINIJUEGO;
        }

        /// <summary>
        /// Ajusta esta pantalla para mostrar un como jugar a este minijuego.
        /// </summary>
        private void ResetModoInstruccionesMinijuego()
        {
            // Same rebuild pattern as objective mode. Input is paused in CARGANDO until the end of
            // this method.
            this.estado = Estado.CARGANDO;

            // Both pictures are made visible. For minigames whose second cell is Rectangle.Empty,
            // nothing shows for the second one.
            fotogramaImagenInfo1.SetVisible(true);
            fotogramaImagenInfo2.SetVisible(true);
            fotogramaRotuloMinijuego.SetVisible(false);

            string texto = "";

            switch (tipoMinijuego)
            {
                case InfoMinijuegos.TipoMinijuego.TOPOS:
                    // Each minigame has one translated instructions key. The text may include <BR>
                    // tokens to force line breaks in the wrap.
                    texto = Idioma.Traducir("InstruccionesMinijuegoTopos");
                    break;

                case InfoMinijuegos.TipoMinijuego.TRILEROS:
                    texto = Idioma.Traducir("InstruccionesMinijuegoTrileros");
                    break;

                case InfoMinijuegos.TipoMinijuego.DUELO:
                    texto = Idioma.Traducir("InstruccionesMinijuegoDuelo");
                    break;

                case InfoMinijuegos.TipoMinijuego.HAMBURGUESAS:
                    texto = Idioma.Traducir("InstruccionesMinijuegoHamburguesa");
                    break;

                case InfoMinijuegos.TipoMinijuego.SE_BUSCA:
                    texto = Idioma.Traducir("InstruccionesMinijuegoSeBusca");
                    break;

                case InfoMinijuegos.TipoMinijuego.PEONZA:
                    texto = Idioma.Traducir("InstruccionesMinijuegoPeonza");
                    break;

                case InfoMinijuegos.TipoMinijuego.CONTAR:
                    texto = Idioma.Traducir("InstruccionesMinijuegoContar");
                    break;

                case InfoMinijuegos.TipoMinijuego.PAJARITOS:
                    texto = Idioma.Traducir("InstruccionesMinijuegoPajaritos");
                    break;

                case InfoMinijuegos.TipoMinijuego.CALLEJERO:
                    texto = Idioma.Traducir("InstruccionesMinijuegoCallejero");
                    break;

                case InfoMinijuegos.TipoMinijuego.HINCHAR_GLOBOS:
                    texto = Idioma.Traducir("InstruccionesMinijuegoGlobos");
                    break;
            }

            // The centring formula matches objective mode, so the title stays centred for any
            // translated length.
            this.textoTitulo.SetTexto(Idioma.Traducir("ComoJugar"));
            this.textoTitulo.SetPosicion(new Vector2((1280 - textoTitulo.GetAncho()) / 2, 100));
            // The label now names the objective mode, which X switches back to.
            this.textoCambiarModo.SetTexto(Idioma.Traducir("ObjetivoMinijuego"));
            // The label, X icon and Start prompt are recomputed with the same offsets as objective
            // mode, because the label's text and width have changed.
            this.textoCambiarModo.SetPosicion(new Vector2(botonMultipleA.GetPosicionInferiorIzquierda().X - 30 - textoCambiarModo.GetAncho(), botonMultipleA.GetPosicionInferiorIzquierda().Y - textoCambiarModo.GetAlto() + 9));
            this.fotogramaBotonX.SetPosicion(new Vector2(textoCambiarModo.GetPosicion().X - 10 - fotogramaBotonX.GetAncho(), botonMultipleA.GetPosicionInferiorIzquierda().Y - fotogramaBotonX.GetAlto()));
            this.botonStart.Reset(infoJugadores.GetInfoJugador(0), new Vector2(fotogramaBotonX.GetPosicion().X - 30, fotogramaRecuadroGris.GetY() + fotogramaRecuadroGris.GetAlto() - 30), Buttons.Start, Idioma.Traducir("Menu"), Color.White, Color.Black, false);
            this.botonStart.SetVisible(true);
            // The wrap clears all fourteen lines first, so no leftover objective text remains on
            // the lower lines.
            this.MostrarTextoInformativo(texto);

            this.estado = Estado.MOSTRAR_INSTRUCCIONES_MINIJUEGO;
        }

        /// <summary>
        /// Muestra un texto en los diferentes textos de esta pantalla en función de su longitud y la longitud máxima de cada línea de texto que explique lo que se quiere mostrar en pantalla.
        /// </summary>
        /// <param name="texto">Texto a mostrar.</param>
        private void MostrarTextoInformativo(string texto)
        {
            // The trailing space means the last word also ends in a space, so the IndexOf scan
            // below finds it as a normal chunk.
            texto += " ";

            // All lines are cleared before wrapping, so a shorter text does not leave lines from
            // the previous mode showing.
            for (int i = 0; i < textosExplicativos.Length; i++)
                textosExplicativos[i].SetTexto("");

            // Text that is only whitespace leaves every line empty.
            if (texto.Trim() != "")
            {
                int indiceAnterior = 0;
                int indiceActual = 0;
                int contFila = 0;

                // Each pass takes the next chunk, which runs from the previous space up to the
                // next one and so carries its leading space. The loop stops when no space remains
                // or all fourteen lines are used.
                while (indiceActual >= 0 && contFila < textosExplicativos.Length)
                {
                    indiceAnterior = indiceActual;
                    // The search starts one past the current space, so that space becomes the
                    // first character of the next chunk. For "a b " the chunks are "a" and then "
                    // b".
                    indiceActual = texto.IndexOf(' ', indiceActual + 1);

                    if (indiceActual >= 0)
                    {
                        // The line is saved before appending so it can be restored if the new word
                        // makes it too wide.
                        string temp = textosExplicativos[contFila].GetTexto();

                        // A "<BR>" token, matched in any case after trimming, moves to the next
                        // line and is not printed. For "uno <br> dos" the words land on two lines.
                        if (texto.Substring(indiceAnterior, indiceActual - indiceAnterior).Trim().ToUpper() == "<BR>")
                        {
                            contFila++;
                        }
                        else
                        {
                            //Si existen posiciones del inicio de una nueva fila
                            if (contFila < textosExplicativos.Length)
                            {
                                // The chunk is appended and the line's rendered width is measured,
                                // which is how the wrap decides where to break.
                                textosExplicativos[contFila].SetTexto(textosExplicativos[contFila].GetTexto() + texto.Substring(indiceAnterior, indiceActual - indiceAnterior));

                                //Si la longitud de la fila actual es incorrecta, restaurar al punto "anterior"
                                if (textosExplicativos[contFila].GetAncho() > MAX_LONGITUD_LINEA)
                                {
                                    textosExplicativos[contFila].SetTexto(temp);
                                    contFila++;

                                    //Parche para meter palabras muy largas
                                    if (contFila < textosExplicativos.Length)
                                        textosExplicativos[contFila].SetTexto(texto.Substring(indiceAnterior, indiceActual - indiceAnterior));
                                }
                            }
                        }
                    }
                }

                // The loop ends when the scan finds no further space. The remainder from the last
                // space to the end, which because of the appended space is just that space, is
                // added to the current line if one is left.
                if (contFila < textosExplicativos.Length)
                {
                    textosExplicativos[contFila].SetTexto(textosExplicativos[contFila].GetTexto() + texto.Substring(indiceAnterior, texto.Length - indiceAnterior));
                }

                for (int i = 0; i < textosExplicativos.Length; i++)
                    textosExplicativos[i].SetTexto(textosExplicativos[i].GetTexto().TrimStart());
            }
        }

        #endregion
        #region PrivadosAuxiliares

        /// <summary>
        /// Transforma el frase en el idioma actual un bool.
        /// </summary>
        /// <param name="valor">valor booleano a transformar.</param>
        /// <returns>string en el idioma actual.</returns>
        private string BoolToString(bool valor)
        {
            // True and false map to the translation keys "Si" and "No". These fill the yes/no
            // slots in the Contar and Pajaritos objective sentences.
            if (valor)
                return Idioma.Traducir("Si");
            else
                return Idioma.Traducir("No");
        }

        #endregion

        #endregion
    }
}
