/*
 * Builds one 20-square board layout of the partial Mapa class. It labels the squares, places
 * school, park and shop scenery, sets square types, anchors characters and attaches scripted
 * dialogues. It works only on state shared with the rest of Mapa: numCasillasMapaActual,
 * numCasillasMapaActualConFondo, the casillas array, infoJugadores and eventoFinalMapa. Each
 * dialogue is an Escena array filled in order and wrapped in an Evento. That Evento is either
 * attached to a square as its pre-play event or stored as the end-of-map event. The casillas array
 * must already hold at least 20 created squares, because indexes 0 through 19 are all dereferenced
 * here.
 */
#region Using
using Microsoft.Xna.Framework;
using RenteRa;
using RenteRa.objetosDibujables;
using Nene_Minigames.Configuracion;
using Microsoft.Xna.Framework.Graphics;
#endregion

namespace Nene_Minigames.Mapa
{
    public partial class Mapa : ObjetoDibujable
    {
        #region Funciones
        /// <summary>
        /// The graphics engine is passed to the scenery builders (CrearColegio, CrearParque,
        /// CrearTienda) and to every Escena constructor. Its other input is the infoJugadores
        /// field. Scenery is placed and square types are set before characters and events are
        /// attached. The only result is the changed squares and eventoFinalMapa.
        /// </summary>
        private void CrearMapaTipoDia2_3(MotorGrafico2D motorGrafico2D)
        { 
            // Both counts are set before the loop below, which reads numCasillasMapaActual as its
            // bound. Changing this value changes how many squares get a title, and it must not
            // exceed the length of casillas.
            numCasillasMapaActual       = 20;
            numCasillasMapaActualConFondo = 20;

            // Titles are offset by 10 from the array index, so square 0 shows "10" and square 19
            // shows "29". The numbers in the region labels below follow the same offset: "12 -
            // ESCUELA" is index 2, "19" is index 9, "21" is index 11, "22" is index 12, "23" is
            // index 13 and "28" is index 18.
            for(int j=0; j<numCasillasMapaActual; j++)
                casillas[j].SetTituloCasilla((j+10).ToString());

            //ESCUELA
            CrearColegio(0, motorGrafico2D);
            // CrearColegio is placed at index 0. Squares 0 and 1 become SIN_SUELO, and square 2
            // becomes NO_JUGABLE. Square 2 is the one that receives the school-entrance dialogue
            // further down.
            casillas[0].SetTipoCasilla(Casilla.TipoCasilla.SIN_SUELO);
            casillas[1].SetTipoCasilla(Casilla.TipoCasilla.SIN_SUELO);
            casillas[2].SetTipoCasilla(Casilla.TipoCasilla.NO_JUGABLE);
            //PARQUE
            CrearParque(9, motorGrafico2D);
            // Indexes 9, 11 and 13 are the park squares that each get a character and a dialogue.
            // They are marked NO_JUGABLE, while index 12 between them is set to JUGADO_PEONZA below.
            casillas[9].SetTipoCasilla(Casilla.TipoCasilla.NO_JUGABLE);
            casillas[11].SetTipoCasilla(Casilla.TipoCasilla.NO_JUGABLE);
            casillas[13].SetTipoCasilla(Casilla.TipoCasilla.NO_JUGABLE);
            //TIENDA
            CrearTienda(18, motorGrafico2D);
            // The shop occupies index 18. It is NO_JUGABLE like the park's character squares, and
            // it receives both the TENDERO character and the shop dialogue below.
            casillas[18].SetTipoCasilla(Casilla.TipoCasilla.NO_JUGABLE);

            // Index 12, the top-spinning square in the park, is set to JUGADO_PEONZA. The
            // end-of-day dialogue is held separately in eventoFinalMapa.
            casillas[12].SetTipoCasilla(Casilla.TipoCasilla.JUGADO_PEONZA);

            //PERSONAJES
            casillas[9].SetPersonajeAncladoCasilla(Casilla.Personaje.RISAS,    new Vector2(135,17), SpriteEffects.FlipHorizontally, 0.9f);
            // The park characters at indexes 9, 11 and 13 share the same offset (135,17), a
            // horizontal flip and a scale of 0.9. Each character here matches the character who
            // speaks in that square's dialogue: RISAS at 9, CATALEJOS at 11 and PUPAS at 13.
            casillas[11].SetPersonajeAncladoCasilla(Casilla.Personaje.CATALEJOS, new Vector2(135,17), SpriteEffects.FlipHorizontally, 0.9f);
            casillas[13].SetPersonajeAncladoCasilla(Casilla.Personaje.PUPAS,   new Vector2(135,17), SpriteEffects.FlipHorizontally, 0.9f);
            // The shopkeeper is the only anchored character with a different offset, (133,14).
            // Flip and scale match the park characters.
            casillas[18].SetPersonajeAncladoCasilla(Casilla.Personaje.TENDERO, new Vector2(133,14), SpriteEffects.FlipHorizontally, 0.9f);

            //EVENTOS

            #region 12 - ESCUELA Entrada
            Escena[] ee = new Escena[6];
            // Each Escena takes the scenery, two character images, an object image, the translated
            // line and the speaking character. In this layout NENE and NENE_ALEGRE always go in
            // the first image slot. RISAS, CATALEJOS, PUPAS and TENDERO always go in the second
            // slot, and NINI appears in either. Text keys follow the pattern d02C_cNN_MM, where NN
            // is the square index (c02 here) and MM is the slot in the array. Only this first
            // scene uses the CLASE scenery; the rest of this dialogue uses COLEGIO.
            ee[0] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.CLASE,    Escena.ImagenPersonaje.PROFESORA_SENYALANDO, Escena.ImagenPersonaje.NULL,  Escena.ImagenObjeto.NULL,
                Idiomas.Idioma.Traducir("d02C_c02_00"),Escena.Personaje.PROFESORA);
            // This scene has no character images and Escena.Personaje.NULL as the speaker. It is a
            // line with no one drawn on screen.
            ee[1] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.COLEGIO, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL,
                Idiomas.Idioma.Traducir("d02C_c02_01"),Escena.Personaje.NULL);
            ee[2] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.COLEGIO, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.NINI, Escena.ImagenObjeto.NULL,
                Idiomas.Idioma.Traducir("d02C_c02_02"),Escena.Personaje.NINI );
            ee[3] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.COLEGIO, Escena.ImagenPersonaje.NENE, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL,
                Idiomas.Idioma.Traducir("d02C_c02_03"),Escena.Personaje.NENE);
            ee[4] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.COLEGIO, Escena.ImagenPersonaje.NENE, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL,
                Idiomas.Idioma.Traducir("d02C_c02_04"),Escena.Personaje.NENE);
            ee[5] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.COLEGIO, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.NINI, Escena.ImagenObjeto.NULL,
                Idiomas.Idioma.Traducir("d02C_c02_05"),Escena.Personaje.NINI);
            // All six slots are filled before the array is wrapped. Any slot left unassigned in a
            // C# array stays null and would be passed to Evento as such, so array sizes must match
            // the number of scenes written.
            casillas[2].SetEventoAntesDeJugar(new Evento(ee));
            #endregion

            #region 19 - PARQUE Llamda
            // The park call dialogue for index 9 has five scenes. They alternate between NENE in
            // the first image slot and RISAS in the second, and the keys run c09_00 to c09_04.
            Escena[] e9 = new Escena[5];
            e9[0] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.PARQUE, Escena.ImagenPersonaje.NENE, Escena.ImagenPersonaje.NULL,  Escena.ImagenObjeto.NULL,
                Idiomas.Idioma.Traducir("d02C_c09_00"),Escena.Personaje.NENE);
            e9[1] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.PARQUE, Escena.ImagenPersonaje.NULL,  Escena.ImagenPersonaje.RISAS, Escena.ImagenObjeto.NULL,
                Idiomas.Idioma.Traducir("d02C_c09_01"),Escena.Personaje.RISAS);
            e9[2] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.PARQUE, Escena.ImagenPersonaje.NENE,  Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL,
                Idiomas.Idioma.Traducir("d02C_c09_02"),Escena.Personaje.NENE);
            e9[3] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.PARQUE, Escena.ImagenPersonaje.NULL,  Escena.ImagenPersonaje.RISAS,  Escena.ImagenObjeto.NULL,
                Idiomas.Idioma.Traducir("d02C_c09_03"),Escena.Personaje.RISAS);
            e9[4] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.PARQUE, Escena.ImagenPersonaje.NENE, Escena.ImagenPersonaje.NULL,  Escena.ImagenObjeto.NULL,
                Idiomas.Idioma.Traducir("d02C_c09_04"),Escena.Personaje.NENE);
            // The dialogue is attached as the pre-play event of square 9, the square where RISAS
            // is anchored.
            casillas[9].SetEventoAntesDeJugar(new Evento(e9));
            #endregion
            #region 21 - PARQUE Juego en Parejas
            // The paired-game dialogue for index 11 has seven scenes. NENE and NINI take turns
            // facing CATALEJOS, who always occupies the second image slot.
            Escena[] e11 = new Escena[7];
            e11[0] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.PARQUE,Escena.ImagenPersonaje.NENE,   Escena.ImagenPersonaje.NULL,      Escena.ImagenObjeto.NULL,
                Idiomas.Idioma.Traducir("d02C_c11_00"),Escena.Personaje.NENE);
            e11[1] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.PARQUE, Escena.ImagenPersonaje.NULL,  Escena.ImagenPersonaje.CATALEJOS, Escena.ImagenObjeto.NULL,
                Idiomas.Idioma.Traducir("d02C_c11_01"),Escena.Personaje.CATALEJOS);
            e11[2] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.PARQUE, Escena.ImagenPersonaje.NINI,  Escena.ImagenPersonaje.NULL,      Escena.ImagenObjeto.NULL,
                Idiomas.Idioma.Traducir("d02C_c11_02"),Escena.Personaje.NINI );
            e11[3] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.PARQUE, Escena.ImagenPersonaje.NULL,  Escena.ImagenPersonaje.CATALEJOS, Escena.ImagenObjeto.NULL,
                Idiomas.Idioma.Traducir("d02C_c11_03"),Escena.Personaje.CATALEJOS);
            e11[4] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.PARQUE, Escena.ImagenPersonaje.NINI,  Escena.ImagenPersonaje.NULL,      Escena.ImagenObjeto.NULL,
                Idiomas.Idioma.Traducir("d02C_c11_04"),Escena.Personaje.NINI );
            e11[5] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.PARQUE, Escena.ImagenPersonaje.NULL,  Escena.ImagenPersonaje.CATALEJOS, Escena.ImagenObjeto.NULL,
                Idiomas.Idioma.Traducir("d02C_c11_05"),Escena.Personaje.CATALEJOS);
            // The image is NENE_ALEGRE, but the speaker stays Escena.Personaje.NENE. The image and
            // the speaker are chosen independently, so a mood variant does not need its own
            // speaker value.
            e11[6] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.PARQUE, Escena.ImagenPersonaje.NENE_ALEGRE,   Escena.ImagenPersonaje.NULL,      Escena.ImagenObjeto.NULL,
                Idiomas.Idioma.Traducir("d02C_c11_06"),Escena.Personaje.NENE);
            casillas[11].SetEventoAntesDeJugar(new Evento(e11));
            #endregion
            #region 22 - PARQUE Peonza
            // The top-spinning dialogue for index 12 has seven scenes between NINI and NENE only.
            // No park character from the anchored squares takes part.
            Escena[] e12 = new Escena[7];
            e12[0] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.PARQUE,Escena.ImagenPersonaje.NULL,   Escena.ImagenPersonaje.NINI,      Escena.ImagenObjeto.NULL,
                Idiomas.Idioma.Traducir("d02C_c12_00"),Escena.Personaje.NINI );
            e12[1] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.PARQUE,Escena.ImagenPersonaje.NENE,      Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL,
                Idiomas.Idioma.Traducir("d02C_c12_01"),Escena.Personaje.NENE);
            e12[2] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.PARQUE,Escena.ImagenPersonaje.NENE,      Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL,
                Idiomas.Idioma.Traducir("d02C_c12_02"),Escena.Personaje.NENE);
            e12[3] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.PARQUE,Escena.ImagenPersonaje.NULL,   Escena.ImagenPersonaje.NINI,      Escena.ImagenObjeto.NULL,
                Idiomas.Idioma.Traducir("d02C_c12_03"),Escena.Personaje.NINI );
            e12[4] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.PARQUE,Escena.ImagenPersonaje.NENE,     Escena.ImagenPersonaje.NULL,      Escena.ImagenObjeto.NULL,
                Idiomas.Idioma.Traducir("d02C_c12_04"),Escena.Personaje.NENE);
            e12[5] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.PARQUE,Escena.ImagenPersonaje.NULL,   Escena.ImagenPersonaje.NINI,      Escena.ImagenObjeto.NULL,
                Idiomas.Idioma.Traducir("d02C_c12_05"),Escena.Personaje.NINI );
            e12[6] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.PARQUE,Escena.ImagenPersonaje.NENE,      Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL,
                Idiomas.Idioma.Traducir("d02C_c12_06"),Escena.Personaje.NENE);
            // Index 12 gets a pre-play event and is set to JUGADO_PEONZA above, but has no anchored
            // character, unlike indexes 9, 11 and 13.
            casillas[12].SetEventoAntesDeJugar(new Evento(e12));
            #endregion
            #region 23 - PARQUE Que quieres ser
            // The dialogue for index 13 has seven scenes. PUPAS always occupies the second image
            // slot, matching the character anchored at 13.
            Escena[] e13 = new Escena[7];
            e13[0] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.PARQUE,Escena.ImagenPersonaje.NENE,     Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL,
                Idiomas.Idioma.Traducir("d02C_c13_00"),Escena.Personaje.NENE);
            e13[1] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.PARQUE,Escena.ImagenPersonaje.NULL,   Escena.ImagenPersonaje.PUPAS, Escena.ImagenObjeto.NULL,
                Idiomas.Idioma.Traducir("d02C_c13_01"),Escena.Personaje.PUPAS );
            // Like the last scene of the index 11 dialogue, this scene pairs the NENE_ALEGRE image
            // with the NENE speaker.
            e13[2] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.PARQUE,Escena.ImagenPersonaje.NENE_ALEGRE,      Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL,
                Idiomas.Idioma.Traducir("d02C_c13_02"),Escena.Personaje.NENE);
            e13[3] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.PARQUE,Escena.ImagenPersonaje.NINI,      Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL,
                Idiomas.Idioma.Traducir("d02C_c13_03"),Escena.Personaje.NINI );
            e13[4] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.PARQUE,Escena.ImagenPersonaje.NINI,      Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL,
                Idiomas.Idioma.Traducir("d02C_c13_04"),Escena.Personaje.NINI );
            e13[5] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.PARQUE,Escena.ImagenPersonaje.NULL,   Escena.ImagenPersonaje.PUPAS, Escena.ImagenObjeto.NULL,
                Idiomas.Idioma.Traducir("d02C_c13_05"),Escena.Personaje.PUPAS);
            e13[6] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.PARQUE,Escena.ImagenPersonaje.NINI,      Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL,
                Idiomas.Idioma.Traducir("d02C_c13_06"),Escena.Personaje.NINI );
            casillas[13].SetEventoAntesDeJugar(new Evento(e13));
            #endregion
            #region 28 - TIENDA Entrada
            // The shop-entrance dialogue for index 18 has nine scenes using TIENDA scenery. The
            // shopkeeper's lines alternate with NENE's and NINI's, keys c18_00 to c18_08.
            Escena[] e18 = new Escena[9];
            e18[0] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.TIENDA,Escena.ImagenPersonaje.NULL,   Escena.ImagenPersonaje.TENDERO,      Escena.ImagenObjeto.NULL,
                Idiomas.Idioma.Traducir("d02C_c18_00"),Escena.Personaje.TENDERO);
            e18[1] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.TIENDA,Escena.ImagenPersonaje.NENE,      Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL,
                Idiomas.Idioma.Traducir("d02C_c18_01"),Escena.Personaje.NENE);
            e18[2] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.TIENDA,Escena.ImagenPersonaje.NULL,   Escena.ImagenPersonaje.TENDERO,      Escena.ImagenObjeto.NULL,
                Idiomas.Idioma.Traducir("d02C_c18_02"),Escena.Personaje.TENDERO);
            e18[3] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.TIENDA,Escena.ImagenPersonaje.NINI,      Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL,
                Idiomas.Idioma.Traducir("d02C_c18_03"),Escena.Personaje.NINI);
            e18[4] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.TIENDA,Escena.ImagenPersonaje.NULL,   Escena.ImagenPersonaje.TENDERO,      Escena.ImagenObjeto.NULL,
                Idiomas.Idioma.Traducir("d02C_c18_04"),Escena.Personaje.TENDERO);
            e18[5] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.TIENDA,Escena.ImagenPersonaje.NINI,      Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL,
                Idiomas.Idioma.Traducir("d02C_c18_05"),Escena.Personaje.NINI);
            e18[6] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.TIENDA,Escena.ImagenPersonaje.NULL,   Escena.ImagenPersonaje.TENDERO,      Escena.ImagenObjeto.NULL,
                Idiomas.Idioma.Traducir("d02C_c18_06"),Escena.Personaje.TENDERO);
            e18[7] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.TIENDA,Escena.ImagenPersonaje.NENE,      Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL,
                Idiomas.Idioma.Traducir("d02C_c18_07"),Escena.Personaje.NENE);
            e18[8] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.TIENDA,Escena.ImagenPersonaje.NINI,      Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL,
                Idiomas.Idioma.Traducir("d02C_c18_08"),Escena.Personaje.NINI );
            // Attached to square 18, the square that holds the shop scenery and the anchored
            // TENDERO.
            casillas[18].SetEventoAntesDeJugar(new Evento(e18));
            #endregion

            #region EVENTO FINAL MAPA
            // The closing dialogue has ten scenes. It uses key prefix c19, which does not match
            // any square index because this event is not attached to a square.
            Escena[] e19 = new Escena[10];
            e19[0] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.TIENDA, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.NINI, Escena.ImagenObjeto.NULL,
                Idiomas.Idioma.Traducir("d02C_c19_00"),Escena.Personaje.NINI );
            e19[1] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.TIENDA, Escena.ImagenPersonaje.NENE, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL,
                Idiomas.Idioma.Traducir("d02C_c19_01"),Escena.Personaje.NENE);
            // Scenes 1 through 8 get a color modulation whose red and green drop by 10 per scene
            // while blue stays 255. The tint runs from (250,250,255) here down to (180,180,255) on
            // scene 8, so each scene is bluer than the one before. Scenes 0 and 9 get no call.
            e19[1].SetModulacionColor( new Color(250,250,255), true);
            // NINI_CONTENTA is an image variant; the speaker is still Escena.Personaje.NINI.
            e19[2] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.TIENDA, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.NINI_CONTENTA, Escena.ImagenObjeto.NULL,
                Idiomas.Idioma.Traducir("d02C_c19_02"),Escena.Personaje.NINI);
            e19[2].SetModulacionColor( new Color(240,240,255), true);
            e19[3] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.TIENDA, Escena.ImagenPersonaje.NENE, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL,
                Idiomas.Idioma.Traducir("d02C_c19_03"),Escena.Personaje.NENE);
            e19[3].SetModulacionColor( new Color(230,230,255), true);
            e19[4] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.TIENDA, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.NINI, Escena.ImagenObjeto.NULL,
                Idiomas.Idioma.Traducir("d02C_c19_04"),Escena.Personaje.NINI );
            // The step of 10 per scene continues: (220,220,255) for scene 4. Inserting or removing
            // a tinted scene means shifting the later values to keep the sequence even.
            e19[4].SetModulacionColor( new Color(220,220,255), true);
            e19[5] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.TIENDA, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.NINI, Escena.ImagenObjeto.NULL,
                Idiomas.Idioma.Traducir("d02C_c19_05"),Escena.Personaje.NINI );
            e19[5].SetModulacionColor( new Color(210,210,255), true);
            e19[6] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.TIENDA, Escena.ImagenPersonaje.NENE, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL,
                Idiomas.Idioma.Traducir("d02C_c19_06"),Escena.Personaje.NENE);
            e19[6].SetModulacionColor( new Color(200,200,255), true);
            e19[7] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.TIENDA, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.NINI_CONTENTA, Escena.ImagenObjeto.NULL,
                Idiomas.Idioma.Traducir("d02C_c19_07"),Escena.Personaje.NINI);
            e19[7].SetModulacionColor( new Color(190,190,255), true);
            // This scene switches from the shop scenery to HABITACION with the LUNA object and no
            // speaker. It continues the tint sequence at (180,180,255), the last and bluest value.
            e19[8] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.HABITACION,  Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.NULL,  Escena.ImagenObjeto.LUNA,
                Idiomas.Idioma.Traducir("d02C_c19_08"),Escena.Personaje.NULL);
            e19[8].SetModulacionColor( new Color(180,180,255), true);
            // The last scene has no scenery, no characters and no speaker, only the ROTULO object
            // and its translated text. No tint is set on it.
            e19[9] = new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.NULL, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.ROTULO,
                Idiomas.Idioma.Traducir("d02C_c19_09"),Escena.Personaje.NULL);
            // This Evento is not attached to any square. It is stored in eventoFinalMapa, which
            // replaces whatever value that field held before this method ran.
            eventoFinalMapa = new Evento(e19);
            #endregion
         }




        #endregion

    }

}
