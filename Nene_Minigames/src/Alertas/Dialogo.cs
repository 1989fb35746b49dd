/*
 * Shows a full-screen modal dialog with its own 2D engine, and reports when the player or players
 * have closed it. One of the public Reset methods sets it up as one of four dialogs: waiting for
 * controllers to be reconnected, a minigame unlocked, a day unlocked, or a game mode description.
 * Each Reset method first calls the private Reset for the shared layout, then fills in the image,
 * texts and buttons, and sets the waiting state last. The caller then calls Update every frame and
 * polls GetHaTerminado, reading GetBotonPulsado for the mode dialog. The widgets are built once in
 * the constructor and only reconfigured afterwards.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Nene_Minigames.Idiomas;
using Nene_Minigames.Configuracion;
using Nene_Minigames.Mapa;
using Nene_Minigames.Minijuegos;
using RenteRa;
using RenteRa.objetosDibujables;

namespace Nene_Minigames.Alertas
{
    /// <summary>
    /// A drawable that holds its own MotorGrafico2D, so drawing it draws every widget registered on
    /// that engine.
    /// </summary>
    public class Dialogo : ObjetoDibujable
    {
        /// <summary>
        /// Which button closed a mode description dialog. It is only written in
        /// ESPERAR_JUGADOR_ACEPTAR_O_CANCELAR.
        /// </summary>
        public enum BotonPulsado { A, B };
        /// <summary>
        /// Pixel width a line of explanatory text may reach before the next word wraps. Lines start
        /// at x 208, so text ends at most at 1072, inside the grey box, which ends at 128 + 1024 =
        /// 1152.
        /// </summary>
        private const int MAX_LONGITUD_LINEA = 864;
        /// <summary>
        /// CARGANDO and FIN make Update do nothing. Each of the other three states matches one kind
        /// of dialog, and each can move only to FIN.
        /// </summary>
        private enum Estado { CARGANDO, FIN, ESPERAR_JUGADOR_ACEPTAR_O_CANCELAR, 
                              ESPERAR_TODOS_JUGADORES_ACEPTAR, ESPERAR_JUGADORES_VUELVAN_A_CONECTAR_MANDOS }
        /// <summary>
        /// Starts idle, so Update has no effect until one of the public Reset methods sets a
        /// waiting state.
        /// </summary>
        private Estado estado = Estado.CARGANDO;

        private InfoJugadores infoJugadores = null;
        private MotorGrafico2D motorGrafico2D = null;
        private Fotograma fotogramaRecuadroGris = null;
        private Fotograma fotogramaImagenDialogo = null;
        private Texto textoTituloDialogo = null;
        private Texto[] textosExplicativos = null;
        private Texto textoTituloModoJuego = null;
        private Texto textoModoDemo = null;
        private Fotograma fotogramaCandadoModoDemo = null;
        private BotonMultiple botonMultipleA = null;
        private Boton botonA = null;
        private Boton botonB = null;
        /// <summary>
        /// Reset does not clear this field, so after a dialog that is not a mode description it
        /// still holds the last value, or A if none was ever set.
        /// </summary>
        private BotonPulsado botonPulsado = BotonPulsado.A;

        /// <summary>
        /// Creates every widget once and registers it on the private engine. The Reset methods
        /// later change texture, text, position and visibility rather than adding new objects.
        /// </summary>
        public Dialogo(InfoJugadores infoJugadores, GraphicsDeviceManager graphics, ContentManager content)
        {
            this.infoJugadores = infoJugadores;

            this.motorGrafico2D = new MotorGrafico2D(graphics, content);

            // All positions in this class assume a 1280x720 space, for example (1280 - width) / 2
            // to center text.
            this.motorGrafico2D.SetResolucion(1280, 720);

            Fondo fondo = new Fondo(motorGrafico2D);
            this.motorGrafico2D.AddObjetoDibujable(fondo);             

            // The 1024x576 box at (128, 72) is centered: 128 + 1024 + 128 = 1280 and 72 + 576 + 72
            // = 720.
            this.fotogramaRecuadroGris = new Fotograma(this.motorGrafico2D.CargarTextura("texturas\\recuadro_gris_off"),
                                                       new Rectangle(0, 0, 1024, 576));
            this.fotogramaRecuadroGris.SetPosicion(new Vector2(128, 72));            
            this.motorGrafico2D.AddObjetoDibujable(this.fotogramaRecuadroGris);


            // Empty source rectangle until a Reset method picks a texture and region.
            this.fotogramaImagenDialogo = new Fotograma(this.motorGrafico2D.CargarTextura("texturas\\dialogo"),
                                                        Rectangle.Empty);
            this.motorGrafico2D.AddObjetoDibujable(this.fotogramaImagenDialogo);

            // Region of the shared texture used as the trial mode badge under the trial mode text.
            Rectangle rectNene = new Rectangle(1150, 0, 50, 82);
            this.fotogramaCandadoModoDemo = new Fotograma(this.motorGrafico2D.CargarTextura("texturas\\opciones\\nene"), rectNene);
            this.motorGrafico2D.AddObjetoDibujable(this.fotogramaCandadoModoDemo);

            this.textoModoDemo = new Texto(this.motorGrafico2D.CargarFuente("fuentes\\fuente_20"), "", new Color(200, 200, 200));
            this.textoModoDemo.SetColorSombra(new Color(50, 50, 50));
            this.textoModoDemo.SetDistanciaSombra(2);
            this.motorGrafico2D.AddObjetoDibujable(this.textoModoDemo);

            this.textoTituloDialogo = new Texto(this.motorGrafico2D.CargarFuente("fuentes\\fuente_20"), "", new Color(200, 200, 200));
            this.textoTituloDialogo.SetColorSombra(new Color(50, 50, 50));
            this.textoTituloDialogo.SetDistanciaSombra(2);
            this.textoTituloDialogo.SetPosicion(new Vector2(this.fotogramaRecuadroGris.GetPosicion().X + 30,
                                                            this.fotogramaRecuadroGris.GetPosicion().Y + 20));
            this.motorGrafico2D.AddObjetoDibujable(this.textoTituloDialogo);

            // Exactly three lines are available. MostrarTextoInformativo drops any text that does
            // not fit in them.
            this.textosExplicativos = new Texto[3];
            for (int cont = 0; cont < this.textosExplicativos.Length; cont++)
            {
                this.textosExplicativos[cont] = new Texto(this.motorGrafico2D.CargarFuente("fuentes\\fuente_30"), "", Color.White);
                this.textosExplicativos[cont].SetDistanciaSombra(3);
                this.textosExplicativos[cont].SetColorSombra(Color.Black);
                this.motorGrafico2D.AddObjetoDibujable(this.textosExplicativos[cont]);
            }

            this.textoTituloModoJuego = new Texto(this.motorGrafico2D.CargarFuente("fuentes\\fuente_40"), "", new Color(200, 200, 200));         
            this.motorGrafico2D.AddObjetoDibujable(this.textoTituloModoJuego);

            this.botonMultipleA = new BotonMultiple(this.motorGrafico2D, this.infoJugadores);
            this.motorGrafico2D.AddObjetoDibujable(this.botonMultipleA);

            this.botonA = new Boton(this.motorGrafico2D);
            this.motorGrafico2D.AddObjetoDibujable(this.botonA);

            this.botonB = new Boton(this.motorGrafico2D);
            this.motorGrafico2D.AddObjetoDibujable(this.botonB);
        }

        /// <summary>
        /// Sets up the reconnection dialog: a fixed image and no buttons. Update closes it when
        /// every user-controlled pad reports connected.
        /// </summary>
        public void ResetDialogoDesconexionMandos()
        {
            Reset();

            this.fotogramaImagenDialogo.SetTextura(this.motorGrafico2D.CargarTextura("texturas\\dialogo"));
            this.fotogramaImagenDialogo.SetRectanguloOrigenImagen(new Rectangle(0, 0, 220, 190));
            this.fotogramaImagenDialogo.SetEscala(1.0f);
            this.fotogramaImagenDialogo.SetPosicion(new Vector2(530, 170));

            this.textoTituloModoJuego.SetVisible(false);

            this.botonMultipleA.SetVisible(false);
            this.botonA.SetVisible(false);
            this.botonB.SetVisible(false);

            this.estado = Estado.ESPERAR_JUGADORES_VUELVAN_A_CONECTAR_MANDOS;
        }

        /// <summary>
        /// The unlocked minigame's banner comes from a sheet of 310x450 cells, six per row.
        /// </summary>
        public void ResetDialogoMinijuegoDesbloqueado(InfoMinijuegos.TipoMinijuego tipoMinijuegoDesbloqueado, string nombreJugadoresDesbloqueadoMinijuego)
        {
            Reset();

            int valorTipoMinijuego = InfoMinijuegos.TipoMinijuegoToInt(tipoMinijuegoDesbloqueado);
            // For example, minigame value 8 gives column 8 % 6 = 2 and row 8 / 6 = 1, so the
            // rectangle is (620, 450, 310, 450). At scale 0.6 it is drawn at 186x270.
            Rectangle rect = new Rectangle(310 * (valorTipoMinijuego % 6), 450 * (valorTipoMinijuego / 6), 310, 450);
            this.fotogramaImagenDialogo.SetTextura(this.motorGrafico2D.CargarTextura("texturas\\seleccionMinijuego\\rotulos_minijuegos"));
            this.fotogramaImagenDialogo.SetRectanguloOrigenImagen(rect);
            this.fotogramaImagenDialogo.SetEscala(0.6f);
            this.fotogramaImagenDialogo.SetPosicion(new Vector2(547, 140));

            this.textoTituloModoJuego.SetVisible(false);
            foreach (Texto textoExplicativo in this.textosExplicativos)
            {
                textoExplicativo.SetMiFuente(this.motorGrafico2D.CargarFuente("fuentes\\fuente_30"));
                // Replaces the shadow distance 3 that Reset applies, before the text is laid out.
                textoExplicativo.SetDistanciaSombra(2);
            }
            // The player names come first and the translated phrase is appended straight after
            // them, with no separator added here.
            MostrarTextoInformativo(nombreJugadoresDesbloqueadoMinijuego + Idioma.Traducir("DesbloqueadoMinijuego"));

            // A multi-player button: the dialog ends only once GetTodosJugadoresHanPulsado reports
            // true.
            this.botonMultipleA.Reset(new Vector2(1050, 600), Buttons.A, Idioma.Traducir("Aceptar"), Color.White, Color.Black);
            this.botonMultipleA.SetVisible(true);

            this.botonA.SetVisible(false);
            this.botonB.SetVisible(false);

            this.estado = Estado.ESPERAR_TODOS_JUGADORES_ACEPTAR;
        }

        /// <summary>
        /// The day is clamped to 0..NUM_DIAS-1 and shown 1-based, so -3 shows "1".
        /// </summary>
        public void ResetDialogoDiaDesbloqueado(int numDiaDesbloqueado, string nombreJugadoresDesbloqueadoDia)
        {
            numDiaDesbloqueado = Math.Max(0, numDiaDesbloqueado);
            numDiaDesbloqueado = Math.Min(numDiaDesbloqueado, PantallaSeleccionDia.NUM_DIAS - 1);
            Reset();

            this.fotogramaImagenDialogo.SetTextura(this.motorGrafico2D.CargarTextura("texturas\\dialogo"));
            this.fotogramaImagenDialogo.SetRectanguloOrigenImagen(new Rectangle(220, 0, 310, 220));
            this.fotogramaImagenDialogo.SetEscala(1.0f);
            this.fotogramaImagenDialogo.SetPosicion(new Vector2(485, 140));

            this.textoTituloModoJuego.SetTexto((numDiaDesbloqueado + 1).ToString());
            this.textoTituloModoJuego.SetMiFuente(this.motorGrafico2D.CargarFuente("fuentes\\fuente_50"));
            // Centered after the text and font are set, because GetAncho measures the current text
            // in the current font.
            this.textoTituloModoJuego.SetPosicion(new Vector2((1280 - this.textoTituloModoJuego.GetAncho()) / 2, 215));
            this.textoTituloModoJuego.SetColor(Color.Black);
            this.textoTituloModoJuego.SetColorSombra(new Color(150, 150, 150));
            this.textoTituloModoJuego.SetVisible(true);

            for (int cont = 0; cont < this.textosExplicativos.Length; cont++)
            {
                this.textosExplicativos[cont].SetMiFuente(this.motorGrafico2D.CargarFuente("fuentes\\fuente_30"));
                this.textosExplicativos[cont].SetDistanciaSombra(2);
            }
            MostrarTextoInformativo(nombreJugadoresDesbloqueadoDia + Idioma.Traducir("DesbloqueadoDia"));

            this.botonMultipleA.Reset(new Vector2(1050, 600), Buttons.A, Idioma.Traducir("Aceptar"), Color.White, Color.Black);
            this.botonMultipleA.SetVisible(true);

            this.botonA.SetVisible(false);
            this.botonB.SetVisible(false);

            this.estado = Estado.ESPERAR_TODOS_JUGADORES_ACEPTAR;
        }

        /// <summary>
        /// Sets up the mode description with Accept and Back buttons for a single player, whose
        /// index is clamped to 0..NUM_MAX_JUGADORES-1. A mode value not covered by the switch
        /// leaves the title and description empty, uses sprite column 0 and does not change the
        /// background.
        /// </summary>
        public void ResetDialogoDescripcionModoJuego(Juego.ModoJuego modoJuego, int numJugador)
        {                        
            numJugador = Math.Max(0, numJugador);
            numJugador = Math.Min(numJugador, InfoJugadores.NUM_MAX_JUGADORES - 1);
            Reset();

            int posXInicialFotograma = 0;
            string descripcion = "";
            string tituloModo = "";
            switch (modoJuego)
            {
                case Juego.ModoJuego.ARCADE:
                    // Breadcrumb title built from three translated keys joined with " >> ".
                    this.textoTituloDialogo.SetTexto(Idioma.Traducir("MenuPpal")+" >> "+Idioma.Traducir("Jugar")+" >> "+Idioma.Traducir("ModoArcade"));
                    posXInicialFotograma = 0;
                    tituloModo = Idioma.Traducir("JugarModoArcade");
                    if (Guide.IsTrialMode == false)
                        descripcion = Idioma.Traducir("DescripcionModoArcade");
                    else
                    {
                        descripcion = Idioma.Traducir("DescripcionModoArcade");
                    }
                    // Changes the shared background through a static call, not through the Fondo
                    // instance created in the constructor.
                    Fondo.Reset(Fondo.TipoFondo.MODO_ARCADE);
                    break;
                case Juego.ModoJuego.COMPETICION:
                    this.textoTituloDialogo.SetTexto(Idioma.Traducir("MenuPpal")+" >> "+Idioma.Traducir("Jugar")+" >> "+Idioma.Traducir("ModoCompeticion"));
                    posXInicialFotograma = 220;
                    tituloModo = Idioma.Traducir("JugarModoCompeticion");
                    descripcion = Idioma.Traducir("DescripcionModoCompeticion");
                    Fondo.Reset(Fondo.TipoFondo.MODO_COMPETICION);
                    break;
                case Juego.ModoJuego.ENTRENAMIENTO:
                    this.textoTituloDialogo.SetTexto(Idioma.Traducir("MenuPpal")+" >> "+Idioma.Traducir("Jugar")+" >> "+Idioma.Traducir("ModoEntrenamiento"));
                    posXInicialFotograma = 440;
                    tituloModo = Idioma.Traducir("JugarModoEntrenamiento");
                    descripcion = Idioma.Traducir("DescripcionModoEntrenamiento");
                    Fondo.Reset(Fondo.TipoFondo.MODO_ENTRENAMIENTO);
                    break;                
            }

            this.fotogramaImagenDialogo.SetTextura(this.motorGrafico2D.CargarTextura("texturas\\opciones\\nene"));
            // Each mode has a 220x220 cell in the row at y 220: x 0 for arcade, 220 for
            // competition, 440 for training.
            this.fotogramaImagenDialogo.SetRectanguloOrigenImagen(new Rectangle(posXInicialFotograma, 220, 220, 220));
            this.fotogramaImagenDialogo.SetEscala(1.0f);
            this.fotogramaImagenDialogo.SetPosicion(new Vector2(530, 130));
            
            this.textoTituloModoJuego.SetTexto(tituloModo);
            this.textoTituloModoJuego.SetMiFuente(this.motorGrafico2D.CargarFuente("fuentes\\fuente_40"));
            this.textoTituloModoJuego.SetPosicion(new Vector2((1280 - this.textoTituloModoJuego.GetAncho()) / 2, 370));
            this.textoTituloModoJuego.SetColor(new Color(200, 200, 200));
            this.textoTituloModoJuego.SetColorSombra(Color.Black);
            this.textoTituloModoJuego.SetVisible(true);

            for (int cont = 0; cont < this.textosExplicativos.Length; cont++)
            {
                // The smaller font is set before MostrarTextoInformativo runs, because wrapping
                // measures widths with whatever font each line holds at that moment.
                this.textosExplicativos[cont].SetMiFuente(this.motorGrafico2D.CargarFuente("fuentes\\fuente_20"));
                this.textosExplicativos[cont].SetDistanciaSombra(2);
            }
            MostrarTextoInformativo(descripcion);
            
            this.botonMultipleA.SetVisible(false);

            // Both buttons are bound to the InfoJugador at the clamped index.
            this.botonA.Reset(this.infoJugadores.GetInfoJugador(numJugador), new Vector2(1050, 610), Buttons.A, Idioma.Traducir("Aceptar"), Color.White,
                              Color.Black, false);
            this.botonA.SetVisible(true);

            // Back is placed 30 pixels to the left of Accept's X, on the same row.
            this.botonB.Reset(this.infoJugadores.GetInfoJugador(numJugador), new Vector2(this.botonA.GetPosicion().X - 30, 610), Buttons.B,
                              Idioma.Traducir("Volver"), Color.White, Color.Black, false);
            this.botonB.SetVisible(true);

            this.estado = Estado.ESPERAR_JUGADOR_ACEPTAR_O_CANCELAR;
        }

        /// <summary>
        /// Becomes true only after Update has moved the state to FIN.
        /// </summary>
        public bool GetHaTerminado()
        {
            return this.estado == Estado.FIN;
        }

        public BotonPulsado GetBotonPulsado()
        {
            return this.botonPulsado;
        }

        /// <summary>
        /// Advances the state machine once per frame. Only the three waiting states read input or
        /// check pad state.
        /// </summary>
        public void Update(GameTime gameTime)
        {
            switch (this.estado)
            {
                case Estado.CARGANDO:
                    break;

                case Estado.ESPERAR_JUGADOR_ACEPTAR_O_CANCELAR:
                    // Accept is checked before Back. If both report a press in the same frame,
                    // Back's branch runs last, so botonPulsado ends as B.
                    this.botonA.Update(gameTime);
                    if (this.botonA.GetHaSidoPulsadoPorJugador() == true)
                    {
                        GestorMusica.ReproducirSonido(GestorMusica.TipoSonido.ACEPTAR, 0.3f, 0f, 0f);
                        this.botonPulsado = BotonPulsado.A;
                        this.estado = Estado.FIN;
                    }
                    this.botonB.Update(gameTime);
                    if (this.botonB.GetHaSidoPulsadoPorJugador() == true)
                    {
                        GestorMusica.ReproducirSonido(GestorMusica.TipoSonido.CANCELAR, 0.3f, 0f, 0f);
                        this.botonPulsado = BotonPulsado.B;
                        this.estado = Estado.FIN;
                    }
                    break;

                case Estado.ESPERAR_TODOS_JUGADORES_ACEPTAR:
                    this.botonMultipleA.Update(gameTime);
                    if (this.botonMultipleA.GetTodosJugadoresHanPulsado() == true)
                    {
                        GestorMusica.ReproducirSonido(GestorMusica.TipoSonido.ACEPTAR, 0.3f, 0f, 0f);
                        this.estado = Estado.FIN;
                    }
                    break;

                case Estado.ESPERAR_JUGADORES_VUELVAN_A_CONECTAR_MANDOS:
                    bool todosJugadoresConectados = true;
                    string nombreUsr = "";
                    // The loop stops at the first user-controlled player whose pad is not
                    // connected, so only that player's name is shown. Slots not controlled by a
                    // user are ignored.
                    for (int cont = 0; cont < InfoJugadores.NUM_MAX_JUGADORES && todosJugadoresConectados == true; cont++)
                    {
                        if (this.infoJugadores.GetInfoJugador(cont).GetControladoPorUsr() == true)
                        {
                            GamePadState gamePadState = GamePad.GetState(this.infoJugadores.GetInfoJugador(cont).GetPlayerIndex());
                            if (gamePadState.IsConnected == false)
                            {
                                todosJugadoresConectados = false;
                                nombreUsr = this.infoJugadores.GetInfoJugador(cont).GetNombreUsuario();
                            }
                        }
                    }
                    // With no user-controlled players at all, the flag stays true and the dialog
                    // ends on the first Update.
                    if (todosJugadoresConectados == true)
                        this.estado = Estado.FIN;
                    else
                    {
                        // Rebuilt and re-centered every frame on the first line at y 440, so the
                        // name follows whichever player is found first.
                        this.textosExplicativos[0].SetTexto(nombreUsr+" vuelve a conectar tu mando.");
                        this.textosExplicativos[0].SetPosicion(new Vector2((1280 - this.textosExplicativos[0].GetAncho()) / 2, 440));                        
                    }
                    break;

                case Estado.FIN:
                    break;
            }
        }

        /// <summary>
        /// The region argument is ignored; the private engine draws everything at its own
        /// positions.
        /// </summary>
        public override void Draw(SpriteBatch spriteBatch, GameTime gameTime, Rectangle regionEnPantalla)
        {
            if (this.motorGrafico2D != null)
                this.motorGrafico2D.Draw(spriteBatch, gameTime);
        }

        /// <summary>
        /// Layout shared by every dialog: it idles the state, shows or hides the trial mode badge,
        /// puts the image at a default position and clears the three lines at y 440, 485 and 530 in
        /// fuente_30 with shadow 3.
        /// </summary>
        private void Reset()
        {
            this.estado = Estado.CARGANDO;             
            if (Guide.IsTrialMode == true)
            {
                this.textoModoDemo.SetTexto(Idioma.Traducir("ModoDemo"));
                // Right-aligned 30 pixels inside the box's right edge: x = 128 + 1024 - 30 - width
                // = 1122 - width, and y = 72 + 20 = 92.
                this.textoModoDemo.SetPosicion(new Vector2((this.fotogramaRecuadroGris.GetPosicion().X + this.fotogramaRecuadroGris.GetAncho() - 30) - this.textoModoDemo.GetAncho(),
                                                           this.fotogramaRecuadroGris.GetPosicion().Y + 20));
                this.textoModoDemo.SetVisible(true);
                // The badge is centered horizontally under the trial mode text, 30 pixels below
                // its top.
                this.fotogramaCandadoModoDemo.SetPosicion(new Vector2(this.textoModoDemo.GetPosicion().X+(this.textoModoDemo.GetAncho()-this.fotogramaCandadoModoDemo.GetAncho())/2,
                                                                      this.textoModoDemo.GetPosicion().Y + 30));
                this.fotogramaCandadoModoDemo.SetVisible(true);
            }
            else
            {
                this.textoModoDemo.SetVisible(false);
                this.fotogramaCandadoModoDemo.SetVisible(false);
            }

            // Default only; each public Reset method moves the image again afterwards.
            this.fotogramaImagenDialogo.SetPosicion(new Vector2(530, 110));

            for (int cont = 0; cont < this.textosExplicativos.Length; cont++)
            {
                this.textosExplicativos[cont].SetMiFuente(this.motorGrafico2D.CargarFuente("fuentes\\fuente_30"));
                this.textosExplicativos[cont].SetTexto("");
                this.textosExplicativos[cont].SetColor(Color.White);
                this.textosExplicativos[cont].SetDistanciaSombra(3);
                this.textosExplicativos[cont].SetPosicion(new Vector2(208, 440 + 45 * cont));
            }
        }

        /// <summary>
        /// Word-wraps the text over the three explanatory lines. A word that would push a line past
        /// MAX_LONGITUD_LINEA is moved to the next line, and a "&lt;BR&gt;" token, in any case,
        /// forces a line break. Text left over when the lines run out is dropped.
        /// </summary>
        private void MostrarTextoInformativo(string texto)
        {
            // The trailing space lets IndexOf find an end for the last word as well.
            texto = texto + " ";
            for (int cont = 0; cont < this.textosExplicativos.Length; cont++)
                this.textosExplicativos[cont].SetTexto("");
            // Empty or whitespace-only text leaves all three lines blank.
            if (texto.Trim() != "")
            {
                int posFinPalabraActual = 0, posFinPalabraAnterior = 0, numLineaAMostrarPalabra = 0;
                while (posFinPalabraActual >= 0 && numLineaAMostrarPalabra < this.textosExplicativos.Length)
                {
                    posFinPalabraAnterior = posFinPalabraActual;
                    posFinPalabraActual = texto.IndexOf(' ', posFinPalabraActual + 1);
                    if (posFinPalabraActual >= 0)
                    {
                        string textoLineaAntesAgregarPalabra = this.textosExplicativos[numLineaAMostrarPalabra].GetTexto();                        
                        if (texto.Substring(posFinPalabraAnterior, posFinPalabraActual - posFinPalabraAnterior).Trim().ToUpper() == "<BR>")
                        {
                            numLineaAMostrarPalabra++;
                        }
                        else
                        {
                            if (numLineaAMostrarPalabra < this.textosExplicativos.Length)
                            {
                                this.textosExplicativos[numLineaAMostrarPalabra].SetTexto(this.textosExplicativos[numLineaAMostrarPalabra].GetTexto()
                                          + texto.Substring(posFinPalabraAnterior, posFinPalabraActual - posFinPalabraAnterior));
                                // Width is measured after the word is appended. If it is too wide,
                                // the line is restored and the word starts the next line. A word
                                // wider than the limit on its own still stays there.
                                if (this.textosExplicativos[numLineaAMostrarPalabra].GetAncho() > MAX_LONGITUD_LINEA)
                                {
                                    this.textosExplicativos[numLineaAMostrarPalabra].SetTexto(textoLineaAntesAgregarPalabra);
                                    numLineaAMostrarPalabra++;
                                    if (numLineaAMostrarPalabra < this.textosExplicativos.Length)
                                        this.textosExplicativos[numLineaAMostrarPalabra].SetTexto(texto.Substring(posFinPalabraAnterior, posFinPalabraActual - posFinPalabraAnterior));
                                }
                            }
                        }
                    }
                }
                // After the loop, the rest of the text from the last space, normally just the
                // added space, goes onto the current line if lines remain.
                if (numLineaAMostrarPalabra < this.textosExplicativos.Length)
                {                    
                    this.textosExplicativos[numLineaAMostrarPalabra].SetTexto(this.textosExplicativos[numLineaAMostrarPalabra].GetTexto()
                                          + texto.Substring(posFinPalabraAnterior, texto.Length - posFinPalabraAnterior));
                }
                // Removes the leading space a line gets when it starts with a carried piece, such
                // as " mundo" becoming "mundo ".
                for (int cont = 0; cont < this.textosExplicativos.Length; cont++)
                    this.textosExplicativos[cont].SetTexto(this.textosExplicativos[cont].GetTexto().TrimStart());
            }
        }
    }
}
