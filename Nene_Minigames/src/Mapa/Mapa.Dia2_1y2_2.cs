/*
 * Builds the two board layouts for day 2, the first with ten squares (twelve counting background)
 * and the second with two. Each method first sets the square counts, then calls the helpers that
 * place the house, school or classroom, then sets each square's type, title and anchored
 * character. It ends by building dialogue sequences, each an array of Escena wrapped in an Evento
 * and attached to a square as its before-play event. Translation keys follow a pattern whose
 * middle part matches the index of the square they are attached to, such as c01 on square 1.
 */
using RenteRa.objetosDibujables;
using System.Xml.Serialization;
using RenteRa;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Nene_Minigames.Configuracion;

namespace Nene_Minigames.Mapa
{
    public partial class Mapa : ObjetoDibujable
    {
        /* TIPO DIA 2 nivel 1*/
        private void CrearMapaTipoDia2_1(MotorGrafico2D motorGrafico2D)
        {
            // The first count covers squares that belong to the level and the second also counts
            // extra background squares, so casillas indexes up to 9 below while square 8's event
            // is still set.
            numCasillasMapaActual = 10;
            numCasillasMapaActualConFondo = 12;

            // The Nene's house helper receives square index 0, and the start square's title and
            // type are set on that same index right after it.
            CrearCasaNene(0, motorGrafico2D);

            // The start title goes through the translator, unlike the literal numeric titles of
            // level 2.
            casillas[0].SetTituloCasilla(Idiomas.Idioma.Traducir("Salida"));
            // Squares marked NO_JUGABLE here are 0, 1 and 9, while squares 2 to 4 are
            // JUGADO_CONTAR, which leaves three counted squares on this board.
            casillas[0].SetTipoCasilla(Casilla.TipoCasilla.NO_JUGABLE);
            //CASILLA 0 = Nene


            //CASILLA 1 = Nini
            casillas[1].SetTipoCasilla(Casilla.TipoCasilla.NO_JUGABLE);

            //CASILLA 2 = Música
            casillas[2].SetTipoCasilla(Casilla.TipoCasilla.JUGADO_CONTAR);
            //CASILLA 3 = # o forma
            casillas[3].SetTipoCasilla(Casilla.TipoCasilla.JUGADO_CONTAR);
            //CASILLA 4 = Colores
            casillas[4].SetTipoCasilla(Casilla.TipoCasilla.JUGADO_CONTAR);

            // The school helper receives index 7, while the school dialogue below is attached to
            // square 8 and square 9 is marked not playable.
            CrearColegio(7, motorGrafico2D);
            // Square 9 is the last index allowed by numCasillasMapaActual of 10.
            casillas[9].SetTipoCasilla(Casilla.TipoCasilla.NO_JUGABLE);


            // Anchors the CHUCHO character to square 1 at offset (125, 15), mirrored horizontally,
            // with a last argument of 0.9.
            casillas[1].SetPersonajeAncladoCasilla(Casilla.Personaje.CHUCHO, new Vector2(125, 15), SpriteEffects.FlipHorizontally, 0.9f);

            //SE DEFINEN LOS EVENTOS

            //Evento del Nene
            Escena[] escenasEventoNene = new Escena[5];
            // The opening scene has no scenery, no character images and no speaker, only the
            // ROTULO object and its text.
            escenasEventoNene[0] = new Escena(this.infoJugadores, motorGrafico2D, Escena.ImagenEscenario.NULL, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.ROTULO, Idiomas.Idioma.Traducir("d02_c00_00"), Escena.Personaje.NULL);
            // The scenes pass the scenery, two character-image slots, an object image, the text
            // and the speaker. In this method Nene images go in the first slot and Mama or Nini
            // images in the second, with the unused slot set to NULL.
            escenasEventoNene[1] = new Escena(this.infoJugadores, motorGrafico2D, Escena.ImagenEscenario.HABITACION, Escena.ImagenPersonaje.NENE, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL, Idiomas.Idioma.Traducir("d02_c00_01"), Escena.Personaje.NENE);
            escenasEventoNene[2] = new Escena(this.infoJugadores, motorGrafico2D, Escena.ImagenEscenario.HABITACION, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.MAMA, Escena.ImagenObjeto.NULL, Idiomas.Idioma.Traducir("d02_c00_02"), Escena.Personaje.MAMA);
            escenasEventoNene[3] = new Escena(this.infoJugadores, motorGrafico2D, Escena.ImagenEscenario.HABITACION, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.NINI, Escena.ImagenObjeto.NULL, Idiomas.Idioma.Traducir("d02_c00_03"), Escena.Personaje.NINI);
            escenasEventoNene[4] = new Escena(this.infoJugadores, motorGrafico2D, Escena.ImagenEscenario.HABITACION, Escena.ImagenPersonaje.NENE, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL, Idiomas.Idioma.Traducir("d02_c00_04"), Escena.Personaje.NENE);

            // The Evento receives the scenes in array order, so reordering the indices reorders
            // the dialogue.
            Evento eventoCasillaNene = new Evento(escenasEventoNene);

            // Square 0 is not playable, yet its event is still attached as the event that runs
            // before play.
            casillas[0].SetEventoAntesDeJugar(eventoCasillaNene);
            //Evento de la Nini
            Escena[] escenasEventoNini = new Escena[7];
            // Every scene of Nini's event uses the CASA_NENE scenery, while the Nene's own event
            // uses HABITACION.
            escenasEventoNini[0] = new Escena(this.infoJugadores, motorGrafico2D, Escena.ImagenEscenario.CASA_NENE, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.NINI, Escena.ImagenObjeto.NULL, Idiomas.Idioma.Traducir("d02_c01_00"), Escena.Personaje.NINI);
            escenasEventoNini[1] = new Escena(this.infoJugadores, motorGrafico2D, Escena.ImagenEscenario.CASA_NENE, Escena.ImagenPersonaje.NENE, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL, Idiomas.Idioma.Traducir("d02_c01_01"), Escena.Personaje.NENE);
            escenasEventoNini[2] = new Escena(this.infoJugadores, motorGrafico2D, Escena.ImagenEscenario.CASA_NENE, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.NINI_CONTENTA, Escena.ImagenObjeto.NULL, Idiomas.Idioma.Traducir("d02_c01_02"), Escena.Personaje.NINI);
            escenasEventoNini[3] = new Escena(this.infoJugadores, motorGrafico2D, Escena.ImagenEscenario.CASA_NENE, Escena.ImagenPersonaje.NENE, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL, Idiomas.Idioma.Traducir("d02_c01_03"), Escena.Personaje.NENE);
            escenasEventoNini[4] = new Escena(this.infoJugadores, motorGrafico2D, Escena.ImagenEscenario.CASA_NENE, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.NINI_CONTENTA, Escena.ImagenObjeto.NULL, Idiomas.Idioma.Traducir("d02_c01_04"), Escena.Personaje.NINI);
            // NENE_MOSQUEO and NINI_CONTENTA are image variants chosen per line, while the speaker
            // value stays NENE or NINI.
            escenasEventoNini[5] = new Escena(this.infoJugadores, motorGrafico2D, Escena.ImagenEscenario.CASA_NENE, Escena.ImagenPersonaje.NENE_MOSQUEO, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL, Idiomas.Idioma.Traducir("d02_c01_05"), Escena.Personaje.NENE);
            escenasEventoNini[6] = new Escena(this.infoJugadores, motorGrafico2D, Escena.ImagenEscenario.CASA_NENE, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.NINI_CONTENTA, Escena.ImagenObjeto.NULL, Idiomas.Idioma.Traducir("d02_c01_06"), Escena.Personaje.NINI);

            Evento eventoCasillaNini = new Evento(escenasEventoNini);

            // Square 1 is not playable, like square 0, but it carries both this dialogue and the
            // anchored CHUCHO.
            casillas[1].SetEventoAntesDeJugar(eventoCasillaNini);

            //Evento de la Música
            Escena[] escenasEventoMusica = new Escena[2];
            // The music, shape and colour squares each begin with the Nene shown as NENE_MOSQUEO.
            escenasEventoMusica[0] = new Escena(this.infoJugadores, motorGrafico2D, Escena.ImagenEscenario.CASA_NENE, Escena.ImagenPersonaje.NENE_MOSQUEO, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL, Idiomas.Idioma.Traducir("d02_c02_00"), Escena.Personaje.NENE);
            escenasEventoMusica[1] = new Escena(this.infoJugadores, motorGrafico2D, Escena.ImagenEscenario.CASA_NENE, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.NINI_CONTENTA, Escena.ImagenObjeto.NULL, Idiomas.Idioma.Traducir("d02_c02_01"), Escena.Personaje.NINI);

            Evento eventoCasillaMusica = new Evento(escenasEventoMusica);

            // Square 2 is the first JUGADO_CONTAR square that gets a before-play event.
            casillas[2].SetEventoAntesDeJugar(eventoCasillaMusica);

            //Evento de la Forma
            Escena[] escenasEventoForma = new Escena[2];
            escenasEventoForma[0] = new Escena(this.infoJugadores, motorGrafico2D, Escena.ImagenEscenario.CASA_NENE, Escena.ImagenPersonaje.NENE_MOSQUEO, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL, Idiomas.Idioma.Traducir("d02_c03_00"), Escena.Personaje.NENE);
            escenasEventoForma[1] = new Escena(this.infoJugadores, motorGrafico2D, Escena.ImagenEscenario.CASA_NENE, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.NINI_CONTENTA, Escena.ImagenObjeto.NULL, Idiomas.Idioma.Traducir("d02_c03_01"), Escena.Personaje.NINI);

            Evento eventoCasillaForma = new Evento(escenasEventoForma);

            // The shape event has the same two-scene layout as the music event, with only the
            // translation keys changed.
            casillas[3].SetEventoAntesDeJugar(eventoCasillaForma);

            //Evento de los colores
            Escena[] escenasEventoColores = new Escena[5];
            // This first line is the literal "...", not a translated key, so it shows the same way
            // in every language. The following keys start at 01.
            escenasEventoColores[0] = new Escena(this.infoJugadores, motorGrafico2D, Escena.ImagenEscenario.CASA_NENE, Escena.ImagenPersonaje.NENE_MOSQUEO, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL, "...", Escena.Personaje.NENE);
            escenasEventoColores[1] = new Escena(this.infoJugadores, motorGrafico2D, Escena.ImagenEscenario.CASA_NENE, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.NINI_CONTENTA, Escena.ImagenObjeto.NULL, Idiomas.Idioma.Traducir("d02_c04_01"), Escena.Personaje.NINI);
            escenasEventoColores[2] = new Escena(this.infoJugadores, motorGrafico2D, Escena.ImagenEscenario.CASA_NENE, Escena.ImagenPersonaje.NENE_MOSQUEO, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL, Idiomas.Idioma.Traducir("d02_c04_02"), Escena.Personaje.NENE);
            escenasEventoColores[3] = new Escena(this.infoJugadores, motorGrafico2D, Escena.ImagenEscenario.CASA_NENE, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.NINI, Escena.ImagenObjeto.NULL, Idiomas.Idioma.Traducir("d02_c04_03"), Escena.Personaje.NINI);
            escenasEventoColores[4] = new Escena(this.infoJugadores, motorGrafico2D, Escena.ImagenEscenario.CASA_NENE, Escena.ImagenPersonaje.NENE, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL, Idiomas.Idioma.Traducir("d02_c04_04"), Escena.Personaje.NENE);

            Evento eventoCasillaColores = new Evento(escenasEventoColores);

            // Square 4 is the last counted square of this board to get an event.
            casillas[4].SetEventoAntesDeJugar(eventoCasillaColores);

            //Evento del colegio
            Escena[] escenasEventoColegio = new Escena[1];
            // The single school scene uses the COLEGIO scenery with only Nini shown and speaking.
            escenasEventoColegio[0] = new Escena(this.infoJugadores, motorGrafico2D, Escena.ImagenEscenario.COLEGIO, Escena.ImagenPersonaje.NULL, Escena.ImagenPersonaje.NINI, Escena.ImagenObjeto.NULL, Idiomas.Idioma.Traducir("d02_c08_00"), Escena.Personaje.NINI);

            Evento eventoCasillaColegio = new Evento(escenasEventoColegio);
            // The key d02_c08_00 matches square 8, the index this event is attached to.
            casillas[8].SetEventoAntesDeJugar(eventoCasillaColegio);


        }

        /* TIPO DIA 2 nivel 2*/
        private void CrearMapaTipoDia2_2(MotorGrafico2D motorGrafico2D)
        {
            // Both counts are 2, so this level has no extra background squares and only indices 0
            // and 1 are configured.
            numCasillasMapaActual = 2;
            numCasillasMapaActualConFondo = 2;

            // The classroom helper receives square index 0, the square that is then set as not
            // playable.
            CrearClase(0, motorGrafico2D);

            casillas[0].SetTipoCasilla(Casilla.TipoCasilla.NO_JUGABLE);
            // The titles "10" and "11" are literal strings passed without translation.
            casillas[0].SetTituloCasilla("10");
            // Square 1 is the only JUGADO_CONTAR square on this board.
            casillas[1].SetTipoCasilla(Casilla.TipoCasilla.JUGADO_CONTAR);
            casillas[1].SetTituloCasilla("11");
            // Anchors PROFESORA to square 0 at offset (20, 14) without mirroring, using the same
            // 0.9 value as the CHUCHO anchor above.
            casillas[0].SetPersonajeAncladoCasilla(Casilla.Personaje.PROFESORA, new Vector2(20, 14), SpriteEffects.None, 0.9f);

            //SE DEFINEN LOS EVENTOS

            //Profesora
            Escena[] escenasEventoProfesora = new Escena[1];
            // The key uses the d02B prefix, which sets this level's text apart from the first day
            // 2 board's d02 keys.
            escenasEventoProfesora[0] = new Escena(this.infoJugadores, motorGrafico2D, Escena.ImagenEscenario.CLASE, Escena.ImagenPersonaje.PROFESORA_SENYALANDO, Escena.ImagenPersonaje.NULL, Escena.ImagenObjeto.NULL, Idiomas.Idioma.Traducir("d02B_c00_00"), Escena.Personaje.PROFESORA);

            Evento eventoCasillaProfesora = new Evento(escenasEventoProfesora);
            // The teacher's event runs before play on the non-playable square 0.
            casillas[0].SetEventoAntesDeJugar(eventoCasillaProfesora);
        }

    }
}
