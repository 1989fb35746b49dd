/*
 * Builds the closing three-tile map of day seven and supplies helpers that dress runs of
 * consecutive tiles in this.casillas as named places. CrearMapaTipoDia7_4 sets the tile counts,
 * has CrearComedor paint tiles 0 to 2, marks them unplayable, titles them, anchors one character,
 * and then builds three cutscene events out of Escena arrays. Two events go on tiles 1 and 2
 * before play, and the third is kept as the end-of-map event. The place helpers only write
 * backgrounds, floor tint and sometimes type and title, starting at a given index, so the caller
 * must make sure every tile they touch exists.
 */
using System;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

using RenteRa;
using RenteRa.objetosDibujables;

using Nene_Minigames.Idiomas;
using Nene_Minigames.Configuracion;




namespace Nene_Minigames.Mapa
{
    public partial class Mapa : ObjetoDibujable
    {
        /// <summary>
        /// Sets up the whole map in one pass. Tile backgrounds come first, then tile type, titles
        /// and the anchored character, then the scene arrays, each wrapped in an Evento. All scene
        /// text except one line is looked up through Idioma.Traducir by key, so the active language
        /// must be set before this runs.
        /// </summary>
        private void CrearMapaTipoDia7_4(MotorGrafico2D motorGrafico2D)
        {
            // Both counts are 3 because all three tiles have a background; the title loop below
            // runs up to numCasillasMapaActual.
            numCasillasMapaActual = 3;
            numCasillasMapaActualConFondo = 3;

            // Comedor variant 2 gives tiles 0, 1 and 2 the COMEDOR_FINAL_1..3 backgrounds and the
            // warm floor tint, which fills all three tiles of this map.
            this.CrearComedor(0, motorGrafico2D, 2);

            // All three tiles are NO_JUGABLE, so this map only moves the story along through the
            // events attached below.
            this.casillas[0].SetTipoCasilla(Casilla.TipoCasilla.NO_JUGABLE);
            this.casillas[1].SetTipoCasilla(Casilla.TipoCasilla.NO_JUGABLE);
            this.casillas[2].SetTipoCasilla(Casilla.TipoCasilla.NO_JUGABLE);

            // Titles follow on from the numbering of earlier maps. With i = 0, 1 and 2 the tiles
            // get "33", "34" and "35".
            for (int i = 0; i < this.numCasillasMapaActual; i++)
                this.casillas[i].SetTituloCasilla((33 + i).ToString());

            // Puts MAMA on tile 0 at offset (20, 14) with no sprite flip; the last argument is
            // passed through as given.
            this.casillas[0].SetPersonajeAncladoCasilla(Casilla.Personaje.MAMA, new Vector2(20, 14), SpriteEffects.None, 1);

            


            //EVENTO ANTES DE JUGAR CASILLA 33

            Escena[] escenas1 = new Escena[16];

            // Each Escena gets the shared infoJugadores and motorGrafico2D, a scenario image, two
            // character-image slots, an object image, the line of text and the speaking character.
            // In this array the key suffix matches the index, d07_c33_00 through d07_c33_15,
            // filling all 16 slots.
            escenas1[0] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.COMEDOR_FINAL, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.NENE_ALEGRE, Escena.ImagenObjeto.TARTA, Idioma.Traducir("d07_c33_00"), Escena.Personaje.NENE);
            escenas1[1] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.COMEDOR_FINAL, Escena.ImagenPersonaje.MAMA_SENYALANDO, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.TARTA, Idioma.Traducir("d07_c33_01"), Escena.Personaje.MAMA);
            escenas1[2] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.COMEDOR_FINAL, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.NENE_ALEGRE, Escena.ImagenObjeto.TARTA, Idioma.Traducir("d07_c33_02"), Escena.Personaje.NENE);
            escenas1[3] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.COMEDOR_FINAL, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.NINI_SENYALANDO, Escena.ImagenObjeto.TARTA, Idioma.Traducir("d07_c33_03"), Escena.Personaje.NINI);
            escenas1[4] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.COMEDOR_FINAL, Escena.ImagenPersonaje.NENE, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL, Idioma.Traducir("d07_c33_04"), Escena.Personaje.NULL);
            escenas1[5] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.COMEDOR_FINAL, Escena.ImagenPersonaje.NENE_ALEGRE, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL, Idioma.Traducir("d07_c33_05"), Escena.Personaje.NENE);
            escenas1[6] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.COMEDOR_FINAL, Escena.ImagenPersonaje.NENE_SOPLANDO, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.TARTA, Idioma.Traducir("d07_c33_06"), Escena.Personaje.NULL);
            // The sound is attached to the scene object after it is built, so this call must come
            // after the assignment above it. Only scene 6 of this event gets the HINCHAR sound.
            escenas1[6].SetSonido(GestorMusica.TipoSonido.HINCHAR, 0.8f, 0.5f);
            escenas1[7] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.COMEDOR_FINAL, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.PUPAS, Escena.ImagenObjeto.NULL, Idioma.Traducir("d07_c33_07"), Escena.Personaje.PUPAS);
            escenas1[8] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.COMEDOR_FINAL, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.NINI, Escena.ImagenObjeto.NULL, Idioma.Traducir("d07_c33_08"), Escena.Personaje.NINI);
            escenas1[9] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.COMEDOR_FINAL, Escena.ImagenPersonaje.NENE_SENYALANDO, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL, Idioma.Traducir("d07_c33_09"), Escena.Personaje.NENE);
            escenas1[10] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.COMEDOR_FINAL, Escena.ImagenPersonaje.MAMA_SENYALANDO, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL, Idioma.Traducir("d07_c33_10"), Escena.Personaje.MAMA);
            escenas1[11] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.COMEDOR_FINAL, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.NINYOS, Escena.ImagenObjeto.NULL, Idioma.Traducir("d07_c33_11"), Escena.Personaje.NULL);
            escenas1[12] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.COMEDOR_FINAL, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL, Idioma.Traducir("d07_c33_12"), Escena.Personaje.NULL);
            escenas1[13] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.COMEDOR_FINAL, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.CATALEJOS, Escena.ImagenObjeto.NULL, Idioma.Traducir("d07_c33_13"), Escena.Personaje.CATALEJOS);
            escenas1[14] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.COMEDOR_FINAL, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.NINYOS, Escena.ImagenObjeto.NULL, Idioma.Traducir("d07_c33_14"), Escena.Personaje.NULL);
            escenas1[15] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.COMEDOR_FINAL, Escena.ImagenPersonaje.NENE_ALEGRE, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL, Idioma.Traducir("d07_c33_15"), Escena.Personaje.NENE);
            
            // Wraps the 16 scenes in an Evento that plays before tile index 1, the tile titled
            // "34", is reached. Every array slot must be filled before this, because no slot is
            // skipped here.
            this.casillas[1].SetEventoAntesDeJugar(new Evento(escenas1));





            //EVENTO ANTES DE JUGAR CASILLA 34

            Escena[] escenas2 = new Escena[32];

            // Holds 32 scenes, but the translation keys only run from d07_c34_00 to d07_c34_30
            // because slot 21 uses a literal string. Up to slot 20 the key matches the index. From
            // slot 22 onward the key number is the index minus one, so escenas2[22] uses
            // d07_c34_21 and escenas2[31] uses d07_c34_30.
            escenas2[0] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.COMEDOR_FINAL, Escena.ImagenPersonaje.NENE, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.REGALO, Idioma.Traducir("d07_c34_00"), Escena.Personaje.NENE);
            escenas2[1] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.COMEDOR_FINAL, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.NINYOS, Escena.ImagenObjeto.NULL, Idioma.Traducir("d07_c34_01"), Escena.Personaje.NULL);
            escenas2[2] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.COMEDOR_FINAL, Escena.ImagenPersonaje.NENE, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.REGALO, Idioma.Traducir("d07_c34_02"), Escena.Personaje.NENE);
            escenas2[3] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.COMEDOR_FINAL, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.REGALO, Idioma.Traducir("d07_c34_03"), Escena.Personaje.NULL);
            escenas2[4] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.COMEDOR_FINAL, Escena.ImagenPersonaje.NENE_ALEGRE, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.COMETA, Idioma.Traducir("d07_c34_04"), Escena.Personaje.NENE);
            escenas2[5] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.COMEDOR_FINAL, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.RISAS, Escena.ImagenObjeto.COMETA, Idioma.Traducir("d07_c34_05"), Escena.Personaje.RISAS);
            escenas2[6] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.COMEDOR_FINAL, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.NINI_SENYALANDO, Escena.ImagenObjeto.NULL, Idioma.Traducir("d07_c34_06"), Escena.Personaje.NINI);
            escenas2[7] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.COMEDOR_FINAL, Escena.ImagenPersonaje.NENE_ALEGRE, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.BOLOS, Idioma.Traducir("d07_c34_07"), Escena.Personaje.NENE);
            escenas2[8] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.COMEDOR_FINAL, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.NINA, Escena.ImagenObjeto.BOLOS, Idioma.Traducir("d07_c34_08"), Escena.Personaje.NINA);
            escenas2[9] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.COMEDOR_FINAL, Escena.ImagenPersonaje.NENE_ALEGRE, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.PELOTA, Idioma.Traducir("d07_c34_09"), Escena.Personaje.NENE);
            escenas2[10] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.COMEDOR_FINAL, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.PUPAS, Escena.ImagenObjeto.PELOTA, Idioma.Traducir("d07_c34_10"), Escena.Personaje.PUPAS);
            escenas2[11] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.COMEDOR_FINAL, Escena.ImagenPersonaje.NENE_ALEGRE, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.TAMBOR, Idioma.Traducir("d07_c34_11"), Escena.Personaje.NENE);
            escenas2[12] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.COMEDOR_FINAL, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.NINI_SENYALANDO, Escena.ImagenObjeto.TAMBOR, Idioma.Traducir("d07_c34_12"), Escena.Personaje.NINI);
            escenas2[13] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.COMEDOR_FINAL, Escena.ImagenPersonaje.NENE_ALEGRE, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL, Idioma.Traducir("d07_c34_13"), Escena.Personaje.NENE);
            escenas2[14] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.COMEDOR_FINAL, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.CATALEJOS, Escena.ImagenObjeto.NULL, Idioma.Traducir("d07_c34_14"), Escena.Personaje.CATALEJOS);
            escenas2[15] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.COMEDOR_FINAL, Escena.ImagenPersonaje.NENE_ALEGRE, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL, Idioma.Traducir("d07_c34_15"), Escena.Personaje.NENE);
            escenas2[16] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.COMEDOR_FINAL, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.NINI_SENYALANDO, Escena.ImagenObjeto.NULL, Idioma.Traducir("d07_c34_16"), Escena.Personaje.NINI);
            escenas2[17] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.COMEDOR_FINAL, Escena.ImagenPersonaje.NENE_ALEGRE, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL, Idioma.Traducir("d07_c34_17"), Escena.Personaje.NENE);
            escenas2[18] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.COMEDOR_FINAL, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.NINI_SENYALANDO, Escena.ImagenObjeto.NULL, Idioma.Traducir("d07_c34_18"), Escena.Personaje.NINI);
            escenas2[19] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.COMEDOR_FINAL, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.NINI_SENYALANDO, Escena.ImagenObjeto.NULL, Idioma.Traducir("d07_c34_19"), Escena.Personaje.NINI);
            escenas2[20] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.COMEDOR_FINAL, Escena.ImagenPersonaje.NENE, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL, Idioma.Traducir("d07_c34_20"), Escena.Personaje.NENE);
            // This line is the literal "..." rather than a translation key, so it shows the same
            // in every language. It is what shifts the key numbering of every later slot by one.
            escenas2[21] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.COMEDOR_FINAL, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.CHUCHO, Escena.ImagenObjeto.NULL, "...", Escena.Personaje.CHUCHO);
            escenas2[22] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.COMEDOR_FINAL, Escena.ImagenPersonaje.NENE_ALEGRE, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL, Idioma.Traducir("d07_c34_21"), Escena.Personaje.NENE);
            escenas2[23] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.COMEDOR_FINAL, Escena.ImagenPersonaje.NENE_ALEGRE, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL, Idioma.Traducir("d07_c34_22"), Escena.Personaje.NENE);
            escenas2[24] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.COMEDOR_FINAL, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.MAMA_SENYALANDO, Escena.ImagenObjeto.NULL, Idioma.Traducir("d07_c34_23"), Escena.Personaje.MAMA);
            escenas2[25] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.COMEDOR_FINAL, Escena.ImagenPersonaje.NENE, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL, Idioma.Traducir("d07_c34_24"), Escena.Personaje.NENE);

            // Collects the names of the signed-in players into one readable list, which is spliced
            // into Mama's line at slot 26.
            string nombresJugadores = "";

            // Goes through every player slot from 0 to NUM_MAX_JUGADORES - 1. A slot adds a name
            // only if Gamer.SignedInGamers has a gamer at its PlayerIndex, so the gaps left by
            // empty slots leave no stray separators.
            for (int i = 0; i < InfoJugadores.NUM_MAX_JUGADORES; i++)
            {
                if (Gamer.SignedInGamers[InfoJugador.IntToPlayerIndex(i)] != null)
                {
                    // The first name found is added bare and each later one is prefixed with ", ".
                    // With three signed-in players A, B and C this gives "A, B, C".
                    if (nombresJugadores == "")
                        nombresJugadores += infoJugadores.GetInfoJugador(i).GetNombreUsuario();
                    else
                        nombresJugadores += ", " + infoJugadores.GetInfoJugador(i).GetNombreUsuario();
                }
            }

            // Swaps the last comma for the translated conjunction so the list reads naturally. For
            // "A, B, C", posComa is 4. Substring(0, 4) is "A, B", followed by " " and the
            // conjunction. Substring(5, 7 - 4 - 1) is " C", whose leading space is the one that
            // followed the comma, so the result is "A, B <conjunction> C". With one player or none
            // there is no comma, LastIndexOf returns -1 and the text is left as is.
            int posComa = nombresJugadores.LastIndexOf(",");
            
            // The test is > 0, not >= 0. A comma at position 0 can only come from an empty first
            // name followed by others, and then no replacement is made.
            if (posComa > 0)
                nombresJugadores = nombresJugadores.Substring(0, posComa) + " " + Idioma.Traducir("Conjuncion") + nombresJugadores.Substring(posComa + 1, nombresJugadores.Length - posComa - 1);

            // The text is the translated opening, a space, the name list and a trailing "...".
            // With no signed-in players the name list is empty and the line ends in " ...".
            escenas2[26] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.COMEDOR_FINAL, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.MAMA_SENYALANDO, Escena.ImagenObjeto.NULL, Idioma.Traducir("d07_c34_25") + " " + nombresJugadores + "...", Escena.Personaje.MAMA);
            escenas2[27] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.COMEDOR_FINAL, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.MAMA_SENYALANDO, Escena.ImagenObjeto.NULL, Idioma.Traducir("d07_c34_26"), Escena.Personaje.MAMA);
            escenas2[28] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.COMEDOR_FINAL, Escena.ImagenPersonaje.NENE, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL, Idioma.Traducir("d07_c34_27"), Escena.Personaje.NENE);
            escenas2[29] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.COMEDOR_FINAL, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.MAMA, Escena.ImagenObjeto.NULL, Idioma.Traducir("d07_c34_28"), Escena.Personaje.MAMA);
            escenas2[30] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.COMEDOR_FINAL, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL, Idioma.Traducir("d07_c34_29"), Escena.Personaje.NULL);
            // The last scene has no scenario and no character images, only the ROTULO object and
            // its text. It is the only scene in this file built with ImagenEscenario.NULL.
            escenas2[31] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.NULL, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.ROTULO, Idioma.Traducir("d07_c34_30"), Escena.Personaje.NULL);
            
            // Plays before tile index 2, the tile titled "35". The name list is read once here
            // when the map is built, so players who sign in or out later do not change the line.
            this.casillas[2].SetEventoAntesDeJugar(new Evento(escenas2));





            //EVENTO AL FINAL DEL MAPA
            Escena[] escenasFinMapa = new Escena[11];

            // Holds 11 end-of-map scenes with keys d07_c35_00 through d07_c35_10, where the key
            // suffix matches the index.
            escenasFinMapa[0] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.COMEDOR_FINAL, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.NINI, Escena.ImagenObjeto.NULL, Idioma.Traducir("d07_c35_00"), Escena.Personaje.NINI);
            escenasFinMapa[1] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.COMEDOR_FINAL, Escena.ImagenPersonaje.NENE, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL, Idioma.Traducir("d07_c35_01"), Escena.Personaje.NENE);
            escenasFinMapa[2] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.COMEDOR_FINAL, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.NINYOS, Escena.ImagenObjeto.NULL, Idioma.Traducir("d07_c35_02"), Escena.Personaje.NULL);
            escenasFinMapa[3] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.COMEDOR_FINAL, Escena.ImagenPersonaje.NENE, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL, Idioma.Traducir("d07_c35_03"), Escena.Personaje.NENE);
            escenasFinMapa[4] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.COMEDOR_FINAL, Escena.ImagenPersonaje.NENE_SENYALANDO, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.VIDEOJUEGO, Idioma.Traducir("d07_c35_04"), Escena.Personaje.NENE);
            // Only scene 4, where the VIDEOJUEGO object appears, gets the LLUVIA_ESTRELLAS sound.
            // As with the earlier event, the call must follow the scene's construction.
            escenasFinMapa[4].SetSonido(GestorMusica.TipoSonido.LLUVIA_ESTRELLAS, 0.8f, 0);
            escenasFinMapa[5] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.COMEDOR_FINAL, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.NINI, Escena.ImagenObjeto.NULL, Idioma.Traducir("d07_c35_05"), Escena.Personaje.NINI);
            escenasFinMapa[6] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.COMEDOR_FINAL, Escena.ImagenPersonaje.NENE, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL, Idioma.Traducir("d07_c35_06"), Escena.Personaje.NENE);
            escenasFinMapa[7] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.COMEDOR_FINAL, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.MAMA_SENYALANDO, Escena.ImagenObjeto.VIDEOJUEGO, Idioma.Traducir("d07_c35_07"), Escena.Personaje.MAMA);
            escenasFinMapa[8] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.COMEDOR_FINAL, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.NINYOS, Escena.ImagenObjeto.NULL, Idioma.Traducir("d07_c35_08"), Escena.Personaje.NULL);
            escenasFinMapa[9] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.COMEDOR_FINAL, Escena.ImagenPersonaje.NENE_ALEGRE, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL, Idioma.Traducir("d07_c35_09"), Escena.Personaje.NENE);
            // Both character-image slots are NULL but the speaker is still NENE. Which portrait
            // shows and whose name is attached are set separately.
            escenasFinMapa[10] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.COMEDOR_FINAL, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL, Idioma.Traducir("d07_c35_10"), Escena.Personaje.NENE);

            // Kept in eventoFinalMapa instead of on a tile. It runs when the map as a whole
            // finishes, not before any one tile is played.
            this.eventoFinalMapa = new Evento(escenasFinMapa);
        }







        /// <summary>
        /// Dresses two consecutive tiles as the bedroom: HABITACION_1 and HABITACION_2, each set
        /// NO_JUGABLE and given an empty title, plus the same warm floor tint as the dining room.
        /// The tiles at primeraCasilla and primeraCasilla + 1 must exist. Unlike the other place
        /// helpers, this one also sets the tile type and title, so a caller does not have to.
        /// </summary>
        private void CrearHabitacionNene(int primeraCasilla, MotorGrafico2D motorGrafico2D)
        {
            this.casillas[primeraCasilla].SetTipoCasilla(Casilla.TipoCasilla.NO_JUGABLE);
            this.casillas[primeraCasilla].SetAspectoFondoCasilla(Casilla.AspectoFondoCasilla.HABITACION_1, motorGrafico2D);
            this.casillas[primeraCasilla].SetTituloCasilla("");

            this.casillas[primeraCasilla+1].SetTipoCasilla(Casilla.TipoCasilla.NO_JUGABLE);
            this.casillas[primeraCasilla+1].SetAspectoFondoCasilla(Casilla.AspectoFondoCasilla.HABITACION_2, motorGrafico2D);
            this.casillas[primeraCasilla+1].SetTituloCasilla("");

            // The tint loop covers exactly the two tiles set above. Color(255, 204, 68) is an
            // opaque colour, since the three-argument XNA constructor uses an alpha of 255.
            for (int i = 0; i < 2; i++)
                this.casillas[primeraCasilla + i].SetModulacionColorSuelo(new Color(255, 204, 68));
        }

        /// <summary>
        /// Paints three consecutive tiles with one of three dining-room sets chosen by numComedor:
        /// 0 for plain, 1 for balloons, 2 for the final room. The tiles at primeraCasilla through
        /// primeraCasilla + 2 must exist. Only backgrounds and floor tint change; type and title
        /// are left to the caller.
        /// </summary>
        private void CrearComedor(int primeraCasilla, MotorGrafico2D motorGrafico2D, int numComedor)
        {
            // A numComedor outside 0 to 2 matches no case. The three backgrounds are then left as
            // they were, but the tint loop below still runs.
            switch (numComedor)
            {
                case 0:
                    this.casillas[primeraCasilla].SetAspectoFondoCasilla(Casilla.AspectoFondoCasilla.COMEDOR_1, motorGrafico2D);
                    this.casillas[primeraCasilla+1].SetAspectoFondoCasilla(Casilla.AspectoFondoCasilla.COMEDOR_2, motorGrafico2D);
                    this.casillas[primeraCasilla+2].SetAspectoFondoCasilla(Casilla.AspectoFondoCasilla.COMEDOR_3, motorGrafico2D);
                    break;

                case 1:
                    this.casillas[primeraCasilla].SetAspectoFondoCasilla(Casilla.AspectoFondoCasilla.COMEDOR_GLOBOS_1, motorGrafico2D);
                    this.casillas[primeraCasilla+1].SetAspectoFondoCasilla(Casilla.AspectoFondoCasilla.COMEDOR_GLOBOS_2, motorGrafico2D);
                    this.casillas[primeraCasilla+2].SetAspectoFondoCasilla(Casilla.AspectoFondoCasilla.COMEDOR_GLOBOS_3, motorGrafico2D);
                    break;

                case 2:
                    this.casillas[primeraCasilla].SetAspectoFondoCasilla(Casilla.AspectoFondoCasilla.COMEDOR_FINAL_1, motorGrafico2D);
                    this.casillas[primeraCasilla+1].SetAspectoFondoCasilla(Casilla.AspectoFondoCasilla.COMEDOR_FINAL_2, motorGrafico2D);
                    this.casillas[primeraCasilla+2].SetAspectoFondoCasilla(Casilla.AspectoFondoCasilla.COMEDOR_FINAL_3, motorGrafico2D);
                    break;
            }

            // The tint is applied whatever numComedor is, and it uses the same warm colour as the
            // bedroom, so adjoining indoor tiles share one floor colour.
            for (int i = 0; i < 3; i++)
                this.casillas[primeraCasilla + i].SetModulacionColorSuelo(new Color(255, 204, 68));
        }

        /// <summary>
        /// Dresses three consecutive tiles as the outside of the home: the house, the dog's kennel
        /// and a fence, in that order. Tile type and title are not touched.
        /// </summary>
        private void CrearCasaNene(int primeraCasilla, MotorGrafico2D motorGrafico2D)
        {
            this.casillas[primeraCasilla].SetAspectoFondoCasilla(Casilla.AspectoFondoCasilla.CASA, motorGrafico2D);
            this.casillas[primeraCasilla + 1].SetAspectoFondoCasilla(Casilla.AspectoFondoCasilla.CASITA_CHUCHO, motorGrafico2D);
            this.casillas[primeraCasilla + 2].SetAspectoFondoCasilla(Casilla.AspectoFondoCasilla.VALLA, motorGrafico2D);

            // Green floor tint, the same colour CrearParque uses, so outdoor grass looks the same
            // wherever these two places are placed.
            for (int i = 0; i < 3; i++)
                this.casillas[primeraCasilla + i].SetModulacionColorSuelo(new Color(50, 200, 0));
        }

        /// <summary>
        /// Dresses five consecutive tiles as the school: the three COLEGIO pieces framed by an
        /// ARBOLES tile on each side. The tiles at primeraCasilla through primeraCasilla + 4 must
        /// exist.
        /// </summary>
        private void CrearColegio(int primeraCasilla, MotorGrafico2D motorGrafico2D)
        {
            this.casillas[primeraCasilla].SetAspectoFondoCasilla(Casilla.AspectoFondoCasilla.ARBOLES, motorGrafico2D);
            this.casillas[primeraCasilla+1].SetAspectoFondoCasilla(Casilla.AspectoFondoCasilla.COLEGIO_1, motorGrafico2D);
            this.casillas[primeraCasilla+2].SetAspectoFondoCasilla(Casilla.AspectoFondoCasilla.COLEGIO_2, motorGrafico2D);
            this.casillas[primeraCasilla+3].SetAspectoFondoCasilla(Casilla.AspectoFondoCasilla.COLEGIO_3, motorGrafico2D);
            this.casillas[primeraCasilla+4].SetAspectoFondoCasilla(Casilla.AspectoFondoCasilla.ARBOLES, motorGrafico2D);

            // The orange-brown tint covers all five tiles, including the two tree tiles, so the
            // floor colour does not change at the school's edges.
            for (int i = 0; i < 5; i++)
                this.casillas[primeraCasilla + i].SetModulacionColorSuelo(new Color(204, 119, 68));
        }

        /// <summary>
        /// Dresses two consecutive tiles as the classroom with CLASE_1 and CLASE_2 and a light blue
        /// floor. It sets no tile type or title.
        /// </summary>
        private void CrearClase(int primeraCasilla, MotorGrafico2D motorGrafico2D)
        {
            this.casillas[primeraCasilla].SetAspectoFondoCasilla(Casilla.AspectoFondoCasilla.CLASE_1, motorGrafico2D);
            this.casillas[primeraCasilla + 1].SetAspectoFondoCasilla(Casilla.AspectoFondoCasilla.CLASE_2, motorGrafico2D);

            for (int i = 0; i < 2; i++)
                this.casillas[primeraCasilla + i].SetModulacionColorSuelo(new Color(160, 190, 255));
        }

        /// <summary>
        /// Dresses five consecutive tiles as the park, with tree tiles at offsets 0, 2 and 4 around
        /// the seesaw and the slide. The tiles at primeraCasilla through primeraCasilla + 4 must
        /// exist.
        /// </summary>
        private void CrearParque(int primeraCasilla, MotorGrafico2D motorGrafico2D)
        {
            this.casillas[primeraCasilla].SetAspectoFondoCasilla(Casilla.AspectoFondoCasilla.ARBOLES, motorGrafico2D);
            this.casillas[primeraCasilla + 1].SetAspectoFondoCasilla(Casilla.AspectoFondoCasilla.BALANCIN, motorGrafico2D);
            this.casillas[primeraCasilla + 2].SetAspectoFondoCasilla(Casilla.AspectoFondoCasilla.ARBOLES, motorGrafico2D);
            this.casillas[primeraCasilla + 3].SetAspectoFondoCasilla(Casilla.AspectoFondoCasilla.TOBOGAN, motorGrafico2D);
            this.casillas[primeraCasilla + 4].SetAspectoFondoCasilla(Casilla.AspectoFondoCasilla.ARBOLES, motorGrafico2D);

            // Same green as CrearCasaNene, applied to all five park tiles.
            for (int i = 0; i < 5; i++)
                this.casillas[primeraCasilla + i].SetModulacionColorSuelo(new Color(50, 200, 0));
        }
    }
}
