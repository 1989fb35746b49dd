/*
 * Drives one player's panel on the character-selection screen, covering whether the player has
 * joined, which colour they pick and when they confirm it. The constructor loads every sprite,
 * text and button once. Reset then places them relative to a panel position, recomputes which
 * colours are free and picks the starting state. Update runs a small state machine: an idle panel
 * waits for Start, and an active panel handles cancel, confirm and stepping left or right through
 * the colours. Draw reads the player's current colour every frame to place the highlight and pick
 * the body sprite, so changing that colour is all that Update needs to do. Reset must run before
 * Update, because Update reads infoJugador, which stays null until Reset sets it.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.GamerServices;
using RenteRa;
using RenteRa.objetosDibujables;
using Nene_Minigames.Configuracion;
using Nene_Minigames.Idiomas;
using Nene_Minigames.Minijuegos;

namespace Nene_Minigames.SeleccionPersonaje
{

    /// <summary>
    /// Every sprite is cut from the same sheet and differs only in its source rectangle, so the
    /// rectangles below select parts of that one image.
    /// </summary>
    public class SelectorPersonaje : ObjetoDibujable
    {

        //  ****  CONSTANTES  ****
        enum Estado : int { CARGANDO = 0, DESHABILITADO, SELECCIONANDO_PERSONAJE, FIN_SELECCION_PERSONAJE };

        // ****  ATRIBUTOS  ****
        //  +  GENERALES  +
        private PantallaSeleccionPersonaje pantallaSeleccionPersonaje = null;     // PantallaSeleccionPersonaje muestra la que contiene este selector.
        /// <summary>
        /// This object is shared with the rest of the screen, and this selector writes its colour,
        /// its control flag and its eliminated flag.
        /// </summary>
        private InfoJugador infoJugador = null;   //  Información del jugador correspondiente a este selector.
        /// <summary>
        /// It is called only when A confirms a selection, and there is no null check before that
        /// call.
        /// </summary>
        private IPantallaConLluviaEstrellas pantallaConLluviaEstrellas = null;    // Esta pantalla si implementa el interfaz IPantallaConLluviaEstrellas tendrá una referencia a ésta;
                                                                                  // se usará para mostrar la "lluvia de estrellas" cuando se selecciona un premio o al entrar en la pantalla
                                                                                  // si se viene de una pantalla representativa de un juego.
        private Estado estado = Estado.DESHABILITADO;
        //  +  FONDOS  +
        private Fotograma fotogramaFondoSelector = null;
        //  +  COLORES  +
        private Fotograma[] fotogramasRecuadrosColor = null;
        /// <summary>
        /// Indexed by the colour number from ColorJugadorToInt. Reset refills it, and it is read
        /// only when colour locking is on.
        /// </summary>
        private bool[] coloresDisponibles = null;      // true -> Color disponible.
        /// <summary>
        /// When true, colours held by other human players are locked, this player is moved off a
        /// taken colour, and stepping skips taken colours. Reset also hides the B button in this
        /// mode.
        /// </summary>
        private bool bloquearColoresYaSeleccionados = false;
        //  +  IMAGENES  +
        private Fotograma fotogramaCuerpoNene = null;
        /// <summary>
        /// It is 66x66, so drawing it 3 px up and left of a 60x60 colour square frames that square.
        /// </summary>
        private Fotograma fotogramaRecuadroSeleccionarColor = null;
        private Fotograma fotogramaCabezaNene = null;
        //  +  TEXTOS  +
        private Texto textoJugadorX = null;
        private Texto textoPulsaStart = null;
        private Texto textoNombre = null;
        private Texto textoColor = null;
        //  +  BOTONES  +
        private Boton botonA = null;
        private Boton botonB = null;
        //  +  ENTRADA  +
        private TimeSpan instanteUltimaPulsacionIzda = TimeSpan.Zero;    // Para comprobar si han pasado 200 ms desde la última pulsación de Izda, para permitir "pulsaciones mantenidas"
        private TimeSpan instanteUltimaPulsacionDcha = TimeSpan.Zero;    // Para comprobar si han pasado 200 ms desde la última pulsación de Dcha, para permitir "pulsaciones mantenidas"

        //  ****  MÉTODOS  ****
        //  +  PUBLICOS  +
        public SelectorPersonaje(PantallaSeleccionPersonaje pantallaSeleccionPersonaje, MotorGrafico2D motorGrafico2D, IPantallaConLluviaEstrellas pantallaConLluviaEstrellas)
        {
            this.pantallaSeleccionPersonaje = pantallaSeleccionPersonaje;
            this.pantallaConLluviaEstrellas = pantallaConLluviaEstrellas;
            // ****  INICIALIZO ATRIBUTOS  ****
            //  +  FONDOS  +
            fotogramaFondoSelector = new Fotograma(motorGrafico2D.CargarTextura("texturas\\seleccionPersonaje\\seleccion_personaje"), new Rectangle());
            //  +  COLORES  +
            fotogramasRecuadrosColor = new Fotograma[InfoJugadores.NUM_MAX_JUGADORES];
            // Each square gets its own Fotograma so it can have its own source rectangle, position
            // and visibility, which Reset sets.
            for (int i = 0; i < fotogramasRecuadrosColor.Length; i++)
                fotogramasRecuadrosColor[i] = new Fotograma(motorGrafico2D.CargarTextura("texturas\\seleccionPersonaje\\seleccion_personaje"), new Rectangle());
            // There is one slot per colour, and the number of colours is assumed to equal the
            // maximum player count.
            coloresDisponibles = new bool[InfoJugadores.NUM_MAX_JUGADORES];
            //  +  IMAGENES  +
            fotogramaCuerpoNene = new Fotograma(motorGrafico2D.CargarTextura("texturas\\seleccionPersonaje\\seleccion_personaje"), new Rectangle());
            // The head always uses this one rectangle, while the body rectangle is chosen per
            // colour in Draw.
            fotogramaCabezaNene = new Fotograma(motorGrafico2D.CargarTextura("texturas\\seleccionPersonaje\\seleccion_personaje"), new Rectangle(0, 628, 93, 104));   // Cabeza de Nene Blanca
            fotogramaRecuadroSeleccionarColor = new Fotograma(motorGrafico2D.CargarTextura("texturas\\seleccionPersonaje\\seleccion_personaje"), new Rectangle(180, 576, 66, 66));
            //  +  TEXTOS  +
            textoJugadorX = new Texto(motorGrafico2D.CargarFuente("fuentes\\fuente_20"), "", new Color(150, 150, 150));
            textoJugadorX.SetDistanciaSombra(2);
            textoJugadorX.SetColorSombra(new Color(64, 64, 64));
            textoPulsaStart = new Texto(motorGrafico2D.CargarFuente("fuentes\\fuente_20"), "", new Color(150, 150, 150));
            textoPulsaStart.SetDistanciaSombra(2);
            textoPulsaStart.SetColorSombra(new Color(64, 64, 64));
            textoNombre = new Texto(motorGrafico2D.CargarFuente("fuentes\\fuente_30"), "", Color.Black);
            textoNombre.SetDistanciaSombra(2);
            textoNombre.SetColorSombra(new Color(160, 160, 160));
            textoColor = new Texto(motorGrafico2D.CargarFuente("fuentes\\fuente_20"), "", Color.Black);
            textoColor.SetDistanciaSombra(2);
            textoColor.SetColorSombra(new Color(160, 160, 160));
            //  +  BOTONES  +
            botonA = new Boton(motorGrafico2D);
            botonB = new Boton(motorGrafico2D);
        }

        /// <summary>
        /// Rebuilds the panel for a player at a screen position. The state is set to
        /// SELECCIONANDO_PERSONAJE for a human-controlled player and to DESHABILITADO otherwise.
        /// </summary>
        public void Reset(InfoJugador infoJugador, Vector2 posicion, bool bloquearColoresYaSeleccionados, InfoJugadores infoJugadores)
        {
            // While this runs, Update leaves the panel alone.
            estado = Estado.CARGANDO;
            this.infoJugador = infoJugador;
            this.bloquearColoresYaSeleccionados = bloquearColoresYaSeleccionados;
            // Inicializo fotograma fondo.
            if (this.infoJugador.GetControladoPorUsr())
            {
                // The top half of the sheet is the active panel background, and the band below it
                // is the idle one.
                fotogramaFondoSelector.SetRectanguloOrigenImagen(new Rectangle(0, 0, 512, 288));
            }
            else
            {
                fotogramaFondoSelector.SetRectanguloOrigenImagen(new Rectangle(0, 288, 512, 288));
            }
            // This clears the colour tint that confirming a selection puts on the background.
            fotogramaFondoSelector.SetModulacionColor(Color.White);
            // Inicializo los textos.
            textoColor.SetColorSombra(new Color(160, 160, 160));
            textoNombre.SetColorSombra(new Color(160, 160, 160));
            textoNombre.SetTexto(this.infoJugador.GetNombreUsuario());
            textoJugadorX.SetTexto(this.infoJugador.GetNombreUsuario());
            textoPulsaStart.SetTexto(Idioma.Traducir("PulsaStart"));
            textoColor.SetTexto(Idioma.Traducir("Color") + ":");
            textoColor.SetVisible(true);
            // Inicializo las coordenadas de todos los elementos multimedia en función de "posicion" y establezco los colores disponibles.
            fotogramaFondoSelector.SetPosicion(posicion);
            for (int i = 0; i < fotogramasRecuadrosColor.Length; i++)
            {
                // Square i takes its source x from 212 + 60*i and its screen x from 77 + 64*i. For
                // i = 2 that gives source x 332 and screen offset 205, which leaves a 4 px gap
                // between squares.
                fotogramasRecuadrosColor[i].SetRectanguloOrigenImagen(new Rectangle(212 + 60 * i, 672, 60, 60));
                fotogramasRecuadrosColor[i].SetPosicion(new Vector2(fotogramaFondoSelector.GetX() + 77 + 64 * i, fotogramaFondoSelector.GetY() + 144));
                fotogramasRecuadrosColor[i].SetVisible(this.infoJugador.GetControladoPorUsr());
                // Every colour starts out free, so locks from an earlier Reset do not carry over.
                coloresDisponibles[i] = true;
            }
            if (this.bloquearColoresYaSeleccionados)
            {
                for (int i = 0; i < coloresDisponibles.Length; i++)
                {
                    // Only other players already under human control lock their color. A color held by a
                    // panel nobody controls stays selectable.
                    if (infoJugadores.GetInfoJugador(i).GetControladoPorUsr() &&
                        infoJugadores.GetInfoJugador(i).GetPlayerIndex() != this.infoJugador.GetPlayerIndex())
                    {
                        // If two players share a colour, its slot is simply set to false twice.
                        int index = InfoJugador.ColorJugadorToInt(infoJugadores.GetInfoJugador(i).GetColor());
                        coloresDisponibles[index] = false;
                        // The source rectangle at x 452 is the locked-colour image, and it
                        // replaces that square's own colour.
                        fotogramasRecuadrosColor[index].SetRectanguloOrigenImagen(new Rectangle(452, 672, 60, 60));   // Color bloqueado
                    }
                }
            }
            // The body and head are placed at fixed offsets from the panel origin.
            fotogramaCuerpoNene.SetPosicion(new Vector2(posicion.X + 393, posicion.Y + 162));
            fotogramaCabezaNene.SetPosicion(new Vector2(posicion.X + 368, posicion.Y + 47));
            // The player text is centred 50 px left of the panel centre and sits above its middle,
            // and the "press Start" text sits one text height below it.
            textoJugadorX.SetPosicion(new Vector2(posicion.X - 50 + (fotogramaFondoSelector.GetAncho() - textoJugadorX.GetAncho()) / 2, posicion.Y - 20 - textoJugadorX.GetAlto() + fotogramaFondoSelector.GetAlto() / 2));
            textoPulsaStart.SetPosicion(new Vector2(posicion.X - 50 + (fotogramaFondoSelector.GetAncho() - textoPulsaStart.GetAncho()) / 2, posicion.Y - 20 + textoPulsaStart.GetAlto() + fotogramaFondoSelector.GetAlto() / 2));
            textoNombre.SetPosicion(new Vector2(posicion.X + 30, posicion.Y + 30));
            textoColor.SetPosicion(new Vector2(posicion.X + 40, posicion.Y + 100));
            // A sits near the bottom-right corner, 140 px in from the right edge and 30 px up from
            // the bottom, and B is placed 30 px to its left.
            Vector2 posicionBotonA = new Vector2(posicion.X - 140 + fotogramaFondoSelector.GetAncho(), posicion.Y - 30 + fotogramaFondoSelector.GetAlto());
            botonA.Reset(this.infoJugador, posicionBotonA, Buttons.A, Idioma.Traducir("Aceptar"), Color.Black, new Color(140, 140, 140), false);
            botonA.SetVisible(this.infoJugador.GetControladoPorUsr());
            Vector2 posicionBotonB = new Vector2(botonA.GetPosicion().X - 30, posicion.Y - 30 + fotogramaFondoSelector.GetAlto());
            botonB.Reset(this.infoJugador, posicionBotonB, Buttons.B, Idioma.Traducir("Cancelar"), Color.Black, new Color(140, 140, 140), false);
            // B is shown only when colours are not locked and a human controls the panel.
            botonB.SetVisible(!this.bloquearColoresYaSeleccionados && this.infoJugador.GetControladoPorUsr());
            if (this.bloquearColoresYaSeleccionados)     // Si no bloqueo el color: no me muevo.
            {
                // This searches forward from the player's colour, wrapping around, until it finds
                // a free one. With four colours, a locked index 3 moves on to (3 + 1) % 4 = 0. The
                // loop ends only if some colour is still free.
                int indexColorDisponible = InfoJugador.ColorJugadorToInt(this.infoJugador.GetColor());    // Me voy al primer color disponible.
                while (!coloresDisponibles[indexColorDisponible])
                    indexColorDisponible = (indexColorDisponible + 1) % InfoJugadores.NUM_MAX_JUGADORES;
                this.infoJugador.SetColor(InfoJugador.IntToColorJugador(indexColorDisponible));
            }
            // A panel with no human stays idle until Start is pressed in Update.
            if (this.infoJugador.GetControladoPorUsr())
                estado = Estado.SELECCIONANDO_PERSONAJE;
            else
                estado = Estado.DESHABILITADO;
        }

        /// <summary>
        /// An idle panel counts as finished, so empty slots do not hold up the screen.
        /// </summary>
        public bool GetSeleccionFinalizada()
        {
            return estado == Estado.DESHABILITADO ? true : estado == Estado.FIN_SELECCION_PERSONAJE;
        }

        public void Update(GameTime gameTime)
        {
            int i;
            switch (estado)
            {
                case Estado.CARGANDO:
                    break;
                case Estado.DESHABILITADO:
                    // This keeps the prompt in step with the player's current name while the panel
                    // is idle.
                    textoJugadorX.SetTexto(infoJugador.GetNombreUsuario());
                    // Compruebo si ESTE jugador está pulsando START
                    // Se está pulsando START.
                    GamePadState state = GamePad.GetState(infoJugador.GetPlayerIndex());
                    if (state.IsButtonDown(Buttons.Start))
                    {
                        // A player who is not signed in only gets a sign-in attempt here, so
                        // joining needs Start while signed in.
                        if (Gamer.SignedInGamers[infoJugador.GetPlayerIndex()] == null)     // No ha iniciado sesión en Xbox Live: lo intento.
                        {
                            infoJugador.TryIniciarSesionEnXboxLive();
                        }
                        else
                        {
                            GestorMusica.ReproducirSonido(GestorMusica.TipoSonido.ACEPTAR, 0.3f, 0, 0);
                            // infoJugador.Reset clears its attributes, which is why the name, the
                            // control flag and the eliminated flag are set again right after it.
                            infoJugador.Reset();    // Inicializo atributos de infoJugador.
                            textoNombre.SetTexto(infoJugador.GetNombreUsuario());      // Tengo que volver a poner el nombre tras el Reset de infoJugador.
                            infoJugador.SetControladoPorUsr(true);
                            infoJugador.SetEliminado(false);
                            // This repeats Reset's setup for a human player. The button positions
                            // are recomputed from the background's position because Reset does not
                            // keep its position argument.
                            fotogramaFondoSelector.SetRectanguloOrigenImagen(new Rectangle(0, 0, 512, 288));
                            for (i = 0; i < fotogramasRecuadrosColor.Length; i++)
                                fotogramasRecuadrosColor[i].SetVisible(true);
                            Vector2 posicionBotonA = new Vector2(fotogramaFondoSelector.GetPosicion().X - 140 + fotogramaFondoSelector.GetAncho(), fotogramaFondoSelector.GetPosicion().Y - 30 + fotogramaFondoSelector.GetAlto());
                            botonA.Reset(infoJugador, posicionBotonA, Buttons.A, Idioma.Traducir("Aceptar"), Color.Black, new Color(140, 140, 140), false);
                            botonA.SetVisible(true);
                            Vector2 posicionBotonB = new Vector2(botonA.GetPosicion().X - 30, fotogramaFondoSelector.GetPosicion().Y - 30 + fotogramaFondoSelector.GetAlto());
                            botonB.Reset(infoJugador, posicionBotonB, Buttons.B, Idioma.Traducir("Cancelar"), Color.Black, new Color(140, 140, 140), false);
                            botonB.SetVisible(true);
                            estado = Estado.SELECCIONANDO_PERSONAJE;
                        }
                    }
                    break;
                case Estado.SELECCIONANDO_PERSONAJE:
                    textoNombre.SetTexto(infoJugador.GetNombreUsuario());
                    // B is updated before the cancel test so a press this frame is already
                    // counted.
                    botonB.Update(gameTime);
                    // Si ESTE jugador está pulsando BACK o ha cerrado sesión -> Elimino su selector de personaje.
                    if (Gamer.SignedInGamers[infoJugador.GetPlayerIndex()] == null ||      // No ha iniciado sesión en Xbox Live.
                        GamePad.GetState(infoJugador.GetPlayerIndex()).IsButtonDown(Buttons.Back) ||
                        botonB.GetHaSidoPulsadoPorJugador())
                    {
                        GestorMusica.ReproducirSonido(GestorMusica.TipoSonido.CANCELAR, 0.3f, 0, 0);
                        // The screen is told who cancelled last, but only if the selector was
                        // given a screen.
                        if (pantallaSeleccionPersonaje != null)
                            pantallaSeleccionPersonaje.SetInfoJugadorUltimoEnCancelarSeleccionPersonajes(infoJugador);
                        textoJugadorX.SetTexto(infoJugador.GetNombreUsuario());
                        // The name may have changed width, so it is centred again.
                        textoJugadorX.SetPosicion(new Vector2(fotogramaFondoSelector.GetX() - 50 + (fotogramaFondoSelector.GetAncho() - textoJugadorX.GetAncho()) / 2, fotogramaFondoSelector.GetY() - 20 - textoJugadorX.GetAlto() + fotogramaFondoSelector.GetAlto() / 2));
                        infoJugador.SetControladoPorUsr(false);
                        fotogramaFondoSelector.SetRectanguloOrigenImagen(new Rectangle(0, 288, 512, 288));
                        for (i = 0; i < fotogramasRecuadrosColor.Length; i++)
                            fotogramasRecuadrosColor[i].SetVisible(false);
                        // Les quito la visibilidad a ambos botones, los dejo ocultos.
                        botonA.SetVisible(false);
                        botonB.SetVisible(false);
                        // There is no break here, so the A and direction checks below still run in
                        // this same frame.
                        estado = Estado.DESHABILITADO;
                    }
                    // Compruebo si se ha pulsado el botón A.
                    botonA.Update(gameTime);
                    if (botonA.GetHaSidoPulsadoPorJugador())
                    {
                        // The stars start slightly right of and below the body sprite.
                        Vector2 posicionLluviaEstrellasPantallaSeleccionPersonaje = fotogramaCuerpoNene.GetPosicion();
                        posicionLluviaEstrellasPantallaSeleccionPersonaje.X += 20;
                        posicionLluviaEstrellasPantallaSeleccionPersonaje.Y += 5;
                        pantallaConLluviaEstrellas.MostrarLluviaEstrellas(infoJugador, posicionLluviaEstrellasPantallaSeleccionPersonaje);
                        // The background takes the player's dimmed colour, and the shadows take
                        // the player's shadow colour, to mark the panel as confirmed.
                        fotogramaFondoSelector.SetModulacionColor(infoJugador.GetModulacionColorAtenuada());
                        textoColor.SetColorSombra(infoJugador.GetModulacionColorSombrasTexto());
                        textoNombre.SetColorSombra(infoJugador.GetModulacionColorSombrasTexto());
                        textoColor.SetVisible(false);
                        botonA.SetVisible(false);
                        botonB.SetVisible(false);
                        estado = Estado.FIN_SELECCION_PERSONAJE;
                    }
                    // Compruebo si se pulsa izquierda o derecha (cruceta o stick izquierdo), retrocediendo o avanzando color.
                    GamePadState gamePadState = GamePad.GetState(infoJugador.GetPlayerIndex());
                    // A step needs left held and more than 200 ms since the last left step.
                    if ((gamePadState.IsButtonDown(Buttons.LeftThumbstickLeft) || gamePadState.IsButtonDown(Buttons.DPadLeft)) &&
                        gameTime.TotalGameTime.Subtract(instanteUltimaPulsacionIzda).TotalMilliseconds > 200)
                    {
                        GestorMusica.ReproducirSonido(GestorMusica.TipoSonido.VASO, 0.3f, 0.7f, 0);
                        i = InfoJugador.ColorJugadorToInt(infoJugador.GetColor());
                        // Adding NUM_MAX_JUGADORES - 1 instead of subtracting 1 keeps the value
                        // positive, so with four colours 0 wraps to 3.
                        i = (i + InfoJugadores.NUM_MAX_JUGADORES - 1) % InfoJugadores.NUM_MAX_JUGADORES;
                        if (bloquearColoresYaSeleccionados)
                        {
                            // The current colour is always free, because Reset moves the player
                            // onto a free colour and every step lands on one. So in the worst case
                            // this loop comes back to it.
                            while (!coloresDisponibles[i])
                                i = (i + InfoJugadores.NUM_MAX_JUGADORES - 1) % InfoJugadores.NUM_MAX_JUGADORES;
                        }
                        infoJugador.SetColor(InfoJugador.IntToColorJugador(i));
                        instanteUltimaPulsacionIzda = gameTime.TotalGameTime;
                    }
                    // Releasing both the stick and the pad direction re-arms an immediate step.
                    if (gamePadState.IsButtonUp(Buttons.LeftThumbstickLeft) && gamePadState.IsButtonUp(Buttons.DPadLeft))
                    {
                        instanteUltimaPulsacionIzda = TimeSpan.Zero;
                    }
                    if ((gamePadState.IsButtonDown(Buttons.LeftThumbstickRight) || gamePadState.IsButtonDown(Buttons.DPadRight)) &&
                        gameTime.TotalGameTime.Subtract(instanteUltimaPulsacionDcha).TotalMilliseconds > 200)
                    {
                        GestorMusica.ReproducirSonido(GestorMusica.TipoSonido.VASO, 0.3f, 0.7f, 0);
                        i = InfoJugador.ColorJugadorToInt(infoJugador.GetColor());
                        // Moving right wraps the same way, so with four colours 3 goes to 0.
                        // Locked colours are skipped in the same manner.
                        i = (i + 1) % InfoJugadores.NUM_MAX_JUGADORES;
                        if (bloquearColoresYaSeleccionados)
                        {
                            while (!coloresDisponibles[i])
                                i = (i + 1) % InfoJugadores.NUM_MAX_JUGADORES;
                        }
                        infoJugador.SetColor(InfoJugador.IntToColorJugador(i));
                        instanteUltimaPulsacionDcha = gameTime.TotalGameTime;
                    }
                    // Releasing both the stick and the pad direction re-arms an immediate step.
                    if (gamePadState.IsButtonUp(Buttons.LeftThumbstickRight) && gamePadState.IsButtonUp(Buttons.DPadRight))
                    {
                        instanteUltimaPulsacionDcha = TimeSpan.Zero;
                    }
                    break;
                case Estado.FIN_SELECCION_PERSONAJE:
                    break;
            }
        }

        /// <summary>
        /// The background, colour squares and buttons are always drawn, and their own visibility
        /// decides what shows. An idle panel adds the join prompt, and any other state adds the
        /// name, the label, the highlight, the body and the head.
        /// </summary>
        public override void Draw(SpriteBatch spriteBatch, GameTime gameTime, Rectangle regionEnPantalla)
        {
            fotogramaFondoSelector.Draw(spriteBatch, gameTime, regionEnPantalla);
            for (int i = 0; i < fotogramasRecuadrosColor.Length; i++)
                fotogramasRecuadrosColor[i].Draw(spriteBatch, gameTime, regionEnPantalla);
            botonA.Draw(spriteBatch, gameTime, regionEnPantalla);
            botonB.Draw(spriteBatch, gameTime, regionEnPantalla);
            if (estado == Estado.DESHABILITADO)
            {
                textoJugadorX.Draw(spriteBatch, gameTime, regionEnPantalla);
                textoPulsaStart.Draw(spriteBatch, gameTime, regionEnPantalla);
            }
            else
            {
                textoNombre.Draw(spriteBatch, gameTime, regionEnPantalla);
                textoColor.Draw(spriteBatch, gameTime, regionEnPantalla);
                int index = InfoJugador.ColorJugadorToInt(infoJugador.GetColor());
                // The highlight follows the current colour, at 3 px less than that square's 77 +
                // 64*index, 144 position.
                fotogramaRecuadroSeleccionarColor.SetPosicion(new Vector2(fotogramaFondoSelector.GetX() + 74 + index * 64, fotogramaFondoSelector.GetY() + 141));
                fotogramaRecuadroSeleccionarColor.Draw(spriteBatch, gameTime, regionEnPantalla);
                // The body frames are 45 px wide and sit side by side in colour order, so colour
                // index 2 uses source x 90.
                fotogramaCuerpoNene.SetRectanguloOrigenImagen(new Rectangle(45 * index, 576, 45, 52));
                fotogramaCuerpoNene.Draw(spriteBatch, gameTime, regionEnPantalla);
                // The head uses one fixed rectangle whatever the colour.
                fotogramaCabezaNene.Draw(spriteBatch, gameTime, regionEnPantalla);
            }
        }
    }
}
