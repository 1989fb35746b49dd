/*
 * Builds the board for two day-three map variants of Mapa: CrearMapaTipoDia3_1 lays out a
 * 28-square route and CrearMapaTipoDia3_2 a 2-square one. Both methods write the shared fields
 * numCasillasMapaActual, numCasillasMapaActualConFondo, casillas and eventoFinalMapa, so whichever
 * runs last defines the current map. Each follows the same steps: set the square counts, call
 * Crear helpers that place a location at a starting index, override the type of chosen squares,
 * anchor characters to squares, then attach scene sequences. Scenes are Escena objects wrapped in
 * an Evento, either hung on a square with SetEventoAntesDeJugar or stored as the map's closing
 * event.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Nene_Minigames.Configuracion;
using Nene_Minigames.Idiomas;
using RenteRa;
using RenteRa.objetosDibujables;
namespace Nene_Minigames.Mapa {
    public partial class Mapa : ObjetoDibujable {
        /// <summary>
        /// Configures the 28-square layout. Squares are addressed by absolute index from 0 to 27,
        /// so moving a location means shifting its Crear call and every casillas index tied to it.
        /// Squares 5, 6, 10 to 15 and 18 to 22 are not touched here beyond whatever the Crear
        /// helpers set.
        /// </summary>
        private void CrearMapaTipoDia3_1(MotorGrafico2D motorGrafico2D) {
            // The count is 28, one more than the highest index used below (27).
            numCasillasMapaActual = 28;
            // numCasillasMapaActualConFondo gets the same value as numCasillasMapaActual in both
            // methods of this file.
            numCasillasMapaActualConFondo = 28;


            //--- CASILLA INICIAL --- CASA NENE
            CrearCasaNene(0, motorGrafico2D);
            // Only the starting square gets a title in this method. The title goes through
            // Idioma.Traducir, unlike the literal titles set in CrearMapaTipoDia3_2.
            casillas[0].SetTituloCasilla(Idioma.Traducir("Salida"));
            // Squares 0 and 1 are both NO_JUGABLE, so the route opens on two non-playable squares.
            casillas[0].SetTipoCasilla(Casilla.TipoCasilla.NO_JUGABLE);
            casillas[1].SetTipoCasilla(Casilla.TipoCasilla.NO_JUGABLE);

            //--- COLEGIO ---
            CrearColegio(7, motorGrafico2D);
            casillas[7].SetTipoCasilla(Casilla.TipoCasilla.NO_JUGABLE);
            casillas[8].SetTipoCasilla(Casilla.TipoCasilla.JUGADO_PEONZA);
            casillas[9].SetTipoCasilla(Casilla.TipoCasilla.NO_JUGABLE);

            //--- CASA NINI  ---
            CrearCasaNini(16, motorGrafico2D);
            casillas[17].SetTipoCasilla(Casilla.TipoCasilla.NO_JUGABLE);

            //--- DESCAMPADO ---
            CrearDescampado(23, motorGrafico2D);
            casillas[23].SetTipoCasilla(Casilla.TipoCasilla.NO_JUGABLE);
            casillas[24].SetTipoCasilla(Casilla.TipoCasilla.JUGADO_PEONZA);
            casillas[25].SetTipoCasilla(Casilla.TipoCasilla.JUGADO_PEONZA);
            casillas[26].SetTipoCasilla(Casilla.TipoCasilla.JUGADO_PEONZA);
            casillas[27].SetTipoCasilla(Casilla.TipoCasilla.NO_JUGABLE);



            // Each anchored character gets a Vector2 position, a horizontal flip through
            // SpriteEffects.FlipHorizontally and the same 0.9f value. Only the positions differ
            // from square to square.
            casillas[1].SetPersonajeAncladoCasilla(Casilla.Personaje.CHUCHO, new Vector2(125, 15), SpriteEffects.FlipHorizontally, 0.9f);
            casillas[7].SetPersonajeAncladoCasilla(Casilla.Personaje.PUPAS, new Vector2(135, 17), SpriteEffects.FlipHorizontally, 0.9f);
            casillas[8].SetPersonajeAncladoCasilla(Casilla.Personaje.RISAS, new Vector2(75, 17), SpriteEffects.FlipHorizontally, 0.9f);
            // Catalejos on square 9 is the only anchor with a negative x (-55). Squares 7 and 8
            // use 135 and 75, so the three school anchors are spread across x values 135, 75 and
            // -55.
            casillas[9].SetPersonajeAncladoCasilla(Casilla.Personaje.CATALEJOS, new Vector2(-55, 17), SpriteEffects.FlipHorizontally, 0.9f);
            casillas[17].SetPersonajeAncladoCasilla(Casilla.Personaje.ABUELO, new Vector2(120, 14), SpriteEffects.FlipHorizontally, 0.9f);



            {
                // Each scene list lives in its own brace block, so the local name eventos can be
                // declared again in the next block. The array length must equal the number of
                // slots filled, because any unassigned slot stays null when the array reaches
                // Evento.
                Escena[] eventos = new Escena[5];
                // Escena takes, in order: player info, the graphics engine, a scenario image, two
                // character image slots, an object image, the translated text and the speaking
                // Personaje. This opening scene has no scenario and no characters, only the ROTULO
                // object, and its speaker is Personaje.NULL.
                eventos[0] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.NULL, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.ROTULO, Idioma.Traducir("d03_c00_00"), Escena.Personaje.NULL);
                // In every scene of this file, at most one of the two character image slots is
                // non-NULL. Nene images always use the first slot, while Nini appears in either
                // slot.
                eventos[1] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.HABITACION, Escena.ImagenPersonaje.NENE, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL, Idioma.Traducir("d03_c00_01"), Escena.Personaje.NENE);
                eventos[2] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.HABITACION, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.MAMA, Escena.ImagenObjeto.NULL, Idioma.Traducir("d03_c00_02"), Escena.Personaje.MAMA);
                eventos[3] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.HABITACION, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.NINI, Escena.ImagenObjeto.NULL, Idioma.Traducir("d03_c00_03"), Escena.Personaje.NINI);
                eventos[4] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.HABITACION, Escena.ImagenPersonaje.NENE, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL, Idioma.Traducir("d03_c00_04"), Escena.Personaje.NENE);
                // The array order is the order handed to Evento. The event is attached to square
                // 0, the Salida square.
                casillas[0].SetEventoAntesDeJugar(new Evento(eventos));
            }

            {
                // Squares 1 to 4 each get a short scene list set at CASA_NENE. Squares 2 to 4
                // carry scenes even though this method gives them no type of their own.
                Escena[] eventos = new Escena[2];
                eventos[0] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.CASA_NENE, Escena.ImagenPersonaje.NENE, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL, Idioma.Traducir("d03_c01_00"), Escena.Personaje.NENE);
                eventos[1] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.CASA_NENE, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.NINI, Escena.ImagenObjeto.NULL, Idioma.Traducir("d03_c01_01"), Escena.Personaje.NINI);
                casillas[1].SetEventoAntesDeJugar(new Evento(eventos));
            }

            {
                Escena[] eventos = new Escena[2];
                eventos[0] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.CASA_NENE, Escena.ImagenPersonaje.NENE, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL, Idioma.Traducir("d03_c02_00"), Escena.Personaje.NENE);
                eventos[1] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.CASA_NENE, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.NINI_CONTENTA, Escena.ImagenObjeto.NULL, Idioma.Traducir("d03_c02_01"), Escena.Personaje.NINI);
                casillas[2].SetEventoAntesDeJugar(new Evento(eventos));
            }

            {
                Escena[] eventos = new Escena[3];
                eventos[0] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.CASA_NENE, Escena.ImagenPersonaje.NENE, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL, Idioma.Traducir("d03_c03_00"), Escena.Personaje.NENE);
                eventos[1] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.CASA_NENE, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.NINI, Escena.ImagenObjeto.NULL, Idioma.Traducir("d03_c03_01"), Escena.Personaje.NINI);
                eventos[2] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.CASA_NENE, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.NINI_CONTENTA, Escena.ImagenObjeto.NULL, Idioma.Traducir("d03_c03_02"), Escena.Personaje.NINI);
                casillas[3].SetEventoAntesDeJugar(new Evento(eventos));
            }

            {
                Escena[] eventos = new Escena[4];
                eventos[0] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.CASA_NENE, Escena.ImagenPersonaje.NENE, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL, Idioma.Traducir("d03_c04_00"), Escena.Personaje.NENE);
                // Nini's pose changes within one exchange (NINI_SENYALANDO, then NINI_CONTENTA)
                // while the speaker stays Personaje.NINI. The image and the speaker are
                // independent arguments and must be kept consistent by hand.
                eventos[1] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.CASA_NENE, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.NINI_SENYALANDO, Escena.ImagenObjeto.NULL, Idioma.Traducir("d03_c04_01"), Escena.Personaje.NINI);
                eventos[2] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.CASA_NENE, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.NINI_CONTENTA, Escena.ImagenObjeto.NULL, Idioma.Traducir("d03_c04_02"), Escena.Personaje.NINI);
                eventos[3] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.CASA_NENE, Escena.ImagenPersonaje.NENE_MOSQUEO, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL, Idioma.Traducir("d03_c04_03"), Escena.Personaje.NENE);
                casillas[4].SetEventoAntesDeJugar(new Evento(eventos));
            }

            {
                // The school sequence for square 7 has eight scenes. It moves between the anchored
                // characters Pupas, Risas and Catalejos and the two children, all in the COLEGIO
                // scenario.
                Escena[] eventos = new Escena[8];
                eventos[0] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.COLEGIO, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.PUPAS, Escena.ImagenObjeto.NULL, Idioma.Traducir("d03_c07_00"), Escena.Personaje.PUPAS);
                eventos[1] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.COLEGIO, Escena.ImagenPersonaje.NENE, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL, Idioma.Traducir("d03_c07_01"), Escena.Personaje.NENE);
                eventos[2] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.COLEGIO, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.PUPAS, Escena.ImagenObjeto.NULL, Idioma.Traducir("d03_c07_02"), Escena.Personaje.PUPAS);
                eventos[3] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.COLEGIO, Escena.ImagenPersonaje.NINI_CONTENTA, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL, Idioma.Traducir("d03_c07_03"), Escena.Personaje.NINI);
                eventos[4] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.COLEGIO, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.RISAS, Escena.ImagenObjeto.NULL, Idioma.Traducir("d03_c07_04"), Escena.Personaje.RISAS);
                eventos[5] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.COLEGIO, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.CATALEJOS, Escena.ImagenObjeto.NULL, Idioma.Traducir("d03_c07_05"), Escena.Personaje.CATALEJOS);
                eventos[6] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.COLEGIO, Escena.ImagenPersonaje.NENE, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL, Idioma.Traducir("d03_c07_06"), Escena.Personaje.NENE);
                eventos[7] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.COLEGIO, Escena.ImagenPersonaje.NINI, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL, Idioma.Traducir("d03_c07_07"), Escena.Personaje.NINI);
                casillas[7].SetEventoAntesDeJugar(new Evento(eventos));
            }

            {
                // Square 8, the JUGADO_PEONZA square of the school block, has eight scenes. Across
                // them, Nini's image goes from NINI_CONTENTA to NINI_ENFADADA, and Catalejos
                // speaks twice.
                Escena[] eventos = new Escena[8];
                eventos[0] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.COLEGIO, Escena.ImagenPersonaje.NINI_CONTENTA, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL, Idioma.Traducir("d03_c08_00"), Escena.Personaje.NINI);
                eventos[1] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.COLEGIO, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.RISAS, Escena.ImagenObjeto.NULL, Idioma.Traducir("d03_c08_01"), Escena.Personaje.RISAS);
                eventos[2] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.COLEGIO, Escena.ImagenPersonaje.NENE, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL, Idioma.Traducir("d03_c08_02"), Escena.Personaje.NENE);
                eventos[3] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.COLEGIO, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.CATALEJOS, Escena.ImagenObjeto.NULL, Idioma.Traducir("d03_c08_03"), Escena.Personaje.CATALEJOS);
                eventos[4] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.COLEGIO, Escena.ImagenPersonaje.NINI_ENFADADA, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL, Idioma.Traducir("d03_c08_04"), Escena.Personaje.NINI);
                eventos[5] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.COLEGIO, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.CATALEJOS, Escena.ImagenObjeto.NULL, Idioma.Traducir("d03_c08_05"), Escena.Personaje.CATALEJOS);
                eventos[6] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.COLEGIO, Escena.ImagenPersonaje.NENE, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL, Idioma.Traducir("d03_c08_06"), Escena.Personaje.NENE);
                eventos[7] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.COLEGIO, Escena.ImagenPersonaje.NINI_ENFADADA, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL, Idioma.Traducir("d03_c08_07"), Escena.Personaje.NINI);
                casillas[8].SetEventoAntesDeJugar(new Evento(eventos));
            }

            {
                // Among the square events, square 9's is the only one that changes scenario
                // mid-sequence: three CLASE scenes, then six in COLEGIO.
                Escena[] eventos = new Escena[9];
                // The speaker enum PROFESORA differs from the image enum PROFESORA_SENYALANDO, so
                // renaming one does not affect the other.
                eventos[0] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.CLASE, Escena.ImagenPersonaje.PROFESORA_SENYALANDO, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL, Idioma.Traducir("d03_c09_00"), Escena.Personaje.PROFESORA);
                eventos[1] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.CLASE, Escena.ImagenPersonaje.PROFESORA_SENYALANDO, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL, Idioma.Traducir("d03_c09_01"), Escena.Personaje.PROFESORA);
                eventos[2] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.CLASE, Escena.ImagenPersonaje.PROFESORA_SENYALANDO, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL, Idioma.Traducir("d03_c09_02"), Escena.Personaje.PROFESORA);
                // This scene has a scenario but no character images and no speaker. The ROTULO
                // scenes are the reverse: an object but no scenario.
                eventos[3] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.COLEGIO, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL, Idioma.Traducir("d03_c09_03"), Escena.Personaje.NULL);
                eventos[4] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.COLEGIO, Escena.ImagenPersonaje.NENE, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL, Idioma.Traducir("d03_c09_04"), Escena.Personaje.NENE);
                eventos[5] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.COLEGIO, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.NINI_ENFADADA, Escena.ImagenObjeto.NULL, Idioma.Traducir("d03_c09_05"), Escena.Personaje.NINI);
                eventos[6] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.COLEGIO, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.NINI_ENFADADA, Escena.ImagenObjeto.NULL, Idioma.Traducir("d03_c09_06"), Escena.Personaje.NINI);
                eventos[7] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.COLEGIO, Escena.ImagenPersonaje.NENE, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL, Idioma.Traducir("d03_c09_07"), Escena.Personaje.NENE);
                eventos[8] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.COLEGIO, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.NINI, Escena.ImagenObjeto.NULL, Idioma.Traducir("d03_c09_08"), Escena.Personaje.NINI);
                casillas[9].SetEventoAntesDeJugar(new Evento(eventos));
            }

            {
                // Square 17, where Abuelo is anchored, carries the longest list in the file: ten
                // scenes, indexed 0 to 9.
                Escena[] eventos = new Escena[10];
                eventos[0] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.CASA_NINI, Escena.ImagenPersonaje.NINI, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL, Idioma.Traducir("d03_c17_00"), Escena.Personaje.NINI);
                eventos[1] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.CASA_NINI, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.ABUELO, Escena.ImagenObjeto.NULL, Idioma.Traducir("d03_c17_01"), Escena.Personaje.ABUELO);
                eventos[2] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.CASA_NINI, Escena.ImagenPersonaje.NENE, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL, Idioma.Traducir("d03_c17_02"), Escena.Personaje.NENE);
                eventos[3] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.CASA_NINI, Escena.ImagenPersonaje.NINI_CONTENTA, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL, Idioma.Traducir("d03_c17_03"), Escena.Personaje.NINI);
                eventos[4] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.CASA_NINI, Escena.ImagenPersonaje.NINI, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL, Idioma.Traducir("d03_c17_04"), Escena.Personaje.NINI);
                eventos[5] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.CASA_NINI, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.ABUELO, Escena.ImagenObjeto.NULL, Idioma.Traducir("d03_c17_05"), Escena.Personaje.ABUELO);
                eventos[6] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.CASA_NINI, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.ABUELO, Escena.ImagenObjeto.NULL, Idioma.Traducir("d03_c17_06"), Escena.Personaje.ABUELO);
                eventos[7] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.CASA_NINI, Escena.ImagenPersonaje.NENE, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL, Idioma.Traducir("d03_c17_07"), Escena.Personaje.NENE);
                eventos[8] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.CASA_NINI, Escena.ImagenPersonaje.NINI, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL, Idioma.Traducir("d03_c17_08"), Escena.Personaje.NINI);
                eventos[9] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.CASA_NINI, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.ABUELO, Escena.ImagenObjeto.NULL, Idioma.Traducir("d03_c17_09"), Escena.Personaje.ABUELO);
                casillas[17].SetEventoAntesDeJugar(new Evento(eventos));
            }

            {
                // Squares 23 to 26 each get one or two DESCAMPADO scenes, with Abuelo speaking in
                // every one except the first scene of square 25. Square 27 gets no square event;
                // the closing sequence below goes to eventoFinalMapa instead.
                Escena[] eventos = new Escena[1];
                eventos[0] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.DESCAMPADO, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.ABUELO, Escena.ImagenObjeto.NULL, Idioma.Traducir("d03_c23_00"), Escena.Personaje.ABUELO);
                casillas[23].SetEventoAntesDeJugar(new Evento(eventos));
            }

            {
                Escena[] eventos = new Escena[1];
                eventos[0] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.DESCAMPADO, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.ABUELO, Escena.ImagenObjeto.NULL, Idioma.Traducir("d03_c24_00"), Escena.Personaje.ABUELO);
                casillas[24].SetEventoAntesDeJugar(new Evento(eventos));
            }

            {
                Escena[] eventos = new Escena[2];
                eventos[0] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.DESCAMPADO, Escena.ImagenPersonaje.NENE, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL, Idioma.Traducir("d03_c25_00"), Escena.Personaje.NENE);
                eventos[1] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.DESCAMPADO, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.ABUELO, Escena.ImagenObjeto.NULL, Idioma.Traducir("d03_c25_01"), Escena.Personaje.ABUELO);
                casillas[25].SetEventoAntesDeJugar(new Evento(eventos));
            }


            {
                Escena[] eventos = new Escena[1];
                eventos[0] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.DESCAMPADO, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.ABUELO, Escena.ImagenObjeto.NULL, Idioma.Traducir("d03_c26_00"), Escena.Personaje.ABUELO);
                casillas[26].SetEventoAntesDeJugar(new Evento(eventos));
            }

            {
                // The closing sequence is not attached to any square. It is assigned to
                // eventoFinalMapa at the end of this block.
                Escena[] eventos = new Escena[8];

                eventos[0] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.DESCAMPADO, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.ABUELO, Escena.ImagenObjeto.NULL, Idioma.Traducir("d03_c28_00"), Escena.Personaje.ABUELO);
                // Each closing scene gets its own modulation colour right after construction. Red
                // and green drop by 10 per scene while blue stays at 255: scene 0 is (250, 250,
                // 255), scene 3 is 250 - 3*10 = 220, and scene 7 is 180. The tint therefore moves
                // further toward blue as the sequence advances, and the true flag is the same for
                // all eight.
                eventos[0].SetModulacionColor(new Color(250, 250, 255), true);
                eventos[1] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.DESCAMPADO, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.ABUELO, Escena.ImagenObjeto.NULL, Idioma.Traducir("d03_c28_01"), Escena.Personaje.ABUELO);
                eventos[1].SetModulacionColor(new Color(240, 240, 255), true);
                eventos[2] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.DESCAMPADO, Escena.ImagenPersonaje.NENE_ALEGRE, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL, Idioma.Traducir("d03_c28_02"), Escena.Personaje.NENE);
                eventos[2].SetModulacionColor(new Color(230, 230, 255), true);
                eventos[3] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.DESCAMPADO, Escena.ImagenPersonaje.NINI_CONTENTA, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL, Idioma.Traducir("d03_c28_03"), Escena.Personaje.NINI);
                eventos[3].SetModulacionColor(new Color(220, 220, 255), true);
                eventos[4] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.DESCAMPADO, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.ABUELO, Escena.ImagenObjeto.NULL, Idioma.Traducir("d03_c28_04"), Escena.Personaje.ABUELO);
                eventos[4].SetModulacionColor(new Color(210, 210, 255), true);
                eventos[5] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.DESCAMPADO, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.NINI, Escena.ImagenObjeto.NULL, Idioma.Traducir("d03_c28_05"), Escena.Personaje.NINI);
                eventos[5].SetModulacionColor(new Color(200, 200, 255), true);
                eventos[6] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.DESCAMPADO, Escena.ImagenPersonaje.NENE, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL, Idioma.Traducir("d03_c28_06"), Escena.Personaje.NENE);
                eventos[6].SetModulacionColor(new Color(190, 190, 255), true);
                // The last scene switches back to the HABITACION scenario, with no character,
                // object or speaker.
                eventos[7] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.HABITACION, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL, Idioma.Traducir("d03_c28_07"), Escena.Personaje.NULL);
                // This colour, (180, 180, 255), is the same value CrearMapaTipoDia3_2 applies to
                // its tinted scenes.
                eventos[7].SetModulacionColor(new Color(180, 180, 255), true);

                // Assigning eventoFinalMapa overwrites whatever value it held, and
                // CrearMapaTipoDia3_2 assigns the same field.
                eventoFinalMapa = new Evento(eventos);
            }
        }

        
        /// <summary>
        /// Configures the two-square layout. Square 0 is built by CrearHabitacionNene, while square
        /// 1 gets only a type and a title, with no Crear call of its own in this method.
        /// </summary>
        private void CrearMapaTipoDia3_2(MotorGrafico2D motorGrafico2D) {
            // With the counts at 2, only casillas 0 and 1 are addressed below.
            numCasillasMapaActual = 2;
            numCasillasMapaActualConFondo = 2;


            //--- CASILLA INICIAL --- HABITACION NENE 2
            CrearHabitacionNene(0, motorGrafico2D);
            // Both titles are literal strings set directly, not passed through Idioma.Traducir
            // like the Salida title of the 28-square map.
            casillas[0].SetTituloCasilla("21");

            // Square 1 becomes JUGADO_PEONZA. Square 0 keeps whatever type CrearHabitacionNene
            // gives it, since no SetTipoCasilla call targets it here.
            casillas[1].SetTipoCasilla(Casilla.TipoCasilla.JUGADO_PEONZA);
            casillas[1].SetTituloCasilla("22");

            {
                // Square 0 gets a single Nene scene in HABITACION.
                Escena[] eventos = new Escena[1];
                eventos[0] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.HABITACION, Escena.ImagenPersonaje.NENE, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL, Idioma.Traducir("d03b_c00_00"), Escena.Personaje.NENE);
                // This uses the same (180, 180, 255) modulation as the last closing scene of the
                // 28-square map.
                eventos[0].SetModulacionColor(new Color(180, 180, 255), true);

                casillas[0].SetEventoAntesDeJugar(new Evento(eventos));
            }

            {
                // This map's closing event has four scenes. The first three share HABITACION and
                // the (180, 180, 255) colour; the fourth is a ROTULO scene with no scenario.
                Escena[] eventos = new Escena[4];
                eventos[0] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.HABITACION, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL, Idioma.Traducir("d03b_c01_00"), Escena.Personaje.NULL);
                eventos[0].SetModulacionColor(new Color(180, 180, 255), true);
                eventos[1] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.HABITACION, Escena.ImagenPersonaje.NENE, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL, Idioma.Traducir("d03b_c01_01"), Escena.Personaje.NENE);
                eventos[1].SetModulacionColor(new Color(180, 180, 255), true);
                // This scene shows only the LUNA object over the scenario, with no character
                // images and no speaker.
                eventos[2] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.HABITACION, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.LUNA, Idioma.Traducir("d03b_c01_02"), Escena.Personaje.NULL);
                eventos[2].SetModulacionColor(new Color(180, 180, 255), true);
                // Unlike scenes 0 to 2, this ROTULO scene gets no SetModulacionColor call, so it
                // keeps whatever colour state Escena starts with.
                eventos[3] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.NULL, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.ROTULO, Idioma.Traducir("d03b_c01_03"), Escena.Personaje.NULL);
                // eventoFinalMapa is replaced here too, so calling this method after
                // CrearMapaTipoDia3_1 discards that map's closing event.
                eventoFinalMapa = new Evento(eventos);
            }
        }
       
    }
}
