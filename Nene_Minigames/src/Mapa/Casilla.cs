/*
 * Represents one square of the map as layered sprites: a ground tile whose sheet cell is chosen by
 * TipoCasilla, a background scene chosen by AspectoFondoCasilla, an optional character sprite and
 * a text label that starts as the square's number. Callers pick the square's type, background and
 * character, then call SetPosicion, which lays out every layer from the ground's top-left corner
 * using the sizes the layers have at that moment. Reset returns a square to the JUGABLE ground
 * with an empty background, no character, a new number and no pending event, so the same object
 * can be reused. Draw stacks background, ground, character and label, and leaves out the ground
 * and label for SIN_SUELO.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

using RenteRa;
using RenteRa.objetosDibujables;
using RenteRa.recursos;


namespace Nene_Minigames.Mapa
{
    /// <summary>
    /// The three Fotograma layers and the label are created once in the constructor; every later
    /// method only changes their region, tint, text, mirroring, scale or position.
    /// </summary>
    public class Casilla : ObjetoDibujable
    {
        /// <summary>
        /// Values from NO_JUGABLE onward follow the order of the 300x158 cells of the ground sheet,
        /// read left to right, four per row; SIN_SUELO has no cell.
        /// </summary>
        public enum TipoCasilla
        {
            /// <summary>
            /// For this type neither the ground tile nor the number label is drawn; only the
            /// background and character remain.
            /// </summary>
            SIN_SUELO,
            NO_JUGABLE,
            JUGABLE,
            JUGADO_TOPOS,
            JUGADO_TRILEROS,
            JUGADO_DUELO,
            JUGADO_HAMBURGUESAS,
            JUGADO_CARAS,
            JUGADO_PEONZA,
            JUGADO_CONTAR,
            JUGADO_PAJARITOS,
            JUGADO_CALLEJERO,
            JUGADO_HINCHAR_GLOBOS,
            /// <summary>
            /// Otros nombres de los mismos valores: casilla libre y casilla con minijuego obligado.
            /// </summary>
            VACIA = JUGABLE,
            MINIJUEGO_TOPOS = JUGADO_TOPOS,
            MINIJUEGO_TRILEROS = JUGADO_TRILEROS,
            MINIJUEGO_DUELO = JUGADO_DUELO,
            MINIJUEGO_HAMBURGUESAS = JUGADO_HAMBURGUESAS,
            MINIJUEGO_SE_BUSCA = JUGADO_CARAS,
            MINIJUEGO_PEONZA = JUGADO_PEONZA,
            MINIJUEGO_CONTAR = JUGADO_CONTAR,
            MINIJUEGO_PAJARITOS = JUGADO_PAJARITOS,
            MINIJUEGO_CALLEJERO = JUGADO_CALLEJERO,
            MINIJUEGO_HINCHAR_GLOBOS = JUGADO_HINCHAR_GLOBOS
        }
        /// <summary>
        /// Background scenes; the enum order does not follow the sheet layout, so each value is
        /// mapped by its own case in SetAspectoFondoCasilla.
        /// </summary>
        public enum AspectoFondoCasilla
        {
            HABITACION_1,
            HABITACION_2,
            CASA,
            CASITA_CHUCHO,
            VALLA,
            COLEGIO_1,
            COLEGIO_2,
            COLEGIO_3,
            CLASE_1,
            CLASE_2,
            TOBOGAN,
            BALANCIN,
            ARBOLES,
            TOBOGAN_BANDERAS,
            BALANCIN_BANDERAS,
            ARBOLES_BANDERAS,
            MESA_INSCRIPCION,
            PODIO,
            TIENDA_1,
            TIENDA_2,
            CASA_NINI_1,
            CASA_NINI_2,
            CASA_NINI_3,
            DESCAMPADO_1,
            DESCAMPADO_2,
            DESCAMPADO_3,
            DESCAMPADO_4,
            CASA_ABUELO,
            COMEDOR_1,
            COMEDOR_2,
            COMEDOR_3,
            COMEDOR_GLOBOS_1,
            COMEDOR_GLOBOS_2,
            COMEDOR_GLOBOS_3,
            COMEDOR_FINAL_1,
            COMEDOR_FINAL_2,
            COMEDOR_FINAL_3
        }
        /// <summary>
        /// Characters that can stand on a square; NULL selects no sprite region.
        /// </summary>
        public enum Personaje
        {
            NULL,
            MAMA,
            PROFESORA,
            RISAS,
            CATALEJOS,
            PUPAS,
            PUPAS_MEDALLA,
            TENDERO,
            ABUELO,
            NINA,
            NINI,
            CHUCHO
        }

        private int numCasilla = 0;
        private TipoCasilla tipoCasilla = TipoCasilla.JUGABLE;
        /// <summary>
        /// Stored for callers through GetEventoAntesDeJugar; null means none, and Reset puts it
        /// back to null.
        /// </summary>
        private Evento eventoAntesDeJugar = null;

        Fotograma fotogramaSueloCasilla = null;
        Fotograma fotogramaFondoCasilla = null;
        Fotograma fotogramaPersonajeCasilla = null;
        /// <summary>
        /// Offset of the character from its anchor point, stored by SetPersonajeAncladoCasilla and
        /// applied only when SetPosicion next runs.
        /// </summary>
        Vector2 desplazamientoPersonaje = Vector2.Zero;
        Texto textoNumCasilla = null;

        /// <summary>
        /// Loads the three sprite sheets and the label font through the graphics engine and starts
        /// with the JUGABLE ground cell, empty background and character regions, and the number as
        /// white text with a black shadow offset by 2.
        /// </summary>
        public Casilla(MotorGrafico2D motorGrafico2D,
                        int numCasilla) : base()
        {
            this.tipoCasilla = TipoCasilla.JUGABLE;

            this.numCasilla = numCasilla;

            // Region (300, 0, 300, 158) is the JUGABLE cell, matching the tipoCasilla value set
            // just above.
            this.fotogramaSueloCasilla = new Fotograma(motorGrafico2D.CargarTextura("texturas\\mapa\\casillas"), new Rectangle(300, 0, 300, 158));
            this.fotogramaFondoCasilla = new Fotograma(motorGrafico2D.CargarTextura("texturas\\mapa\\fondos"), Rectangle.Empty);
            this.textoNumCasilla = new Texto(motorGrafico2D.CargarFuente("fuentes\\fuente_20"), numCasilla.ToString(), Color.White);

            this.textoNumCasilla.SetColorSombra(Color.Black);
            this.textoNumCasilla.SetDistanciaSombra(2);

            this.fotogramaPersonajeCasilla = new Fotograma(motorGrafico2D.CargarTextura("texturas\\mapa\\personajes"), Rectangle.Empty);
        }
        /// <summary>
        /// Restores the constructor's defaults without reloading textures: JUGABLE ground, white
        /// tint on all three layers, empty background and character regions and no event. The label
        /// text changes but is not re-centred here, so a SetPosicion call should follow to keep a
        /// number of a different width centred. The character offset, mirroring and scale are left
        /// as they were.
        /// </summary>
        public void Reset(int numCasilla)
        {
            this.tipoCasilla = TipoCasilla.JUGABLE;

            this.fotogramaSueloCasilla.SetRectanguloOrigenImagen(new Rectangle(300, 0, 300, 158));
            this.fotogramaSueloCasilla.SetModulacionColor(Color.White);

            this.fotogramaFondoCasilla.SetRectanguloOrigenImagen(Rectangle.Empty);
            this.fotogramaFondoCasilla.SetModulacionColor(Color.White);

            this.textoNumCasilla.SetTexto(numCasilla.ToString());

            this.fotogramaPersonajeCasilla.SetRectanguloOrigenImagen(Rectangle.Empty);
            this.fotogramaPersonajeCasilla.SetModulacionColor(Color.White);

            this.eventoAntesDeJugar = null;
        }
        //-------------------------------
        // METODOS PUBLICOS
        //-------------------------------
        public void SetTipoCasilla(TipoCasilla tipoCasilla)
        {
            this.tipoCasilla = tipoCasilla;

            // Stays empty for SIN_SUELO and for any value without a case, which leaves the ground
            // with no source region.
            Rectangle regionImagenOrigen = Rectangle.Empty;
            // The cell for value v is at column (v - 1) % 4 and row (v - 1) / 4; for
            // JUGADO_CONTAR, v = 9 gives column 0 and row 2, so (0, 316). The MINIJUEGO_ names
            // share these values and land on the same cases.
            switch (this.tipoCasilla)
            {
                case TipoCasilla.SIN_SUELO:             regionImagenOrigen = Rectangle.Empty; break;
                case TipoCasilla.NO_JUGABLE:            regionImagenOrigen = new Rectangle(0, 0, 300, 158); break;
                case TipoCasilla.JUGABLE:               regionImagenOrigen = new Rectangle(300, 0, 300, 158); break;
                case TipoCasilla.JUGADO_TOPOS:          regionImagenOrigen = new Rectangle(600, 0, 300, 158); break;
                case TipoCasilla.JUGADO_TRILEROS:       regionImagenOrigen = new Rectangle(900, 0, 300, 158); break;
                case TipoCasilla.JUGADO_DUELO:          regionImagenOrigen = new Rectangle(0, 158, 300, 158); break;
                case TipoCasilla.JUGADO_HAMBURGUESAS:   regionImagenOrigen = new Rectangle(300, 158, 300, 158); break;
                case TipoCasilla.JUGADO_CARAS:          regionImagenOrigen = new Rectangle(600, 158, 300, 158); break;
                case TipoCasilla.JUGADO_PEONZA:         regionImagenOrigen = new Rectangle(900, 158, 300, 158); break;
                case TipoCasilla.JUGADO_CONTAR:         regionImagenOrigen = new Rectangle(0, 316, 300, 158); break;
                case TipoCasilla.JUGADO_PAJARITOS:      regionImagenOrigen = new Rectangle(300, 316, 300, 158); break;
                case TipoCasilla.JUGADO_CALLEJERO:      regionImagenOrigen = new Rectangle(600, 316, 300, 158); break;
                case TipoCasilla.JUGADO_HINCHAR_GLOBOS: regionImagenOrigen = new Rectangle(900, 316, 300, 158); break;
            }
            this.fotogramaSueloCasilla.SetRectanguloOrigenImagen(regionImagenOrigen);
        }
        public TipoCasilla GetTipoCasilla()
        {
            return this.tipoCasilla;
        }
        public void SetModulacionColorSuelo(Color modulacionColor)
        {
            this.fotogramaSueloCasilla.SetModulacionColor(modulacionColor);
        }
        /// <summary>
        /// Tints the background and character together while the ground tile and label keep their
        /// colours, so the ground can be tinted separately through SetModulacionColorSuelo.
        /// </summary>
        public void SetModulacionFondoCasilla(Color modulacionColor)
        {
            this.fotogramaFondoCasilla.SetModulacionColor(modulacionColor);
            this.fotogramaPersonajeCasilla.SetModulacionColor(modulacionColor);
        }
        /// <summary>
        /// Picks one 185x199 cell of the background sheet, five cells per row; a value without a
        /// case keeps the previous region. This should run before SetPosicion, which reads the
        /// background's height to set its Y.
        /// </summary>
        public void SetAspectoFondoCasilla(AspectoFondoCasilla aspectoFondoCasilla, MotorGrafico2D motorGrafico2D)
        {
            switch (aspectoFondoCasilla)
            {
                case AspectoFondoCasilla.HABITACION_1:
                    this.fotogramaFondoCasilla.SetRectanguloOrigenImagen(new Rectangle(0, 0, 185, 199));
                    break;
                case AspectoFondoCasilla.HABITACION_2:
                    this.fotogramaFondoCasilla.SetRectanguloOrigenImagen(new Rectangle(185, 0, 185, 199));
                    break;
                case AspectoFondoCasilla.CASA:
                    this.fotogramaFondoCasilla.SetRectanguloOrigenImagen(new Rectangle(370, 0, 185, 199));
                    break;
                case AspectoFondoCasilla.CASITA_CHUCHO:
                    this.fotogramaFondoCasilla.SetRectanguloOrigenImagen(new Rectangle(555, 0, 185, 199));
                    break;
                case AspectoFondoCasilla.VALLA:
                    this.fotogramaFondoCasilla.SetRectanguloOrigenImagen(new Rectangle(740, 0, 185, 199));
                    break;
                // ARBOLES comes from the sixth row, next to the banner variants, not from the
                // second row that holds BALANCIN and TOBOGAN.
                case AspectoFondoCasilla.ARBOLES:
                    this.fotogramaFondoCasilla.SetRectanguloOrigenImagen(new Rectangle(555, 995, 185, 199));
                    break;
                case AspectoFondoCasilla.BALANCIN:
                    this.fotogramaFondoCasilla.SetRectanguloOrigenImagen(new Rectangle(185, 199, 185, 199));
                    break;
                case AspectoFondoCasilla.TOBOGAN:
                    this.fotogramaFondoCasilla.SetRectanguloOrigenImagen(new Rectangle(370, 199, 185, 199));
                    break;
                case AspectoFondoCasilla.COLEGIO_1:
                    this.fotogramaFondoCasilla.SetRectanguloOrigenImagen(new Rectangle(0, 398, 185, 199));
                    break;
                case AspectoFondoCasilla.COLEGIO_2:
                    this.fotogramaFondoCasilla.SetRectanguloOrigenImagen(new Rectangle(185, 398, 185, 199));
                    break;
                case AspectoFondoCasilla.COLEGIO_3:
                    this.fotogramaFondoCasilla.SetRectanguloOrigenImagen(new Rectangle(370, 398, 185, 199));
                    break;
                case AspectoFondoCasilla.CLASE_1:
                    this.fotogramaFondoCasilla.SetRectanguloOrigenImagen(new Rectangle(555, 199, 185, 199));
                    break;
                case AspectoFondoCasilla.CLASE_2:
                    this.fotogramaFondoCasilla.SetRectanguloOrigenImagen(new Rectangle(740, 199, 185, 199));
                    break;
                case AspectoFondoCasilla.TIENDA_1:
                    this.fotogramaFondoCasilla.SetRectanguloOrigenImagen(new Rectangle(0, 597, 185, 199));
                    break;
                case AspectoFondoCasilla.TIENDA_2:
                    this.fotogramaFondoCasilla.SetRectanguloOrigenImagen(new Rectangle(185, 597, 185, 199));
                    break;
                case AspectoFondoCasilla.CASA_NINI_1:
                    this.fotogramaFondoCasilla.SetRectanguloOrigenImagen(new Rectangle(370, 597, 185, 199));
                    break;
                case AspectoFondoCasilla.CASA_NINI_2:
                    this.fotogramaFondoCasilla.SetRectanguloOrigenImagen(new Rectangle(555, 597, 185, 199));
                    break;
                case AspectoFondoCasilla.CASA_NINI_3:
                    this.fotogramaFondoCasilla.SetRectanguloOrigenImagen(new Rectangle(740, 597, 185, 199));
                    break;
                case AspectoFondoCasilla.DESCAMPADO_1:
                    this.fotogramaFondoCasilla.SetRectanguloOrigenImagen(new Rectangle(0, 796, 185, 199));
                    break;
                case AspectoFondoCasilla.DESCAMPADO_2:
                    this.fotogramaFondoCasilla.SetRectanguloOrigenImagen(new Rectangle(185, 796, 185, 199));
                    break;
                case AspectoFondoCasilla.DESCAMPADO_3:
                    this.fotogramaFondoCasilla.SetRectanguloOrigenImagen(new Rectangle(370, 796, 185, 199));
                    break;
                case AspectoFondoCasilla.DESCAMPADO_4:
                    this.fotogramaFondoCasilla.SetRectanguloOrigenImagen(new Rectangle(555, 796, 185, 199));
                    break;
                case AspectoFondoCasilla.PODIO:
                    this.fotogramaFondoCasilla.SetRectanguloOrigenImagen(new Rectangle(740, 796, 185, 199));
                    break;
                case AspectoFondoCasilla.ARBOLES_BANDERAS:
                    this.fotogramaFondoCasilla.SetRectanguloOrigenImagen(new Rectangle(0, 995, 185, 199));
                    break;
                case AspectoFondoCasilla.BALANCIN_BANDERAS:
                    this.fotogramaFondoCasilla.SetRectanguloOrigenImagen(new Rectangle(185, 995, 185, 199));
                    break;
                case AspectoFondoCasilla.TOBOGAN_BANDERAS:
                    this.fotogramaFondoCasilla.SetRectanguloOrigenImagen(new Rectangle(370, 995, 185, 199));
                    break;
                case AspectoFondoCasilla.MESA_INSCRIPCION:
                    this.fotogramaFondoCasilla.SetRectanguloOrigenImagen(new Rectangle(0, 199, 185, 199));
                    break;
                case AspectoFondoCasilla.CASA_ABUELO:
                    this.fotogramaFondoCasilla.SetRectanguloOrigenImagen(new Rectangle(740, 995, 185, 199));
                    break;
                case AspectoFondoCasilla.COMEDOR_1:
                    this.fotogramaFondoCasilla.SetRectanguloOrigenImagen(new Rectangle(0, 1194, 185, 199));
                    break;
                case AspectoFondoCasilla.COMEDOR_2:
                    this.fotogramaFondoCasilla.SetRectanguloOrigenImagen(new Rectangle(185, 1194, 185, 199));
                    break;
                case AspectoFondoCasilla.COMEDOR_3:
                    this.fotogramaFondoCasilla.SetRectanguloOrigenImagen(new Rectangle(370, 1194, 185, 199));
                    break;
                case AspectoFondoCasilla.COMEDOR_GLOBOS_1:
                    this.fotogramaFondoCasilla.SetRectanguloOrigenImagen(new Rectangle(0, 1393, 185, 199));
                    break;
                case AspectoFondoCasilla.COMEDOR_GLOBOS_2:
                    this.fotogramaFondoCasilla.SetRectanguloOrigenImagen(new Rectangle(185, 1393, 185, 199));
                    break;
                case AspectoFondoCasilla.COMEDOR_GLOBOS_3:
                    this.fotogramaFondoCasilla.SetRectanguloOrigenImagen(new Rectangle(370, 1393, 185, 199));
                    break;
                case AspectoFondoCasilla.COMEDOR_FINAL_1:
                    this.fotogramaFondoCasilla.SetRectanguloOrigenImagen(new Rectangle(0, 1592, 185, 199));
                    break;
                case AspectoFondoCasilla.COMEDOR_FINAL_2:
                    this.fotogramaFondoCasilla.SetRectanguloOrigenImagen(new Rectangle(185, 1592, 185, 199));
                    break;
                case AspectoFondoCasilla.COMEDOR_FINAL_3:
                    this.fotogramaFondoCasilla.SetRectanguloOrigenImagen(new Rectangle(370, 1592, 185, 199));
                    break;
            }
        }
        /// <summary>
        /// Replaces the label, for instance with a name instead of the number, and re-centres it at
        /// once from the ground's current position, using the same formula as SetPosicion.
        /// </summary>
        public void SetTituloCasilla(string titulo)
        {
            this.textoNumCasilla.SetTexto(titulo);

            Vector2 posicionSuelo = this.fotogramaSueloCasilla.GetPosicion();
            // Centres the label over the ground's width and shifts it 58 px left: with a 300 px
            // ground and a 40 px label, X = ground X + 130 - 58 = ground X + 72; Y sits 105 px
            // below the ground's top.
            this.textoNumCasilla.SetPosicion(new Vector2(posicionSuelo.X + (this.fotogramaSueloCasilla.GetAncho() - this.textoNumCasilla.GetAncho()) / 2 - 58,
                                                    posicionSuelo.Y + 105));
        }
        /// <summary>
        /// Every layer is placed from the ground's top-left corner. Widths and heights are read
        /// when this runs, so the background, character and text should be set first; changing them
        /// afterwards keeps the old layout until the next call.
        /// </summary>
        public void SetPosicion(Vector2 posicion)
        {
            this.fotogramaSueloCasilla.SetPosicion(posicion);
            // The background starts 110 px right of the ground, and its bottom edge ends 5 px
            // below the ground's top, so it overlaps the tile slightly.
            this.fotogramaFondoCasilla.SetPosicion(new Vector2(posicion.X + 110, 
                                                                posicion.Y - this.fotogramaFondoCasilla.GetAlto() + 5));
            // The character shares the 110 px anchor and stands with its bottom on the ground's
            // top, moved by the stored offset; an offset of (20, 10) puts its bottom 10 px below
            // the top and 130 px right of the corner.
            this.fotogramaPersonajeCasilla.SetPosicion(new Vector2(posicion.X + 110 + this.desplazamientoPersonaje.X,
                                                                    posicion.Y + this.desplazamientoPersonaje.Y - this.fotogramaPersonajeCasilla.GetAlto()));
            this.textoNumCasilla.SetPosicion(new Vector2(posicion.X + (this.fotogramaSueloCasilla.GetAncho() - this.textoNumCasilla.GetAncho()) / 2 - 58,
                                                            posicion.Y + 105));
        }
        public Evento GetEventoAntesDeJugar()
        {
            return this.eventoAntesDeJugar;
        }
        public void SetEventoAntesDeJugar(Evento evento)
        {
            this.eventoAntesDeJugar = evento;
        }
        /// <summary>
        /// Only stores the offset; the sprite moves to it on the next SetPosicion, whose Y also
        /// uses the height of the region chosen here. NULL, or any value without a case, gets
        /// Rectangle.Empty, the same region that OcultarPersonajeAncladoCasilla sets.
        /// </summary>
        public void SetPersonajeAncladoCasilla(Personaje personaje, Vector2 desplazamientoPersonaje, SpriteEffects espejado, float escala)
        {
            this.desplazamientoPersonaje = desplazamientoPersonaje;

            Rectangle regionPersonaje = Rectangle.Empty;

            switch (personaje)
            {
                case Personaje.MAMA: regionPersonaje = new Rectangle(0, 0, 66, 140); break;
                case Personaje.PROFESORA: regionPersonaje = new Rectangle(66, 0, 62, 140); break;
                case Personaje.RISAS: regionPersonaje = new Rectangle(128, 0, 59, 116); break;
                case Personaje.CATALEJOS: regionPersonaje = new Rectangle(187, 0, 59, 116); break;
                case Personaje.PUPAS: regionPersonaje = new Rectangle(246, 0, 59, 116); break;
                case Personaje.PUPAS_MEDALLA: regionPersonaje = new Rectangle(364, 0, 59, 116); break;
                case Personaje.TENDERO: regionPersonaje = new Rectangle(0, 396, 71, 140); break;
                case Personaje.ABUELO: regionPersonaje = new Rectangle(0, 140, 71, 140); break;
                case Personaje.NINA: regionPersonaje = new Rectangle(305, 0, 59, 116); break;
                case Personaje.NINI: regionPersonaje = new Rectangle(0, 280, 72, 116); break;
                case Personaje.CHUCHO: regionPersonaje = new Rectangle(0, 785, 60, 63); break;
            }
            this.fotogramaPersonajeCasilla.SetRectanguloOrigenImagen(regionPersonaje);
            this.fotogramaPersonajeCasilla.SetEspejado(espejado);
            this.fotogramaPersonajeCasilla.SetEscala(escala);
        }
        /// <summary>
        /// Only clears the region; the offset, mirroring, scale and tint stay for the next
        /// character that is set.
        /// </summary>
        public void OcultarPersonajeAncladoCasilla()
        {
            this.fotogramaPersonajeCasilla.SetRectanguloOrigenImagen(Rectangle.Empty);
        }
        //-------------------------------
        // DIBUJADO
        //-------------------------------
        public override void Draw(SpriteBatch spriteBatch, GameTime gameTime, Rectangle regionEnPantalla)
        {
            // The background is drawn first, so the ground tile, character and label are all drawn
            // after it.
            this.fotogramaFondoCasilla.Draw(spriteBatch, gameTime, regionEnPantalla);

            if (this.tipoCasilla != TipoCasilla.SIN_SUELO)
                this.fotogramaSueloCasilla.Draw(spriteBatch, gameTime, regionEnPantalla);

            if (this.fotogramaPersonajeCasilla != null)
                this.fotogramaPersonajeCasilla.Draw(spriteBatch, gameTime, regionEnPantalla);

            // The label shares the ground's visibility, so a SIN_SUELO square shows no number.
            if (this.tipoCasilla != TipoCasilla.SIN_SUELO)
                this.textoNumCasilla.Draw(spriteBatch, gameTime, regionEnPantalla);
        }
        /// <summary>
        /// Draws the background layer alone, so a caller can draw backgrounds apart from the
        /// ground, character and label.
        /// </summary>
        public void DrawFondo(SpriteBatch spriteBatch, GameTime gameTime, Rectangle regionEnPantalla)
        {
            this.fotogramaFondoCasilla.Draw(spriteBatch, gameTime, regionEnPantalla);
        }
    }

}
