/*
 * Builds the board for day six. It sets how many squares the current map has, places scenery
 * helpers at chosen indexes, marks which squares are not playable or start a given minigame,
 * anchors character sprites to some squares, and attaches dialogue events. Each event is an
 * ordered array of Escena objects. Each Escena is built from the shared infoJugadores field, the
 * passed MotorGrafico2D, a background, two character image slots, an object image, a line of text
 * and a speaking character. Most text comes from Idioma.Traducir with keys of the form d06_cNN_MM,
 * where NN matches the index of the square the event belongs to. The last group goes into the
 * eventoFinalMapa field instead of onto a square. The method only writes state and needs the
 * casillas array to already hold an object at every index it touches, up to 42.
 */
using RenteRa;
using RenteRa.objetosDibujables;
using Nene_Minigames.Idiomas;
using Microsoft.Xna.Framework.Input.Touch;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Nene_Minigames.Mapa {
    public partial class Mapa : ObjetoDibujable {
        /// <summary>
        /// Runs top to bottom with no branches, so every call here happens on each invocation. The
        /// motorGrafico2D parameter is only passed on, to each Crear* helper and to every Escena
        /// constructor.
        /// </summary>
        private void CrearMapaTipoDia6_1 (MotorGrafico2D motorGrafico2D) {
            // Squares 0 through 42 make up this board, and 42 is the highest index the method
            // writes. If squares are added or removed, this count and the indexes below must
            // change together.
            numCasillasMapaActual = 43;
            // Set one above the playable count (44 against 43). This method reads neither value,
            // so how they are used depends on the rest of the class.
            numCasillasMapaActualConFondo = 44;
            // Each Crear* helper takes a square index and the graphics engine. Several of the
            // type, character and event calls that follow target that index or the ones just after
            // it, so moving a helper means moving its related calls as well.
            CrearCasaNene(0, motorGrafico2D);
            // The title goes through Idioma.Traducir, so it follows the active language like the
            // dialogue keys below.
            casillas[0].SetTituloCasilla(Idioma.Traducir("Salida"));
            // Squares 0 and 1 are both marked NO_JUGABLE, and each also gets its own pre-play
            // event further down.
            casillas[0].SetTipoCasilla(Casilla.TipoCasilla.NO_JUGABLE);
            casillas[1].SetTipoCasilla(Casilla.TipoCasilla.NO_JUGABLE);
            // This helper is placed at index 7, but the characters and events near it are attached
            // to 8 and 9; index 7 itself gets nothing else in this method.
            CrearCasaNini(7, motorGrafico2D);
            casillas[8].SetTipoCasilla(Casilla.TipoCasilla.NO_JUGABLE);
            casillas[9].SetTipoCasilla(Casilla.TipoCasilla.NO_JUGABLE);
            CrearTienda(14, motorGrafico2D);
            // This NO_JUGABLE type is set after CrearTienda runs on the same index, so it is the
            // last type this method gives square 14.
            casillas[14].SetTipoCasilla(Casilla.TipoCasilla.NO_JUGABLE);
            // Only two squares on this board get a minigame type: this one, and 33 with
            // JUGADO_PEONZA. Both also carry a pre-play event.
            casillas[15].SetTipoCasilla(Casilla.TipoCasilla.JUGADO_HINCHAR_GLOBOS);
            // The park-area events go on 21 and 25. Square 25 is marked NO_JUGABLE two lines down,
            // while 22 to 24 get no type here.
            CrearParque(21, motorGrafico2D);
            casillas[21].SetTipoCasilla(Casilla.TipoCasilla.NO_JUGABLE);
            casillas[25].SetTipoCasilla(Casilla.TipoCasilla.NO_JUGABLE);
            // The helper sits at 31, but events are attached to 31, 32, 33 and 34. Only 32 and 33
            // get a type in this method.
            CrearDescampado(31, motorGrafico2D);
            casillas[32].SetTipoCasilla(Casilla.TipoCasilla.NO_JUGABLE);
            casillas[33].SetTipoCasilla(Casilla.TipoCasilla.JUGADO_PEONZA);
            // This second CrearCasaNene call reuses the helper from index 0 and places it at 41,
            // close to the end of the board.
            CrearCasaNene(41, motorGrafico2D);
            // Index 42 is the last square (numCasillasMapaActual - 1). It gets a type and a
            // character, but its dialogue goes into eventoFinalMapa instead of through
            // SetEventoAntesDeJugar.
            casillas[42].SetTipoCasilla(Casilla.TipoCasilla.NO_JUGABLE);

            //seleccionando personaje a dibujar en las casillas
            casillas[0].SetPersonajeAncladoCasilla(Casilla.Personaje.MAMA, new Vector2(20f, 14f), SpriteEffects.None, 0.9f);
            // The arguments are character, pixel offset, flip and scale, and every call in this
            // block uses a scale of 0.9f. FlipHorizontally mirrors the sprite, while None leaves
            // it as drawn.
            casillas[1].SetPersonajeAncladoCasilla(Casilla.Personaje.CHUCHO, new Vector2(125f, 15f), SpriteEffects.FlipHorizontally, 0.9f);
            casillas[8].SetPersonajeAncladoCasilla(Casilla.Personaje.NINI, new Vector2(120f, 17f), SpriteEffects.FlipHorizontally, 0.9f);
            casillas[14].SetPersonajeAncladoCasilla(Casilla.Personaje.TENDERO, new Vector2(133f, 14f), SpriteEffects.FlipHorizontally, 0.9f);
            casillas[21].SetPersonajeAncladoCasilla(Casilla.Personaje.NINA, new Vector2(135f, 17f), SpriteEffects.FlipHorizontally, 0.9f);
            // Square 22 pairs with 21: 21 holds NINA at x offset 135 and 22 holds PUPAS at -110.
            // Squares 22 and 33 are the only ones with a negative offset. Square 22 gets no event
            // or type in this method.
            casillas[22].SetPersonajeAncladoCasilla(Casilla.Personaje.PUPAS, new Vector2(-110f, 17f), SpriteEffects.FlipHorizontally, 0.9f);
            casillas[32].SetPersonajeAncladoCasilla(Casilla.Personaje.RISAS, new Vector2(135f, 17f), SpriteEffects.None, 0.9f);
            // This is the same pairing as 21 and 22: RISAS on 32 at 135 and CATALEJOS on 33 at
            // -110. Here both use SpriteEffects.None, whereas both sprites on 21 and 22 are
            // flipped.
            casillas[33].SetPersonajeAncladoCasilla(Casilla.Personaje.CATALEJOS, new Vector2(-110f, 17f), SpriteEffects.None, 0.9f);
            // MAMA appears on both 0 and 42, with different offsets (20,14 against 133,14) and
            // opposite flip settings.
            casillas[42].SetPersonajeAncladoCasilla(Casilla.Personaje.MAMA, new Vector2(133f, 14f), SpriteEffects.FlipHorizontally, 0.9f);

            //eventos de colision casillas especiales
            Escena[] escenasEvento = new Escena[10];
            // Each Escena takes, in order, the player info, the engine, a background, two
            // character images, an object image, the text and the speaking character. This first
            // scene has no background, no characters and no speaker, only the ROTULO object, which
            // is the same shape as the very last scene of the map.
            escenasEvento[0] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.NULL, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.ROTULO, Idioma.Traducir("d06_c00_00"), Escena.Personaje.NULL);
            // In most scenes exactly one image slot is filled and the last argument names the same
            // character: here NENE_ALEGRE fills the first slot and Personaje.NENE is the speaker.
            // This is the only scene in the method with the HABITACION background.
            escenasEvento[1] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.HABITACION, Escena.ImagenPersonaje.NENE_ALEGRE, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL, Idioma.Traducir("d06_c00_01"), Escena.Personaje.NENE);
            escenasEvento[2] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.CASA_NENE, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL, Idioma.Traducir("d06_c00_02"), Escena.Personaje.NULL);
            escenasEvento[3] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.CASA_NENE, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.NENE, Escena.ImagenObjeto.NULL, Idioma.Traducir("d06_c00_03"), Escena.Personaje.NENE);
            escenasEvento[4] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.CASA_NENE, Escena.ImagenPersonaje.MAMA_SENYALANDO, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL, Idioma.Traducir("d06_c00_04"), Escena.Personaje.MAMA);
            escenasEvento[5] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.CASA_NENE, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.NENE, Escena.ImagenObjeto.NULL, Idioma.Traducir("d06_c00_05"), Escena.Personaje.NENE);
            escenasEvento[6] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.CASA_NENE, Escena.ImagenPersonaje.MAMA, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL, Idioma.Traducir("d06_c00_06"), Escena.Personaje.MAMA);
            escenasEvento[7] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.CASA_NENE, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.NENE, Escena.ImagenObjeto.NULL, Idioma.Traducir("d06_c00_07"), Escena.Personaje.NENE);
            escenasEvento[8] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.CASA_NENE, Escena.ImagenPersonaje.MAMA_ENFADADA, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL, Idioma.Traducir("d06_c00_08"), Escena.Personaje.MAMA);
            escenasEvento[9] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.CASA_NENE, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.NENE_MOSQUEO, Escena.ImagenObjeto.NULL, Idioma.Traducir("d06_c00_09"), Escena.Personaje.NENE);
            // Scenes sit in the array in the order they are built here, slots 0 to 9. The array
            // length must equal the number of assignments, because any slot left unassigned would
            // stay null in the array Evento receives.
            casillas[0].SetEventoAntesDeJugar(new Evento(escenasEvento));

            // A new array is created for each group rather than overwriting the previous one, so
            // the writes that follow never touch the array already handed to the Evento for square
            // 0.
            escenasEvento = new Escena[5];
            escenasEvento[0] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.CASA_NENE, Escena.ImagenPersonaje.NENE_MOSQUEO, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL, Idioma.Traducir("d06_c01_00"), Escena.Personaje.NENE);
            // A literal such as "..." skips Idioma.Traducir, so it shows the same in every
            // language. Every scene in this method whose speaker is CHUCHO uses this literal.
            escenasEvento[1] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.CASA_NENE, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.CHUCHO, Escena.ImagenObjeto.NULL, "...", Escena.Personaje.CHUCHO);
            escenasEvento[2] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.CASA_NENE, Escena.ImagenPersonaje.MAMA_ENFADADA, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL, Idioma.Traducir("d06_c01_01"), Escena.Personaje.MAMA);
            // Key suffixes count only translated lines, not array slots. Here slot 3 uses
            // d06_c01_02 because slot 1 is a literal, so inserting or removing a literal line does
            // not shift the keys.
            escenasEvento[3] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.CASA_NENE, Escena.ImagenPersonaje.NENE_ENFERMO, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL, Idioma.Traducir("d06_c01_02"), Escena.Personaje.NENE);
            escenasEvento[4] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.CASA_NENE, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.CHUCHO, Escena.ImagenObjeto.NULL, "...", Escena.Personaje.CHUCHO);
            // Five scenes for square 1: three translated keys, d06_c01_00 to d06_c01_02, plus two
            // literal lines.
            casillas[1].SetEventoAntesDeJugar(new Evento(escenasEvento));

            // From this group through square 34, each group keeps one background for all of its
            // slots: CASA_NINI here, then TIENDA, PARQUE and DESCAMPADO.
            escenasEvento = new Escena[6];
            escenasEvento[0] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.CASA_NINI, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.NINI_ENFADADA, Escena.ImagenObjeto.NULL, Idioma.Traducir("d06_c08_00"), Escena.Personaje.NINI);
            escenasEvento[1] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.CASA_NINI, Escena.ImagenPersonaje.NENE, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL, Idioma.Traducir("d06_c08_01"), Escena.Personaje.NENE);
            escenasEvento[2] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.CASA_NINI, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.NINI_CONTENTA, Escena.ImagenObjeto.NULL, Idioma.Traducir("d06_c08_02"), Escena.Personaje.NINI);
            // A literal line in slot 3 means slots 4 and 5 use keys d06_c08_03 and d06_c08_04, one
            // below their slot numbers.
            escenasEvento[3] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.CASA_NINI, Escena.ImagenPersonaje.CHUCHO, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL, "...", Escena.Personaje.CHUCHO);
            escenasEvento[4] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.CASA_NINI, Escena.ImagenPersonaje.NENE, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL, Idioma.Traducir("d06_c08_03"), Escena.Personaje.NENE);
            escenasEvento[5] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.CASA_NINI, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.NINI, Escena.ImagenObjeto.NULL, Idioma.Traducir("d06_c08_04"), Escena.Personaje.NINI);
            // The c08 prefix matches square 8, where the event is attached, not index 7, where
            // CrearCasaNini was placed.
            casillas[8].SetEventoAntesDeJugar(new Evento(escenasEvento));

            escenasEvento = new Escena[9];
            escenasEvento[0] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.CASA_NINI, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.NINI, Escena.ImagenObjeto.NULL, Idioma.Traducir("d06_c09_00"), Escena.Personaje.NINI);
            escenasEvento[1] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.CASA_NINI, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.NINI, Escena.ImagenObjeto.NULL, Idioma.Traducir("d06_c09_01"), Escena.Personaje.NINI);
            escenasEvento[2] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.CASA_NINI, Escena.ImagenPersonaje.NENE, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL, Idioma.Traducir("d06_c09_02"), Escena.Personaje.NENE);
            escenasEvento[3] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.CASA_NINI, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.NINI, Escena.ImagenObjeto.NULL, Idioma.Traducir("d06_c09_03"), Escena.Personaje.NINI);
            escenasEvento[4] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.CASA_NINI, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.NINI, Escena.ImagenObjeto.NULL, Idioma.Traducir("d06_c09_04"), Escena.Personaje.NINI);
            escenasEvento[5] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.CASA_NINI, Escena.ImagenPersonaje.NENE, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL, Idioma.Traducir("d06_c09_05"), Escena.Personaje.NENE);
            // Slots 6 and 7 are the only scenes in the method that put a character image beside
            // the CASILLA_JUGABLE object. The other scenes with an object image use ROTULO and
            // show no characters.
            escenasEvento[6] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.CASA_NINI, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.NINI_SENYALANDO, Escena.ImagenObjeto.CASILLA_JUGABLE, Idioma.Traducir("d06_c09_06"), Escena.Personaje.NINI);
            escenasEvento[7] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.CASA_NINI, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.NINI_CONTENTA, Escena.ImagenObjeto.CASILLA_JUGABLE, Idioma.Traducir("d06_c09_07"), Escena.Personaje.NINI);
            escenasEvento[8] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.CASA_NINI, Escena.ImagenPersonaje.NENE, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL, Idioma.Traducir("d06_c09_08"), Escena.Personaje.NENE);
            // Nine slots and nine keys, d06_c09_00 to d06_c09_08, matched one to one because no
            // slot in this group is a literal.
            casillas[9].SetEventoAntesDeJugar(new Evento(escenasEvento));

            // Square 14 also gets CrearTienda and a NO_JUGABLE type above, so it carries scenery,
            // a non-playable type, a character and this event.
            escenasEvento = new Escena[9];
            escenasEvento[0] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.TIENDA, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.TENDERO, Escena.ImagenObjeto.NULL, Idioma.Traducir("d06_c14_00"), Escena.Personaje.TENDERO);
            escenasEvento[1] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.TIENDA, Escena.ImagenPersonaje.NENE, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL, Idioma.Traducir("d06_c14_01"), Escena.Personaje.NENE);
            escenasEvento[2] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.TIENDA, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.TENDERO, Escena.ImagenObjeto.NULL, Idioma.Traducir("d06_c14_02"), Escena.Personaje.TENDERO);
            escenasEvento[3] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.TIENDA, Escena.ImagenPersonaje.NINI_SENYALANDO, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL, Idioma.Traducir("d06_c14_03"), Escena.Personaje.NINI);
            escenasEvento[4] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.TIENDA, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.TENDERO, Escena.ImagenObjeto.NULL, Idioma.Traducir("d06_c14_04"), Escena.Personaje.TENDERO);
            escenasEvento[5] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.TIENDA, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.TENDERO, Escena.ImagenObjeto.NULL, Idioma.Traducir("d06_c14_05"), Escena.Personaje.TENDERO);
            escenasEvento[6] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.TIENDA, Escena.ImagenPersonaje.NENE_ALEGRE, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL, Idioma.Traducir("d06_c14_06"), Escena.Personaje.NENE);
            escenasEvento[7] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.TIENDA, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.NINI, Escena.ImagenObjeto.NULL, Idioma.Traducir("d06_c14_07"), Escena.Personaje.NINI);
            escenasEvento[8] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.TIENDA, Escena.ImagenPersonaje.NENE_ALEGRE, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL, Idioma.Traducir("d06_c14_08"), Escena.Personaje.NENE);
            // All nine slots are translated, so here slot n uses key d06_c14_0n.
            casillas[14].SetEventoAntesDeJugar(new Evento(escenasEvento));

            // Square 15 is the one given JUGADO_HINCHAR_GLOBOS near the top. The event is attached
            // after that type was set; the type call itself comes first in the method.
            escenasEvento = new Escena[7];
            escenasEvento[0] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.TIENDA, Escena.ImagenPersonaje.NENE, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL, Idioma.Traducir("d06_c15_00"), Escena.Personaje.NENE);
            escenasEvento[1] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.TIENDA, Escena.ImagenPersonaje.NENE, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL, Idioma.Traducir("d06_c15_01"), Escena.Personaje.NENE);
            escenasEvento[2] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.TIENDA, Escena.ImagenPersonaje.NENE, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL, Idioma.Traducir("d06_c15_02"), Escena.Personaje.NENE);
            escenasEvento[3] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.TIENDA, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.NINI, Escena.ImagenObjeto.NULL, Idioma.Traducir("d06_c15_03"), Escena.Personaje.NINI);
            escenasEvento[4] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.TIENDA, Escena.ImagenPersonaje.NENE, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL, Idioma.Traducir("d06_c15_04"), Escena.Personaje.NENE);
            // This literal "..." belongs to NINI_ENFADADA, so literal lines are not limited to
            // CHUCHO. Because of it, slot 6 reads d06_c15_05.
            escenasEvento[5] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.TIENDA, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.NINI_ENFADADA, Escena.ImagenObjeto.NULL, "...", Escena.Personaje.NINI);
            escenasEvento[6] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.TIENDA, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.NINI, Escena.ImagenObjeto.NULL, Idioma.Traducir("d06_c15_05"), Escena.Personaje.NINI);
            // Seven slots but six keys, d06_c15_00 to d06_c15_05.
            casillas[15].SetEventoAntesDeJugar(new Evento(escenasEvento));

            // The PARQUE background here and for square 25 matches CrearParque(21) above.
            escenasEvento = new Escena[7];
            escenasEvento[0] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.PARQUE, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.NINA, Escena.ImagenObjeto.NULL, Idioma.Traducir("d06_c21_00"), Escena.Personaje.NINA);
            escenasEvento[1] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.PARQUE, Escena.ImagenPersonaje.NENE_ALEGRE, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL, Idioma.Traducir("d06_c21_01"), Escena.Personaje.NENE);
            escenasEvento[2] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.PARQUE, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.PUPAS, Escena.ImagenObjeto.NULL, Idioma.Traducir("d06_c21_02"), Escena.Personaje.PUPAS);
            escenasEvento[3] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.PARQUE, Escena.ImagenPersonaje.NINI_CONTENTA, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL, Idioma.Traducir("d06_c21_03"), Escena.Personaje.NINI);
            // "???" is the method's other literal string. Like "...", it is passed through
            // untranslated.
            escenasEvento[4] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.PARQUE, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.NINA, Escena.ImagenObjeto.NULL, "???", Escena.Personaje.NINA);
            escenasEvento[5] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.PARQUE, Escena.ImagenPersonaje.NENE, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL, Idioma.Traducir("d06_c21_04"), Escena.Personaje.NENE);
            escenasEvento[6] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.PARQUE, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.PUPAS, Escena.ImagenObjeto.NULL, Idioma.Traducir("d06_c21_05"), Escena.Personaje.PUPAS);
            // Seven slots and six keys, d06_c21_00 to d06_c21_05, since slot 4 is a literal.
            casillas[21].SetEventoAntesDeJugar(new Evento(escenasEvento));

            // With 13 scenes, this is the longest event attached to a square. It goes on 25, which
            // was marked NO_JUGABLE above.
            escenasEvento = new Escena[13];
            escenasEvento[0] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.PARQUE, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.NINI_CONTENTA, Escena.ImagenObjeto.NULL, Idioma.Traducir("d06_c25_00"), Escena.Personaje.NINI);
            escenasEvento[1] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.PARQUE, Escena.ImagenPersonaje.PUPAS, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL, Idioma.Traducir("d06_c25_01"), Escena.Personaje.PUPAS);
            escenasEvento[2] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.PARQUE, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.NENE, Escena.ImagenObjeto.NULL, Idioma.Traducir("d06_c25_02"), Escena.Personaje.NENE);
            escenasEvento[3] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.PARQUE, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.NENE, Escena.ImagenObjeto.NULL, Idioma.Traducir("d06_c25_03"), Escena.Personaje.NENE);
            escenasEvento[4] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.PARQUE, Escena.ImagenPersonaje.PUPAS, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL, Idioma.Traducir("d06_c25_04"), Escena.Personaje.PUPAS);
            escenasEvento[5] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.PARQUE, Escena.ImagenPersonaje.NINA, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL, Idioma.Traducir("d06_c25_05"), Escena.Personaje.NINA);
            escenasEvento[6] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.PARQUE, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.NENE, Escena.ImagenObjeto.NULL, Idioma.Traducir("d06_c25_06"), Escena.Personaje.NENE);
            escenasEvento[7] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.PARQUE, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.NINI, Escena.ImagenObjeto.NULL, Idioma.Traducir("d06_c25_07"), Escena.Personaje.NINI);
            escenasEvento[8] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.PARQUE, Escena.ImagenPersonaje.NINA, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL, Idioma.Traducir("d06_c25_08"), Escena.Personaje.NINA);
            escenasEvento[9] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.PARQUE, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.NENE, Escena.ImagenObjeto.NULL, Idioma.Traducir("d06_c25_09"), Escena.Personaje.NENE);
            escenasEvento[10] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.PARQUE, Escena.ImagenPersonaje.PUPAS, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL, Idioma.Traducir("d06_c25_10"), Escena.Personaje.PUPAS);
            escenasEvento[11] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.PARQUE, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.NENE, Escena.ImagenObjeto.NULL, Idioma.Traducir("d06_c25_11"), Escena.Personaje.NENE);
            escenasEvento[12] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.PARQUE, Escena.ImagenPersonaje.NINA, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL, Idioma.Traducir("d06_c25_12"), Escena.Personaje.NINA);
            // Keys d06_c25_00 to d06_c25_12 map one to one onto slots 0 to 12.
            casillas[25].SetEventoAntesDeJugar(new Evento(escenasEvento));

            // Square 31 is also where CrearDescampado was placed, so this is the only event in
            // this stretch that shares its index with a Crear* helper.
            escenasEvento = new Escena[5];
            escenasEvento[0] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.DESCAMPADO, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.NINI, Escena.ImagenObjeto.NULL, Idioma.Traducir("d06_c31_00"), Escena.Personaje.NINI);
            escenasEvento[1] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.DESCAMPADO, Escena.ImagenPersonaje.NENE, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL, Idioma.Traducir("d06_c31_01"), Escena.Personaje.NENE);
            escenasEvento[2] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.DESCAMPADO, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.NINI_ENFADADA, Escena.ImagenObjeto.NULL, Idioma.Traducir("d06_c31_02"), Escena.Personaje.NINI);
            escenasEvento[3] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.DESCAMPADO, Escena.ImagenPersonaje.NENE, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL, Idioma.Traducir("d06_c31_03"), Escena.Personaje.NENE);
            escenasEvento[4] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.DESCAMPADO, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.NINI_ENFADADA, Escena.ImagenObjeto.NULL, Idioma.Traducir("d06_c31_04"), Escena.Personaje.NINI);
            // Square 31 gets this event but no SetTipoCasilla call in this method, unlike 32 and
            // 33.
            casillas[31].SetEventoAntesDeJugar(new Evento(escenasEvento));

            // CATALEJOS speaks first, from the first image slot, even though on the board that
            // character is anchored to square 33, not 32.
            escenasEvento = new Escena[9];
            escenasEvento[0] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.DESCAMPADO, Escena.ImagenPersonaje.CATALEJOS, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL, Idioma.Traducir("d06_c32_00"), Escena.Personaje.CATALEJOS);
            escenasEvento[1] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.DESCAMPADO, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.RISAS, Escena.ImagenObjeto.NULL, Idioma.Traducir("d06_c32_01"), Escena.Personaje.RISAS);
            escenasEvento[2] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.DESCAMPADO, Escena.ImagenPersonaje.NINI_ENFADADA, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL, Idioma.Traducir("d06_c32_02"), Escena.Personaje.NINI);
            escenasEvento[3] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.DESCAMPADO, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.RISAS, Escena.ImagenObjeto.NULL, Idioma.Traducir("d06_c32_03"), Escena.Personaje.RISAS);
            escenasEvento[4] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.DESCAMPADO, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.CATALEJOS, Escena.ImagenObjeto.NULL, Idioma.Traducir("d06_c32_04"), Escena.Personaje.CATALEJOS);
            escenasEvento[5] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.DESCAMPADO, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.CATALEJOS, Escena.ImagenObjeto.NULL, Idioma.Traducir("d06_c32_05"), Escena.Personaje.CATALEJOS);
            // Another NINI literal, so slots 7 and 8 use d06_c32_06 and d06_c32_07 instead of keys
            // matching their slot numbers.
            escenasEvento[6] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.DESCAMPADO, Escena.ImagenPersonaje.NINI_ENFADADA, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL, "...", Escena.Personaje.NINI);
            escenasEvento[7] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.DESCAMPADO, Escena.ImagenPersonaje.NINI_CONTENTA, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL, Idioma.Traducir("d06_c32_06"), Escena.Personaje.NINI);
            escenasEvento[8] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.DESCAMPADO, Escena.ImagenPersonaje.NENE_MOSQUEO, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL, Idioma.Traducir("d06_c32_07"), Escena.Personaje.NENE);
            // Nine slots and eight keys.
            casillas[32].SetEventoAntesDeJugar(new Evento(escenasEvento));

            // Every slot here is translated, so keys d06_c33_00 to d06_c33_07 follow the slot
            // numbers.
            escenasEvento = new Escena[8];
            escenasEvento[0] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.DESCAMPADO, Escena.ImagenPersonaje.CATALEJOS, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL, Idioma.Traducir("d06_c33_00"), Escena.Personaje.CATALEJOS);
            escenasEvento[1] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.DESCAMPADO, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.NINI_CONTENTA, Escena.ImagenObjeto.NULL, Idioma.Traducir("d06_c33_01"), Escena.Personaje.NINI);
            escenasEvento[2] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.DESCAMPADO, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.NENE, Escena.ImagenObjeto.NULL, Idioma.Traducir("d06_c33_02"), Escena.Personaje.NENE);
            escenasEvento[3] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.DESCAMPADO, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.NENE, Escena.ImagenObjeto.NULL, Idioma.Traducir("d06_c33_03"), Escena.Personaje.NENE);
            escenasEvento[4] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.DESCAMPADO, Escena.ImagenPersonaje.RISAS, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL, Idioma.Traducir("d06_c33_04"), Escena.Personaje.RISAS);
            escenasEvento[5] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.DESCAMPADO, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.NINI, Escena.ImagenObjeto.NULL, Idioma.Traducir("d06_c33_05"), Escena.Personaje.NINI);
            escenasEvento[6] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.DESCAMPADO, Escena.ImagenPersonaje.CATALEJOS, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL, Idioma.Traducir("d06_c33_06"), Escena.Personaje.CATALEJOS);
            escenasEvento[7] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.DESCAMPADO, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.NENE, Escena.ImagenObjeto.NULL, Idioma.Traducir("d06_c33_07"), Escena.Personaje.NENE);
            // Square 33 also carries the JUGADO_PEONZA type set near the top and the CATALEJOS
            // sprite anchored above.
            casillas[33].SetEventoAntesDeJugar(new Evento(escenasEvento));

            escenasEvento = new Escena[8];
            escenasEvento[0] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.DESCAMPADO, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.NINI, Escena.ImagenObjeto.NULL, Idioma.Traducir("d06_c34_00"), Escena.Personaje.NINI);
            escenasEvento[1] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.DESCAMPADO, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.NINI, Escena.ImagenObjeto.NULL, Idioma.Traducir("d06_c34_01"), Escena.Personaje.NINI);
            escenasEvento[2] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.DESCAMPADO, Escena.ImagenPersonaje.NENE, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL, Idioma.Traducir("d06_c34_02"), Escena.Personaje.NENE);
            // The CHUCHO literals in slots 3 and 5 push the keys back by two, so slot 7 reads
            // d06_c34_05.
            escenasEvento[3] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.DESCAMPADO, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.CHUCHO, Escena.ImagenObjeto.NULL, "...", Escena.Personaje.CHUCHO);
            escenasEvento[4] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.DESCAMPADO, Escena.ImagenPersonaje.NENE, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL, Idioma.Traducir("d06_c34_03"), Escena.Personaje.NENE);
            escenasEvento[5] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.DESCAMPADO, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.CHUCHO, Escena.ImagenObjeto.NULL, "...", Escena.Personaje.CHUCHO);
            escenasEvento[6] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.DESCAMPADO, Escena.ImagenPersonaje.NENE, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL, Idioma.Traducir("d06_c34_04"), Escena.Personaje.NENE);
            escenasEvento[7] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.DESCAMPADO, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.NINI, Escena.ImagenObjeto.NULL, Idioma.Traducir("d06_c34_05"), Escena.Personaje.NINI);
            // Square 34 gets this event but no type, character or Crear* helper in this method.
            casillas[34].SetEventoAntesDeJugar(new Evento(escenasEvento));

            // At sixteen scenes, this is the largest array in the method. Slots 2, 10 and 12 are
            // literals, so thirteen keys, d06_c42_00 to d06_c42_12, fill the other thirteen slots,
            // and slot 15 reads d06_c42_12.
            escenasEvento = new Escena[16];
            escenasEvento[0] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.CASA_NENE, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.MAMA, Escena.ImagenObjeto.NULL, Idioma.Traducir("d06_c42_00"), Escena.Personaje.MAMA);
            escenasEvento[1] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.CASA_NENE, Escena.ImagenPersonaje.NENE, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL, Idioma.Traducir("d06_c42_01"), Escena.Personaje.NENE);
            escenasEvento[2] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.CASA_NENE, Escena.ImagenPersonaje.CHUCHO, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL, "...", Escena.Personaje.CHUCHO);
            escenasEvento[3] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.CASA_NENE, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.MAMA, Escena.ImagenObjeto.NULL, Idioma.Traducir("d06_c42_02"), Escena.Personaje.MAMA);
            escenasEvento[4] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.CASA_NENE, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.MAMA, Escena.ImagenObjeto.NULL, Idioma.Traducir("d06_c42_03"), Escena.Personaje.MAMA);
            // This is the only scene in the method with both character images filled, NINI and
            // MAMA, and its speaker is NULL.
            escenasEvento[5] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.CASA_NENE, Escena.ImagenPersonaje.NINI, Escena.ImagenPersonaje.MAMA, Escena.ImagenObjeto.NULL, Idioma.Traducir("d06_c42_04"), Escena.Personaje.NULL);
            escenasEvento[6] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.CASA_NENE, Escena.ImagenPersonaje.NINI_CONTENTA, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL, Idioma.Traducir("d06_c42_05"), Escena.Personaje.NINI);
            escenasEvento[7] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.CASA_NENE, Escena.ImagenPersonaje.NENE_MOSQUEO, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL, Idioma.Traducir("d06_c42_06"), Escena.Personaje.NENE);
            escenasEvento[8] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.CASA_NENE, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.NINI_CONTENTA, Escena.ImagenObjeto.NULL, Idioma.Traducir("d06_c42_07"), Escena.Personaje.NINI);
            escenasEvento[9] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.CASA_NENE, Escena.ImagenPersonaje.NENE_MOSQUEO, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL, Idioma.Traducir("d06_c42_08"), Escena.Personaje.NENE);
            escenasEvento[10] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.CASA_NENE, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.CHUCHO, Escena.ImagenObjeto.NULL, "...", Escena.Personaje.CHUCHO);
            escenasEvento[11] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.CASA_NENE, Escena.ImagenPersonaje.NENE_MOSQUEO, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL, Idioma.Traducir("d06_c42_09"), Escena.Personaje.NENE);
            escenasEvento[12] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.CASA_NENE, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.CHUCHO, Escena.ImagenObjeto.NULL, "...", Escena.Personaje.CHUCHO);
            escenasEvento[13] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.CASA_NENE, Escena.ImagenPersonaje.NENE, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL, Idioma.Traducir("d06_c42_10"), Escena.Personaje.NENE);
            // No characters and no speaker, though the CASA_NENE background remains. The next
            // scene drops the background as well.
            escenasEvento[14] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.CASA_NENE, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL, Idioma.Traducir("d06_c42_11"), Escena.Personaje.NULL);
            // Ends the day with the same shape as the first scene of square 0: no background, no
            // characters, only the ROTULO object and no speaker.
            escenasEvento[15] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.NULL, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.ROTULO, Idioma.Traducir("d06_c42_12"), Escena.Personaje.NULL);
            // Stored in the eventoFinalMapa field instead of on casillas[42]. This method sets the
            // field but never reads it, so when it plays is decided by other code in the class.
            eventoFinalMapa = new Evento(escenasEvento);
        }
    }
}
