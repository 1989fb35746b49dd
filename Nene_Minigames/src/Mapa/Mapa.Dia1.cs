/*
 * Builds the first day's board in two stages, writing into fields shared across the partial Mapa
 * class: CrearMapaTipoDia1_1 lays out a 21-square board and CrearMapaTipoDia1_2 a 2-square
 * continuation. Each stage sets numCasillasMapaActual and numCasillasMapaActualConFondo, places
 * buildings with the Crear* helpers, and assigns square kinds and titles by index into casillas,
 * so casillas must already hold enough entries. It then builds ordered Escena arrays (background,
 * two character image slots, an object image, a translated text key and a speaker) and wraps each
 * in an Evento. The first stage attaches these Eventos to individual squares to run before play;
 * the second stores a single closing Evento in eventoFinalMapa.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using RenteRa;
using Nene_Minigames.Configuracion;

namespace Nene_Minigames.Mapa
{
    public partial class Mapa : RenteRa.objetosDibujables.ObjetoDibujable
    {
        /// <summary>
        /// First stage of day 1: a 21-square board using indices 0 to 20. Squares 8, 11–19 get no
        /// SetTipoCasilla call here. Square 8 still receives a dialogue event, and square 16
        /// receives the park building.
        /// </summary>
        private void CrearMapaTipoDia1_1(MotorGrafico2D motorGrafico2D)
        {
            // Both counts are 21 here, and index 20 is the highest square touched below, so
            // casillas needs at least 21 slots or the indexing throws.
            numCasillasMapaActual = 21;
            numCasillasMapaActualConFondo = 21;

            // Square 0 is the start square: it gets the house building, a translated "Salida"
            // title and the NO_JUGABLE kind, so it hosts only its opening dialogue.
            CrearCasaNene(0, motorGrafico2D);
            casillas[0].SetTituloCasilla(Idiomas.Idioma.Traducir("Salida"));
            casillas[0].SetTipoCasilla(Casilla.TipoCasilla.NO_JUGABLE);

            // Square 1 is also NO_JUGABLE; further down it receives the anchored CHUCHO character
            // and its own dialogue event.
            casillas[1].SetTipoCasilla(Casilla.TipoCasilla.NO_JUGABLE);

            // Squares 2 to 6 each receive a different JUGADO_ kind, one per minigame value of the
            // enum, so the board shows one of each in a row.
            casillas[2].SetTipoCasilla(Casilla.TipoCasilla.JUGADO_TOPOS);

            casillas[3].SetTipoCasilla(Casilla.TipoCasilla.JUGADO_TRILEROS);

            casillas[4].SetTipoCasilla(Casilla.TipoCasilla.JUGADO_DUELO);

            casillas[5].SetTipoCasilla(Casilla.TipoCasilla.JUGADO_HAMBURGUESAS);

            casillas[6].SetTipoCasilla(Casilla.TipoCasilla.JUGADO_CARAS);

            // Square 7 carries the school building and is NO_JUGABLE, so it shows only the
            // dialogue attached to it below.
            CrearColegio(7, motorGrafico2D);
            casillas[7].SetTipoCasilla(Casilla.TipoCasilla.NO_JUGABLE);

            // Squares 9 and 10 are NO_JUGABLE and only run their dialogue events; square 8 between
            // them gets an event but keeps the kind set elsewhere.
            casillas[9].SetTipoCasilla(Casilla.TipoCasilla.NO_JUGABLE);

            casillas[10].SetTipoCasilla(Casilla.TipoCasilla.NO_JUGABLE);

            // The park building is placed on square 16, while the last square, 20, is marked
            // NO_JUGABLE and later carries the closing dialogue set in the park.
            CrearParque(16, motorGrafico2D);
            casillas[20].SetTipoCasilla(Casilla.TipoCasilla.NO_JUGABLE);

            // Anchors CHUCHO to square 1 with a Vector2 of (125, 15), flipped horizontally, and a
            // value of 0.9f.
            casillas[1].SetPersonajeAncladoCasilla(
                Casilla.Personaje.CHUCHO,
                new Vector2(125, 15),
                SpriteEffects.FlipHorizontally,
                0.9f
                );

            #region eventos casillas

            

            // Opening dialogue for square 0. The first scene has no background, no characters and
            // no speaker, only the ROTULO object; the rest are set in HABITACION. Every text key
            // follows d01_cNN_MM, where NN matches the square index and MM the scene's position in
            // its array, so moving a scene or square means changing these keys and the translation
            // entries Traducir looks up.
            Escena[] escenasCasilla0 = {
                                        new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.NULL, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.ROTULO, Idiomas.Idioma.Traducir("d01_c00_00"), Escena.Personaje.NULL),
                                        new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.HABITACION, Escena.ImagenPersonaje.NENE, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL, Idiomas.Idioma.Traducir("d01_c00_01"), Escena.Personaje.NENE),
                                        new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.HABITACION, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.MAMA, Escena.ImagenObjeto.NULL, Idiomas.Idioma.Traducir("d01_c00_02"), Escena.Personaje.MAMA),
                                        new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.HABITACION, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.NINI, Escena.ImagenObjeto.NULL, Idiomas.Idioma.Traducir("d01_c00_03"), Escena.Personaje.NINI),
                                        new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.HABITACION, Escena.ImagenPersonaje.NENE, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL, Idiomas.Idioma.Traducir("d01_c00_04"), Escena.Personaje.NENE)
                                       };
            // The array goes to Evento as built, so the order of the initializer is the order of
            // scenes the event holds.
            casillas[0].SetEventoAntesDeJugar(new Evento(escenasCasilla0));



            // Square 1's scenes all use the CASA_NENE background; the last one shows both
            // characters at once, NENE_ALEGRE and NINI_CONTENTA.
            Escena[] escenasCasilla1 = {
                                        new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.CASA_NENE, Escena.ImagenPersonaje.NENE, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL, Idiomas.Idioma.Traducir("d01_c01_00"), Escena.Personaje.NENE),
                                        new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.CASA_NENE, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.NINI_SENYALANDO, Escena.ImagenObjeto.NULL, Idiomas.Idioma.Traducir("d01_c01_01"), Escena.Personaje.NINI),
                                        new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.CASA_NENE, Escena.ImagenPersonaje.NENE_ALEGRE, Escena.ImagenPersonaje.NINI_CONTENTA, Escena.ImagenObjeto.NULL, Idiomas.Idioma.Traducir("d01_c01_02"), Escena.Personaje.NENE)
                                       };
            casillas[1].SetEventoAntesDeJugar(new Evento(escenasCasilla1));


            // Square 2's nine scenes. Scenes at indices 2 to 4 show NINI_FANTASMAGORICA with
            // EVIL_NINI as speaker, and indices 3 and 4 add the ANGELITO_NENE object; the calls
            // after the array depend on those positions.
            Escena[] escenasCasilla2 = {
                                        new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.CASA_NENE, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.NINI, Escena.ImagenObjeto.NULL, Idiomas.Idioma.Traducir("d01_c02_00"), Escena.Personaje.NINI),
                                        new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.CASA_NENE, Escena.ImagenPersonaje.NENE_ALEGRE, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL, Idiomas.Idioma.Traducir("d01_c02_01"), Escena.Personaje.NENE),
                                        new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.CASA_NENE, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.NINI_FANTASMAGORICA, Escena.ImagenObjeto.NULL, Idiomas.Idioma.Traducir("d01_c02_02"), Escena.Personaje.EVIL_NINI),
                                        new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.CASA_NENE, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.NINI_FANTASMAGORICA, Escena.ImagenObjeto.ANGELITO_NENE, Idiomas.Idioma.Traducir("d01_c02_03"), Escena.Personaje.EVIL_NINI),
                                        new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.CASA_NENE, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.NINI_FANTASMAGORICA, Escena.ImagenObjeto.ANGELITO_NENE, Idiomas.Idioma.Traducir("d01_c02_04"), Escena.Personaje.EVIL_NINI),
                                        new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.CASA_NENE, Escena.ImagenPersonaje.NENE_ENFERMO, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL, Idiomas.Idioma.Traducir("d01_c02_05"), Escena.Personaje.NENE),
                                        new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.CASA_NENE, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.NINI_CONTENTA, Escena.ImagenObjeto.NULL, Idiomas.Idioma.Traducir("d01_c02_06"), Escena.Personaje.NINI),
                                        new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.CASA_NENE, Escena.ImagenPersonaje.NENE_MOSQUEO, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL, Idiomas.Idioma.Traducir("d01_c02_07"), Escena.Personaje.NENE),
                                        new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.CASA_NENE, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.NINI_CONTENTA, Escena.ImagenObjeto.NULL, Idiomas.Idioma.Traducir("d01_c02_08"), Escena.Personaje.NINI)
                                       };
            // The tint and sound calls address scenes by array index, so inserting or removing a
            // scene above index 4 shifts them onto the wrong lines. For example, index 2 is the
            // scene with key d01_c02_02, the first EVIL_NINI line, which gets Color.Red and the
            // MIEDO sound at 1f.
            escenasCasilla2[2].SetModulacionColor(Color.Red, false);
            escenasCasilla2[2].SetSonido(GestorMusica.TipoSonido.MIEDO, 1f, 0f);
            escenasCasilla2[3].SetModulacionColor(Color.Red, false);
            // Index 3 gets the ANGELITO_NENE sound at 0.8f instead of 1f; index 4 is tinted red
            // but gets no sound, so the red tint covers all three EVIL_NINI scenes.
            escenasCasilla2[3].SetSonido(GestorMusica.TipoSonido.ANGELITO_NENE, 0.8f, 0f);
            escenasCasilla2[4].SetModulacionColor(Color.Red, false);
            // Attached only after the tint and sound calls, so the Escena objects already carry
            // those settings when wrapped.
            casillas[2].SetEventoAntesDeJugar(new Evento(escenasCasilla2));



            // Square 7's school dialogue; the scenes at indices 5 and 6 display the
            // CASILLA_JUGABLE object while NINI_SENYALANDO speaks.
            Escena[] escenasCasilla7 = {
                                        new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.COLEGIO, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.NINI, Escena.ImagenObjeto.NULL, Idiomas.Idioma.Traducir("d01_c07_00"), Escena.Personaje.NINI),
                                        new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.COLEGIO, Escena.ImagenPersonaje.NENE_MOSQUEO, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL, Idiomas.Idioma.Traducir("d01_c07_01"), Escena.Personaje.NENE),
                                        new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.COLEGIO, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.NINI_SENYALANDO, Escena.ImagenObjeto.NULL, Idiomas.Idioma.Traducir("d01_c07_02"), Escena.Personaje.NINI),
                                        new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.COLEGIO, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.NINI_SENYALANDO, Escena.ImagenObjeto.NULL, Idiomas.Idioma.Traducir("d01_c07_03"), Escena.Personaje.NINI),
                                        new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.COLEGIO, Escena.ImagenPersonaje.NENE_ALEGRE, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL, Idiomas.Idioma.Traducir("d01_c07_04"), Escena.Personaje.NENE),
                                        new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.COLEGIO, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.NINI_SENYALANDO, Escena.ImagenObjeto.CASILLA_JUGABLE, Idiomas.Idioma.Traducir("d01_c07_05"), Escena.Personaje.NINI),
                                        new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.COLEGIO, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.NINI_SENYALANDO, Escena.ImagenObjeto.CASILLA_JUGABLE, Idiomas.Idioma.Traducir("d01_c07_06"), Escena.Personaje.NINI),
                                        new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.COLEGIO, Escena.ImagenPersonaje.NENE, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL, Idiomas.Idioma.Traducir("d01_c07_07"), Escena.Personaje.NENE)
                                       };
            casillas[7].SetEventoAntesDeJugar(new Evento(escenasCasilla7));


            // Square 8's dialogue shows the BARRA_DIFICULTAD object in its first two scenes, one
            // with each character.
            Escena[] escenasCasilla8 = {
                                        new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.COLEGIO, Escena.ImagenPersonaje.NENE_SENYALANDO, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.BARRA_DIFICULTAD, Idiomas.Idioma.Traducir("d01_c08_00"), Escena.Personaje.NENE),
                                        new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.COLEGIO, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.NINI_SENYALANDO, Escena.ImagenObjeto.BARRA_DIFICULTAD, Idiomas.Idioma.Traducir("d01_c08_01"), Escena.Personaje.NINI),
                                        new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.COLEGIO, Escena.ImagenPersonaje.NENE, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL, Idiomas.Idioma.Traducir("d01_c08_02"), Escena.Personaje.NENE),
                                        new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.COLEGIO, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.NINI_SENYALANDO, Escena.ImagenObjeto.NULL, Idiomas.Idioma.Traducir("d01_c08_03"), Escena.Personaje.NINI)
                                       };
            casillas[8].SetEventoAntesDeJugar(new Evento(escenasCasilla8));


            // Square 9's ten scenes move from the COLEGIO background to CLASE at index 5, where
            // the speaker becomes PROFESORA. Indices 1 to 3 show CASILLA_TOPOS,
            // CASILLA_TOPOS_COLOR and CASILLA_JUGABLE in turn, and index 7 shows CASILLA_CONTAR.
            Escena[] escenasCasilla9 = {
                                        new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.COLEGIO, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.NINI, Escena.ImagenObjeto.NULL, Idiomas.Idioma.Traducir("d01_c09_00"), Escena.Personaje.NINI),
                                        new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.COLEGIO, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.NINI_SENYALANDO, Escena.ImagenObjeto.CASILLA_TOPOS, Idiomas.Idioma.Traducir("d01_c09_01"), Escena.Personaje.NINI),
                                        new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.COLEGIO, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.NINI_SENYALANDO, Escena.ImagenObjeto.CASILLA_TOPOS_COLOR, Idiomas.Idioma.Traducir("d01_c09_02"), Escena.Personaje.NINI),
                                        new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.COLEGIO, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.NINI_SENYALANDO, Escena.ImagenObjeto.CASILLA_JUGABLE, Idiomas.Idioma.Traducir("d01_c09_03"), Escena.Personaje.NINI),
                                        new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.COLEGIO, Escena.ImagenPersonaje.NENE, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL, Idiomas.Idioma.Traducir("d01_c09_04"), Escena.Personaje.NENE),
                                        new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.CLASE, Escena.ImagenPersonaje.PROFESORA_SENYALANDO, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL, Idiomas.Idioma.Traducir("d01_c09_05"), Escena.Personaje.PROFESORA),
                                        new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.CLASE, Escena.ImagenPersonaje.PROFESORA_SENYALANDO, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL, Idiomas.Idioma.Traducir("d01_c09_06"), Escena.Personaje.PROFESORA),
                                        new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.CLASE, Escena.ImagenPersonaje.PROFESORA_SENYALANDO, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.CASILLA_CONTAR, Idiomas.Idioma.Traducir("d01_c09_07"), Escena.Personaje.PROFESORA),
                                        new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.CLASE, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.NENE_ENFERMO, Escena.ImagenObjeto.NULL, Idiomas.Idioma.Traducir("d01_c09_08"), Escena.Personaje.NENE),
                                        new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.CLASE, Escena.ImagenPersonaje.PROFESORA_SENYALANDO, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL, Idiomas.Idioma.Traducir("d01_c09_09"), Escena.Personaje.PROFESORA)
                                       };
            // Index 2 is the CASILLA_TOPOS_COLOR scene (key d01_c09_02); it plays LLUVIA_ESTRELLAS
            // at 0.8f. Reordering the array moves this sound to another scene.
            escenasCasilla9[2].SetSonido(GestorMusica.TipoSonido.LLUVIA_ESTRELLAS, 0.8f, 0f);
            casillas[9].SetEventoAntesDeJugar(new Evento(escenasCasilla9));


            // Square 10's dialogue alternates four lines between NENE_MOSQUEO and Nini at the
            // school, with no objects, tint or sound.
            Escena[] escenasCasilla10 = {
                                        new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.COLEGIO, Escena.ImagenPersonaje.NENE_MOSQUEO, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL, Idiomas.Idioma.Traducir("d01_c10_00"), Escena.Personaje.NENE),
                                        new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.COLEGIO, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.NINI, Escena.ImagenObjeto.NULL, Idiomas.Idioma.Traducir("d01_c10_01"), Escena.Personaje.NINI),
                                        new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.COLEGIO, Escena.ImagenPersonaje.NENE_MOSQUEO, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL, Idiomas.Idioma.Traducir("d01_c10_02"), Escena.Personaje.NENE),
                                        new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.COLEGIO, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.NINI_CONTENTA, Escena.ImagenObjeto.NULL, Idiomas.Idioma.Traducir("d01_c10_03"), Escena.Personaje.NINI)
                                       };
            casillas[10].SetEventoAntesDeJugar(new Evento(escenasCasilla10));




            // Square 20's dialogue, on the last square of this stage. It starts in PARQUE and
            // switches to HABITACION at index 3, a scene with no characters and no speaker, before
            // a final line from NENE.
            Escena[] escenasCasilla20 = {
                                        new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.PARQUE, Escena.ImagenPersonaje.NENE_MOSQUEO, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL, Idiomas.Idioma.Traducir("d01_c20_00"), Escena.Personaje.NENE),
                                        new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.PARQUE, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.NINI, Escena.ImagenObjeto.NULL, Idiomas.Idioma.Traducir("d01_c20_01"), Escena.Personaje.NINI),
                                        new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.PARQUE, Escena.ImagenPersonaje.NENE, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL, Idiomas.Idioma.Traducir("d01_c20_02"), Escena.Personaje.NENE),
                                        new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.HABITACION, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL, Idiomas.Idioma.Traducir("d01_c20_03"), Escena.Personaje.NULL),
                                        new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.HABITACION, Escena.ImagenPersonaje.NENE, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL, Idiomas.Idioma.Traducir("d01_c20_04"), Escena.Personaje.NENE)
                                       };
            casillas[20].SetEventoAntesDeJugar(new Evento(escenasCasilla20));

            #endregion
        }

        /// <summary>
        /// Second stage of day 1: a 2-square board. Unlike the first stage it sets no per-square
        /// events; its only dialogue is the closing sequence stored in eventoFinalMapa.
        /// </summary>
        private void CrearMapaTipoDia1_2(MotorGrafico2D motorGrafico2D)
        {
            // Indices 0 and 1 are the only squares written here, so casillas needs at least two
            // slots.
            numCasillasMapaActual = 2;
            numCasillasMapaActualConFondo = 2;

            // Square 0 holds the bedroom building and the literal title "21", and square 1 the
            // title "22": the first stage used indices 0 to 20, so these titles continue the
            // count. They are not passed through Traducir, unlike the first stage's "Salida".
            CrearHabitacionNene(0, motorGrafico2D);
            casillas[0].SetTituloCasilla("21");

            // The only playable square of this stage is preset to the JUGADO_CONTAR kind.
            casillas[1].SetTipoCasilla(Casilla.TipoCasilla.JUGADO_CONTAR);
            casillas[1].SetTituloCasilla("22");

            #region eventos casillas

            // Closing sequence of four scenes with keys prefixed d01B_c00_. Scenes 0 and 2 show
            // the LUNA object with no characters, and scene 3, like the opening scene of the first
            // stage, has no background and only the ROTULO object.
            Escena[] escenasSucesos = {
                                          new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.HABITACION, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.LUNA, Idiomas.Idioma.Traducir("d01B_c00_00"), Escena.Personaje.NULL),
                                          new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.HABITACION, Escena.ImagenPersonaje.NENE, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL, Idiomas.Idioma.Traducir("d01B_c00_01"), Escena.Personaje.NENE),
                                          new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.HABITACION, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.LUNA, Idiomas.Idioma.Traducir("d01B_c00_02"), Escena.Personaje.NULL),
                                          new Escena(infoJugadores, motorGrafico2D, Escena.ImagenEscenario.NULL, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.ROTULO, Idiomas.Idioma.Traducir("d01B_c00_03"), Escena.Personaje.NULL)
                                       };
            // The first three scenes get a tint that loses 25 from red and green each step while
            // blue stays at 255: (230,230,255), (205,205,255), (180,180,255). All pass true as the
            // second argument, unlike the false used with the red tint on square 2; scene 3 gets
            // no tint.
            escenasSucesos[0].SetModulacionColor(new Color(230, 230, 255), true);
            escenasSucesos[1].SetModulacionColor(new Color(205, 205, 255), true);
            escenasSucesos[2].SetModulacionColor(new Color(180, 180, 255), true);

            // Stored in the eventoFinalMapa field instead of on a square, so each call replaces
            // any Evento previously held there.
            eventoFinalMapa = new Evento(escenasSucesos);

            #endregion
        }

    }
}
