/*
 * Settles two kinds of conflict between players with rock-paper-scissors duels, using a state
 * machine that Update advances once per frame. ResetResolverConflictosColor starts the colour
 * path, which looks for a colour held by more than one active player. It shows a notice until
 * every player presses A, pits two random user-controlled players of that colour against each
 * other, and lets the loser choose again in the character selector. After the star shower it
 * checks again. ResetResolverConflictosPrimerPuesto starts the tie path, which duels two random
 * first-place players and moves the loser down one place until one remains first. Both paths end
 * in FIN, which GetHaFinalizadoMinijuego reports.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Nene_Minigames.SeleccionPersonaje;
using Nene_Minigames.Idiomas;
using Nene_Minigames.Configuracion;
using RenteRa.objetosDibujables;
using Microsoft.Xna.Framework.Input;
using RenteRa;

namespace Nene_Minigames.Minijuegos.PiedraPapelTijera
{
    public class Minijuego_PiedraPapelTijera : Minijuego, IPantallaConLluviaEstrellas
    {
        /// <summary>
        /// Static, so one generator is shared by every instance of this screen.
        /// </summary>
        private static Random random = new Random();
        /// <summary>
        /// CARGANDO is an idle state in which Update only advances the star shower.
        /// </summary>
        enum Estado { CARGANDO, COMPROBAR_COINCIDENCIAS_DE_COLOR, IR_A_MOSTRAR_AVISO_COINCIDENCIA_COLOR, MOSTRAR_AVISO_COINCIDENCIA_COLOR, RESOLVIENDO_CONFLICTO_COLOR, MOSTRANDO_SELECTOR_PERSONAJE, ESPERAR_LLUVIA_ESTRELLAS, COMPROBAR_CONFLICTOS_1A_POSICION, MOSTRAR_AVISO_CONFLICTO_1A_POSICION, RESOLVIENDO_CONFLICTO_1A_POSICION, FIN };
        private Estado estado = Estado.CARGANDO;

        private CombatePiedraPapelTijera combatePiedraPapelTijera = null;
        /// <summary>
        /// Colour found repeated by the last check, which the duel pairing then matches against.
        /// </summary>
        private InfoJugador.ColorJugador colorQueCoincide = InfoJugador.ColorJugador.AZUL;

        private Texto texto1 = null;
        private Texto texto2 = null;

        /// <summary>
        /// Shared "next" prompt. Both notice states leave only when GetTodosJugadoresHanPulsado on
        /// it returns true.
        /// </summary>
        private BotonMultiple botonMultipleA = null;

        private SelectorPersonaje selectorPersonaje = null;

        private LluviaEstrellas lluviasEstrellas = null;

        public Minijuego_PiedraPapelTijera(InfoJugadores infoJugadores, GraphicsDeviceManager graphics, ContentManager content) : base(infoJugadores, graphics, content)
        {
            combatePiedraPapelTijera = new CombatePiedraPapelTijera(this, motorGrafico2D);
            motorGrafico2D.AddObjetoDibujable(combatePiedraPapelTijera);

            texto1 = new Texto(motorGrafico2D.CargarFuente("fuentes\\fuente_30"), "", Color.White); 
            motorGrafico2D.AddObjetoDibujable(texto1);
            texto1.SetDistanciaSombra(2);
            texto1.SetVisible(false);

            texto2 = new Texto(motorGrafico2D.CargarFuente("fuentes\\fuente_30"), "", Color.White);
            motorGrafico2D.AddObjetoDibujable(texto2);
            texto2.SetDistanciaSombra(2);
            texto2.SetVisible(false);

            botonMultipleA = new BotonMultiple(motorGrafico2D, infoJugadores);
            motorGrafico2D.AddObjetoDibujable(botonMultipleA);

            // Receives this screen, which implements IPantallaConLluviaEstrellas.
            selectorPersonaje = new SelectorPersonaje(null, motorGrafico2D, this);
            motorGrafico2D.AddObjetoDibujable(selectorPersonaje);

            lluviasEstrellas = new LluviaEstrellas(motorGrafico2D);
            motorGrafico2D.AddObjetoDibujable(lluviasEstrellas);
        }

        /// <summary>
        /// Hides any duel or selector left from a previous run and restarts from the colour check.
        /// ResetResolverConflictosPrimerPuesto does the same but restarts from the tie check.
        /// </summary>
        public void ResetResolverConflictosColor()
        {
            estado = Estado.CARGANDO;
            combatePiedraPapelTijera.SetVisible(false);
            selectorPersonaje.SetVisible(false);

            estado = Estado.COMPROBAR_COINCIDENCIAS_DE_COLOR;
        }

        public void ResetResolverConflictosPrimerPuesto()
        {
            estado = Estado.CARGANDO;
            combatePiedraPapelTijera.SetVisible(false);
            selectorPersonaje.SetVisible(false);

            estado = Estado.COMPROBAR_CONFLICTOS_1A_POSICION;
        }

        /// <summary>
        /// Does nothing. Setup happens through the two ResetResolver methods instead.
        /// </summary>
        public override void Reset(float nivelDificultad)
        {

        }

        public override bool GetHaFinalizadoMinijuego()
        {
            return estado == Estado.FIN;
        }

        public override void ReanudarMinijuego(GameTime gameTime) {}

        /// <summary>
        /// Starts the star shower at the given position using the player's colour index, with 15 as
        /// the third argument. ESPERAR_LLUVIA_ESTRELLAS waits for it to finish.
        /// </summary>
        public void MostrarLluviaEstrellas(InfoJugador infoJugador, Vector2 posicion)
        {
            lluviasEstrellas.Reset(posicion, InfoJugador.ColorJugadorToInt(infoJugador.GetColor()), 15, true);
        }

        public override void Update(GameTime gameTime)
        {
            // Updated every frame whatever the state, so the shower keeps animating while the
            // selector is still open.
            lluviasEstrellas.Update(gameTime);

            switch (estado)
            {
                case Estado.CARGANDO:
                    break;
                case Estado.COMPROBAR_COINCIDENCIAS_DE_COLOR:
                    // Colours are checked in fixed order, so if blue and red both repeat, blue is
                    // settled first and red is found on a later pass. When no colour repeats, the
                    // path ends in FIN.
                    if (infoJugadores.GetCuantosJugadoresActivosHayDeColor(InfoJugador.ColorJugador.AZUL) > 1)
                    {
                        colorQueCoincide = InfoJugador.ColorJugador.AZUL;
                        estado = Estado.IR_A_MOSTRAR_AVISO_COINCIDENCIA_COLOR;
                    }
                    else if(infoJugadores.GetCuantosJugadoresActivosHayDeColor(InfoJugador.ColorJugador.ROJO) > 1)
                    {
                        colorQueCoincide = InfoJugador.ColorJugador.ROJO;
                        estado = Estado.IR_A_MOSTRAR_AVISO_COINCIDENCIA_COLOR;
                    }
                    else if (infoJugadores.GetCuantosJugadoresActivosHayDeColor(InfoJugador.ColorJugador.VERDE) > 1)
                    {
                        colorQueCoincide = InfoJugador.ColorJugador.VERDE;
                        estado = Estado.IR_A_MOSTRAR_AVISO_COINCIDENCIA_COLOR;
                    }
                    else if (infoJugadores.GetCuantosJugadoresActivosHayDeColor(InfoJugador.ColorJugador.AMARILLO) > 1)
                    {
                        colorQueCoincide = InfoJugador.ColorJugador.AMARILLO;
                        estado = Estado.IR_A_MOSTRAR_AVISO_COINCIDENCIA_COLOR;
                    }
                    else
                        estado = Estado.FIN;
                    break;
                case Estado.IR_A_MOSTRAR_AVISO_COINCIDENCIA_COLOR:
                    GestorMusica.ReproducirCancion(GestorMusica.TipoCancion.RANCHERA, true);
                    texto1.SetTexto(Idioma.Traducir("ppt_conflicto_color1"));
                    texto1.SetPosicion(new Vector2((1280 - texto1.GetAncho()) / 2, (720 - texto1.GetAlto()) / 2 - 30));
                    texto1.SetVisible(true);

                    texto2.SetTexto(Idioma.Traducir("ppt_conflicto_color2"));
                    texto2.SetPosicion(new Vector2((1280 - texto2.GetAncho()) / 2, (720 - texto2.GetAlto()) / 2 + 30));
                    texto2.SetVisible(true);

                    botonMultipleA.Reset(new Vector2(1050, 600), Buttons.A, Idioma.Traducir("Siguiente"), Color.White, Color.Black);
                    botonMultipleA.SetVisible(true);
                    estado = Estado.MOSTRAR_AVISO_COINCIDENCIA_COLOR;
                    break;
                case Estado.MOSTRAR_AVISO_COINCIDENCIA_COLOR:
                    botonMultipleA.Update(gameTime);
                    if(botonMultipleA.GetTodosJugadoresHanPulsado())
                    {
                        GestorMusica.ReproducirSonido(GestorMusica.TipoSonido.ACEPTAR, 0.3f, 0, 0);

                        texto1.SetVisible(false);
                        texto2.SetVisible(false);
                        botonMultipleA.SetVisible(false);

                        // Draws random slots across all players until it lands on a
                        // user-controlled one with the repeated colour. The second draw also
                        // rejects the slot taken by the first.
                        int indiceJugador1 = random.Next(InfoJugadores.NUM_MAX_JUGADORES);
                        while (!infoJugadores.GetInfoJugador(indiceJugador1).GetControladoPorUsr() || infoJugadores.GetInfoJugador(indiceJugador1).GetColor() != colorQueCoincide)
                            indiceJugador1 = random.Next(InfoJugadores.NUM_MAX_JUGADORES);
                        
                        int indiceJugador2 = random.Next(InfoJugadores.NUM_MAX_JUGADORES);
                        while (!(infoJugadores.GetInfoJugador(indiceJugador2).GetControladoPorUsr() && infoJugadores.GetInfoJugador(indiceJugador2).GetColor() == colorQueCoincide) || indiceJugador2 == indiceJugador1)
                            indiceJugador2 = random.Next(InfoJugadores.NUM_MAX_JUGADORES);

                        // The lower slot index is always passed first, so drawing 3 then 1 calls
                        // Reset with player 1 and then player 3.
                        if(indiceJugador1 < indiceJugador2)
                            combatePiedraPapelTijera.Reset(infoJugadores.GetInfoJugador(indiceJugador1), infoJugadores.GetInfoJugador(indiceJugador2));
                        else
                            combatePiedraPapelTijera.Reset(infoJugadores.GetInfoJugador(indiceJugador2), infoJugadores.GetInfoJugador(indiceJugador1));

                        combatePiedraPapelTijera.SetVisible(true);
                        estado = Estado.RESOLVIENDO_CONFLICTO_COLOR;
                    }
                    break;
                case Estado.RESOLVIENDO_CONFLICTO_COLOR:
                    combatePiedraPapelTijera.Update(gameTime);
                    if(combatePiedraPapelTijera.GetHaTerminadoCombate())
                    {
                        combatePiedraPapelTijera.SetVisible(false);

                        // The loser picks a new character and colour. The selector is placed at
                        // (384, 216), and the prompt above it is raised so its bottom sits at y
                        // 190.
                        selectorPersonaje.Reset(combatePiedraPapelTijera.GetInfoJugadorPerdedor(), new Vector2(384, 216), true, infoJugadores);

                        selectorPersonaje.SetVisible(true);

                        texto1.SetTexto(combatePiedraPapelTijera.GetInfoJugadorPerdedor().GetNombreUsuario() + " " + Idioma.Traducir("ppt_eligeColor"));
                        texto1.SetPosicion(new Vector2((1280 - texto1.GetAncho()) / 2, 190 - texto1.GetAlto()));
                        texto1.SetVisible(true);

                        estado = Estado.MOSTRANDO_SELECTOR_PERSONAJE;
                    }
                    break;
                case Estado.MOSTRANDO_SELECTOR_PERSONAJE:
                    selectorPersonaje.Update(gameTime);
                    if(selectorPersonaje.GetSeleccionFinalizada())
                    {
                        estado = Estado.ESPERAR_LLUVIA_ESTRELLAS;
                    }
                    break;
                // Once the shower ends, control returns to the colour check, so the loop repeats
                // until no colour is shared.
                case Estado.ESPERAR_LLUVIA_ESTRELLAS:
                    if (lluviasEstrellas.HaFinalizado())
                    {
                        selectorPersonaje.SetVisible(false);
                        estado = Estado.COMPROBAR_COINCIDENCIAS_DE_COLOR;
                    }
                    break;
                case Estado.COMPROBAR_CONFLICTOS_1A_POSICION:
                    // Tie path. Position 0 in the last minigame means first place.
                    if (infoJugadores.GetNumJugadoresEnPrimerPuestoEnUltimoMinijuegoJugado() > 1)
                    {
                        GestorMusica.ReproducirCancion(GestorMusica.TipoCancion.RANCHERA, true);
                        texto1.SetTexto(Idioma.Traducir("ppt_conflicto_empate1"));
                        texto1.SetPosicion(new Vector2((1280 - texto1.GetAncho()) / 2, (720 - texto1.GetAlto()) / 2 - 30));
                        texto1.SetVisible(true);

                        texto2.SetTexto(Idioma.Traducir("ppt_conflicto_empate2"));
                        texto2.SetPosicion(new Vector2((1280 - texto2.GetAncho()) / 2, (720 - texto2.GetAlto()) / 2 + 30));
                        texto2.SetVisible(true);

                        botonMultipleA.Reset(new Vector2(1050, 600), Buttons.A, Idioma.Traducir("Siguiente"), Color.White, Color.Black);
                        botonMultipleA.SetVisible(true);
                        estado = Estado.MOSTRAR_AVISO_CONFLICTO_1A_POSICION;
                    }
                    else
                    {
                        estado = Estado.FIN;
                    }
                    break;
                case Estado.MOSTRAR_AVISO_CONFLICTO_1A_POSICION:
                    botonMultipleA.Update(gameTime);
                    if (botonMultipleA.GetTodosJugadoresHanPulsado())
                    {
                        GestorMusica.ReproducirSonido(GestorMusica.TipoSonido.ACEPTAR, 0.3f, 0, 0);

                        texto1.SetVisible(false);
                        texto2.SetVisible(false);
                        botonMultipleA.SetVisible(false);

                        int[] posicionJugadoresEnUltimoMinijuegoJugado = infoJugadores.GetPosicionJugadoresEnUltimoMinijuegoJugado();
                        int indiceJugador1 = random.Next(InfoJugadores.NUM_MAX_JUGADORES);
                        // Same random draw as the colour path, but a matching slot is a
                        // user-controlled player in position 0.
                        while (!infoJugadores.GetInfoJugador(indiceJugador1).GetControladoPorUsr() || posicionJugadoresEnUltimoMinijuegoJugado[indiceJugador1] != 0)
                            indiceJugador1 = random.Next(InfoJugadores.NUM_MAX_JUGADORES);
                        
                        int indiceJugador2 = random.Next(InfoJugadores.NUM_MAX_JUGADORES);
                        while (!(infoJugadores.GetInfoJugador(indiceJugador2).GetControladoPorUsr() && posicionJugadoresEnUltimoMinijuegoJugado[indiceJugador2] == 0) || indiceJugador2 == indiceJugador1)
                            indiceJugador2 = random.Next(InfoJugadores.NUM_MAX_JUGADORES);

                        if (indiceJugador1 < indiceJugador2)
                            combatePiedraPapelTijera.Reset(infoJugadores.GetInfoJugador(indiceJugador1), infoJugadores.GetInfoJugador(indiceJugador2));
                        else
                            combatePiedraPapelTijera.Reset(infoJugadores.GetInfoJugador(indiceJugador2), infoJugadores.GetInfoJugador(indiceJugador1));

                        combatePiedraPapelTijera.SetVisible(true);
                        estado = Estado.RESOLVIENDO_CONFLICTO_1A_POSICION;
                    }
                    break;
                case Estado.RESOLVIENDO_CONFLICTO_1A_POSICION:
                    combatePiedraPapelTijera.Update(gameTime);
                    if (combatePiedraPapelTijera.GetHaTerminadoCombate())
                    {
                        // The loser drops one place and the tie check runs again. With positions
                        // [0, 0, 0, 2], a duel between slots 0 and 2 that slot 2 loses gives [0,
                        // 0, 1, 2]. That leaves two players in first and another duel to come.
                        int indiceJugadorPerdedor = InfoJugador.PlayerIndexToInt(combatePiedraPapelTijera.GetInfoJugadorPerdedor().GetPlayerIndex());

                        int[] posicionJugadoresEnUltimoMinijuegoJugado = infoJugadores.GetPosicionJugadoresEnUltimoMinijuegoJugado();
                        posicionJugadoresEnUltimoMinijuegoJugado[indiceJugadorPerdedor]++;
                        // Written back so the next tie check counts the loser's new place.
                        infoJugadores.SetPosicionJugadoresEnUltimoMinijuegoJugado(posicionJugadoresEnUltimoMinijuegoJugado);

                        estado = Estado.COMPROBAR_CONFLICTOS_1A_POSICION;
                    }
                    break;
            }
        }
    }
}
