/*
 * Builds and draws one still scene: a scaled background, up to two characters facing each other,
 * an optional object in the middle, an optional medal and up to three lines of dialogue. The
 * constructor picks a texture region for each part from enum switches and places each Fotograma
 * once. Draw then paints them back to front in a fixed order. The player body frame and, when NENE
 * speaks, the dialogue color are set again on every Draw from the first user-controlled player in
 * InfoJugadores, so they follow that player's color. SetSonido queues a sound that the next Draw
 * plays once and then clears.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using RenteRa;
using RenteRa.objetosDibujables;
using Nene_Minigames.Configuracion;

namespace Nene_Minigames.Mapa
{
    /// <summary>
    /// Scene drawn through the ObjetoDibujable Draw override; its Fotograma and Texto fields are
    /// built in the constructor and only the body source rectangle, the dialogue color, the medal
    /// and the tints change afterwards.
    /// </summary>
    public class Escena : ObjetoDibujable
    {
        //****************
        //INFO ESTÁTICA
        //****************
        //ATRIBUTOS
        private InfoJugadores infoJugadores = null;

        /// <summary>
        /// Null when the scene has no background; GetModulacionColor reads this frame first when it
        /// exists.
        /// </summary>
        private Fotograma fotogramaFondo = null;
        private Fotograma fotogramaPersonajeIzda = null;
        private Fotograma fotogramaPersonajeDcha = null;
        /// <summary>
        /// Player-colored body overlay, created with an empty source rectangle that Draw fills each
        /// frame. The left nene, the right nene and the podium each assign it in that order, so the
        /// last one present wins; with a nene on both sides the right one is kept.
        /// </summary>
        private Fotograma fotogramaCuerpoNene = null;
        private Fotograma fotogramaObjetoCentral = null;
        private Fotograma fotogramaMedalla = null;
        /// <summary>
        /// Always three lines once constructed; MostrarTextoDialogo fills them and Draw renders all
        /// three, empty ones included.
        /// </summary>
        private Texto[] textosDialogo = null;
        /// <summary>
        /// Chooses the dialogue color in the constructor; the NENE value also makes Draw recolor
        /// the text with the player's tint.
        /// </summary>
        private Escena.Personaje personajeQueHabla = Personaje.NULL;

        /// <summary>
        /// Sound waiting to be played by the next Draw; NULL means nothing is queued.
        /// </summary>
        private GestorMusica.TipoSonido tipoSonido = GestorMusica.TipoSonido.NULL;
        /// <summary>
        /// Volume and pitch go with the queued sound and are only read when Draw plays it.
        /// </summary>
        private float volumenSonido = 1.0f;
        private float pitch = 0.0f;

        
        //CONSTRUCTORES
        public Escena(InfoJugadores infoJugadores, MotorGrafico2D motorGrafico2D, ImagenEscenario imagenEscenario, ImagenPersonaje imagenPersonajeIzda, ImagenPersonaje imagenPersonajeDcha, ImagenObjeto imagenObjetoCentral, string dialogo, Personaje personajeQueHabla)
        {
            // Kept because the CASILLA_TOPOS_COLOR object below and every Draw that shows the body
            // frame read the first user-controlled player from it.
            this.infoJugadores = infoJugadores;

            //Fondo
            CargarFotogramaFondo(imagenEscenario, motorGrafico2D);

            //Personaje izda
            if (imagenPersonajeIzda == ImagenPersonaje.NULL)
                fotogramaPersonajeIzda = null;
            else
            {    
                // The left character's top-left is x=250, y=425 minus its height, so its bottom
                // edge sits on y=425; a frame that reports a height of 280 lands at y=145.
                fotogramaPersonajeIzda = CargarFotogramaPersonaje(motorGrafico2D, imagenPersonajeIzda);
                fotogramaPersonajeIzda.SetPosicion(new Vector2(250, 425 - fotogramaPersonajeIzda.GetAlto()));

                //Cuerpo del nene
                switch (imagenPersonajeIzda)
                {
                    // Only these nene variants get a separate body frame; NENE_ANGELITO and every
                    // other character don't.
                    case ImagenPersonaje.NENE:
                    case ImagenPersonaje.NENE_MOSQUEO:
                    case ImagenPersonaje.NENE_ALEGRE:
                    case ImagenPersonaje.NENE_ENFERMO:
                    case ImagenPersonaje.NENE_SENYALANDO:
                    case ImagenPersonaje.NENE_SOPLANDO:
                        // The empty source rectangle is a placeholder; Draw chooses the cell from
                        // the player's color before drawing.
                        fotogramaCuerpoNene = new Fotograma(motorGrafico2D.CargarTextura("texturas\\mapa\\escenas\\personajes"), Rectangle.Empty);
                        // The body is placed 50 right and 220 down from the left character's
                        // top-left corner.
                        fotogramaCuerpoNene.SetPosicion(new Vector2(fotogramaPersonajeIzda.GetPosicion().X + 50, fotogramaPersonajeIzda.GetPosicion().Y + 220));
                        fotogramaCuerpoNene.SetEspejado(SpriteEffects.None);
                    break;
                }
            }

            //Personaje dcha
            if (imagenPersonajeDcha == ImagenPersonaje.NULL)
                fotogramaPersonajeDcha = null;
            else
            {
                fotogramaPersonajeDcha = CargarFotogramaPersonaje(motorGrafico2D, imagenPersonajeDcha);
                // The right character's right edge sits on x=1030 and its bottom on y=425; a frame
                // that reports a width of 189 starts at x=841.
                fotogramaPersonajeDcha.SetPosicion(new Vector2(1030 - fotogramaPersonajeDcha.GetAncho(), 425 - fotogramaPersonajeDcha.GetAlto()));
                // Mirrored so the right character faces the left one.
                fotogramaPersonajeDcha.SetEspejado(SpriteEffects.FlipHorizontally);

                //Cuerpo del nene
                switch (imagenPersonajeDcha)
                {
                    case ImagenPersonaje.NENE:
                    case ImagenPersonaje.NENE_MOSQUEO:
                    case ImagenPersonaje.NENE_ALEGRE:
                    case ImagenPersonaje.NENE_ENFERMO:
                    case ImagenPersonaje.NENE_SENYALANDO:
                    case ImagenPersonaje.NENE_SOPLANDO:
                        fotogramaCuerpoNene = new Fotograma(motorGrafico2D.CargarTextura("texturas\\mapa\\escenas\\personajes"), Rectangle.Empty);
                        // The offset is 58 instead of 50 because the head frame is mirrored, and
                        // the body is mirrored with it on the next step.
                        fotogramaCuerpoNene.SetPosicion(new Vector2(fotogramaPersonajeDcha.GetPosicion().X + 58, fotogramaPersonajeDcha.GetPosicion().Y + 220));
                        fotogramaCuerpoNene.SetEspejado(SpriteEffects.FlipHorizontally);
                    break;
                }
            }

            //Objeto central
            string textura;
            // Declared here and assigned only in the branch below, where every one of them gets a
            // default before the switch.
            Rectangle rectanguloOrigenImagen;
            float escala;
            Color modulacionColor;
            if (imagenObjetoCentral == ImagenObjeto.NULL)
                fotogramaObjetoCentral = null;
            else
            {
                // Defaults: cases that set no scale, such as PODIO_TORNEO_PEONZA and ROTULO, keep
                // 1.0, and every case except CASILLA_TOPOS_COLOR keeps White.
                textura = "";
                rectanguloOrigenImagen = Rectangle.Empty;
                escala = 1.0f;
                modulacionColor = Color.White;

                switch (imagenObjetoCentral)
                {
                    case ImagenObjeto.ANGELITO_NENE:
                        textura = "texturas\\mapa\\personajes";
                        rectanguloOrigenImagen = new Rectangle(25, 652, 80, 133);
                        escala = 1.7f;
                        break;
                    case ImagenObjeto.CASILLA_JUGABLE:
                        textura = "texturas\\mapa\\casillas";
                        rectanguloOrigenImagen = new Rectangle(300, 0, 300, 158);
                        escala = 0.7f;
                        break;
                    case ImagenObjeto.CASILLA_TOPOS:
                        textura = "texturas\\mapa\\casillas";
                        rectanguloOrigenImagen = new Rectangle(600, 0, 300, 158);
                        escala = 0.7f;
                        break;
                    // Same cell and scale as CASILLA_TOPOS, tinted with the first player's
                    // attenuated color. Because that tint isn't White, a later SetModulacionColor
                    // leaves this object as it is.
                    case ImagenObjeto.CASILLA_TOPOS_COLOR:
                        textura = "texturas\\mapa\\casillas";
                        rectanguloOrigenImagen = new Rectangle(600, 0, 300, 158);
                        escala = 0.7f;
                        modulacionColor = infoJugadores.GetInfoJugadorPrimeroControladoPorUsr().GetModulacionColorAtenuada();
                        break;
                    case ImagenObjeto.CASILLA_CONTAR:
                        textura = "texturas\\mapa\\casillas";
                        rectanguloOrigenImagen = new Rectangle(0, 316, 300, 158);
                        escala = 0.7f;
                        break;
                    case ImagenObjeto.BARRA_DIFICULTAD:
                        textura = "texturas\\mapa\\escenas\\objetos";
                        rectanguloOrigenImagen = new Rectangle(0, 0, 57, 149);
                        escala = 1.0f;
                        break;
                    case ImagenObjeto.LUNA:
                        textura = "texturas\\mapa\\escenas\\objetos";
                        rectanguloOrigenImagen = new Rectangle(58, 0, 148, 149);
                        escala = 1.5f;
                        break;
                    case ImagenObjeto.SOL:
                        textura = "texturas\\mapa\\escenas\\objetos";
                        rectanguloOrigenImagen = new Rectangle(205, 0, 163, 149);
                        escala = 2.0f;
                        break;
                    case ImagenObjeto.PODIO_TORNEO_PEONZA:
                        textura = "texturas\\mapa\\escenas\\objetos";
                        rectanguloOrigenImagen = new Rectangle(0, 149, 400, 331);
                        break;
                    case ImagenObjeto.BICHO:
                        textura = "texturas\\mapa\\escenas\\objetos";
                        rectanguloOrigenImagen = new Rectangle(369, 91, 84, 50);
                        escala = 2.0f;
                        break;
                    case ImagenObjeto.ROTULO:
                        textura = "texturas\\rotulo";
                        rectanguloOrigenImagen = new Rectangle(0, 0, 728, 300);
                        break;
                    case ImagenObjeto.PAJARITOS:
                        textura = "texturas\\mapa\\escenas\\objetos";
                        rectanguloOrigenImagen = new Rectangle(453, 0, 150, 150);
                        escala = 1.5f;
                        break;
                    case ImagenObjeto.TARTA:
                        textura = "texturas\\mapa\\escenas\\objetos";
                        rectanguloOrigenImagen = new Rectangle(453, 150, 150, 149);
                        escala = 1.5f;
                        break;
                    case ImagenObjeto.REGALO:
                        textura = "texturas\\mapa\\escenas\\objetos";
                        rectanguloOrigenImagen = new Rectangle(453, 299, 150, 150);
                        escala = 1.5f;
                        break;
                    case ImagenObjeto.COMETA:
                        textura = "texturas\\mapa\\escenas\\objetos";
                        rectanguloOrigenImagen = new Rectangle(603, 0, 150, 150);
                        escala = 1.5f;
                        break;
                    case ImagenObjeto.BOLOS:
                        textura = "texturas\\mapa\\escenas\\objetos";
                        rectanguloOrigenImagen = new Rectangle(603, 150, 149, 150);
                        escala = 1.5f;
                        break;
                    case ImagenObjeto.PELOTA:
                        textura = "texturas\\mapa\\escenas\\objetos";
                        rectanguloOrigenImagen = new Rectangle(603, 300, 149, 150);
                        escala = 1.5f;
                        break;
                    case ImagenObjeto.TAMBOR:
                        textura = "texturas\\mapa\\escenas\\objetos";
                        rectanguloOrigenImagen = new Rectangle(753, 0, 150, 150);
                        escala = 1.5f;
                        break;
                    case ImagenObjeto.VIDEOJUEGO:
                        textura = "texturas\\mapa\\escenas\\objetos";
                        rectanguloOrigenImagen = new Rectangle(753, 150, 186, 250);
                        escala = 1.0f;
                        break;
                }
                // The frame is built once after the switch from whichever texture and region the
                // case chose.
                fotogramaObjetoCentral = new Fotograma(motorGrafico2D.CargarTextura(textura), rectanguloOrigenImagen);
                fotogramaObjetoCentral.SetEscala(escala);
                fotogramaObjetoCentral.SetModulacionColor(modulacionColor);
                // Centers the object on (640, 250) using the frame's reported size; a frame that
                // reports 728 by 300 gets its top-left at (276, 100).
                fotogramaObjetoCentral.SetPosicion(new Vector2(640 - fotogramaObjetoCentral.GetAncho() / 2, 250 - fotogramaObjetoCentral.GetAlto() / 2));

                // The podium carries its own body frame 47 right and 152 down from the podium's
                // top-left. It is read from the objects texture and replaces any body set by a
                // nene character.
                if (imagenObjetoCentral == ImagenObjeto.PODIO_TORNEO_PEONZA)
                {
                    fotogramaCuerpoNene = new Fotograma(motorGrafico2D.CargarTextura("texturas\\mapa\\escenas\\objetos"), Rectangle.Empty);
                    Vector2 pos = fotogramaObjetoCentral.GetPosicion();
                    pos.X += 47; pos.Y += 152;
                    fotogramaCuerpoNene.SetPosicion(pos);
                }
            }

            //Diálogo
            this.personajeQueHabla = personajeQueHabla;
            // Computed once here; for NENE it is later replaced in Draw by the player's tint.
            Color colorPersonajeQueHabla = GetColorPersonajeQueHabla(this.personajeQueHabla);
            textosDialogo = new Texto[3];
            // Three lines at x=138, spaced 55 apart: y = 440, 495 and 550.
            for (short i = 0; i < textosDialogo.Length; i++)
            {
                textosDialogo[i] = new Texto(motorGrafico2D.CargarFuente("fuentes\\fuente_30"), "", Color.White);
                textosDialogo[i].SetPosicion(new Vector2(138, 440 + (55 * i)));
                textosDialogo[i].SetColor(colorPersonajeQueHabla);
            }
            // Dialogue is wrapped so no line is wider than 1004 pixels as measured by the line's
            // Texto, which is a right limit of x=1142 since lines start at x=138.
            MostrarTextoDialogo(dialogo, 1004);
        }

        //MÉTODOS
        public void SetModulacionColor(Color modulacionColor, bool modulaObjetoCentral)
        {
            // Only frames still tinted White take the new color, so frames with their own tint
            // keep it. Examples are CHUCHO_SOMBRA's black, CASILLA_TOPOS_COLOR's player color, or
            // a color set by an earlier call. The body frame, the medal and the dialogue are never
            // tinted here.
            if (fotogramaFondo != null)
            {
                if (fotogramaFondo.GetModulacionColor() == Color.White) //Si no tiene ya otra modulación de color aplicada
                    fotogramaFondo.SetModulacionColor(modulacionColor);
            }
            // Lets the caller tint the background and characters while the central object keeps
            // its own colors.
            if (modulaObjetoCentral)
            {
                if (fotogramaObjetoCentral != null)
                {
                    if (fotogramaObjetoCentral.GetModulacionColor() == Color.White) //Si no tiene ya otra modulación de color aplicada
                        fotogramaObjetoCentral.SetModulacionColor(modulacionColor);
                }
            }
            if (fotogramaPersonajeIzda != null)
            {
                if (fotogramaPersonajeIzda.GetModulacionColor() == Color.White) //Si no tiene ya otra modulación de color aplicada
                    fotogramaPersonajeIzda.SetModulacionColor(modulacionColor);
            }
            if (fotogramaPersonajeDcha != null)
            {
                if (fotogramaPersonajeDcha.GetModulacionColor() == Color.White) //Si no tiene ya otra modulación de color aplicada
                    fotogramaPersonajeDcha.SetModulacionColor(modulacionColor);
            }
        }

        public Color GetModulacionColor()
        {
            // Reports the tint of the first frame that exists, checked in the order background,
            // central object, left character, right character.
            if (fotogramaFondo != null)
                return fotogramaFondo.GetModulacionColor();
            else if (fotogramaObjetoCentral != null)
                return fotogramaObjetoCentral.GetModulacionColor();
            else if (fotogramaPersonajeIzda != null)
                return fotogramaPersonajeIzda.GetModulacionColor();
            else if (fotogramaPersonajeDcha != null)
                return fotogramaPersonajeDcha.GetModulacionColor();
            // A scene with none of these four frames reports White.
            return Color.White;
        }

        public void SetMedalla(MotorGrafico2D motorGrafico2D, Medalla tipoMedalla, SpriteEffects espejado)
        {
            // Stays empty only for a value outside the three medal cases.
            Rectangle rectanguloOrigenImagen = Rectangle.Empty;
            // Every medal sits at y=367; only x depends on the medal and on espejado.
            Vector2 posicion = new Vector2(0, 367);
            
            switch (tipoMedalla)
            {
                case Medalla.ORO:
                    // The three medal cells are 64 by 59 and sit side by side from x=1010 (gold),
                    // 1074 (silver) and 1138 (bronze), at y=935 of the characters texture.
                    rectanguloOrigenImagen = new Rectangle(1010, 935, 64, 59);
                    // espejado only moves the medal to the right-hand spot at x=854; the medal
                    // frame itself isn't mirrored.
                    if (espejado != SpriteEffects.None)
                        posicion.X = 854;
                    else
                        posicion.X = 363;
                    break;
                case Medalla.PLATA:
                    rectanguloOrigenImagen = new Rectangle(1074, 935, 64, 59);
                    // Silver and bronze use x=312 when not flipped. When flipped they take the
                    // mirrored spot on the right side, as gold does (363 + 854 = 312 + 905).
                    if (espejado == SpriteEffects.None)
                        posicion.X = 312;
                    else
                        posicion.X = 905;
                    break;
                case Medalla.BRONCE:
                    rectanguloOrigenImagen = new Rectangle(1138, 935, 64, 59);
                    if (espejado == SpriteEffects.None)
                        posicion.X = 312;
                    else
                        posicion.X = 905;
                    break;
            }
            // A new frame replaces any medal set by an earlier call, so a scene shows at most one
            // medal.
            fotogramaMedalla = new Fotograma(motorGrafico2D.CargarTextura("texturas\\mapa\\escenas\\personajes"), rectanguloOrigenImagen);
            fotogramaMedalla.SetPosicion(posicion);
        }

        public override void Draw(SpriteBatch spriteBatch, GameTime gameTime, Rectangle regionEnPantalla)
        {
            // The queued sound is played once and then cleared, so repeated Draw calls don't
            // replay it until SetSonido queues another.
            if (tipoSonido != GestorMusica.TipoSonido.NULL)
            {
                GestorMusica.ReproducirSonido(tipoSonido, volumenSonido, pitch, 0);
                tipoSonido = GestorMusica.TipoSonido.NULL;
            }
            
            // Draw order is background, left character, right character, body, central object,
            // medal, then dialogue. Each later part paints over the earlier ones.
            if (fotogramaFondo != null)
                fotogramaFondo.Draw(spriteBatch, gameTime, regionEnPantalla);
            if (fotogramaPersonajeIzda != null)
            {
                fotogramaPersonajeIzda.Draw(spriteBatch, gameTime, regionEnPantalla);
            }
            if (fotogramaPersonajeDcha != null)
            {
                fotogramaPersonajeDcha.Draw(spriteBatch, gameTime, regionEnPantalla);
            }
            if (fotogramaCuerpoNene != null)
            {
                // With no characters the body can only come from the podium. It then uses 38 by 45
                // cells, two per row from x=369: player color 3 gives x = 369 + 38·1 = 407 and y =
                // 45·1 = 45.
                if (fotogramaPersonajeIzda == null && fotogramaPersonajeDcha == null)
                {
                    int colorPrimerJugador = InfoJugador.ColorJugadorToInt(infoJugadores.GetInfoJugadorPrimeroControladoPorUsr().GetColor());
                    fotogramaCuerpoNene.SetRectanguloOrigenImagen(new Rectangle(369 + 38 * (colorPrimerJugador % 2), 45 * (colorPrimerJugador / 2), 38, 45));
                    fotogramaCuerpoNene.Draw(spriteBatch, gameTime, regionEnPantalla);
                }
                else
                {
                    // With a character present the body uses 84 by 60 cells stacked from x=0, one
                    // per color; player color 3 reads the cell at y = 60·3 = 180.
                    fotogramaCuerpoNene.SetRectanguloOrigenImagen(new Rectangle(0, 60 * InfoJugador.ColorJugadorToInt(infoJugadores.GetInfoJugadorPrimeroControladoPorUsr().GetColor()), 84, 60));
                    fotogramaCuerpoNene.Draw(spriteBatch, gameTime, regionEnPantalla);

                    // The NENE speaker's lines are recolored with the player's full tint on each
                    // Draw, which overrides the White set in the constructor. This only happens on
                    // this branch, where a body frame and at least one character exist.
                    if (personajeQueHabla == Personaje.NENE)
                    {
                        for (int i = 0; i < textosDialogo.Length; i++)
                            textosDialogo[i].SetColor(infoJugadores.GetInfoJugadorPrimeroControladoPorUsr().GetModulacionColor());
                    }
                }
            }
            // Drawn after the characters and the body, so the central object covers them where
            // they overlap.
            if (fotogramaObjetoCentral != null)
                fotogramaObjetoCentral.Draw(spriteBatch, gameTime, regionEnPantalla);

            if (fotogramaMedalla != null)
                fotogramaMedalla.Draw(spriteBatch, gameTime, regionEnPantalla);

            // Dialogue comes last so it is never covered by scene art.
            for (short i = 0; i < textosDialogo.Length; i++)
                textosDialogo[i].Draw(spriteBatch, gameTime, regionEnPantalla);
        }

        public void SetSonido(GestorMusica.TipoSonido tipoSonido, float volumenSonido, float pitch)
        {
            // Only queues the sound; a second call before the next Draw replaces the first, so
            // only the last one plays.
            this.tipoSonido = tipoSonido;
            this.volumenSonido = volumenSonido;
            this.pitch = pitch;
        }

        private void MostrarTextoDialogo(string texto, int maxLongitudLinea)
        {
            // The added space ends the last word, so the loop finds a space after every word. It
            // also makes the string never empty before the blank check below.
            texto += " ";
            // All three lines are cleared first, so a blank text leaves three empty lines.
            for (int i = 0; i < textosDialogo.Length; i++)
                textosDialogo[i].SetTexto("");

            if (texto.Trim() != "")
            {
                int posicionAux2 = 0, posicionAux1 = 0;
                int indiceTexto = 0;

                // The loop stops when no space is left or when the three lines are used up. Words
                // that don't fit in three lines are dropped.
                while (posicionAux2 >= 0 && indiceTexto < textosDialogo.Length)
                {
                    posicionAux1 = posicionAux2;
                    // Each token runs from the previous space, included, up to the next space. For
                    // "Hola amigo " the tokens are "Hola" (0 to 4) and " amigo" (4 to 10), then
                    // the search from 11 finds no space and the loop ends.
                    posicionAux2 = texto.IndexOf(' ', posicionAux2 + 1);

                    if (posicionAux2 >= 0)
                    {
                        // The line is saved before appending, so an overflowing word can be taken
                        // back out.
                        string auxStr = textosDialogo[indiceTexto].GetTexto();

                        // A token that is "<BR>" in any case and has spaces on both sides forces a
                        // new line and isn't shown.
                        if (texto.Substring(posicionAux1, posicionAux2 - posicionAux1).Trim().ToUpper() == "<BR>")
                        {
                            indiceTexto++;
                        }
                        else
                        {
                            if (indiceTexto < textosDialogo.Length)
                            {
                                // The word is appended with its leading space, and the Texto is
                                // measured after the change.
                                textosDialogo[indiceTexto].SetTexto(textosDialogo[indiceTexto].GetTexto() + texto.Substring(posicionAux1, posicionAux2 - posicionAux1));
                                // If the word pushes the line past the limit, the line is restored
                                // and the word starts the next line. The moved word isn't measured
                                // again there.
                                if (textosDialogo[indiceTexto].GetAncho() > maxLongitudLinea)
                                {
                                    textosDialogo[indiceTexto].SetTexto(auxStr);
                                    indiceTexto++;
                                    if (indiceTexto < textosDialogo.Length)
                                        textosDialogo[indiceTexto].SetTexto(texto.Substring(posicionAux1, posicionAux2 - posicionAux1));
                                }
                            }
                        }
                    }
                }
                // What follows the last space is appended to the current line; because of the
                // added space this is just " ", which the trim below removes.
                if (indiceTexto < textosDialogo.Length)
                {
                    textosDialogo[indiceTexto].SetTexto(textosDialogo[indiceTexto].GetTexto() +  texto.Substring(posicionAux1, texto.Length - posicionAux1));
                }

                // Each token carries its leading space, so every line starting after a break or
                // wrap would begin with a space; TrimStart removes it.
                for (int i = 0; i < textosDialogo.Length; i++)
                    textosDialogo[i].SetTexto(textosDialogo[i].GetTexto().TrimStart());
            }
        }

        /// <summary>
        /// Every background comes from the same texture and is placed at (128, 72). The 341 by 116
        /// regions at scale 3 give 1023 by 348, and the 512 by 175 regions at scale 2 give 1024 by
        /// 350, so both sizes cover nearly the same screen area.
        /// </summary>
        private void CargarFotogramaFondo(ImagenEscenario imagenEscenario, MotorGrafico2D motorGrafico2D)
        {
            // A NULL scenery leaves fotogramaFondo null, and Draw and the tint methods skip it.
            if (imagenEscenario == ImagenEscenario.NULL)
                fotogramaFondo = null;
            else
            {
                string textura = "texturas\\mapa\\fondos";
                Rectangle rectanguloOrigenImagen = Rectangle.Empty;
                Vector2 posicionFondo = new Vector2(128, 72);
                float escala = 1.0f;
                switch (imagenEscenario)
                {
                    case ImagenEscenario.CASA_NENE:
                        rectanguloOrigenImagen = new Rectangle(375, 75, 341, 116);
                        escala = 3.0f;
                        break;
                    case ImagenEscenario.COLEGIO:
                        rectanguloOrigenImagen = new Rectangle(22, 416, 512, 175);
                        escala = 2.0f;
                        break;
                    case ImagenEscenario.CLASE:
                        rectanguloOrigenImagen = new Rectangle(575, 248, 341, 116);
                        escala = 3.0f;
                        break;
                    case ImagenEscenario.HABITACION:
                        rectanguloOrigenImagen = new Rectangle(15, 28, 341, 116);
                        escala = 3.0f;
                        break;
                    case ImagenEscenario.PARQUE:
                        rectanguloOrigenImagen = new Rectangle(210, 280, 341, 116);
                        escala = 3.0f;
                        break;
                    case ImagenEscenario.PARQUE_BANDERAS:
                        rectanguloOrigenImagen = new Rectangle(210, 1076, 341, 116);
                        escala = 3.0f;
                        break;
                    case ImagenEscenario.CIELO:
                        rectanguloOrigenImagen = new Rectangle(570, 467, 341, 116);
                        escala = 3.0f;
                        break;
                    case ImagenEscenario.TIENDA:
                        rectanguloOrigenImagen = new Rectangle(15, 668, 341, 116);
                        escala = 3.0f;
                        break;
                    case ImagenEscenario.CASA_NINI:
                        rectanguloOrigenImagen = new Rectangle(393, 613, 512, 175);
                        escala = 2.0f;
                        break;
                    case ImagenEscenario.DESCAMPADO:
                        rectanguloOrigenImagen = new Rectangle(91, 820, 512, 175);
                        escala = 2.0f;
                        break;
                    case ImagenEscenario.CASA_ABUELO:
                        rectanguloOrigenImagen = new Rectangle(582, 1070, 341, 116);
                        escala = 3.0f;
                        break;
                    case ImagenEscenario.COMEDOR:
                        rectanguloOrigenImagen = new Rectangle(28, 1206, 512, 175);
                        escala = 2.0f;
                        break;
                    case ImagenEscenario.COMEDOR_GLOBOS:
                        rectanguloOrigenImagen = new Rectangle(28, 1405, 512, 175);
                        escala = 2.0f;
                        break;
                    case ImagenEscenario.COMEDOR_FINAL:
                        rectanguloOrigenImagen = new Rectangle(28, 1592, 512, 175);
                        escala = 2.0f;
                        break;
                }
                fotogramaFondo = new Fotograma(motorGrafico2D.CargarTextura(textura), rectanguloOrigenImagen);
                fotogramaFondo.SetEscala(escala);
                fotogramaFondo.SetPosicion(posicionFondo);
            }
        }

        private Fotograma CargarFotogramaPersonaje(MotorGrafico2D motorGrafico2D, ImagenPersonaje imagenPersonaje)
        {
            // Most characters come from this texture; NINYOS, ABUELO and NINA switch to the second
            // characters texture in their case.
            string textura = "texturas\\mapa\\escenas\\personajes";
            Color modulacionColor = Color.White;
            Rectangle rectanguloOrigenImagen = Rectangle.Empty;
            switch (imagenPersonaje)
            {
                // The nene faces are 189 wide and lie side by side at x = 84 + 189·k. The 84-wide
                // body cells that Draw reads from x=0 of this texture sit just left of them.
                case ImagenPersonaje.NENE:
                    rectanguloOrigenImagen = new Rectangle(84, 0, 189, 280);
                break;
                case ImagenPersonaje.NENE_MOSQUEO:
                    rectanguloOrigenImagen = new Rectangle(273, 0, 189, 280);
                break;
                case ImagenPersonaje.NENE_ALEGRE:
                    rectanguloOrigenImagen = new Rectangle(462, 0, 189, 280);
                break;
                case ImagenPersonaje.NENE_ENFERMO:
                    rectanguloOrigenImagen = new Rectangle(651, 0, 189, 280);
                break;
                case ImagenPersonaje.NENE_SENYALANDO:
                    rectanguloOrigenImagen = new Rectangle(840, 0, 189, 280);
                break;
                case ImagenPersonaje.NENE_ANGELITO:
                    rectanguloOrigenImagen = new Rectangle(0, 900, 242, 330);
                break;
                case ImagenPersonaje.NENE_SOPLANDO:
                    rectanguloOrigenImagen = new Rectangle(1029, 0, 247, 280);
                break;
                case ImagenPersonaje.NINI:
                    rectanguloOrigenImagen = new Rectangle(0, 280, 241, 280);
                break;
                case ImagenPersonaje.NINI_ENFADADA:
                    rectanguloOrigenImagen = new Rectangle(241, 280, 241, 280);
                break;
                case ImagenPersonaje.NINI_CONTENTA:
                    rectanguloOrigenImagen = new Rectangle(482, 280, 241, 280);
                break;
                case ImagenPersonaje.NINI_SENYALANDO:
                    rectanguloOrigenImagen = new Rectangle(723, 280, 241, 280);
                break;
                case ImagenPersonaje.NINI_FANTASMAGORICA:
                    rectanguloOrigenImagen = new Rectangle(964, 280, 241, 280);
                break;
                case ImagenPersonaje.MAMA:
                    rectanguloOrigenImagen = new Rectangle(0, 560, 243, 340);
                break;
                case ImagenPersonaje.MAMA_ENFADADA:
                    rectanguloOrigenImagen = new Rectangle(243, 560, 243, 340);
                break;
                case ImagenPersonaje.MAMA_SENYALANDO:
                    rectanguloOrigenImagen = new Rectangle(486, 560, 280, 340);
                break;
                case ImagenPersonaje.PROFESORA_SENYALANDO:
                    rectanguloOrigenImagen = new Rectangle(766, 560, 257, 340);
                break;
                case ImagenPersonaje.SAN_PEDRO:
                    rectanguloOrigenImagen = new Rectangle(1023, 560, 299, 375);
                break;
                case ImagenPersonaje.RISAS:
                    rectanguloOrigenImagen = new Rectangle(242, 950, 189, 280);
                break;
                case ImagenPersonaje.CATALEJOS:
                    rectanguloOrigenImagen = new Rectangle(431, 950, 189, 280);
                break;
                case ImagenPersonaje.PUPAS:
                    rectanguloOrigenImagen = new Rectangle(620, 950, 189, 280);
                break;
                case ImagenPersonaje.NINYOS:
                    rectanguloOrigenImagen = new Rectangle(0, 340, 700, 280);
                    textura = "texturas\\mapa\\escenas\\personajes2";
                break;
                case ImagenPersonaje.TENDERO:
                    rectanguloOrigenImagen = new Rectangle(809, 900, 201, 330);
                break;
                case ImagenPersonaje.CHUCHO:
                    rectanguloOrigenImagen = new Rectangle(1045, 1030, 277, 200);
                break;
                // Uses CHUCHO's cell tinted black, which gives a shadow; since black isn't White,
                // SetModulacionColor won't recolor it.
                case ImagenPersonaje.CHUCHO_SOMBRA:
                    rectanguloOrigenImagen = new Rectangle(1045, 1030, 277, 200);
                    modulacionColor = Color.Black;
                break;
                case ImagenPersonaje.ABUELO:
                    rectanguloOrigenImagen = new Rectangle(0, 0, 202, 340);
                    textura = "texturas\\mapa\\escenas\\personajes2";
                break;
                case ImagenPersonaje.NINA:
                    rectanguloOrigenImagen = new Rectangle(202, 60, 189, 280);
                    textura = "texturas\\mapa\\escenas\\personajes2";
                break;
            }
            Fotograma fotograma = new Fotograma(motorGrafico2D.CargarTextura(textura), rectanguloOrigenImagen);
            // The tint is always set, White for every character except CHUCHO_SOMBRA, so
            // SetModulacionColor can later tint every other character.
            fotograma.SetModulacionColor(modulacionColor);
            return fotograma;
        }
        
        /// <summary>
        /// Maps the speaker to the dialogue color; NULL, NENE and NENE_ANGELITO aren't listed and
        /// stay White.
        /// </summary>
        private Color GetColorPersonajeQueHabla(Personaje personajeQueHabla)
        {
            Color colorPersonajeQueHabla = Color.White;
            switch (personajeQueHabla)
            {
                case Personaje.NINI:
                    colorPersonajeQueHabla = new Color(255, 100, 255);
                    break;
                case Personaje.EVIL_NINI:
                    colorPersonajeQueHabla = Color.Red;
                    break;
                case Personaje.MAMA:
                    colorPersonajeQueHabla = new Color(240, 160, 240);
                    break;
                case Personaje.PROFESORA:
                    colorPersonajeQueHabla = new Color(220, 220, 220);
                    break;
                case Personaje.SAN_PEDRO:
                    colorPersonajeQueHabla = new Color(85, 235, 165);
                    break;
                case Personaje.RISAS:
                    colorPersonajeQueHabla = new Color(255, 175, 0);
                    break;
                case Personaje.CATALEJOS:
                    colorPersonajeQueHabla = new Color(85, 235, 165);
                    break;
                case Personaje.PUPAS:
                    colorPersonajeQueHabla = new Color(100, 150, 170);
                    break;
                case Personaje.TENDERO:
                    colorPersonajeQueHabla = new Color(220, 220, 220);
                    break;
                case Personaje.ABUELO:
                    colorPersonajeQueHabla = new Color(255, 180, 130);
                    break;
                case Personaje.NINA:
                    colorPersonajeQueHabla = new Color(255, 180, 180);
                    break;
                case Personaje.CHUCHO:
                    colorPersonajeQueHabla = new Color(80, 80, 80);
                    break;
            }
            return colorPersonajeQueHabla;
        }

        /// <summary>
        /// Speaker of the dialogue; only used to choose the text color, and NENE also ties that
        /// color to the player.
        /// </summary>
        public enum Personaje { NULL, NENE, NENE_ANGELITO, NINI, EVIL_NINI, MAMA, PROFESORA, SAN_PEDRO, RISAS, CATALEJOS, PUPAS, TENDERO, ABUELO, NINA, CHUCHO };
        /// <summary>
        /// Background choices; NULL means no background frame.
        /// </summary>
        public enum ImagenEscenario { NULL, CASA_NENE, CLASE, COLEGIO, HABITACION, PARQUE, PARQUE_BANDERAS, CIELO, TIENDA, CASA_NINI, DESCAMPADO, CASA_ABUELO, COMEDOR, COMEDOR_GLOBOS, COMEDOR_FINAL };
        /// <summary>
        /// Character images for either side; NULL leaves that side empty, and the NENE expressions
        /// also add the player body frame.
        /// </summary>
        public enum ImagenPersonaje { NULL, NENE, NENE_MOSQUEO, NENE_ALEGRE, NENE_ENFERMO, NENE_SENYALANDO, NENE_ANGELITO, NENE_SOPLANDO, NINI, NINI_ENFADADA, NINI_CONTENTA, NINI_SENYALANDO, NINI_FANTASMAGORICA, MAMA, MAMA_ENFADADA, MAMA_SENYALANDO, PROFESORA_SENYALANDO, SAN_PEDRO, RISAS, CATALEJOS, PUPAS, NINA, NINYOS, TENDERO, CHUCHO, CHUCHO_SOMBRA, ABUELO };
        /// <summary>
        /// Object shown in the middle; NULL means none, and PODIO_TORNEO_PEONZA also adds the
        /// player body frame.
        /// </summary>
        public enum ImagenObjeto { NULL, ANGELITO_NENE, BARRA_DIFICULTAD, SOL, LUNA, PODIO_TORNEO_PEONZA, BICHO, CASILLA_JUGABLE, CASILLA_TOPOS, CASILLA_TOPOS_COLOR, CASILLA_CONTAR, ROTULO, PAJARITOS, TARTA, REGALO, COMETA, BOLOS, PELOTA, TAMBOR, VIDEOJUEGO };
        /// <summary>
        /// Medal kinds accepted by SetMedalla, each with its own cell in the characters texture.
        /// </summary>
        public enum Medalla { ORO, PLATA, BRONCE };
    }
}
