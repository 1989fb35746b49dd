/*
 * Builds three board layouts for the Mapa object, each in one private method: a three-tile
 * dining-room board, a second three-tile dining-room board, and a 27-tile route through house,
 * park and wasteland sections. Each method sets the tile counts and calls the section builders
 * that lay tiles out from a start index. It then sets each tile's type and title, anchors
 * character sprites to some tiles, and attaches dialogue Eventos made from Escena arrays. The
 * methods share state on this object: casillas, the two counts, infoJugadores and eventoFinalMapa,
 * which holds only the closing dialogue of the last board built.
 */
using Nene_Minigames.Configuracion;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;
using RenteRa.objetosDibujables;
using RenteRa;
using Nene_Minigames.Idiomas;



namespace Nene_Minigames.Mapa
{
    public partial class Mapa :  ObjetoDibujable
    {
        #region Mapas

        // El mapa 7-1 esta integro creado. Incluidos los eventos
        private void CrearMapaTipoDia7_1(MotorGrafico2D motorGrafico2D)
        {
            // Three tiles to play and three drawn with backgrounds, so the board has no extra
            // background-only tiles, unlike the 27/29 split of the third board.
            numCasillasMapaActual = 3;
            numCasillasMapaActualConFondo = 3;
            // Dining-room tiles are built from index 0. The third argument is 0 here and 1 in the
            // second board, the only difference between the two calls.
            CrearComedor(0, motorGrafico2D, 0);

            // Only the first tile gets a title, the translated start label. Tiles 1 and 2 get
            // types but no title in this method.
            casillas[0].SetTituloCasilla(Idioma.Traducir("Salida"));
            casillas[0].SetTipoCasilla(Casilla.TipoCasilla.NO_JUGABLE);
            // Both playable tiles use the same minigame type, so the board offers two rounds of
            // that game after the non-playable start tile.
            casillas[1].SetTipoCasilla(Casilla.TipoCasilla.JUGADO_HINCHAR_GLOBOS);
            casillas[2].SetTipoCasilla(Casilla.TipoCasilla.JUGADO_HINCHAR_GLOBOS);

            // The array length must equal the number of scenes filled below. An unfilled slot
            // would stay null inside the Evento. Text keys d07_c00_00 to _08 are translated
            // through Idioma.Traducir when the board is built, so a later language change does not
            // update them.
            Escena[] eventoAntesDeJugar = new Escena[9];
            // The opening scene has no backdrop and no characters, only an object image and text,
            // and Personaje.NULL as the speaker. Later scenes switch between HABITACION and
            // COMEDOR backdrops and between the two character-image slots.
            eventoAntesDeJugar[0] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.NULL, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.ROTULO, Idioma.Traducir("d07_c00_00"), Escena.Personaje.NULL);
            eventoAntesDeJugar[1] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.HABITACION, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.MAMA, Escena.ImagenObjeto.NULL, Idioma.Traducir("d07_c00_01"), Escena.Personaje.MAMA);
            eventoAntesDeJugar[2] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.HABITACION, Escena.ImagenPersonaje.NENE_ALEGRE, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL, Idioma.Traducir("d07_c00_02"), Escena.Personaje.NENE);
            eventoAntesDeJugar[3] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.HABITACION, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.MAMA, Escena.ImagenObjeto.NULL, Idioma.Traducir("d07_c00_03"), Escena.Personaje.MAMA);
            eventoAntesDeJugar[4] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.HABITACION, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.MAMA_SENYALANDO, Escena.ImagenObjeto.NULL, Idioma.Traducir("d07_c00_04"), Escena.Personaje.MAMA);
            eventoAntesDeJugar[5] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.HABITACION, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.MAMA_SENYALANDO, Escena.ImagenObjeto.NULL, Idioma.Traducir("d07_c00_05"), Escena.Personaje.MAMA);
            eventoAntesDeJugar[6] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.HABITACION, Escena.ImagenPersonaje.NENE_ALEGRE, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL, Idioma.Traducir("d07_c00_06"), Escena.Personaje.NENE);
            eventoAntesDeJugar[7] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.COMEDOR, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL, Idioma.Traducir("d07_c00_07"), Escena.Personaje.NULL);
            eventoAntesDeJugar[8] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.COMEDOR, Escena.ImagenPersonaje.NENE, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL, Idioma.Traducir("d07_c00_08"), Escena.Personaje.NENE);

            // The intro dialogue hangs on tile 0, the non-playable start tile, as its event before
            // playing. Its key number c00 matches that tile's position.
            casillas[0].SetEventoAntesDeJugar(new Evento(eventoAntesDeJugar));


            // The closing dialogue uses the c02 keys, and c02 is the number of the last tile on
            // this board. The same key-to-tile numbering appears in the other two boards.
            Escena[] eventoDespuesDelMapa = new Escena[4];
            eventoDespuesDelMapa[0] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.COMEDOR_GLOBOS, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.NENE_ALEGRE, Escena.ImagenObjeto.NULL, Idioma.Traducir("d07_c02_00"), Escena.Personaje.NENE);
            eventoDespuesDelMapa[1] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.COMEDOR_GLOBOS, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.NENE, Escena.ImagenObjeto.NULL, Idioma.Traducir("d07_c02_01"), Escena.Personaje.NENE);
            eventoDespuesDelMapa[2] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.COMEDOR_GLOBOS, Escena.ImagenPersonaje.MAMA_SENYALANDO, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL, Idioma.Traducir("d07_c02_02"), Escena.Personaje.MAMA);
            eventoDespuesDelMapa[3] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.COMEDOR_GLOBOS, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.NENE_ALEGRE, Escena.ImagenObjeto.NULL, Idioma.Traducir("d07_c02_03"), Escena.Personaje.NENE);

            // eventoFinalMapa is a single field, so this value is replaced when another board is
            // built afterwards.
            eventoFinalMapa = new Evento(eventoDespuesDelMapa);
        }
        
        // El mapa 7-2 esta integro creado. Incluidos los eventos
        private void CrearMapaTipoDia7_2(MotorGrafico2D motorGrafico2D)
        {

            // The counts are set before CrearComedor, following the same order as the first board.
            numCasillasMapaActual = 3;
            numCasillasMapaActualConFondo = 3;

            // Same section builder and start index as the first board, with 1 as the third
            // argument.
            CrearComedor(0, motorGrafico2D, 1);

            // Tile 0 is again non-playable, and the two following tiles use the burger minigame
            // type.
            casillas[0].SetTipoCasilla(Casilla.TipoCasilla.NO_JUGABLE);
            casillas[1].SetTipoCasilla(Casilla.TipoCasilla.JUGADO_HAMBURGUESAS);
            casillas[2].SetTipoCasilla(Casilla.TipoCasilla.JUGADO_HAMBURGUESAS);

            // Titles continue the numbering after the first board: i + 3 gives "3", "4" and "5"
            // for indices 0, 1 and 2. The loop bound is numCasillasMapaActual, so changing the
            // count also changes how many tiles get titles.
            for (int i = 0; i < numCasillasMapaActual; i++)
                casillas[i].SetTituloCasilla((i + 3).ToString());

            // This board has no before-play events, only this closing dialogue. Its c05 keys match
            // the last title, "5".
            Escena[] eventoDespuesDelMapa = new Escena[4];
            eventoDespuesDelMapa[0] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.COMEDOR_GLOBOS, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.NENE_ALEGRE, Escena.ImagenObjeto.NULL, Idioma.Traducir("d07_c05_00"), Escena.Personaje.NENE);
            eventoDespuesDelMapa[1] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.COMEDOR_GLOBOS, Escena.ImagenPersonaje.MAMA, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL, Idioma.Traducir("d07_c05_01"), Escena.Personaje.MAMA);
            eventoDespuesDelMapa[2] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.COMEDOR_GLOBOS, Escena.ImagenPersonaje.MAMA_SENYALANDO, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL, Idioma.Traducir("d07_c05_02"), Escena.Personaje.MAMA);
            eventoDespuesDelMapa[3] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.COMEDOR_GLOBOS, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.NENE_ALEGRE, Escena.ImagenObjeto.NULL, Idioma.Traducir("d07_c05_03"), Escena.Personaje.NENE);

            // Overwrites whatever closing event a previously built board stored.
            eventoFinalMapa = new Evento(eventoDespuesDelMapa);

        }
        // El mapa 7-3 esta integro creado. Incluidos los eventos
        private void CrearMapaTipoDia7_3(MotorGrafico2D motorGrafico2D)
        {
            // 27 tiles get titles and types, and 29 are drawn with backgrounds. The difference of
            // two covers tiles drawn beyond the playable range.
            numCasillasMapaActual = 27;
            numCasillasMapaActualConFondo = 29;

            // Sections are placed by start index: house at 0, park at 7, wasteland at 16, house
            // again at 26. Tile types are set after each builder call, in section order.
            CrearCasaNene(0, motorGrafico2D);
            casillas[0].SetTipoCasilla(Casilla.TipoCasilla.NO_JUGABLE);

            // The park section is built from index 7, but tile 6, just before it, is also set and
            // given an event below.
            CrearParque(7, motorGrafico2D);

            // Tiles 6 and 9 are non-playable. The playable tiles come in pairs of the same
            // minigame type: 7-8, 10-11, 12-13 and 14-15.
            casillas[6].SetTipoCasilla(Casilla.TipoCasilla.NO_JUGABLE);
            casillas[7].SetTipoCasilla(Casilla.TipoCasilla.JUGADO_DUELO);
            casillas[8].SetTipoCasilla(Casilla.TipoCasilla.JUGADO_DUELO);
            casillas[9].SetTipoCasilla(Casilla.TipoCasilla.NO_JUGABLE);
            casillas[10].SetTipoCasilla(Casilla.TipoCasilla.JUGADO_TRILEROS);
            casillas[11].SetTipoCasilla(Casilla.TipoCasilla.JUGADO_TRILEROS);
            casillas[12].SetTipoCasilla(Casilla.TipoCasilla.JUGADO_TOPOS);
            casillas[13].SetTipoCasilla(Casilla.TipoCasilla.JUGADO_TOPOS);
            casillas[14].SetTipoCasilla(Casilla.TipoCasilla.JUGADO_CONTAR);
            casillas[15].SetTipoCasilla(Casilla.TipoCasilla.JUGADO_CONTAR);

            // The wasteland section starts at 16 and is followed by four more same-type pairs:
            // 16-17, 18-19, 20-21 and 22-23.
            CrearDescampado(16, motorGrafico2D);

            casillas[16].SetTipoCasilla(Casilla.TipoCasilla.JUGADO_PEONZA);
            casillas[17].SetTipoCasilla(Casilla.TipoCasilla.JUGADO_PEONZA);
            casillas[18].SetTipoCasilla(Casilla.TipoCasilla.JUGADO_PAJARITOS);
            casillas[19].SetTipoCasilla(Casilla.TipoCasilla.JUGADO_PAJARITOS);
            casillas[20].SetTipoCasilla(Casilla.TipoCasilla.JUGADO_CARAS);
            casillas[21].SetTipoCasilla(Casilla.TipoCasilla.JUGADO_CARAS);
            casillas[22].SetTipoCasilla(Casilla.TipoCasilla.JUGADO_CALLEJERO);
            casillas[23].SetTipoCasilla(Casilla.TipoCasilla.JUGADO_CALLEJERO);

            // A second house section at 26 closes the route, and its tile is non-playable, like
            // tile 0.
            CrearCasaNene(26, motorGrafico2D);
            casillas[26].SetTipoCasilla(Casilla.TipoCasilla.NO_JUGABLE);

            // i + 6 numbers the tiles "6" to "32", continuing after the second board's "5". For
            // example, index 26 gets 26 + 6 = "32".
            for (int i = 0; i < numCasillasMapaActual; i++)
                casillas[i].SetTituloCasilla((i+6).ToString());

            // Each anchored sprite gets a character, an offset vector, a horizontal flip and the
            // value 0.9F. Tiles 7 to 10 use negative x offsets, and the others positive ones.
            casillas[1].SetPersonajeAncladoCasilla(Casilla.Personaje.CHUCHO, new Vector2(125, 15), SpriteEffects.FlipHorizontally, 0.9F);
            casillas[6].SetPersonajeAncladoCasilla(Casilla.Personaje.NINA, new Vector2(135, 17), SpriteEffects.FlipHorizontally, 0.9F);
            casillas[7].SetPersonajeAncladoCasilla(Casilla.Personaje.PUPAS, new Vector2(-110, 17), SpriteEffects.FlipHorizontally, 0.9F);
            casillas[8].SetPersonajeAncladoCasilla(Casilla.Personaje.NINI, new Vector2(-360, 17), SpriteEffects.FlipHorizontally, 0.9F);
            casillas[9].SetPersonajeAncladoCasilla(Casilla.Personaje.CATALEJOS, new Vector2(-355, 17), SpriteEffects.FlipHorizontally, 0.9F);
            casillas[10].SetPersonajeAncladoCasilla(Casilla.Personaje.RISAS, new Vector2(-480, 17), SpriteEffects.FlipHorizontally, 0.9F);
            casillas[26].SetPersonajeAncladoCasilla(Casilla.Personaje.MAMA, new Vector2(133, 14), SpriteEffects.FlipHorizontally, 0.9F);


            // This event is attached to tile 1, whose title is "7". That matches the c07 text
            // keys.
            Escena[] eventoAntesDelMapa1 = new Escena[4];
            // The "..." line is passed as a literal rather than through Idioma.Traducir, so it is
            // the same in every language.
            eventoAntesDelMapa1[0] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.CASA_NENE, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.CHUCHO, Escena.ImagenObjeto.NULL, "...", Escena.Personaje.CHUCHO);
            eventoAntesDelMapa1[1] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.CASA_NENE, Escena.ImagenPersonaje.NENE, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL, Idioma.Traducir("d07_c07_00"), Escena.Personaje.NENE);
            eventoAntesDelMapa1[2] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.CASA_NENE, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.CHUCHO, Escena.ImagenObjeto.NULL, "...", Escena.Personaje.CHUCHO);
            eventoAntesDelMapa1[3] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.CASA_NENE, Escena.ImagenPersonaje.NENE_ALEGRE, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL, Idioma.Traducir("d07_c07_01"), Escena.Personaje.NENE);
            // Tile 1 is the first tile after the house start tile. Its event plays before that
            // tile's turn, and the CHUCHO sprite is anchored on the same tile.
            casillas[1].SetEventoAntesDeJugar(new Evento(eventoAntesDelMapa1));


            // Six scenes in the park backdrop. Scenes with Personaje.NULL still show the NINYOS
            // image in a character slot. The c12 keys match tile 6, titled "12".
            Escena[] eventoAntesDelMapa2 = new Escena[6];
            eventoAntesDelMapa2[0] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.PARQUE, Escena.ImagenPersonaje.NENE, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL, Idioma.Traducir("d07_c12_00"), Escena.Personaje.NENE);
            eventoAntesDelMapa2[1] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.PARQUE, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.NINYOS, Escena.ImagenObjeto.NULL, Idioma.Traducir("d07_c12_01"), Escena.Personaje.NULL);
            eventoAntesDelMapa2[2] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.PARQUE, Escena.ImagenPersonaje.NENE_ALEGRE, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL, Idioma.Traducir("d07_c12_02"), Escena.Personaje.NENE);
            eventoAntesDelMapa2[3] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.PARQUE, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.NINI, Escena.ImagenObjeto.NULL, Idioma.Traducir("d07_c12_03"), Escena.Personaje.NINI);
            eventoAntesDelMapa2[4] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.PARQUE, Escena.ImagenPersonaje.NENE, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL, Idioma.Traducir("d07_c12_04"), Escena.Personaje.NENE);
            eventoAntesDelMapa2[5] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.PARQUE, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.NINYOS, Escena.ImagenObjeto.NULL, Idioma.Traducir("d07_c12_05"), Escena.Personaje.NULL);
            // Tile 6 is non-playable and carries the NINA sprite. The event leads into the first
            // duel pair at 7 and 8.
            casillas[6].SetEventoAntesDeJugar(new Evento(eventoAntesDelMapa2));

            // The c15 keys match tile 9, titled "15", the non-playable tile between the duel pair
            // and the first trileros tile.
            Escena[] eventoAntesDelMapa3 = new Escena[3];
            eventoAntesDelMapa3[0] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.PARQUE, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.NINI_CONTENTA, Escena.ImagenObjeto.NULL, Idioma.Traducir("d07_c15_00"), Escena.Personaje.NINI);
            eventoAntesDelMapa3[1] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.PARQUE, Escena.ImagenPersonaje.NENE, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL, Idioma.Traducir("d07_c15_01"), Escena.Personaje.NENE);
            eventoAntesDelMapa3[2] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.PARQUE, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.NINYOS, Escena.ImagenObjeto.NULL, Idioma.Traducir("d07_c15_02"), Escena.Personaje.NULL);
            casillas[9].SetEventoAntesDeJugar(new Evento(eventoAntesDelMapa3));

            Escena[] eventoAntesDelMapa4 = new Escena[3];
            eventoAntesDelMapa4[0] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.DESCAMPADO, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.NENE, Escena.ImagenObjeto.NULL, Idioma.Traducir("d07_c21_00"), Escena.Personaje.NENE);
            eventoAntesDelMapa4[1] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.DESCAMPADO, Escena.ImagenPersonaje.CATALEJOS, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL, Idioma.Traducir("d07_c21_01"), Escena.Personaje.CATALEJOS);
            eventoAntesDelMapa4[2] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.DESCAMPADO, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.NINI_CONTENTA, Escena.ImagenObjeto.NULL, Idioma.Traducir("d07_c21_02"), Escena.Personaje.NINI);
            // The c21 keys match tile 15, titled "21". This is the last tile of the park part, yet
            // its scenes already use the DESCAMPADO backdrop.
            casillas[15].SetEventoAntesDeJugar(new Evento(eventoAntesDelMapa4));

            Escena[] eventoAntesDelMapa5 = new Escena[2];
            eventoAntesDelMapa5[0] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.DESCAMPADO, Escena.ImagenPersonaje.NENE, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL, Idioma.Traducir("d07_c23_00"), Escena.Personaje.NENE);
            eventoAntesDelMapa5[1] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.DESCAMPADO, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.NINYOS, Escena.ImagenObjeto.NULL, Idioma.Traducir("d07_c23_01"), Escena.Personaje.NULL);
            // The c23 keys match tile 17, titled "23", the second tile of the first wasteland
            // pair.
            casillas[17].SetEventoAntesDeJugar(new Evento(eventoAntesDelMapa5));

            Escena[] eventoAntesDelMapa6 = new Escena[4];
            eventoAntesDelMapa6[0] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.DESCAMPADO, Escena.ImagenPersonaje.NENE, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL, Idioma.Traducir("d07_c25_00"), Escena.Personaje.NENE);
            eventoAntesDelMapa6[1] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.DESCAMPADO, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.NINA, Escena.ImagenObjeto.NULL, Idioma.Traducir("d07_c25_01"), Escena.Personaje.NINA);
            eventoAntesDelMapa6[2] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.DESCAMPADO, Escena.ImagenPersonaje.NENE, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL, Idioma.Traducir("d07_c25_02"), Escena.Personaje.NENE);
            eventoAntesDelMapa6[3] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.DESCAMPADO, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.NINYOS, Escena.ImagenObjeto.NULL, Idioma.Traducir("d07_c25_03"), Escena.Personaje.NULL);
            // Tile 19, titled "25", gets a four-scene event. As on tiles 17 and 21, the event sits
            // on the second tile of a same-type pair.
            casillas[19].SetEventoAntesDeJugar(new Evento(eventoAntesDelMapa6));

            Escena[] eventoAntesDelMapa7 = new Escena[4];
            eventoAntesDelMapa7[0] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.DESCAMPADO, Escena.ImagenPersonaje.NENE, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL, Idioma.Traducir("d07_c27_00"), Escena.Personaje.NENE);
            eventoAntesDelMapa7[1] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.DESCAMPADO, Escena.ImagenPersonaje.NENE_ALEGRE, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL, Idioma.Traducir("d07_c27_01"), Escena.Personaje.NENE);
            eventoAntesDelMapa7[2] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.DESCAMPADO, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.NINYOS, Escena.ImagenObjeto.NULL, Idioma.Traducir("d07_c27_02"), Escena.Personaje.NULL);
            eventoAntesDelMapa7[3] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.DESCAMPADO, Escena.ImagenPersonaje.NENE, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL, Idioma.Traducir("d07_c27_03"), Escena.Personaje.NENE);
            // Tile 21, titled "27", carries the last before-play event on the route.
            casillas[21].SetEventoAntesDeJugar(new Evento(eventoAntesDelMapa7));

            // The c32 keys match tile 26, titled "32", the closing house tile where MAMA is
            // anchored.
            Escena[] eventoDespuesMapa = new Escena[3];
            eventoDespuesMapa[0] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.CASA_NENE, Escena.ImagenPersonaje.NENE_ALEGRE, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL, Idioma.Traducir("d07_c32_00"), Escena.Personaje.NENE);
            eventoDespuesMapa[1] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.CASA_NENE, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.MAMA, Escena.ImagenObjeto.NULL, Idioma.Traducir("d07_c32_01"), Escena.Personaje.MAMA);
            eventoDespuesMapa[2] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.CASA_NENE, Escena.ImagenPersonaje.NINYOS, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL, Idioma.Traducir("d07_c32_02"), Escena.Personaje.NULL);
            
            // This is the board's only end-of-map event. It replaces any value left by a board
            // built earlier.
            eventoFinalMapa = new Evento(eventoDespuesMapa);



        }


        #endregion
        
        
    }
}
