/*
 * Builds one complete board layout for the Mapa class. The single method fills shared fields with
 * the board size and the landmark buildings, which are placed through the Crear helpers. It also
 * sets the type of selected squares and anchors character sprites to some of them. Most of its
 * work is building arrays of Escena dialogue frames, each wrapped in an Evento that a square plays
 * before it is played, plus one more Evento kept in eventoFinalMapa for the end of the board.
 * Every piece of text goes through Idioma.Traducir here, at build time. The work lands in state
 * the rest of Mapa reads: casillas, infoJugadores, eventoFinalMapa and the two square counts.
 */
using Microsoft.Xna.Framework.Input.Touch;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework;
using RenteRa;
using RenteRa.objetosDibujables;
using Microsoft.Xna.Framework.Graphics;
using Nene_Minigames.Configuracion;
using Nene_Minigames.Idiomas;

namespace Nene_Minigames.Mapa
{
    /// <summary>
    /// Clase que contiene la maquinaria para crear un mapa y todo lo que conlleva
    /// (dados, casillas, menu, controles,etc)
    /// </summary>
    public partial class Mapa : ObjetoDibujable
    {
        /// <summary>
        /// Fills the board in a fixed order: counts first, then buildings and square types, then
        /// anchored characters, then one scene array per square that has a story. Each building
        /// helper is called before SetTipoCasilla on the same index. If the helper sets a type of
        /// its own, the later call decides the final one. Squares not named here keep whatever type
        /// and event they already had. The method reads motorGrafico2D and passes it to every
        /// helper, scene and medal.
        /// </summary>
        private void CrearMapaTipoDia5_1(MotorGrafico2D motorGrafico2D)
        {
            // Every square index used in this method runs from 0 to 38, which is exactly the range
            // a count of 39 covers. Adding a square past 38 means raising this count too.
            numCasillasMapaActual  = 39;
            // This count is set to the same 39 as the playable count, so this layout has no extra
            // background-only squares beyond the board.
            numCasillasMapaActualConFondo = 39;

            // SALIDA
            CrearCasaNene(0, motorGrafico2D);
            // The title is translated once, at build time, so it keeps the language that was
            // active when the map was created.
            casillas[0].SetTituloCasilla(Idioma.Traducir("Salida"));
            // Both the start square and the one after it are marked NO_JUGABLE. Square 1 still
            // carries a pre-play event and an anchored character below, so a square's type and its
            // event are set independently.
            casillas[0].SetTipoCasilla(Casilla.TipoCasilla.NO_JUGABLE);
            // Square 1 gets its scene array further down; setting its type here does not depend on
            // that event existing.
            casillas[1].SetTipoCasilla(Casilla.TipoCasilla.NO_JUGABLE);

            // COLEGIO
            CrearColegio(7, motorGrafico2D);
            // Square 9 is NO_JUGABLE too, while square 8 between them gets no type call and keeps
            // its previous one, even though it has an event below.
            casillas[7].SetTipoCasilla(Casilla.TipoCasilla.NO_JUGABLE);
            // Square 9 has the longest scene sequence on the board (13 frames), attached further
            // down.
            casillas[9].SetTipoCasilla(Casilla.TipoCasilla.NO_JUGABLE);

            // PARQUE
            CrearParque(16, motorGrafico2D);
            // Only the park's own square gets a type here; squares 17 to 25 are left as they were.
            casillas[16].SetTipoCasilla(Casilla.TipoCasilla.NO_JUGABLE);

            // TIENDA
            CrearTienda(26, motorGrafico2D);
            // Squares 26 to 31 alternate in a fixed pattern: the shop square and 28 are
            // NO_JUGABLE, 27 is JUGADO_PAJARITOS, and 29 to 31 are JUGADO_CALLEJERO.
            casillas[26].SetTipoCasilla(Casilla.TipoCasilla.NO_JUGABLE);
            // Square 27 also gets an anchored entry and a scene array below, so it carries a type,
            // a character slot and an event at once.
            casillas[27].SetTipoCasilla(Casilla.TipoCasilla.JUGADO_PAJARITOS);
            casillas[28].SetTipoCasilla(Casilla.TipoCasilla.NO_JUGABLE);
            // Squares 29, 30 and 31 share one type and have no events here, so landing on them
            // depends only on the type.
            casillas[29].SetTipoCasilla(Casilla.TipoCasilla.JUGADO_CALLEJERO);
            casillas[30].SetTipoCasilla(Casilla.TipoCasilla.JUGADO_CALLEJERO);
            casillas[31].SetTipoCasilla(Casilla.TipoCasilla.JUGADO_CALLEJERO);


            // DESCAMPADO
            CrearDescampado(33, motorGrafico2D);
            // Square 33 is the descampado building square and is NO_JUGABLE like the other
            // building squares (0, 7, 16, 26).
            casillas[33].SetTipoCasilla(Casilla.TipoCasilla.NO_JUGABLE);
            // Squares 34 and 36 get JUGADO_PAJARITOS, while 35 between them gets no type call but
            // does get an event below.
            casillas[34].SetTipoCasilla(Casilla.TipoCasilla.JUGADO_PAJARITOS);
            casillas[36].SetTipoCasilla(Casilla.TipoCasilla.JUGADO_PAJARITOS);
            // Square 38 is the highest index used and gets no event of its own. The closing scenes
            // are stored in eventoFinalMapa rather than on this square.
            casillas[38].SetTipoCasilla(Casilla.TipoCasilla.NO_JUGABLE);
            
            // COMIENZO
            casillas[1].SetPersonajeAncladoCasilla(Casilla.Personaje.CHUCHO, new Vector2(125, 15), SpriteEffects.FlipHorizontally, 0.9f);

            // The anchor offset is a Vector2 relative to the square. Squares 7 and 16 share the
            // offset (75, 17), so the characters on those two squares sit in the same spot on
            // their squares.
            casillas[7].SetPersonajeAncladoCasilla(Casilla.Personaje.RISAS, new Vector2(75, 17), SpriteEffects.FlipHorizontally, 0.9f);
            // This is the only negative x offset on the board (-55). It places this character on
            // the opposite side from the (75, 17) figure on square 7.
            casillas[8].SetPersonajeAncladoCasilla(Casilla.Personaje.CATALEJOS, new Vector2(-55, 17), SpriteEffects.FlipHorizontally, 0.9f);

            // Every anchored character in this method uses FlipHorizontally and the same trailing
            // 0.9f, so a new anchor matching these should copy both values.
            casillas[16].SetPersonajeAncladoCasilla(Casilla.Personaje.PUPAS, new Vector2(75, 17), SpriteEffects.FlipHorizontally,0.9f);

            // The shop keeper is anchored at (133, 14), close to the (125, 15) used for the
            // character on square 1.
            casillas[26].SetPersonajeAncladoCasilla(Casilla.Personaje.TENDERO, new Vector2(133, 14), SpriteEffects.FlipHorizontally,0.9f);
            // Square 27 anchors Personaje.NULL with the same offset and flip as square 26, so the
            // anchor slot is filled without naming a character.
            casillas[27].SetPersonajeAncladoCasilla(Casilla.Personaje.NULL, new Vector2(133, 14), SpriteEffects.FlipHorizontally, 0.9f);
            

            // CASILLA 0
            Escena[] infoHabitacionInicial = new Escena[4];
            // Each Escena takes the player info, the graphics engine, a scenario, two character
            // image slots, an object image, the already translated line, and the speaker. This
            // opening frame has a NULL scenario, no character images and only the ROTULO object,
            // and its speaker is NULL.
            infoHabitacionInicial[0] = new Escena(this.infoJugadores, motorGrafico2D, Escena.ImagenEscenario.NULL, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.ROTULO, Idioma.Traducir("d05_c00_00"), Escena.Personaje.NULL);
            // The key for each line follows the pattern seen throughout the method: its middle
            // part matches the square the array is attached to (c00 here) and its last part
            // matches the array slot.
            infoHabitacionInicial[1] = new Escena(this.infoJugadores, motorGrafico2D, Escena.ImagenEscenario.HABITACION, Escena.ImagenPersonaje.NENE_ALEGRE, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL, Idioma.Traducir("d05_c00_01"), Escena.Personaje.NENE);
            // Here NINI is in the second image slot with no medal. Only later frames add
            // SetMedalla, so a medal is not tied to the character image itself.
            infoHabitacionInicial[2] = new Escena(this.infoJugadores, motorGrafico2D, Escena.ImagenEscenario.HABITACION, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.NINI, Escena.ImagenObjeto.NULL, Idioma.Traducir("d05_c00_02"), Escena.Personaje.NINI);
            infoHabitacionInicial[3] = new Escena(this.infoJugadores, motorGrafico2D, Escena.ImagenEscenario.HABITACION, Escena.ImagenPersonaje.NENE, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL, Idioma.Traducir("d05_c00_03"), Escena.Personaje.NENE);
            // The array is passed only once it is complete. Every slot from 0 to 3 is assigned
            // first, because a slot left unassigned would stay null inside the Evento.
            casillas[0].SetEventoAntesDeJugar(new Evento(infoHabitacionInicial));

            // CASILLA 1
            Escena[] infoHabitacionInicial_1 = new Escena[5];
            // Scenes for square 1 use the CASA_NENE scenario throughout. The speaker argument
            // always names the character whose image slot is filled in that frame.
            infoHabitacionInicial_1[0] = new Escena(this.infoJugadores, motorGrafico2D, Escena.ImagenEscenario.CASA_NENE, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.NINI, Escena.ImagenObjeto.NULL, Idioma.Traducir("d05_c01_00"), Escena.Personaje.NINI);
            infoHabitacionInicial_1[1] = new Escena(this.infoJugadores, motorGrafico2D, Escena.ImagenEscenario.CASA_NENE, Escena.ImagenPersonaje.NENE, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL, Idioma.Traducir("d05_c01_01"), Escena.Personaje.NENE);
            infoHabitacionInicial_1[2] = new Escena(this.infoJugadores, motorGrafico2D, Escena.ImagenEscenario.CASA_NENE, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.NINI, Escena.ImagenObjeto.NULL, Idioma.Traducir("d05_c01_02"), Escena.Personaje.NINI);
            infoHabitacionInicial_1[3] = new Escena(this.infoJugadores, motorGrafico2D, Escena.ImagenEscenario.CASA_NENE, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.NINI_CONTENTA, Escena.ImagenObjeto.NULL, Idioma.Traducir("d05_c01_03"), Escena.Personaje.NINI);
            // SetMedalla is called after the frame is built, so the scene must exist first. In
            // every medal call in this method, a NINI image in the second slot gets
            // FlipHorizontally, and one in the first slot gets SpriteEffects.None.
            infoHabitacionInicial_1[3].SetMedalla(motorGrafico2D, Escena.Medalla.ORO, SpriteEffects.FlipHorizontally);
            infoHabitacionInicial_1[4] = new Escena(this.infoJugadores, motorGrafico2D, Escena.ImagenEscenario.CASA_NENE, Escena.ImagenPersonaje.NENE_MOSQUEO, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL, Idioma.Traducir("d05_c01_04"), Escena.Personaje.NENE);
            // The array length (5) must match the number of assigned frames. Adding a line means
            // growing the array size as well as adding the slot.
            casillas[1].SetEventoAntesDeJugar(new Evento(infoHabitacionInicial_1));

            // CASILLA 7
            Escena[] infoDeCualQuiereSer = new Escena[9];
            // Nine frames for square 7 alternate between speakers. RISAS and CATALEJOS are placed
            // in the second image slot, and NINI frames in the first.
            infoDeCualQuiereSer[0] = new Escena(this.infoJugadores, motorGrafico2D, Escena.ImagenEscenario.COLEGIO, Escena.ImagenPersonaje.NULL,       Escena.ImagenPersonaje.RISAS,                       Escena.ImagenObjeto.NULL, Idioma.Traducir("d05_c07_00"), Escena.Personaje.RISAS);
            infoDeCualQuiereSer[1] = new Escena(this.infoJugadores, motorGrafico2D, Escena.ImagenEscenario.COLEGIO, Escena.ImagenPersonaje.NULL,       Escena.ImagenPersonaje.CATALEJOS,                   Escena.ImagenObjeto.NULL, Idioma.Traducir("d05_c07_01"), Escena.Personaje.CATALEJOS);
            infoDeCualQuiereSer[2] = new Escena(this.infoJugadores, motorGrafico2D, Escena.ImagenEscenario.COLEGIO, Escena.ImagenPersonaje.NINI,       Escena.ImagenPersonaje.NULL,                       Escena.ImagenObjeto.NULL, Idioma.Traducir("d05_c07_02"), Escena.Personaje.NINI);
            // NINI is in the first image slot here, so the medal uses SpriteEffects.None,
            // following the slot-to-flip pairing described at square 1.
            infoDeCualQuiereSer[2].SetMedalla(motorGrafico2D, Escena.Medalla.ORO, SpriteEffects.None);
            infoDeCualQuiereSer[3] = new Escena(this.infoJugadores, motorGrafico2D, Escena.ImagenEscenario.COLEGIO, Escena.ImagenPersonaje.NINI_CONTENTA,       Escena.ImagenPersonaje.NULL,                       Escena.ImagenObjeto.NULL, Idioma.Traducir("d05_c07_03"), Escena.Personaje.NINI);
            infoDeCualQuiereSer[3].SetMedalla(motorGrafico2D, Escena.Medalla.ORO, SpriteEffects.None);
            infoDeCualQuiereSer[4] = new Escena(this.infoJugadores, motorGrafico2D, Escena.ImagenEscenario.COLEGIO, Escena.ImagenPersonaje.NINI_CONTENTA, Escena.ImagenPersonaje.NULL,                       Escena.ImagenObjeto.NULL, Idioma.Traducir("d05_c07_04"), Escena.Personaje.NINI);
            infoDeCualQuiereSer[4].SetMedalla(motorGrafico2D, Escena.Medalla.ORO, SpriteEffects.None);
            infoDeCualQuiereSer[5] = new Escena(this.infoJugadores, motorGrafico2D, Escena.ImagenEscenario.COLEGIO, Escena.ImagenPersonaje.NULL,       Escena.ImagenPersonaje.CATALEJOS,                   Escena.ImagenObjeto.NULL, Idioma.Traducir("d05_c07_05"), Escena.Personaje.CATALEJOS);
            infoDeCualQuiereSer[6] = new Escena(this.infoJugadores, motorGrafico2D, Escena.ImagenEscenario.COLEGIO, Escena.ImagenPersonaje.NULL,       Escena.ImagenPersonaje.RISAS,                       Escena.ImagenObjeto.NULL, Idioma.Traducir("d05_c07_06"), Escena.Personaje.RISAS);
            // The only line in this method not passed through Idioma.Traducir: this literal text
            // appears unchanged in every language. Its slot is why the key for the next frame
            // jumps from c07_06 to c07_08.
            infoDeCualQuiereSer[7] = new Escena(this.infoJugadores, motorGrafico2D, Escena.ImagenEscenario.COLEGIO, Escena.ImagenPersonaje.NINI_ENFADADA,Escena.ImagenPersonaje.NULL,                       Escena.ImagenObjeto.NULL, "Grrrrr...", Escena.Personaje.NINI);
            infoDeCualQuiereSer[7].SetMedalla(motorGrafico2D, Escena.Medalla.ORO, SpriteEffects.None);
            // The last frame for square 7 uses the key with suffix 08 even though it sits in slot
            // 8 after an untranslated slot 7, so slot and key suffix still line up.
            infoDeCualQuiereSer[8] = new Escena(this.infoJugadores, motorGrafico2D, Escena.ImagenEscenario.COLEGIO, Escena.ImagenPersonaje.NENE_ENFERMO, Escena.ImagenPersonaje.NULL,                       Escena.ImagenObjeto.NULL, Idioma.Traducir("d05_c07_08"), Escena.Personaje.NENE);
            // Square 7 has both a NO_JUGABLE type and this pre-play event, so its story frames
            // play even though the square is not a game square.
            casillas[7].SetEventoAntesDeJugar(new Evento(infoDeCualQuiereSer));

            // CASILLA 8
            Escena[] infoElije = new Escena[3];
            // Square 8 has no type call in this method but still gets a three-frame event.
            infoElije[0] = new Escena(this.infoJugadores, motorGrafico2D, Escena.ImagenEscenario.COLEGIO, Escena.ImagenPersonaje.NENE,  Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL, Idioma.Traducir("d05_c08_00"), Escena.Personaje.NENE);
            infoElije[1] = new Escena(this.infoJugadores, motorGrafico2D, Escena.ImagenEscenario.COLEGIO, Escena.ImagenPersonaje.NULL,  Escena.ImagenPersonaje.NINI_ENFADADA,Escena.ImagenObjeto.NULL, Idioma.Traducir("d05_c08_01"), Escena.Personaje.NINI);
            // NINI_ENFADADA is in the second slot, so FlipHorizontally is used, matching the
            // pairing rule for medals.
            infoElije[1].SetMedalla(motorGrafico2D, Escena.Medalla.ORO, SpriteEffects.FlipHorizontally);
            infoElije[2] = new Escena(this.infoJugadores, motorGrafico2D, Escena.ImagenEscenario.COLEGIO, Escena.ImagenPersonaje.NENE,  Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL, Idioma.Traducir("d05_c08_02"), Escena.Personaje.NENE);
            casillas[8].SetEventoAntesDeJugar(new Evento(infoElije));

            // CASILLA 9
            Escena[] infoEnClaseAmarillo = new Escena[13];
            // The first ten frames use the CLASE scenario and the last three switch to COLEGIO, so
            // one event can change backgrounds partway through.
            infoEnClaseAmarillo[0] = new Escena(this.infoJugadores, motorGrafico2D, Escena.ImagenEscenario.CLASE, Escena.ImagenPersonaje.PROFESORA_SENYALANDO,  Escena.ImagenPersonaje.NULL,            Escena.ImagenObjeto.NULL, Idioma.Traducir("d05_c09_00"), Escena.Personaje.PROFESORA);
            // Consecutive frames may repeat the same image and speaker; each frame only adds one
            // new translated line.
            infoEnClaseAmarillo[1] = new Escena(this.infoJugadores, motorGrafico2D, Escena.ImagenEscenario.CLASE,             Escena.ImagenPersonaje.PROFESORA_SENYALANDO,     Escena.ImagenPersonaje.NULL,                   Escena.ImagenObjeto.NULL, Idioma.Traducir("d05_c09_01"), Escena.Personaje.PROFESORA);
            infoEnClaseAmarillo[2] = new Escena(this.infoJugadores, motorGrafico2D, Escena.ImagenEscenario.CLASE,             Escena.ImagenPersonaje.NULL,                     Escena.ImagenPersonaje.NINI,                       Escena.ImagenObjeto.NULL, Idioma.Traducir("d05_c09_02"), Escena.Personaje.NINI);
            infoEnClaseAmarillo[2].SetMedalla(motorGrafico2D, Escena.Medalla.ORO, SpriteEffects.FlipHorizontally);
            infoEnClaseAmarillo[3] = new Escena(this.infoJugadores, motorGrafico2D, Escena.ImagenEscenario.CLASE,             Escena.ImagenPersonaje.PROFESORA_SENYALANDO,     Escena.ImagenPersonaje.NULL,                   Escena.ImagenObjeto.NULL, Idioma.Traducir("d05_c09_03"), Escena.Personaje.PROFESORA);
            infoEnClaseAmarillo[4] = new Escena(this.infoJugadores, motorGrafico2D, Escena.ImagenEscenario.CLASE,             Escena.ImagenPersonaje.PROFESORA_SENYALANDO,     Escena.ImagenPersonaje.NULL,                   Escena.ImagenObjeto.NULL, Idioma.Traducir("d05_c09_04"), Escena.Personaje.PROFESORA);
            infoEnClaseAmarillo[5] = new Escena(this.infoJugadores, motorGrafico2D, Escena.ImagenEscenario.CLASE,             Escena.ImagenPersonaje.NULL,                     Escena.ImagenPersonaje.NINI_CONTENTA,              Escena.ImagenObjeto.NULL, Idioma.Traducir("d05_c09_05"), Escena.Personaje.NINI);
            infoEnClaseAmarillo[5].SetMedalla(motorGrafico2D, Escena.Medalla.ORO, SpriteEffects.FlipHorizontally);
            // NENE_MOSQUEO is placed in the second image slot here, the slot NINI usually
            // occupies. Any ImagenPersonaje value can go in either slot.
            infoEnClaseAmarillo[6] = new Escena(this.infoJugadores, motorGrafico2D, Escena.ImagenEscenario.CLASE,             Escena.ImagenPersonaje.NULL,                     Escena.ImagenPersonaje.NENE_MOSQUEO,               Escena.ImagenObjeto.NULL, Idioma.Traducir("d05_c09_06"), Escena.Personaje.NENE);
            infoEnClaseAmarillo[7] = new Escena(this.infoJugadores, motorGrafico2D, Escena.ImagenEscenario.CLASE, Escena.ImagenPersonaje.PROFESORA_SENYALANDO, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL, Idioma.Traducir("d05_c09_07"), Escena.Personaje.PROFESORA);
            infoEnClaseAmarillo[8] = new Escena(this.infoJugadores, motorGrafico2D, Escena.ImagenEscenario.CLASE, Escena.ImagenPersonaje.PROFESORA_SENYALANDO, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL, Idioma.Traducir("d05_c09_08"), Escena.Personaje.PROFESORA);
            infoEnClaseAmarillo[9] = new Escena(this.infoJugadores, motorGrafico2D, Escena.ImagenEscenario.CLASE, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.NENE_ALEGRE, Escena.ImagenObjeto.NULL, Idioma.Traducir("d05_c09_09"), Escena.Personaje.NENE);
            // A frame with both image slots NULL and speaker NULL shows only the scenario and
            // text, like narration over the school background.
            infoEnClaseAmarillo[10] = new Escena(this.infoJugadores, motorGrafico2D, Escena.ImagenEscenario.COLEGIO, Escena.ImagenPersonaje.NULL,Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL, Idioma.Traducir("d05_c09_10"), Escena.Personaje.NULL);
            infoEnClaseAmarillo[11] = new Escena(this.infoJugadores, motorGrafico2D, Escena.ImagenEscenario.COLEGIO, Escena.ImagenPersonaje.NENE, Escena.ImagenPersonaje.NULL,Escena.ImagenObjeto.NULL, Idioma.Traducir("d05_c09_11"), Escena.Personaje.NENE);
            infoEnClaseAmarillo[12] = new Escena(this.infoJugadores, motorGrafico2D, Escena.ImagenEscenario.COLEGIO, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.NINI_CONTENTA,Escena.ImagenObjeto.NULL, Idioma.Traducir("d05_c09_12"), Escena.Personaje.NINI);
            infoEnClaseAmarillo[12].SetMedalla(motorGrafico2D, Escena.Medalla.ORO, SpriteEffects.FlipHorizontally);
            // With 13 frames, slots 0 to 12 are all assigned before the Evento is built, so the
            // array has no null entries.
            casillas[9].SetEventoAntesDeJugar(new Evento(infoEnClaseAmarillo));


            // CASILLA 16
            Escena[] infoEnElParque = new Escena[4];
            // PUPAS speaks here from the second slot; in the shop and descampado scenes below,
            // PUPAS appears in the first slot instead.
            infoEnElParque[0] = new Escena(this.infoJugadores, motorGrafico2D, Escena.ImagenEscenario.PARQUE, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.PUPAS, Escena.ImagenObjeto.NULL, Idioma.Traducir("d05_c16_00"), Escena.Personaje.PUPAS);
            infoEnElParque[1] = new Escena(this.infoJugadores, motorGrafico2D, Escena.ImagenEscenario.PARQUE, Escena.ImagenPersonaje.NINI_CONTENTA, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL, Idioma.Traducir("d05_c16_01"), Escena.Personaje.NINI);
            // NINI_CONTENTA is in the first slot, so this medal is drawn with SpriteEffects.None.
            infoEnElParque[1].SetMedalla(motorGrafico2D, Escena.Medalla.ORO, SpriteEffects.None);
            infoEnElParque[2] = new Escena(this.infoJugadores, motorGrafico2D, Escena.ImagenEscenario.PARQUE, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.PUPAS, Escena.ImagenObjeto.NULL, Idioma.Traducir("d05_c16_02"), Escena.Personaje.PUPAS);
            infoEnElParque[3] = new Escena(this.infoJugadores, motorGrafico2D, Escena.ImagenEscenario.PARQUE, Escena.ImagenPersonaje.NENE_ALEGRE, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL, Idioma.Traducir("d05_c16_03"), Escena.Personaje.NENE);
            casillas[16].SetEventoAntesDeJugar(new Evento(infoEnElParque));

            // CASILLA 26
            Escena[] infoEnTienda = new Escena[13];
            // Thirteen frames for the shop. The object slot changes mid-sequence, from NULL to
            // PAJARITOS to BICHO, while the scenario stays TIENDA.
            infoEnTienda[0] = new Escena(this.infoJugadores, motorGrafico2D, Escena.ImagenEscenario.TIENDA, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.TENDERO, Escena.ImagenObjeto.NULL, Idioma.Traducir("d05_c26_00"), Escena.Personaje.TENDERO);
            infoEnTienda[1] = new Escena(this.infoJugadores, motorGrafico2D, Escena.ImagenEscenario.TIENDA, Escena.ImagenPersonaje.NENE, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL, Idioma.Traducir("d05_c26_01"), Escena.Personaje.NENE);
            infoEnTienda[2] = new Escena(this.infoJugadores, motorGrafico2D, Escena.ImagenEscenario.TIENDA, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.TENDERO, Escena.ImagenObjeto.NULL, Idioma.Traducir("d05_c26_02"), Escena.Personaje.TENDERO);
            infoEnTienda[3] = new Escena(this.infoJugadores, motorGrafico2D, Escena.ImagenEscenario.TIENDA, Escena.ImagenPersonaje.PUPAS, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL, Idioma.Traducir("d05_c26_03"), Escena.Personaje.PUPAS);
            infoEnTienda[4] = new Escena(this.infoJugadores, motorGrafico2D, Escena.ImagenEscenario.TIENDA, Escena.ImagenPersonaje.NINI_CONTENTA, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL, Idioma.Traducir("d05_c26_04"), Escena.Personaje.NINI);
            infoEnTienda[4].SetMedalla(motorGrafico2D, Escena.Medalla.ORO, SpriteEffects.None);
            // PAJARITOS is shown as the object image for frames 5 to 7 and dropped again in frame
            // 8.
            infoEnTienda[5] = new Escena(this.infoJugadores, motorGrafico2D, Escena.ImagenEscenario.TIENDA, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.TENDERO, Escena.ImagenObjeto.PAJARITOS, Idioma.Traducir("d05_c26_05"), Escena.Personaje.TENDERO);
            infoEnTienda[6] = new Escena(this.infoJugadores, motorGrafico2D, Escena.ImagenEscenario.TIENDA, Escena.ImagenPersonaje.NINI_CONTENTA, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.PAJARITOS, Idioma.Traducir("d05_c26_06"), Escena.Personaje.NINI);
            infoEnTienda[6].SetMedalla(motorGrafico2D, Escena.Medalla.ORO, SpriteEffects.None);
            infoEnTienda[7] = new Escena(this.infoJugadores, motorGrafico2D, Escena.ImagenEscenario.TIENDA, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.TENDERO, Escena.ImagenObjeto.PAJARITOS, Idioma.Traducir("d05_c26_07"), Escena.Personaje.TENDERO);
            infoEnTienda[8] = new Escena(this.infoJugadores, motorGrafico2D, Escena.ImagenEscenario.TIENDA, Escena.ImagenPersonaje.NENE_ALEGRE, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL, Idioma.Traducir("d05_c26_08"), Escena.Personaje.NENE);
            infoEnTienda[9] = new Escena(this.infoJugadores, motorGrafico2D, Escena.ImagenEscenario.TIENDA, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.TENDERO, Escena.ImagenObjeto.NULL, Idioma.Traducir("d05_c26_09"), Escena.Personaje.TENDERO);
            infoEnTienda[10] = new Escena(this.infoJugadores, motorGrafico2D, Escena.ImagenEscenario.TIENDA, Escena.ImagenPersonaje.PUPAS, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL, Idioma.Traducir("d05_c26_10"), Escena.Personaje.PUPAS);
            infoEnTienda[11] = new Escena(this.infoJugadores, motorGrafico2D, Escena.ImagenEscenario.TIENDA, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.TENDERO, Escena.ImagenObjeto.BICHO, Idioma.Traducir("d05_c26_11"), Escena.Personaje.TENDERO);
            // The sound is attached to the frame that shows the BICHO object, so it is tied to
            // that single scene rather than to the whole event. The two float values are passed
            // through as given.
            infoEnTienda[11].SetSonido(GestorMusica.TipoSonido.MEGUI, 0.1f, 0.7f);
            infoEnTienda[12] = new Escena(this.infoJugadores, motorGrafico2D, Escena.ImagenEscenario.TIENDA, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.TENDERO, Escena.ImagenObjeto.NULL, Idioma.Traducir("d05_c26_12"), Escena.Personaje.TENDERO);
            // Square 26 is NO_JUGABLE, so its 13-frame event plays on a square that is not itself
            // a game square.
            casillas[26].SetEventoAntesDeJugar(new Evento(infoEnTienda));

            // CASILLA 27
            Escena[] infoTendero = new Escena[4];
            // Square 27 holds a JUGADO_PAJARITOS type and this four-frame event, so its story is
            // set up in the same method as its game type.
            infoTendero[0] = new Escena(this.infoJugadores, motorGrafico2D, Escena.ImagenEscenario.TIENDA,  Escena.ImagenPersonaje.NULL,     Escena.ImagenPersonaje.TENDERO,         Escena.ImagenObjeto.NULL, Idioma.Traducir("d05_c27_00"), Escena.Personaje.TENDERO);
            infoTendero[1] = new Escena(this.infoJugadores, motorGrafico2D, Escena.ImagenEscenario.TIENDA,  Escena.ImagenPersonaje.NENE,     Escena.ImagenPersonaje.NULL,            Escena.ImagenObjeto.NULL, Idioma.Traducir("d05_c27_01"), Escena.Personaje.NENE);
            infoTendero[2] = new Escena(this.infoJugadores, motorGrafico2D, Escena.ImagenEscenario.TIENDA,  Escena.ImagenPersonaje.NULL,     Escena.ImagenPersonaje.TENDERO,         Escena.ImagenObjeto.NULL, Idioma.Traducir("d05_c27_02"), Escena.Personaje.TENDERO);
            infoTendero[3] = new Escena(this.infoJugadores, motorGrafico2D, Escena.ImagenEscenario.TIENDA,  Escena.ImagenPersonaje.NINI_CONTENTA, Escena.ImagenPersonaje.NULL,   Escena.ImagenObjeto.NULL, Idioma.Traducir("d05_c27_03"), Escena.Personaje.NINI);
            // NINI_CONTENTA is in the first slot, so the medal is not flipped.
            infoTendero[3].SetMedalla(motorGrafico2D, Escena.Medalla.ORO, SpriteEffects.None);
            casillas[27].SetEventoAntesDeJugar(new Evento(infoTendero));

            // CASILLA 28
            Escena[] infoQuereCuarentaAnyosAntes = new Escena[7];
            // Seven frames alternate PUPAS and NENE in the first slot with NINI in the second.
            // Every NINI frame in this array carries a medal.
            infoQuereCuarentaAnyosAntes[0] = new Escena(this.infoJugadores, motorGrafico2D, Escena.ImagenEscenario.TIENDA, Escena.ImagenPersonaje.PUPAS,             Escena.ImagenPersonaje.NULL,                   Escena.ImagenObjeto.NULL, Idioma.Traducir("d05_c28_00"), Escena.Personaje.PUPAS);
            // This frame combines a character image with the BICHO object, so a frame can show a
            // character and an object together.
            infoQuereCuarentaAnyosAntes[1] = new Escena(this.infoJugadores, motorGrafico2D, Escena.ImagenEscenario.TIENDA, Escena.ImagenPersonaje.NULL,             Escena.ImagenPersonaje.NINI_SENYALANDO,  Escena.ImagenObjeto.BICHO, Idioma.Traducir("d05_c28_01"), Escena.Personaje.NINI);
            infoQuereCuarentaAnyosAntes[1].SetMedalla(motorGrafico2D, Escena.Medalla.ORO, SpriteEffects.FlipHorizontally);
            infoQuereCuarentaAnyosAntes[2] = new Escena(this.infoJugadores, motorGrafico2D, Escena.ImagenEscenario.TIENDA, Escena.ImagenPersonaje.NULL,             Escena.ImagenPersonaje.NINI, Escena.ImagenObjeto.NULL, Idioma.Traducir("d05_c28_02"), Escena.Personaje.NINI);
            infoQuereCuarentaAnyosAntes[2].SetMedalla(motorGrafico2D, Escena.Medalla.ORO, SpriteEffects.FlipHorizontally);
            infoQuereCuarentaAnyosAntes[3] = new Escena(this.infoJugadores, motorGrafico2D, Escena.ImagenEscenario.TIENDA, Escena.ImagenPersonaje.NENE,             Escena.ImagenPersonaje.NULL,                   Escena.ImagenObjeto.NULL, Idioma.Traducir("d05_c28_03"), Escena.Personaje.NENE);
            infoQuereCuarentaAnyosAntes[4] = new Escena(this.infoJugadores, motorGrafico2D, Escena.ImagenEscenario.TIENDA, Escena.ImagenPersonaje.NULL,             Escena.ImagenPersonaje.NINI,              Escena.ImagenObjeto.NULL, Idioma.Traducir("d05_c28_04"), Escena.Personaje.NINI);
            infoQuereCuarentaAnyosAntes[4].SetMedalla(motorGrafico2D, Escena.Medalla.ORO, SpriteEffects.FlipHorizontally);
            infoQuereCuarentaAnyosAntes[5] = new Escena(this.infoJugadores, motorGrafico2D, Escena.ImagenEscenario.TIENDA, Escena.ImagenPersonaje.PUPAS,             Escena.ImagenPersonaje.NULL,                   Escena.ImagenObjeto.NULL, Idioma.Traducir("d05_c28_05"), Escena.Personaje.PUPAS);
            infoQuereCuarentaAnyosAntes[6] = new Escena(this.infoJugadores, motorGrafico2D, Escena.ImagenEscenario.TIENDA, Escena.ImagenPersonaje.NULL,             Escena.ImagenPersonaje.NINI, Escena.ImagenObjeto.NULL, Idioma.Traducir("d05_c28_06"), Escena.Personaje.NINI);
            infoQuereCuarentaAnyosAntes[6].SetMedalla(motorGrafico2D, Escena.Medalla.ORO, SpriteEffects.FlipHorizontally);
            // Square 28 is NO_JUGABLE and carries this event, like the other story squares between
            // the game squares.
            casillas[28].SetEventoAntesDeJugar(new Evento(infoQuereCuarentaAnyosAntes));


            // CASILLA 33
            Escena[] infoEnDescampado = new Escena[3];
            // The descampado scenes reuse the DESCAMPADO scenario; their first frame puts NINI in
            // the second slot with a flipped medal.
            infoEnDescampado[0] = new Escena(this.infoJugadores, motorGrafico2D, Escena.ImagenEscenario.DESCAMPADO, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.NINI,             Escena.ImagenObjeto.NULL, Idioma.Traducir("d05_c33_00"), Escena.Personaje.NINI);
            infoEnDescampado[0].SetMedalla(motorGrafico2D, Escena.Medalla.ORO, SpriteEffects.FlipHorizontally);
            infoEnDescampado[1] = new Escena(this.infoJugadores, motorGrafico2D, Escena.ImagenEscenario.DESCAMPADO, Escena.ImagenPersonaje.PUPAS, Escena.ImagenPersonaje.NULL,                   Escena.ImagenObjeto.NULL, Idioma.Traducir("d05_c33_01"), Escena.Personaje.PUPAS);
            infoEnDescampado[2] = new Escena(this.infoJugadores, motorGrafico2D, Escena.ImagenEscenario.DESCAMPADO, Escena.ImagenPersonaje.NENE_ALEGRE, Escena.ImagenPersonaje.NULL,                   Escena.ImagenObjeto.NULL, Idioma.Traducir("d05_c33_02"), Escena.Personaje.NENE);
            // Square 33 is the descampado building square, set NO_JUGABLE above.
            casillas[33].SetEventoAntesDeJugar(new Evento(infoEnDescampado));
            
            // CASILLA 35
            Escena[] infoEnDescampado2 = new Escena[2];
            // The line keys for square 35 use c35, following the square it is attached to.
            infoEnDescampado2[0] = new Escena(this.infoJugadores, motorGrafico2D, Escena.ImagenEscenario.DESCAMPADO, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.NINI,             Escena.ImagenObjeto.NULL, Idioma.Traducir("d05_c35_00"), Escena.Personaje.NINI);
            infoEnDescampado2[0].SetMedalla(motorGrafico2D, Escena.Medalla.ORO, SpriteEffects.FlipHorizontally);
            infoEnDescampado2[1] = new Escena(this.infoJugadores, motorGrafico2D, Escena.ImagenEscenario.DESCAMPADO, Escena.ImagenPersonaje.NENE_ALEGRE, Escena.ImagenPersonaje.NULL,   Escena.ImagenObjeto.NULL, Idioma.Traducir("d05_c35_01"), Escena.Personaje.NENE);
            // Square 35 is the only square given an event here without any SetTipoCasilla call in
            // this method.
            casillas[35].SetEventoAntesDeJugar(new Evento(infoEnDescampado2));

            // FINAL DEL MAPA
            Escena[] infoFinal = new Escena[7];
            // The closing sequence uses keys with c37 but is not attached to casillas[37]. It is
            // stored in eventoFinalMapa instead.
            infoFinal[0] = new Escena(this.infoJugadores, motorGrafico2D, Escena.ImagenEscenario.DESCAMPADO, Escena.ImagenPersonaje.NULL,Escena.ImagenPersonaje.NINI_CONTENTA, Escena.ImagenObjeto.NULL, Idioma.Traducir("d05_c37_00"), Escena.Personaje.NINI);
            infoFinal[0].SetMedalla(motorGrafico2D, Escena.Medalla.ORO, SpriteEffects.FlipHorizontally);            
            // Each of the first six closing frames gets a colour tint. Red and green drop by 10
            // per frame while blue stays at 255: 230, 220, 210, 200, 190, 180. Each frame's tint
            // is bluer and darker than the one before.
            infoFinal[0].SetModulacionColor(new Color(230,230,255), true);
            
            infoFinal[1] = new Escena(this.infoJugadores, motorGrafico2D, Escena.ImagenEscenario.DESCAMPADO, Escena.ImagenPersonaje.PUPAS, Escena.ImagenPersonaje.NULL,Escena.ImagenObjeto.NULL, Idioma.Traducir("d05_c37_01"), Escena.Personaje.PUPAS);
            // Second step of the tint ramp: 230 minus 10 gives 220 for red and green.
            infoFinal[1].SetModulacionColor(new Color(220, 220, 255), true);
            
            infoFinal[2] = new Escena(this.infoJugadores, motorGrafico2D, Escena.ImagenEscenario.DESCAMPADO, Escena.ImagenPersonaje.NULL,Escena.ImagenPersonaje.NINI, Escena.ImagenObjeto.NULL, Idioma.Traducir("d05_c37_02"), Escena.Personaje.NINI);
            infoFinal[2].SetMedalla(motorGrafico2D, Escena.Medalla.ORO, SpriteEffects.FlipHorizontally);
            // Third step (210). The medal is set before the tint on this frame; the two setters
            // are separate calls on the same scene.
            infoFinal[2].SetModulacionColor(new Color(210, 210, 255), true);
            
            infoFinal[3] = new Escena(this.infoJugadores, motorGrafico2D, Escena.ImagenEscenario.DESCAMPADO, Escena.ImagenPersonaje.NENE, Escena.ImagenPersonaje.NULL,Escena.ImagenObjeto.NULL, Idioma.Traducir("d05_c37_03"), Escena.Personaje.NENE);
            // Fourth step (200). NENE is in the first image slot, and no medal is added.
            infoFinal[3].SetModulacionColor(new Color(200, 200, 255), true);
            
            infoFinal[4] = new Escena(this.infoJugadores, motorGrafico2D, Escena.ImagenEscenario.DESCAMPADO, Escena.ImagenPersonaje.NULL,Escena.ImagenPersonaje.NINI_CONTENTA, Escena.ImagenObjeto.NULL, Idioma.Traducir("d05_c37_04"), Escena.Personaje.NINI);
            infoFinal[4].SetMedalla(motorGrafico2D, Escena.Medalla.ORO, SpriteEffects.FlipHorizontally);
            // Fifth step (190), again on a NINI frame that carries a flipped medal.
            infoFinal[4].SetModulacionColor(new Color(190, 190, 255), true);
            
            infoFinal[5] = new Escena(this.infoJugadores, motorGrafico2D, Escena.ImagenEscenario.DESCAMPADO, Escena.ImagenPersonaje.NULL,Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.LUNA, Idioma.Traducir("d05_c37_05"), Escena.Personaje.NULL);
            // Last tinted step (180), on a frame with no characters and only the LUNA object, with
            // a NULL speaker.
            infoFinal[5].SetModulacionColor(new Color(180, 180, 255), true);
           
            // The final frame mirrors the board's opening frame: NULL scenario, ROTULO object,
            // NULL speaker. It gets no SetModulacionColor call, so it is not part of the tint
            // ramp.
            infoFinal[6] = new Escena(this.infoJugadores, motorGrafico2D, Escena.ImagenEscenario.NULL, Escena.ImagenPersonaje.NULL,Escena.ImagenPersonaje.NULL,Escena.ImagenObjeto.ROTULO, Idioma.Traducir("d05_c37_06"), Escena.Personaje.NULL);
                        
            // The end-of-board event is kept in a field rather than on a square, so the rest of
            // Mapa decides when to play it. Calling this method again replaces the previous one.
            eventoFinalMapa = new Evento(infoFinal);
        }


    }
}
