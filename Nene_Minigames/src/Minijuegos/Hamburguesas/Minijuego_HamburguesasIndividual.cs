/*
 * Runs one player's hamburger round as a state machine. It shows a play-zone notice when needed,
 * then times the player while they press the gamepad button for each ingredient of a random order.
 * It scores the round, shows a verdict for three seconds and ends in FIN. Reset must run before
 * Update or Draw. After that, the owning minigame calls Update and Draw each frame, polls
 * HaFinalizado, and after a pause calls ReanudarMinijuego. Hamburguesa, Pedido and Jugada get the
 * same ingredient list and are told to advance together on every correct press.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;
using Microsoft.Xna.Framework.Media;
using RenteRa;
using RenteRa.objetosDibujables;
using RenteRa.recursos;
using Nene_Minigames.Idiomas;
using Nene_Minigames.Configuracion;

namespace Nene_Minigames.Minijuegos.Hamburguesas
{
    /// <summary>
    /// The pieces are built once in the constructor, and Reset places and rebuilds them for each
    /// round. The estado field decides which part of Update runs and what Draw shows.
    /// </summary>
    public class Minijuego_HamburguesasIndividual : ObjetoDibujable
    {
        private MotorGrafico2D motorGrafico2D = null;
        private GestorIdioma gestorIdioma = null;
        private Estado estado = Estado.CARGANDO;
        private Minijuego_Hamburguesas minijuegoHamburguesas = null;
        private float nivelDificultad = 0;
        private InfoJugador infoJugador = null;

        private ControlAvisoZonaJuego controlAvisoZonaJuego = null;

        private Ingrediente[] ingredientes = null;
        /// <summary>
        /// Index of the next ingredient the player must place. It equals ingredientes.Length once
        /// the whole order has been built.
        /// </summary>
        private int numIngredienteActual = 0;
        private int duracionSegundosMinijuego = 0;

        private Hamburguesa hamburguesa = null;
        private Pedido pedido = null;
        private Jugada jugada = null;
        private Cronometro cronometro = null;

        private Texto textoColocaIngrediente = null;

        private Texto textoMensajeResultadoFinal = null;

        /// <summary>
        /// A button press only counts after that button has been seen released. This stops a button
        /// still held from an earlier screen, or from the last accepted press, from being taken as
        /// a new press.
        /// </summary>
        bool soltadoBotonA = false;
        bool soltadoBotonB = false;
        bool soltadoBotonX = false;
        bool soltadoBotonY = false;

        /// <summary>
        /// Pitch of the pop sound. It starts at 0 on Reset and rises by 0.1 with each correct
        /// ingredient, so each placement sounds higher than the one before.
        /// </summary>
        float pitchSonidoIngrediente = 0;

        /// <summary>
        /// Game time at which the verdict text appeared. MOSTRAR_MENSAJE_RESULTADO measures its
        /// three-second wait from this moment.
        /// </summary>
        TimeSpan instanteInicioMostrarTextoResultadoMinijuego = TimeSpan.Zero;

        /// <summary>
        /// Creates the sub-objects and text objects only once. Positions, fonts, text and the timer
        /// duration are all set later in Reset, so this object can be reused for many rounds.
        /// </summary>
        public Minijuego_HamburguesasIndividual(MotorGrafico2D motorGrafico2D, ContentManager content, Minijuego_Hamburguesas minijuegoHamburguesas)
        {
            this.motorGrafico2D = motorGrafico2D;
            this.minijuegoHamburguesas = minijuegoHamburguesas;

            this.controlAvisoZonaJuego = new ControlAvisoZonaJuego(motorGrafico2D);

            this.hamburguesa = new Hamburguesa(this.motorGrafico2D);
            this.pedido = new Pedido(this.motorGrafico2D);
            this.jugada = new Jugada(this.motorGrafico2D);
            textoColocaIngrediente = new Texto(this.motorGrafico2D.CargarFuente("fuentes\\fuente_20"), "", Color.White);
            textoColocaIngrediente.SetDistanciaSombra(1);
            textoMensajeResultadoFinal = new Texto(this.motorGrafico2D.CargarFuente("fuentes\\fuente_40"), "", Color.White);
            cronometro = new Cronometro(this.motorGrafico2D, true);
        }

        /// <summary>
        /// Starts a new round. The number of ingredients and the time limit come from the integer
        /// part of nivelDificultad, and the ingredient count is capped at NUM_MAX_INGREDIENTES.
        /// Every screen position is a fixed offset times escala, added to posicionMinijuego. For
        /// example, with escala 0.5 the burger sits at posicionMinijuego + (306, 284).
        /// </summary>
        public void Reset(InfoJugador infoJugador, float nivelDificultad, Vector2 posicionMinijuego, float escala)
        {
            this.estado = Estado.CARGANDO;
            this.nivelDificultad = nivelDificultad;
            this.infoJugador = infoJugador;

            this.numIngredienteActual = 0;

            int numIngredientes = Minijuego_Hamburguesas.GetNumIngredientesNivel((int)nivelDificultad);
            this.duracionSegundosMinijuego = Minijuego_Hamburguesas.GetDuracionSegundosMinijuego((int)nivelDificultad);
            numIngredientes = Math.Min(numIngredientes, Minijuego_Hamburguesas.NUM_MAX_INGREDIENTES);
            Random nRandom = new Random();
            // The first draw has no earlier value to compare against. The level must give at least
            // one ingredient, or this assignment throws on an empty array.
            int[] numIngrediente = new int[numIngredientes];
            numIngrediente[0] = nRandom.Next(0, Enum.GetValues(typeof(Ingrediente)).Length - 1);
            // Each draw is repeated until it differs from the one before it, so the order never
            // asks for the same ingredient twice in a row.
            for (int i = 1; i < numIngrediente.Length; i++)
            {
                do
                {
                    numIngrediente[i] = nRandom.Next(0, Enum.GetValues(typeof(Ingrediente)).Length);
                }
                while (numIngrediente[i] == numIngrediente[i - 1]);
            }

            this.ingredientes = new Ingrediente[numIngredientes];
            // The drawn numbers are turned into ingredients by an explicit mapping: 0 is QUESO, 1
            // is TOMATE, 2 is CEBOLLA and 3 is LECHUGA. This mapping is not the enum's own
            // declaration order.
            for (int i = 0; i < this.ingredientes.Length; i++)
            {
                switch (numIngrediente[i])
                {
                    case 0:
                        ingredientes[i] = Ingrediente.QUESO;
                        break;

                    case 1:
                        ingredientes[i] = Ingrediente.TOMATE;
                        break;

                    case 2:
                        ingredientes[i] = Ingrediente.CEBOLLA;
                        break;

                    case 3:
                        ingredientes[i] = Ingrediente.LECHUGA;
                        break;
                }
            }

            bool controlado = infoJugador.GetControladoPorUsr();
            this.hamburguesa.Reset(controlado, ingredientes, new Vector2(posicionMinijuego.X + 612 * escala, posicionMinijuego.Y + 568 * escala), escala);
            this.pedido.Reset(controlado, gestorIdioma, infoJugador, ingredientes, new Vector2(posicionMinijuego.X + 62 * escala, posicionMinijuego.Y + 128 * escala), escala);
            this.jugada.Reset(controlado, ingredientes, new Vector2(posicionMinijuego.X + 768 * escala, posicionMinijuego.Y + 108 * escala), escala);
            MiFuente fuenteTextoIngredienteFinal = null;
            MiFuente fuenteTextoMesajeResultadoFinal = null;
            // A scale below 1 means the screen is shared, so the smaller "_mini" fonts are loaded.
            if (escala >= 1)
            {
                fuenteTextoIngredienteFinal = this.motorGrafico2D.CargarFuente("fuentes\\fuente_20");
                fuenteTextoMesajeResultadoFinal = this.motorGrafico2D.CargarFuente("fuentes\\fuente_40");
            }
            else
            {
                fuenteTextoIngredienteFinal = this.motorGrafico2D.CargarFuente("fuentes\\fuente_20_mini");
                fuenteTextoMesajeResultadoFinal = this.motorGrafico2D.CargarFuente("fuentes\\fuente_40_mini");
            }
            this.textoColocaIngrediente.SetTexto(Idioma.Traducir("ColocaIngrediente") + ":");
            this.textoColocaIngrediente.SetMiFuente(fuenteTextoIngredienteFinal);
            // This comes after the text and font are set because GetAncho depends on both.
            // Subtracting half the width centres the prompt on x = 239·escala.
            this.textoColocaIngrediente.SetPosicion(new Vector2(posicionMinijuego.X + 239 * escala - this.textoColocaIngrediente.GetAncho() / 2, posicionMinijuego.Y + 28 * escala));
            
            this.textoMensajeResultadoFinal.SetMiFuente(fuenteTextoMesajeResultadoFinal);
            this.textoMensajeResultadoFinal.SetDistanciaSombra(2);
            // Only the anchor point is set here. The text is centred later, in
            // CALCULAR_RESULTADO_MINIJUEGO, once its final text and width are known. Setting the
            // position again here on every Reset keeps that shift from adding up over rounds.
            this.textoMensajeResultadoFinal.SetPosicion(new Vector2(posicionMinijuego.X + 512 * escala, posicionMinijuego.Y + 40 * escala));

            this.cronometro.Reset(new Vector2(posicionMinijuego.X + 157 * escala, posicionMinijuego.Y + 78 * escala), escala, Color.White);

            this.controlAvisoZonaJuego.Reset(this.infoJugador, posicionMinijuego);

            // All four flags are cleared, so no press counts until every button has been seen
            // released.
            this.soltadoBotonA = false;
            this.soltadoBotonB = false;
            this.soltadoBotonX = false;
            this.soltadoBotonY = false;

            this.pitchSonidoIngrediente = 0;

            // At scale 1 the round starts right away, and the duration in seconds is passed
            // multiplied by 1000 (30 becomes 30000). At any other scale the timer waits until the
            // player accepts the play-zone notice.
            if (escala == 1)
            {
                this.cronometro.Start(this.duracionSegundosMinijuego * 1000);
                this.estado = Estado.JUGANDO;
            }
            else
            { 
                this.estado = Estado.MOSTRAR_ZONAS_DE_JUEGO;
            }
            
        }

        public bool HaFinalizado()
        {
            return this.estado == Estado.FIN;
        }

        /// <summary>
        /// Only restarts the timer while the player is playing. In any other state the timer is
        /// either not running yet or no longer matters.
        /// </summary>
        public void ReanudarMinijuego(GameTime gameTime)
        {
            if (this.estado == Estado.JUGANDO)
            {
                cronometro.ReanudarCuentaDesdeInstanteActual(gameTime);
            }
        }

        public void Update(GameTime gameTime)
        {
            // Each call does the work of the current state only. State changes made in one frame
            // take effect on the next call.
            switch (estado)
            {
                // Nothing happens here. Reset always moves the state past CARGANDO, so this case
                // only applies before the first Reset.
                case Estado.CARGANDO:
                    break;

                case Estado.MOSTRAR_ZONAS_DE_JUEGO:
                    this.controlAvisoZonaJuego.Update(gameTime);
                    if (this.controlAvisoZonaJuego.GetHaAceptadoJugador())
                    {
                        this.cronometro.Start(this.duracionSegundosMinijuego * 1000);
                        this.estado = Estado.JUGANDO;
                    }
                    break;

                case Estado.JUGANDO:
                    // When time runs out the state changes, but the input below is still read in
                    // this same frame.
                    this.cronometro.Update(gameTime);
                    if (this.cronometro.HaFinalizadoLaCuenta())
                        this.estado = Estado.CALCULAR_RESULTADO_MINIJUEGO;

                    // Input is read only for players controlled by a user. For anyone else this
                    // class only runs the timer, so their round ends when time runs out.
                    if (infoJugador.GetControladoPorUsr())
                    {
                        // Once the whole order has been placed, the round goes to scoring on the
                        // next frame.
                        if (numIngredienteActual < ingredientes.Length)
                        {
                            try
                            {
                                // Each button uses the same two-step check. First, the button must
                                // be seen up, which sets its flag. Then a press counts only if all
                                // four flags are set. An accepted press clears that button's flag,
                                // which blocks all four buttons until it is released. So at most
                                // one ingredient is placed per frame, and the index cannot run
                                // past the list. The buttons map as A to LECHUGA, B to TOMATE, X
                                // to CEBOLLA and Y to QUESO.
                                if (!soltadoBotonA)
                                {
                                    if (GamePad.GetState(infoJugador.GetPlayerIndex()).IsButtonUp(Buttons.A))
                                        soltadoBotonA = true;
                                }
                                else if (GamePad.GetState(infoJugador.GetPlayerIndex()).IsButtonDown(Buttons.A) && soltadoBotonB && soltadoBotonX && soltadoBotonY)
                                {
                                    if (ingredientes[numIngredienteActual] == Ingrediente.LECHUGA)
                                    {
                                        // The position is read before AddIngrediente, and this
                                        // position is where the star shower is shown. The last
                                        // argument is true when this press completes the order.
                                        Vector2 posicionIngrediente = this.hamburguesa.GetPosicionIngrediente();
                                        this.hamburguesa.AddIngrediente();
                                        this.pedido.AddIngrediente();
                                        this.jugada.AddIngrediente();
                                        this.numIngredienteActual++;
                                        GestorMusica.ReproducirSonido(GestorMusica.TipoSonido.POP, 0.6f, this.pitchSonidoIngrediente, 0);
                                        pitchSonidoIngrediente += 0.1f;
                                        soltadoBotonA = false;
                                        this.minijuegoHamburguesas.MostrarLluviaEstrellas(infoJugador, posicionIngrediente, this.numIngredienteActual == this.ingredientes.Length);
                                    }
                                    else
                                    {
                                        // A wrong button ends the round at once. Scoring treats
                                        // this as a loss, because not all ingredients were placed.
                                        this.estado = Estado.CALCULAR_RESULTADO_MINIJUEGO;
                                    }
                                }

                                if (!soltadoBotonB)
                                {
                                    if (GamePad.GetState(infoJugador.GetPlayerIndex()).IsButtonUp(Buttons.B))
                                        soltadoBotonB = true;
                                }
                                else if (GamePad.GetState(infoJugador.GetPlayerIndex()).IsButtonDown(Buttons.B) && soltadoBotonA && soltadoBotonX && soltadoBotonY)
                                {
                                    if (ingredientes[numIngredienteActual] == Ingrediente.TOMATE)
                                    {
                                        Vector2 posicionIngrediente = this.hamburguesa.GetPosicionIngrediente();
                                        this.hamburguesa.AddIngrediente();
                                        this.pedido.AddIngrediente();
                                        this.jugada.AddIngrediente();
                                        this.numIngredienteActual++;
                                        GestorMusica.ReproducirSonido(GestorMusica.TipoSonido.POP, 0.6f, this.pitchSonidoIngrediente, 0);
                                        pitchSonidoIngrediente += 0.1f;
                                        soltadoBotonB = false;
                                        this.minijuegoHamburguesas.MostrarLluviaEstrellas(infoJugador, posicionIngrediente, this.numIngredienteActual == this.ingredientes.Length);
                                    }
                                    else
                                    {
                                        this.estado = Estado.CALCULAR_RESULTADO_MINIJUEGO;
                                    }
                                }

                                if (!soltadoBotonX)
                                {
                                    if (GamePad.GetState(infoJugador.GetPlayerIndex()).IsButtonUp(Buttons.X))
                                        soltadoBotonX = true;
                                }
                                else if (GamePad.GetState(infoJugador.GetPlayerIndex()).IsButtonDown(Buttons.X) && soltadoBotonA && soltadoBotonB && soltadoBotonY)
                                {
                                    if (ingredientes[numIngredienteActual] == Ingrediente.CEBOLLA)
                                    {
                                        Vector2 posicionIngrediente = this.hamburguesa.GetPosicionIngrediente();
                                        this.hamburguesa.AddIngrediente();
                                        this.pedido.AddIngrediente();
                                        this.jugada.AddIngrediente();
                                        this.numIngredienteActual++;
                                        GestorMusica.ReproducirSonido(GestorMusica.TipoSonido.POP, 0.6f, this.pitchSonidoIngrediente, 0);
                                        pitchSonidoIngrediente += 0.1f;
                                        soltadoBotonX = false;
                                        this.minijuegoHamburguesas.MostrarLluviaEstrellas(infoJugador, posicionIngrediente, this.numIngredienteActual == this.ingredientes.Length);
                                    }
                                    else
                                    {
                                        this.estado = Estado.CALCULAR_RESULTADO_MINIJUEGO;
                                    }
                                }

                                if (!soltadoBotonY)
                                {
                                    if (GamePad.GetState(infoJugador.GetPlayerIndex()).IsButtonUp(Buttons.Y))
                                        soltadoBotonY = true;
                                }
                                else if (GamePad.GetState(infoJugador.GetPlayerIndex()).IsButtonDown(Buttons.Y) && soltadoBotonA && soltadoBotonB && soltadoBotonX)
                                {
                                    if (ingredientes[numIngredienteActual] == Ingrediente.QUESO)
                                    {
                                        Vector2 posicionIngrediente = this.hamburguesa.GetPosicionIngrediente();
                                        this.hamburguesa.AddIngrediente();
                                        this.pedido.AddIngrediente();
                                        this.jugada.AddIngrediente();
                                        this.numIngredienteActual++;
                                        GestorMusica.ReproducirSonido(GestorMusica.TipoSonido.POP, 0.6f, this.pitchSonidoIngrediente, 0);
                                        pitchSonidoIngrediente += 0.1f;
                                        soltadoBotonY = false;
                                        this.minijuegoHamburguesas.MostrarLluviaEstrellas(infoJugador, posicionIngrediente, this.numIngredienteActual == this.ingredientes.Length);
                                    }
                                    else
                                    {
                                        this.estado = Estado.CALCULAR_RESULTADO_MINIJUEGO;
                                    }
                                }
                            }
                            catch (Exception)
                            {
                            }
                        }
                        else
                        {
                            this.estado = Estado.CALCULAR_RESULTADO_MINIJUEGO;
                        }
                    }
                    break;

                // Fills the player's shared result object and chooses the verdict text. A round is
                // won only if every ingredient was placed. This holds even if the timer ran out in
                // the same frame the last one went in.
                case Estado.CALCULAR_RESULTADO_MINIJUEGO:
                    InfoResultadoMinijuego resultadoMinijuego = infoJugador.GetInfoUltimoMinijuegoJugado();
                    String textoComentarioResultado = "";
                    String textoComentarioResultadoAdicional = "";
                    bool minijuegoSuperado = false;
                    int incrementoPuntuacion = 0;
                    if (numIngredienteActual < ingredientes.Length)
                    {
                        minijuegoSuperado = false;
                        // A loss is put down to timeout if the timer has finished, and to a wrong
                        // ingredient otherwise.
                        if (this.cronometro.HaFinalizadoLaCuenta())
                        {
                            textoComentarioResultado = Idioma.Traducir("Lose");
                            textoComentarioResultadoAdicional = Idioma.Traducir("LoseTiempo");
                            this.textoMensajeResultadoFinal.SetTexto(Idioma.Traducir("FinTiempo"));
                            this.textoMensajeResultadoFinal.SetColor(Color.Red);
                        }
                        else
                        {
                            textoComentarioResultado = Idioma.Traducir("Lose");
                            textoComentarioResultadoAdicional = Idioma.Traducir("LoseHamburguesas_IngredienteIncorrecto");
                            this.textoMensajeResultadoFinal.SetTexto(Idioma.Traducir("IngredienteIncorrecto"));
                            this.textoMensajeResultadoFinal.SetColor(Color.Red);
                        }
                    }
                    else
                    {
                        minijuegoSuperado = true;
                        // The text adds 1 to nivelDificultad as a float, while the score adds 1 to
                        // its integer part. So level 2 shows "3" and "+3000" in both places.
                        textoComentarioResultado = Idioma.Traducir("Win") + " " + (this.nivelDificultad + 1) + ".   (+" + ((this.nivelDificultad + 1) * 1000) + ")";
                        textoComentarioResultadoAdicional = Idioma.Traducir("TeHanSobrado") + " " + this.cronometro.GetTextoCronometro() + " " + Idioma.Traducir("Segundos") + Idioma.Traducir("TeHanSobrado2") + ".    (+" + (int)(1000.0 * (this.cronometro.GetTiempoRestanteJuego() / (Minijuego_Hamburguesas.GetDuracionSegundosMinijuego((int)this.nivelDificultad) * 1000))) + ")";
                        this.textoMensajeResultadoFinal.SetTexto(Idioma.Traducir("Excelente"));
                        this.textoMensajeResultadoFinal.SetColor(Color.White);
                        // The score is (level + 1) · 1000 plus a time bonus. The bonus is 1000
                        // times the remaining time divided by the full duration in milliseconds,
                        // cut down to an int. For example, level 2 gives 3000 before the bonus.
                        incrementoPuntuacion = ((int)this.nivelDificultad + 1) * 1000 + (int)(1000.0 * (this.cronometro.GetTiempoRestanteJuego() / (Minijuego_Hamburguesas.GetDuracionSegundosMinijuego((int)this.nivelDificultad) * 1000)));
                    }
                    resultadoMinijuego.Reset(minijuegoSuperado, textoComentarioResultado, textoComentarioResultadoAdicional, incrementoPuntuacion);

                    // Centres the verdict on its anchor at x = 512·escala now that its text and
                    // width are final. This case runs once per round, so the shift is applied only
                    // once.
                    Vector2 pos = this.textoMensajeResultadoFinal.GetPosicion();
                    pos.X = pos.X - this.textoMensajeResultadoFinal.GetAncho() / 2;
                    this.textoMensajeResultadoFinal.SetPosicion(pos);

                    this.instanteInicioMostrarTextoResultadoMinijuego = gameTime.TotalGameTime;
                    this.estado = Estado.MOSTRAR_MENSAJE_RESULTADO;
                    break;

                case Estado.MOSTRAR_MENSAJE_RESULTADO:
                    TimeSpan tiempoConsumidoMostrarMensaje = gameTime.TotalGameTime;
                    tiempoConsumidoMostrarMensaje = tiempoConsumidoMostrarMensaje.Subtract(this.instanteInicioMostrarTextoResultadoMinijuego);
                    // Waits until three seconds of game time have passed since the verdict
                    // appeared before moving to FIN, which is the state HaFinalizado reports.
                    if (tiempoConsumidoMostrarMensaje.Seconds >= 3)
                        this.estado = Estado.FIN;
                    break;
                case Estado.FIN:
                    break;
            }
        }

        /// <summary>
        /// The states run in declaration order. MOSTRAR_ZONAS_DE_JUEGO is skipped when Reset starts
        /// at scale 1, and JUGANDO can jump straight to scoring.
        /// </summary>
        private enum Estado
        {
            CARGANDO,
            MOSTRAR_ZONAS_DE_JUEGO,
            JUGANDO,
            CALCULAR_RESULTADO_MINIJUEGO,
            MOSTRAR_MENSAJE_RESULTADO,
            FIN
        }

        /// <summary>
        /// The buttons and the Reset mapping refer to these values by name, so their declaration
        /// order has no effect on play.
        /// </summary>
        public enum Ingrediente
        {
            CEBOLLA,
            LECHUGA,
            TOMATE,
            QUESO
        }

        /// <summary>
        /// What is drawn depends on the state. The play-zone notice is drawn by itself. The burger
        /// and the order are drawn in every later state. The verdict text replaces the play, the
        /// prompt and the timer once the result is known.
        /// </summary>
        public override void Draw(SpriteBatch spriteBatch, GameTime gameTime, Rectangle regionEnPantalla)
        {
            if (visible)
            {
                if (this.estado == Estado.MOSTRAR_ZONAS_DE_JUEGO)
                {
                   
                    this.controlAvisoZonaJuego.Draw(spriteBatch, gameTime, regionEnPantalla);
                }
                else
                {
                    if (this.estado != Estado.CARGANDO)
                    {
                        this.hamburguesa.Draw(spriteBatch, gameTime, regionEnPantalla);
                        this.pedido.Draw(spriteBatch, gameTime, regionEnPantalla);
                    }
                    

                    if (this.estado == Estado.MOSTRAR_MENSAJE_RESULTADO || this.estado == Estado.FIN)
                        this.textoMensajeResultadoFinal.Draw(spriteBatch, gameTime, regionEnPantalla);
                    else
                    {
                        this.jugada.Draw(spriteBatch, gameTime, regionEnPantalla);
                        this.textoColocaIngrediente.Draw(spriteBatch, gameTime, regionEnPantalla);
                        this.cronometro.Draw(spriteBatch, gameTime, regionEnPantalla);
                    }
                }
            }
        }
    }
}
