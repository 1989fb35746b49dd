/*
 * Builds the fourth day's board inside the partial Mapa class. CrearMapaTipoDia4_1 sets the square
 * counts, places buildings, sets square types and anchors characters to some squares, then
 * attaches a dialogue sequence to each story square. Each sequence is an array of Escena objects
 * wrapped in an Evento. Each Escena gets infoJugadores, the graphics engine, a scenery, two
 * character images, an object image, a line of text and a Personaje value. Most sequences become a
 * square's before-play event, but the last square's sequence goes into eventoFinalMapa. The method
 * writes only to the shared casillas collection and that field, and expects casillas to hold
 * entries at indices 0 to 32.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;
using Microsoft.Xna.Framework.Media;
using RenteRa.objetosDibujables;
using RenteRa;

using Nene_Minigames.Idiomas;

namespace Nene_Minigames.Mapa
{
    //Clase que representa el mapa por el que se moveran nuestros inquilinos :)
    public partial class Mapa : ObjetoDibujable
    {
        //----------------------------------------
        // CREAR MAPA TIPO 4 
        //----------------------------------------
        private void CrearMapaTipoDia4_1(MotorGrafico2D motorGrafico2D)
        {     
            //Inicializamos la lista/mapa de casillas
            numCasillasMapaActual = 33;
            // Every index used below lies between 0 and 32, so with 33 squares, index 32 is the
            // last one; the second count is set one higher, 34 against 33. casillas must already
            // hold an object at each index up to 32 before this method runs, because every later
            // statement indexes it directly and a missing entry would throw.
            numCasillasMapaActualConFondo = 34; 

            //Establecemos el mapa           
            this.CrearCasaNene(0, motorGrafico2D);
            // The title and type for square 0 are set after CrearCasaNene returns, so whatever
            // that helper puts on the square, these two calls are the last to set its title and
            // type. The title goes through Idioma.Traducir like the dialogue lines, so it follows
            // the current language.
            casillas[0].SetTituloCasilla(Idioma.Traducir("Salida")); 
            casillas[0].SetTipoCasilla(Casilla.TipoCasilla.NO_JUGABLE);
            // Square 1 has no building but is still typed NO_JUGABLE. CHUCHO is anchored here and
            // the square has its own before-play event further down.
            casillas[1].SetTipoCasilla(Casilla.TipoCasilla.NO_JUGABLE);
            // Buildings go on squares 0, 7, 16, 25 and 32, each helper receiving the square index
            // and the engine. The type is set separately after each helper on every one of those
            // squares except 25, which has no SetTipoCasilla call in this method.
            this.CrearColegio(7, motorGrafico2D);
            casillas[7].SetTipoCasilla(Casilla.TipoCasilla.NO_JUGABLE);
            // Square 9 has no building but is typed NO_JUGABLE. Its event holds the class scenes,
            // which at 13 scenes ties with squares 16 and 26 for the longest sequence here.
            casillas[9].SetTipoCasilla(Casilla.TipoCasilla.NO_JUGABLE);
            // The tournament park goes on square 16. The three squares after it and square 20 each
            // get an anchored character and an event of their own.
            this.CrearParqueTorneoPeonza(16, motorGrafico2D);
            
            casillas[16].SetTipoCasilla(Casilla.TipoCasilla.NO_JUGABLE);
            // Squares 17, 18 and 19 form the only JUGADO_PEONZA run; square 20, typed NO_JUGABLE
            // just below, closes it.
            casillas[17].SetTipoCasilla(Casilla.TipoCasilla.JUGADO_PEONZA);
            casillas[18].SetTipoCasilla(Casilla.TipoCasilla.JUGADO_PEONZA);           
            casillas[19].SetTipoCasilla(Casilla.TipoCasilla.JUGADO_PEONZA);            
            casillas[20].SetTipoCasilla(Casilla.TipoCasilla.NO_JUGABLE);
            // Squares 22-23 and 28-29 are typed JUGADO_CALLEJERO in pairs. Any square not named in
            // a SetTipoCasilla call keeps the type it had before this method ran, including 8, 21
            // and 27, which still receive events below.
            casillas[22].SetTipoCasilla(Casilla.TipoCasilla.JUGADO_CALLEJERO);
            casillas[23].SetTipoCasilla(Casilla.TipoCasilla.JUGADO_CALLEJERO);
            // The grandfather's house is created on square 25, yet the NO_JUGABLE type, the
            // anchored ABUELO and the CASA_ABUELO event all go on square 26.
            this.CrearCasaAbuelo(25, motorGrafico2D);
            casillas[26].SetTipoCasilla(Casilla.TipoCasilla.NO_JUGABLE);
            casillas[28].SetTipoCasilla(Casilla.TipoCasilla.JUGADO_CALLEJERO);
            casillas[29].SetTipoCasilla(Casilla.TipoCasilla.JUGADO_CALLEJERO);
            // The closing home is placed on 32, the highest index the 33-square count allows. As
            // on square 0, its type is set after the helper so this call is the last to set it.
            this.CrearCasaNene(32, motorGrafico2D);
            casillas[32].SetTipoCasilla(Casilla.TipoCasilla.NO_JUGABLE);
            
            //Establecemos los personajes anclados al mapa
            casillas[1].SetPersonajeAncladoCasilla(Casilla.Personaje.CHUCHO, new Vector2(125, 15), SpriteEffects.FlipHorizontally, 0.9f);
            // Every anchor call passes FlipHorizontally and the same 0.9f value; only the square,
            // the Personaje and the Vector2 differ. Anchors sit on squares 1, 7, 16 to 20, 26 and
            // 32, each of which is typed above, either NO_JUGABLE or JUGADO_PEONZA.
            casillas[7].SetPersonajeAncladoCasilla(Casilla.Personaje.PUPAS, new Vector2(135, 17), SpriteEffects.FlipHorizontally, 0.9f);
            casillas[16].SetPersonajeAncladoCasilla(Casilla.Personaje.TENDERO, new Vector2(135, 14), SpriteEffects.FlipHorizontally, 0.9f);
            // Across squares 17 to 20 the x offset falls from 75 to -55, -110 and -240 while y
            // stays at 17. The anchors on the other squares use x between 125 and 135 with y of
            // 14, 15 or 17.
            casillas[17].SetPersonajeAncladoCasilla(Casilla.Personaje.RISAS, new Vector2(75, 17), SpriteEffects.FlipHorizontally, 0.9f);
            casillas[18].SetPersonajeAncladoCasilla(Casilla.Personaje.CATALEJOS, new Vector2(-55, 17), SpriteEffects.FlipHorizontally, 0.9f);
            casillas[19].SetPersonajeAncladoCasilla(Casilla.Personaje.NINA, new Vector2(-110, 17), SpriteEffects.FlipHorizontally, 0.9f);
            // PUPAS is anchored on both square 7 and square 20, so the same Personaje value may be
            // anchored on more than one square.
            casillas[20].SetPersonajeAncladoCasilla(Casilla.Personaje.PUPAS, new Vector2(-240, 17), SpriteEffects.FlipHorizontally, 0.9f);
            casillas[26].SetPersonajeAncladoCasilla(Casilla.Personaje.ABUELO, new Vector2(135, 14), SpriteEffects.FlipHorizontally, 0.9f);
            casillas[32].SetPersonajeAncladoCasilla(Casilla.Personaje.MAMA, new Vector2(130, 14), SpriteEffects.FlipHorizontally, 0.9f);

           
            //-----------------------------------------------
            //Establecemos los ficheros de audio y de conv 
            //-----------------------------------------------           
            
            //Casilla 00 - Evento antes de jugar 
            int numEscenas0 = 5;
            // Every block below follows the same recipe: a count, an array of that length, one
            // Escena per slot, then an Evento built from the array. The count must equal the
            // number of slots filled, because an unassigned slot stays null inside the array
            // handed to Evento.
            Escena[] escenas0 = new Escena[numEscenas0];
            // Lines come from Idioma.Traducir with keys made of d04_c, the square number in two
            // digits and the scene index in two digits; for example, escenas0[2] reads d04_c00_02.
            // This opening scene has NULL scenery, no character and only the ROTULO object image,
            // the same shape as the very last scene of square 32.
            escenas0[0] = new Escena(infoJugadores,motorGrafico2D, Escena.ImagenEscenario.NULL, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.ROTULO, Idioma.Traducir("d04_c00_00"), Escena.Personaje.NULL);
            // Most scenes fill only one of the two character-image arguments. The Personaje value
            // is passed separately and is not derived from the images, so the two can differ; the
            // few scenes that show two images are marked below.
            escenas0[1] = new Escena(infoJugadores,motorGrafico2D, Escena.ImagenEscenario.HABITACION, Escena.ImagenPersonaje.NENE, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL, Idioma.Traducir("d04_c00_01"), Escena.Personaje.NENE);
            escenas0[2] = new Escena(infoJugadores,motorGrafico2D, Escena.ImagenEscenario.HABITACION, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.MAMA, Escena.ImagenObjeto.NULL, Idioma.Traducir("d04_c00_02"), Escena.Personaje.MAMA);
            escenas0[3] = new Escena(infoJugadores,motorGrafico2D, Escena.ImagenEscenario.HABITACION, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.NINI, Escena.ImagenObjeto.NULL, Idioma.Traducir("d04_c00_03"), Escena.Personaje.NINI);
            escenas0[4] = new Escena(infoJugadores,motorGrafico2D, Escena.ImagenEscenario.HABITACION, Escena.ImagenPersonaje.NENE, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL, Idioma.Traducir("d04_c00_04"), Escena.Personaje.NENE);
            // The local array is not used again after this call, so from here on its scenes are
            // reached only through the Evento stored on square 0.
            casillas[0].SetEventoAntesDeJugar(new Evento(escenas0));
            
            //Casilla 01
            int numEscenas1 = 7;
            // All seven scenes use CASA_NENE scenery and switch between NINI and NENE. The third
            // scene uses the NINI_CONTENTA image while keeping the NINI Personaje.
            Escena[] escenas1 = new Escena[numEscenas1];
            escenas1[0] = new Escena(infoJugadores,motorGrafico2D, Escena.ImagenEscenario.CASA_NENE, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.NINI, Escena.ImagenObjeto.NULL, Idioma.Traducir("d04_c01_00"), Escena.Personaje.NINI);
            escenas1[1] = new Escena(infoJugadores,motorGrafico2D, Escena.ImagenEscenario.CASA_NENE, Escena.ImagenPersonaje.NENE, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL, Idioma.Traducir("d04_c01_01"), Escena.Personaje.NENE);
            escenas1[2] = new Escena(infoJugadores,motorGrafico2D, Escena.ImagenEscenario.CASA_NENE, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.NINI_CONTENTA, Escena.ImagenObjeto.NULL, Idioma.Traducir("d04_c01_02"), Escena.Personaje.NINI);
            escenas1[3] = new Escena(infoJugadores,motorGrafico2D, Escena.ImagenEscenario.CASA_NENE, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.NINI, Escena.ImagenObjeto.NULL, Idioma.Traducir("d04_c01_03"), Escena.Personaje.NINI);
            escenas1[4] = new Escena(infoJugadores,motorGrafico2D, Escena.ImagenEscenario.CASA_NENE, Escena.ImagenPersonaje.NENE, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL, Idioma.Traducir("d04_c01_04"), Escena.Personaje.NENE);
            escenas1[5] = new Escena(infoJugadores,motorGrafico2D, Escena.ImagenEscenario.CASA_NENE, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.NINI, Escena.ImagenObjeto.NULL, Idioma.Traducir("d04_c01_05"), Escena.Personaje.NINI);
            escenas1[6] = new Escena(infoJugadores,motorGrafico2D, Escena.ImagenEscenario.CASA_NENE, Escena.ImagenPersonaje.NENE, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL, Idioma.Traducir("d04_c01_06"), Escena.Personaje.NENE);
            // CHUCHO is anchored on square 1, yet none of these seven scenes names CHUCHO in an
            // image or Personaje argument.
            casillas[1].SetEventoAntesDeJugar(new Evento(escenas1));

            //Casilla 07
            int numEscenas7 = 4;
            // All four scenes on square 7 use COLEGIO scenery. The anchored PUPAS speaks in the
            // first and third scenes, in the fifth-argument image slot.
            Escena[] escenas7 = new Escena[numEscenas7];
            escenas7[0] = new Escena(infoJugadores,motorGrafico2D, Escena.ImagenEscenario.COLEGIO, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.PUPAS, Escena.ImagenObjeto.NULL, Idioma.Traducir("d04_c07_00"), Escena.Personaje.PUPAS);
            escenas7[1] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.COLEGIO, Escena.ImagenPersonaje.NENE, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL, Idioma.Traducir("d04_c07_01"), Escena.Personaje.NENE);
            escenas7[2] = new Escena(infoJugadores,motorGrafico2D, Escena.ImagenEscenario.COLEGIO, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.PUPAS, Escena.ImagenObjeto.NULL, Idioma.Traducir("d04_c07_02"), Escena.Personaje.PUPAS);
            escenas7[3] = new Escena(infoJugadores,motorGrafico2D, Escena.ImagenEscenario.COLEGIO, Escena.ImagenPersonaje.NINI, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL, Idioma.Traducir("d04_c07_03"), Escena.Personaje.NINI);
            casillas[7].SetEventoAntesDeJugar(new Evento(escenas7));

            //Casilla 08
            int numEscenas8 = 5;
            // Square 8 receives an event although this method gives it neither a building nor a
            // type, so events can be attached regardless of a square's type.
            Escena[] escenas8 = new Escena[numEscenas8];
            escenas8[0] = new Escena(infoJugadores,motorGrafico2D, Escena.ImagenEscenario.COLEGIO, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.NINI, Escena.ImagenObjeto.NULL, Idioma.Traducir("d04_c08_00"), Escena.Personaje.NINI);
            escenas8[1] = new Escena(infoJugadores,motorGrafico2D, Escena.ImagenEscenario.COLEGIO, Escena.ImagenPersonaje.NENE, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL, Idioma.Traducir("d04_c08_01"), Escena.Personaje.NENE);
            escenas8[2] = new Escena(infoJugadores,motorGrafico2D, Escena.ImagenEscenario.COLEGIO, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.NINI, Escena.ImagenObjeto.NULL, Idioma.Traducir("d04_c08_02"), Escena.Personaje.NINI);
            escenas8[3] = new Escena(infoJugadores,motorGrafico2D, Escena.ImagenEscenario.COLEGIO, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.NINI, Escena.ImagenObjeto.NULL, Idioma.Traducir("d04_c08_03"), Escena.Personaje.NINI);
            escenas8[4] = new Escena(infoJugadores,motorGrafico2D, Escena.ImagenEscenario.COLEGIO, Escena.ImagenPersonaje.NENE, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL, Idioma.Traducir("d04_c08_04"), Escena.Personaje.NENE);
            casillas[8].SetEventoAntesDeJugar(new Evento(escenas8));

            //Casilla 09
            int numEscenas9 = 13;
            Escena[] escenas9 = new Escena[numEscenas9];
            // CASILLA_CONTAR is the only object image in this sequence, and it appears on this
            // first scene alone. PROFESORA_SENYALANDO, which opens the scene, recurs on every
            // even-numbered scene up to escenas9[9] except escenas9[8].
            escenas9[0] = new Escena(infoJugadores,motorGrafico2D, Escena.ImagenEscenario.CLASE, Escena.ImagenPersonaje.PROFESORA_SENYALANDO, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.CASILLA_CONTAR, Idioma.Traducir("d04_c09_00"), Escena.Personaje.PROFESORA);
            escenas9[1] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.CLASE, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.NENE_ENFERMO, Escena.ImagenObjeto.NULL, Idioma.Traducir("d04_c09_01"), Escena.Personaje.NENE);
            escenas9[2] = new Escena(infoJugadores,motorGrafico2D, Escena.ImagenEscenario.CLASE, Escena.ImagenPersonaje.PROFESORA_SENYALANDO, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL, Idioma.Traducir("d04_c09_02"), Escena.Personaje.PROFESORA);
            escenas9[3] = new Escena(infoJugadores,motorGrafico2D, Escena.ImagenEscenario.CLASE, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.NENE_ALEGRE, Escena.ImagenObjeto.NULL, Idioma.Traducir("d04_c09_03"), Escena.Personaje.NENE);
            escenas9[4] = new Escena(infoJugadores,motorGrafico2D, Escena.ImagenEscenario.CLASE, Escena.ImagenPersonaje.PROFESORA_SENYALANDO, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL, Idioma.Traducir("d04_c09_04"), Escena.Personaje.PROFESORA);
            escenas9[5] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.CLASE, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.NINI_CONTENTA, Escena.ImagenObjeto.NULL, Idioma.Traducir("d04_c09_05"), Escena.Personaje.NINI);
            escenas9[6] = new Escena(infoJugadores,motorGrafico2D, Escena.ImagenEscenario.CLASE, Escena.ImagenPersonaje.PROFESORA_SENYALANDO, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL, Idioma.Traducir("d04_c09_06"), Escena.Personaje.PROFESORA);
            escenas9[7] = new Escena(infoJugadores,motorGrafico2D, Escena.ImagenEscenario.CLASE, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.CATALEJOS, Escena.ImagenObjeto.NULL, Idioma.Traducir("d04_c09_07"), Escena.Personaje.CATALEJOS);
            // This scene passes a literal string instead of a translated key, so it reads the same
            // in every language. Key d04_c09_08 is never requested, while every other key in this
            // sequence matches its array index.
            escenas9[8] = new Escena(infoJugadores,motorGrafico2D, Escena.ImagenEscenario.CLASE, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.NINI_ENFADADA, Escena.ImagenObjeto.NULL, "Grrrrr...", Escena.Personaje.NINI);
            escenas9[9] = new Escena(infoJugadores,motorGrafico2D, Escena.ImagenEscenario.CLASE, Escena.ImagenPersonaje.PROFESORA_SENYALANDO, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL, Idioma.Traducir("d04_c09_09"), Escena.Personaje.PROFESORA); 
            // The scenery switches from CLASE to COLEGIO for the last three scenes. This first one
            // of them has no character image and a NULL Personaje.
            escenas9[10] = new Escena(infoJugadores,motorGrafico2D, Escena.ImagenEscenario.COLEGIO, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL, Idioma.Traducir("d04_c09_10"), Escena.Personaje.NULL);
            escenas9[11] = new Escena(infoJugadores,motorGrafico2D, Escena.ImagenEscenario.COLEGIO, Escena.ImagenPersonaje.NENE, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL, Idioma.Traducir("d04_c09_11"), Escena.Personaje.NENE);
            // Both image arguments are filled here, NENE_ALEGRE and NINI_CONTENTA, while the
            // Personaje value is NENE.
            escenas9[12] = new Escena(infoJugadores,motorGrafico2D, Escena.ImagenEscenario.COLEGIO, Escena.ImagenPersonaje.NENE_ALEGRE, Escena.ImagenPersonaje.NINI_CONTENTA, Escena.ImagenObjeto.NULL, Idioma.Traducir("d04_c09_12"), Escena.Personaje.NENE);
            casillas[9].SetEventoAntesDeJugar(new Evento(escenas9));

            //Casilla 16
            int numEscenas16 = 13;
            // All thirteen scenes of square 16 use PARQUE_BANDERAS scenery, which also serves
            // squares 17 to 21. TENDERO speaks most often in this sequence.
            Escena[] escenas16 = new Escena[numEscenas16];
            escenas16[0] = new Escena(infoJugadores,motorGrafico2D, Escena.ImagenEscenario.PARQUE_BANDERAS, Escena.ImagenPersonaje.NINI, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL, Idioma.Traducir("d04_c16_00"), Escena.Personaje.NINI);
            escenas16[1] = new Escena(infoJugadores,motorGrafico2D, Escena.ImagenEscenario.PARQUE_BANDERAS, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.TENDERO, Escena.ImagenObjeto.NULL, Idioma.Traducir("d04_c16_01"), Escena.Personaje.TENDERO);
            escenas16[2] = new Escena(infoJugadores,motorGrafico2D, Escena.ImagenEscenario.PARQUE_BANDERAS, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.TENDERO, Escena.ImagenObjeto.NULL, Idioma.Traducir("d04_c16_02"), Escena.Personaje.TENDERO);
            escenas16[3] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.PARQUE_BANDERAS, Escena.ImagenPersonaje.NENE_ALEGRE, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL, Idioma.Traducir("d04_c16_03"), Escena.Personaje.NENE);
            escenas16[4] = new Escena(infoJugadores,motorGrafico2D, Escena.ImagenEscenario.PARQUE_BANDERAS, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.TENDERO, Escena.ImagenObjeto.NULL, Idioma.Traducir("d04_c16_04"), Escena.Personaje.TENDERO);
            escenas16[5] = new Escena(infoJugadores,motorGrafico2D, Escena.ImagenEscenario.PARQUE_BANDERAS, Escena.ImagenPersonaje.NINI, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL, Idioma.Traducir("d04_c16_05"), Escena.Personaje.NINI);
            escenas16[6] = new Escena(infoJugadores,motorGrafico2D, Escena.ImagenEscenario.PARQUE_BANDERAS, Escena.ImagenPersonaje.NENE, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL, Idioma.Traducir("d04_c16_06"), Escena.Personaje.NENE);
            escenas16[7] = new Escena(infoJugadores,motorGrafico2D, Escena.ImagenEscenario.PARQUE_BANDERAS, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.TENDERO, Escena.ImagenObjeto.NULL, Idioma.Traducir("d04_c16_07"), Escena.Personaje.TENDERO);
            // With both images NULL, no object image and a NULL Personaje, this scene shows only
            // the scenery and its line.
            escenas16[8] = new Escena(infoJugadores,motorGrafico2D, Escena.ImagenEscenario.PARQUE_BANDERAS, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL, Idioma.Traducir("d04_c16_08"), Escena.Personaje.NULL);
            escenas16[9] = new Escena(infoJugadores,motorGrafico2D, Escena.ImagenEscenario.PARQUE_BANDERAS, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.TENDERO, Escena.ImagenObjeto.NULL, Idioma.Traducir("d04_c16_09"), Escena.Personaje.TENDERO);
            // The images show NENE and RISAS, yet the Personaje value is TENDERO. The next scene
            // repeats this with NINI and CATALEJOS.
            escenas16[10] = new Escena(infoJugadores,motorGrafico2D, Escena.ImagenEscenario.PARQUE_BANDERAS, Escena.ImagenPersonaje.NENE, Escena.ImagenPersonaje.RISAS, Escena.ImagenObjeto.NULL, Idioma.Traducir("d04_c16_10"), Escena.Personaje.TENDERO);
            escenas16[11] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.PARQUE_BANDERAS, Escena.ImagenPersonaje.NINI, Escena.ImagenPersonaje.CATALEJOS, Escena.ImagenObjeto.NULL, Idioma.Traducir("d04_c16_11"), Escena.Personaje.TENDERO);
            escenas16[12] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.PARQUE_BANDERAS, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.TENDERO, Escena.ImagenObjeto.NULL, Idioma.Traducir("d04_c16_12"), Escena.Personaje.TENDERO);
            casillas[16].SetEventoAntesDeJugar(new Evento(escenas16));

            //Casilla 17
            int numEscenas17 = 12;
            // Square 17 has twelve scenes, one fewer than square 16, and the key suffixes in this
            // sequence do not all match their array indices, as the next comments trace.
            Escena[] escenas17 = new Escena[numEscenas17];
            escenas17[0] = new Escena(infoJugadores,motorGrafico2D, Escena.ImagenEscenario.PARQUE_BANDERAS, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.TENDERO, Escena.ImagenObjeto.NULL, Idioma.Traducir("d04_c17_00"), Escena.Personaje.TENDERO);
            escenas17[1] = new Escena(infoJugadores,motorGrafico2D, Escena.ImagenEscenario.PARQUE_BANDERAS, Escena.ImagenPersonaje.NINI_CONTENTA, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL, Idioma.Traducir("d04_c17_01"), Escena.Personaje.NINI);
            escenas17[2] = new Escena(infoJugadores,motorGrafico2D, Escena.ImagenEscenario.PARQUE_BANDERAS, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.CATALEJOS, Escena.ImagenObjeto.NULL, Idioma.Traducir("d04_c17_02"), Escena.Personaje.CATALEJOS);
            // A literal ellipsis is passed here instead of a translated key. From the next scene
            // on, the key suffix is one below the array index: escenas17[4] reads d04_c17_03,
            // continuing up to escenas17[7] with d04_c17_06.
            escenas17[3] = new Escena(infoJugadores,motorGrafico2D, Escena.ImagenEscenario.PARQUE_BANDERAS, Escena.ImagenPersonaje.NINI_ENFADADA, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL, "...", Escena.Personaje.NINI);
            escenas17[4] = new Escena(infoJugadores,motorGrafico2D, Escena.ImagenEscenario.PARQUE_BANDERAS, Escena.ImagenPersonaje.NINI_CONTENTA, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL, Idioma.Traducir("d04_c17_03"), Escena.Personaje.NINI);
            escenas17[5] = new Escena(infoJugadores,motorGrafico2D, Escena.ImagenEscenario.PARQUE_BANDERAS, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.CATALEJOS, Escena.ImagenObjeto.NULL, Idioma.Traducir("d04_c17_04"), Escena.Personaje.CATALEJOS);
            escenas17[6] = new Escena(infoJugadores,motorGrafico2D, Escena.ImagenEscenario.PARQUE_BANDERAS, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.RISAS, Escena.ImagenObjeto.NULL, Idioma.Traducir("d04_c17_05"), Escena.Personaje.RISAS);
            escenas17[7] = new Escena(infoJugadores,motorGrafico2D, Escena.ImagenEscenario.PARQUE_BANDERAS, Escena.ImagenPersonaje.NENE, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL, Idioma.Traducir("d04_c17_06"), Escena.Personaje.NENE);
            // Here the suffix jumps to 08, so d04_c17_07 is never requested. From this slot to the
            // end, the suffix once again equals the array index, 08 through 11.
            escenas17[8] = new Escena(infoJugadores,motorGrafico2D, Escena.ImagenEscenario.PARQUE_BANDERAS, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.TENDERO, Escena.ImagenObjeto.NULL, Idioma.Traducir("d04_c17_08"), Escena.Personaje.TENDERO);
            // NENE and NINA are shown together while TENDERO is the Personaje, and the next scene
            // does the same with NINI and PUPAS.
            escenas17[9] = new Escena(infoJugadores,motorGrafico2D, Escena.ImagenEscenario.PARQUE_BANDERAS, Escena.ImagenPersonaje.NENE, Escena.ImagenPersonaje.NINA, Escena.ImagenObjeto.NULL, Idioma.Traducir("d04_c17_09"), Escena.Personaje.TENDERO);
            escenas17[10] = new Escena(infoJugadores,motorGrafico2D, Escena.ImagenEscenario.PARQUE_BANDERAS, Escena.ImagenPersonaje.NINI, Escena.ImagenPersonaje.PUPAS, Escena.ImagenObjeto.NULL, Idioma.Traducir("d04_c17_10"), Escena.Personaje.TENDERO);
            escenas17[11] = new Escena(infoJugadores,motorGrafico2D, Escena.ImagenEscenario.PARQUE_BANDERAS, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.TENDERO, Escena.ImagenObjeto.NULL, Idioma.Traducir("d04_c17_11"), Escena.Personaje.TENDERO);
            casillas[17].SetEventoAntesDeJugar(new Evento(escenas17));

            //Casilla 18
            int numEscenas18 = 7;
            Escena[] escenas18 = new Escena[numEscenas18];
            // Squares 17 to 20 all open with a TENDERO scene in the fifth-argument image slot.
            escenas18[0] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.PARQUE_BANDERAS, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.TENDERO, Escena.ImagenObjeto.NULL, Idioma.Traducir("d04_c18_00"), Escena.Personaje.TENDERO);
            escenas18[1] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.PARQUE_BANDERAS, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.PUPAS, Escena.ImagenObjeto.NULL, Idioma.Traducir("d04_c18_01"), Escena.Personaje.PUPAS);
            escenas18[2] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.PARQUE_BANDERAS, Escena.ImagenPersonaje.NINI_CONTENTA, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL, Idioma.Traducir("d04_c18_02"), Escena.Personaje.NINI);
            escenas18[3] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.PARQUE_BANDERAS, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.NINA, Escena.ImagenObjeto.NULL, Idioma.Traducir("d04_c18_03"), Escena.Personaje.NINA);
            escenas18[4] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.PARQUE_BANDERAS, Escena.ImagenPersonaje.NENE, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL, Idioma.Traducir("d04_c18_04"), Escena.Personaje.NENE);
            escenas18[5] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.PARQUE_BANDERAS, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.TENDERO, Escena.ImagenObjeto.NULL, Idioma.Traducir("d04_c18_05"), Escena.Personaje.TENDERO);
            // Like the closing scenes of squares 16 and 17, this last scene shows two images, NENE
            // and NINI, under the TENDERO Personaje.
            escenas18[6] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.PARQUE_BANDERAS, Escena.ImagenPersonaje.NENE, Escena.ImagenPersonaje.NINI, Escena.ImagenObjeto.NULL, Idioma.Traducir("d04_c18_06"), Escena.Personaje.TENDERO);
            casillas[18].SetEventoAntesDeJugar(new Evento(escenas18));

            //Casilla 19
            int numEscenas19 = 5;
            Escena[] escenas19 = new Escena[numEscenas19];
            // Five scenes: TENDERO opens and closes the sequence, with NINI_CONTENTA and NENE in
            // between.
            escenas19[0] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.PARQUE_BANDERAS, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.TENDERO, Escena.ImagenObjeto.NULL, Idioma.Traducir("d04_c19_00"), Escena.Personaje.TENDERO);
            escenas19[1] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.PARQUE_BANDERAS, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.NINI_CONTENTA, Escena.ImagenObjeto.NULL, Idioma.Traducir("d04_c19_01"), Escena.Personaje.NINI);
            escenas19[2] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.PARQUE_BANDERAS, Escena.ImagenPersonaje.NENE, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL, Idioma.Traducir("d04_c19_02"), Escena.Personaje.NENE);
            escenas19[3] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.PARQUE_BANDERAS, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.NINI_CONTENTA, Escena.ImagenObjeto.NULL, Idioma.Traducir("d04_c19_03"), Escena.Personaje.NINI);
            escenas19[4] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.PARQUE_BANDERAS, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.TENDERO, Escena.ImagenObjeto.NULL, Idioma.Traducir("d04_c19_04"), Escena.Personaje.TENDERO);
            casillas[19].SetEventoAntesDeJugar(new Evento(escenas19));

            //Casilla 20
            int numEscenas20 = 7;
            Escena[] escenas20 = new Escena[numEscenas20];
            escenas20[0] = new Escena(infoJugadores,motorGrafico2D, Escena.ImagenEscenario.PARQUE_BANDERAS, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.TENDERO, Escena.ImagenObjeto.NULL, Idioma.Traducir("d04_c20_00"), Escena.Personaje.TENDERO);
            // The PODIO_TORNEO_PEONZA object image appears on this scene and the next, with no
            // character image on either. This scene still passes TENDERO as its Personaje, while
            // the next one passes NULL.
            escenas20[1] = new Escena(infoJugadores,motorGrafico2D, Escena.ImagenEscenario.PARQUE_BANDERAS, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.PODIO_TORNEO_PEONZA, Idioma.Traducir("d04_c20_01"), Escena.Personaje.TENDERO);
            // SetSonido is called on this one scene object after construction, so it attaches only
            // to this scene. It is the only SetSonido call in the method, passing FINAL_BUENO with
            // 0.6f and 0.5f.
            escenas20[1].SetSonido(Configuracion.GestorMusica.TipoSonido.FINAL_BUENO, 0.6f, 0.5f);
            escenas20[2] = new Escena(infoJugadores,motorGrafico2D, Escena.ImagenEscenario.PARQUE_BANDERAS, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.PODIO_TORNEO_PEONZA, Idioma.Traducir("d04_c20_02"), Escena.Personaje.NULL);
            escenas20[3] = new Escena(infoJugadores,motorGrafico2D, Escena.ImagenEscenario.PARQUE_BANDERAS, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.TENDERO, Escena.ImagenObjeto.NULL, Idioma.Traducir("d04_c20_03"), Escena.Personaje.TENDERO);
            escenas20[4] = new Escena(infoJugadores,motorGrafico2D, Escena.ImagenEscenario.PARQUE_BANDERAS, Escena.ImagenPersonaje.NENE_ALEGRE, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL, Idioma.Traducir("d04_c20_04"), Escena.Personaje.NENE);
            // From this scene onward, every scene showing a NENE or NINI image also gets
            // SetMedalla, with PLATA for NENE and ORO for NINI. The flip follows the image slot:
            // None when the character is in the fourth argument and FlipHorizontally when it is in
            // the fifth. The next scene shows this with NINI in the fifth slot. Any scene added
            // here needs its own SetMedalla call to keep that pattern.
            escenas20[4].SetMedalla(motorGrafico2D, Escena.Medalla.PLATA, SpriteEffects.None);
            escenas20[5] = new Escena(infoJugadores,motorGrafico2D, Escena.ImagenEscenario.PARQUE_BANDERAS, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.NINI, Escena.ImagenObjeto.NULL, Idioma.Traducir("d04_c20_05"), Escena.Personaje.NINI);
            escenas20[5].SetMedalla(motorGrafico2D, Escena.Medalla.ORO, SpriteEffects.FlipHorizontally);
            escenas20[6] = new Escena(infoJugadores,motorGrafico2D, Escena.ImagenEscenario.PARQUE_BANDERAS, Escena.ImagenPersonaje.NENE, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL, Idioma.Traducir("d04_c20_06"), Escena.Personaje.NENE);
            escenas20[6].SetMedalla(motorGrafico2D, Escena.Medalla.PLATA, SpriteEffects.None);
            casillas[20].SetEventoAntesDeJugar(new Evento(escenas20));

            //Casilla 21
            int numEscenas21 = 2;
            // Square 21 holds two scenes repeating the NENE/PLATA and NINI/ORO pairing. This
            // method gives it no type, so the event sits on whatever type the square already had.
            Escena[] escenas21 = new Escena[numEscenas21];
            escenas21[0] = new Escena(infoJugadores,motorGrafico2D, Escena.ImagenEscenario.PARQUE_BANDERAS, Escena.ImagenPersonaje.NENE, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL, Idioma.Traducir("d04_c21_00"), Escena.Personaje.NENE);
            escenas21[0].SetMedalla(motorGrafico2D, Escena.Medalla.PLATA, SpriteEffects.None);
            escenas21[1] = new Escena(infoJugadores,motorGrafico2D, Escena.ImagenEscenario.PARQUE_BANDERAS, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.NINI, Escena.ImagenObjeto.NULL, Idioma.Traducir("d04_c21_01"), Escena.Personaje.NINI);
            escenas21[1].SetMedalla(motorGrafico2D, Escena.Medalla.ORO, SpriteEffects.FlipHorizontally);
            casillas[21].SetEventoAntesDeJugar(new Evento(escenas21));

            //Casilla 26
            int numEscenas26 = 13;
            Escena[] escenas26 = new Escena[numEscenas26];
            // This scene puts NINI_CONTENTA in the fourth argument, so ORO pairs with
            // SpriteEffects.None rather than a flip. This matches the slot rule set out at the
            // medal scenes of square 20.
            escenas26[0] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.CASA_ABUELO, Escena.ImagenPersonaje.NINI_CONTENTA, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL, Idioma.Traducir("d04_c26_00"), Escena.Personaje.NINI);
            escenas26[0].SetMedalla(motorGrafico2D, Escena.Medalla.ORO, SpriteEffects.None);
            escenas26[1] = new Escena(infoJugadores,motorGrafico2D, Escena.ImagenEscenario.CASA_ABUELO, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.ABUELO, Escena.ImagenObjeto.NULL, Idioma.Traducir("d04_c26_01"), Escena.Personaje.ABUELO);
            escenas26[2] = new Escena(infoJugadores,motorGrafico2D, Escena.ImagenEscenario.CASA_ABUELO, Escena.ImagenPersonaje.NENE_ALEGRE, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL, Idioma.Traducir("d04_c26_02"), Escena.Personaje.NENE);
            escenas26[2].SetMedalla(motorGrafico2D, Escena.Medalla.PLATA, SpriteEffects.None);
            escenas26[3] = new Escena(infoJugadores,motorGrafico2D, Escena.ImagenEscenario.CASA_ABUELO, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.ABUELO, Escena.ImagenObjeto.NULL, Idioma.Traducir("d04_c26_03"), Escena.Personaje.ABUELO);
            escenas26[4] = new Escena(infoJugadores,motorGrafico2D, Escena.ImagenEscenario.CASA_ABUELO, Escena.ImagenPersonaje.NINI, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL, Idioma.Traducir("d04_c26_04"), Escena.Personaje.NINI);
            escenas26[4].SetMedalla(motorGrafico2D, Escena.Medalla.ORO, SpriteEffects.None);
            escenas26[5] = new Escena(infoJugadores,motorGrafico2D, Escena.ImagenEscenario.CASA_ABUELO, Escena.ImagenPersonaje.NENE, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL, Idioma.Traducir("d04_c26_05"), Escena.Personaje.NENE);
            escenas26[5].SetMedalla(motorGrafico2D, Escena.Medalla.PLATA, SpriteEffects.None);
            escenas26[6] = new Escena(infoJugadores,motorGrafico2D, Escena.ImagenEscenario.CASA_ABUELO, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.ABUELO, Escena.ImagenObjeto.NULL, Idioma.Traducir("d04_c26_06"), Escena.Personaje.ABUELO);
            escenas26[7] = new Escena(infoJugadores,motorGrafico2D, Escena.ImagenEscenario.CASA_ABUELO, Escena.ImagenPersonaje.NENE_ALEGRE, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL, Idioma.Traducir("d04_c26_07"), Escena.Personaje.NENE);
            escenas26[7].SetMedalla(motorGrafico2D, Escena.Medalla.PLATA, SpriteEffects.None);
            // Scenes in this sequence without a medal are the three ABUELO lines, this empty scene
            // and the final empty scene. Each of them has no NENE or NINI image.
            escenas26[8] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.CASA_ABUELO, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL, Idioma.Traducir("d04_c26_08"), Escena.Personaje.NULL);
            escenas26[9] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.CASA_ABUELO, Escena.ImagenPersonaje.NINI, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL, Idioma.Traducir("d04_c26_09"), Escena.Personaje.NINI);
            escenas26[9].SetMedalla(motorGrafico2D, Escena.Medalla.ORO, SpriteEffects.None);
            // Colour modulation starts here. Red and green drop by 10 per scene while blue stays
            // at 255: 250, 240, 230 and 220 across escenas26[9] to escenas26[12]. The chain
            // carries on across squares: square 27 starts at 220 and ends at 210, then square 32
            // starts at 210. Changing one value therefore means shifting the ones after it to keep
            // the steps even.
            escenas26[9].SetModulacionColor(new Color(250, 250, 255), true);
            escenas26[10] = new Escena(infoJugadores,motorGrafico2D, Escena.ImagenEscenario.CASA_ABUELO, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.NINI, Escena.ImagenObjeto.NULL, Idioma.Traducir("d04_c26_10"), Escena.Personaje.NINI);
            escenas26[10].SetMedalla(motorGrafico2D, Escena.Medalla.ORO, SpriteEffects.FlipHorizontally);
            escenas26[10].SetModulacionColor(new Color(240, 240, 255), true);
            escenas26[11] = new Escena(infoJugadores,motorGrafico2D, Escena.ImagenEscenario.CASA_ABUELO, Escena.ImagenPersonaje.NENE, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL, Idioma.Traducir("d04_c26_11"), Escena.Personaje.NENE);
            escenas26[11].SetMedalla(motorGrafico2D, Escena.Medalla.PLATA, SpriteEffects.None);
            escenas26[11].SetModulacionColor(new Color(230, 230, 255), true);
            // The last scene has no images and a NULL Personaje but is still tinted 220,220,255,
            // the same value square 27's first scene repeats.
            escenas26[12] = new Escena(infoJugadores,motorGrafico2D, Escena.ImagenEscenario.CASA_ABUELO, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL, Idioma.Traducir("d04_c26_12"), Escena.Personaje.NULL);
            escenas26[12].SetModulacionColor(new Color(220, 220, 255), true);
            casillas[26].SetEventoAntesDeJugar(new Evento(escenas26));

            //Casilla 27
            int numEscenas27 = 2;
            // Square 27 has two scenes, tinted 220 and 210, with the usual medal pairing. Like
            // square 21, it receives no SetTipoCasilla call in this method.
            Escena[] escenas27 = new Escena[numEscenas27];
            escenas27[0] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.CASA_ABUELO, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.NINI, Escena.ImagenObjeto.NULL, Idioma.Traducir("d04_c27_00"), Escena.Personaje.NINI);
            escenas27[0].SetMedalla(motorGrafico2D, Escena.Medalla.ORO, SpriteEffects.FlipHorizontally);
            escenas27[0].SetModulacionColor(new Color(220, 220, 255), true);
            escenas27[1] = new Escena(infoJugadores,motorGrafico2D, Escena.ImagenEscenario.CASA_ABUELO, Escena.ImagenPersonaje.NENE, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL, Idioma.Traducir("d04_c27_01"), Escena.Personaje.NENE);
            escenas27[1].SetMedalla(motorGrafico2D, Escena.Medalla.PLATA, SpriteEffects.None);
            escenas27[1].SetModulacionColor(new Color(210, 210, 255), true);
            casillas[27].SetEventoAntesDeJugar(new Evento(escenas27));

            //Casilla 32
            int numEscenas32 = 9;
            Escena[] escenas32 = new Escena[numEscenas32];
            escenas32[0] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.CASA_NENE, Escena.ImagenPersonaje.NENE_ALEGRE, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL, Idioma.Traducir("d04_c32_00"), Escena.Personaje.NENE);
            // The tint picks up at 210 from square 27, falls to 200 and 190, then holds at 180
            // from escenas32[3] through escenas32[7]. The MAMA scenes get a tint but no medal.
            escenas32[0].SetModulacionColor(new Color(210, 210, 255), true);
            escenas32[0].SetMedalla(motorGrafico2D, Escena.Medalla.PLATA, SpriteEffects.None);
            escenas32[1] = new Escena(infoJugadores,motorGrafico2D, Escena.ImagenEscenario.CASA_NENE, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.MAMA, Escena.ImagenObjeto.NULL, Idioma.Traducir("d04_c32_01"), Escena.Personaje.MAMA);
            escenas32[1].SetModulacionColor(new Color(200, 200, 255), true);
            escenas32[2] = new Escena(infoJugadores,motorGrafico2D, Escena.ImagenEscenario.CASA_NENE, Escena.ImagenPersonaje.NENE_ALEGRE, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL, Idioma.Traducir("d04_c32_02"), Escena.Personaje.NENE);
            escenas32[2].SetMedalla(motorGrafico2D, Escena.Medalla.PLATA, SpriteEffects.None);
            escenas32[2].SetModulacionColor(new Color(190, 190, 255), true);
            escenas32[3] = new Escena(infoJugadores,motorGrafico2D, Escena.ImagenEscenario.CASA_NENE, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.MAMA, Escena.ImagenObjeto.NULL, Idioma.Traducir("d04_c32_03"), Escena.Personaje.MAMA);
            escenas32[3].SetModulacionColor(new Color(180, 180, 255), true);
            escenas32[4] = new Escena(infoJugadores,motorGrafico2D, Escena.ImagenEscenario.CASA_NENE, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.NINI, Escena.ImagenObjeto.NULL, Idioma.Traducir("d04_c32_04"), Escena.Personaje.NINI);
            escenas32[4].SetModulacionColor(new Color(180, 180, 255), true);
            escenas32[4].SetMedalla(motorGrafico2D, Escena.Medalla.ORO, SpriteEffects.FlipHorizontally);
            escenas32[5] = new Escena(infoJugadores,motorGrafico2D, Escena.ImagenEscenario.CASA_NENE, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.NINI, Escena.ImagenObjeto.NULL, Idioma.Traducir("d04_c32_05"), Escena.Personaje.NINI);
            escenas32[5].SetMedalla(motorGrafico2D, Escena.Medalla.ORO, SpriteEffects.FlipHorizontally);
            escenas32[5].SetModulacionColor(new Color(180, 180, 255), true);
            escenas32[6] = new Escena(infoJugadores,motorGrafico2D, Escena.ImagenEscenario.CASA_NENE, Escena.ImagenPersonaje.NENE, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL, Idioma.Traducir("d04_c32_06"), Escena.Personaje.NENE);
            escenas32[6].SetMedalla(motorGrafico2D, Escena.Medalla.PLATA, SpriteEffects.None);
            escenas32[6].SetModulacionColor(new Color(180, 180, 255), true);
            // LUNA is the only object image on square 32. It appears with no character image and a
            // NULL Personaje, still under the 180,180,255 tint.
            escenas32[7] = new Escena(infoJugadores,motorGrafico2D, Escena.ImagenEscenario.CASA_NENE, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.LUNA, Idioma.Traducir("d04_c32_07"), Escena.Personaje.NULL);
            escenas32[7].SetModulacionColor(new Color(180, 180, 255), true);
            // This closing scene mirrors the first scene of square 0: NULL scenery, the ROTULO
            // object, no character and no tint call, so it falls outside the colour chain.
            escenas32[8] = new Escena(infoJugadores,motorGrafico2D, Escena.ImagenEscenario.NULL, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.ROTULO, Idioma.Traducir("d04_c32_08"), Escena.Personaje.NULL);
            // Unlike every other block, this sequence is not passed to
            // casillas[32].SetEventoAntesDeJugar but stored in the eventoFinalMapa field. When it
            // plays therefore depends on whatever reads that field, not on the square's
            // before-play hook.
            eventoFinalMapa = new Evento(escenas32);

        }//Fin - CrearMapaTipoDia4_1       
    }
}
