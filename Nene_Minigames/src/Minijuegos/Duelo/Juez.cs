/*
 * Draws the duel's judge as a body with an animated head and, when he speaks, a speech bubble
 * holding one gamepad button icon. Reset sets scale and positions, while Afirmar, Negar and Hablar
 * each restart one head animation and set the shared estado field; Hablar also picks a random
 * button that GetBotonDicho reports. Draw both renders and advances this state: it plays the nod
 * or shake sounds, counts finished loops and returns estado to QUIETO. GetEstaQuieto therefore
 * only turns true again while Draw keeps being called with visible set. The bubble stays up until
 * OcultarBocadillo or Reset hides it.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using RenteRa;
using RenteRa.objetosDibujables;
using RenteRa.recursos;
using Nene_Minigames.Configuracion;

namespace Nene_Minigames.Minijuegos.Duelo
    {
    /// <summary>
    /// Esta clase se encarga de mostrar el juez
    /// </summary>
    public class Juez:ObjetoDibujable
        {
        /// <summary>
        /// Define los estados posibles del juez.
        /// </summary>
        public enum Estado
            {
            /// <summary>
            /// El juez no está haciendo nada.
            /// </summary>
            QUIETO,
                        /// <summary>
            /// El juez está afirmando una acción
            /// </summary>
            AFIRMAR,
            /// <summary>
            /// El juez está negando una acción.
            /// </summary>
            NEGAR,
            /// <summary>
            /// El juez está mostrando un botón.
            /// </summary>
            HABLAR
            }

        /// <summary>
        /// How many full loops of the nod animation Draw plays after Afirmar before going back to
        /// QUIETO; NUM_VECES_NEGAR does the same for the shake.
        /// </summary>
        private const int NUM_VECES_ASENTIR=2;
        private const int NUM_VECES_NEGAR=2;
        /// <summary>
        /// Set by the action methods and moved back to QUIETO by Draw when an animation is done.
        /// </summary>
        private Juez.Estado estado = Estado.QUIETO;

       
        /// <summary>
        /// Still head, drawn only in QUIETO; the three animations below take its place in the other
        /// states.
        /// </summary>
        private Fotograma fotograma_cabeza_normal = null;
        private Animacion animacion_cabeza_asentir = null;
        private Animacion animacion_cabeza_negar = null;
        private Animacion animacion_cabeza_hablar = null;


        private Fotograma fotograma_bocadillo = null;
        private Fotograma fotograma_boton = null;
        /// <summary>
        /// True from Hablar until OcultarBocadillo or Reset; Draw shows the bubble and button
        /// whenever it is set, whatever estado is.
        /// </summary>
        private bool mostrarBocadillo = false;
        /// <summary>
        /// Button chosen by the last Hablar; NULL means none has been chosen since construction or
        /// the last Reset, and OcultarBocadillo does not clear it.
        /// </summary>
        private Minijuego_DueloIndividual.Botones botonMostrarBocadillo = Minijuego_DueloIndividual.Botones.NULL;
        private Fotograma fotograma_cuerpo_normal = null;

        /// <summary>
        /// Loops of the current nod or shake already finished; Afirmar and Negar set it to 0 and
        /// Draw compares it with the limit constants.
        /// </summary>
        private int contadorAnimaciones = 0;
        /// <summary>
        /// Lets the nod or shake sound play once per loop: set when the sound plays, cleared when a
        /// loop ends and by Reset.
        /// </summary>
        private bool haReproducidoSonidoAsentirNegar = false;
        /// <summary>
        /// Constructor que crea los componentes para mostrar el juez
        /// </summary>
        /// <param name="motorGrafico2D">La referencia al motor gráfico 2d</param>
        public Juez(MotorGrafico2D motorGrafico2D)
            {

            // One sheet holds the head cells, 189 by 196 each on a grid at multiples of 189 across
            // and 196 down, plus the body cell; the still head is the cell at (0,0).
            MiTextura2D textura_cabeza = motorGrafico2D.CargarTextura("texturas\\minijuegos\\duelo\\juez");
            this.fotograma_cabeza_normal = new Fotograma(textura_cabeza,
                new Rectangle(0,0,189,196));
            // Nod frames use row 0 in column order 2, 1, 2, 0, 3, 4, 3, 0; repeated entries point
            // to the same Fotograma object, and index 2, which Draw watches for the sound, shows
            // column 2 again.
            Fotograma[] fotogramasAsentir = new Fotograma[8];            
            fotogramasAsentir[0] = new Fotograma(textura_cabeza, new Rectangle(378, 0, 189, 196));
            fotogramasAsentir[1] = new Fotograma(textura_cabeza, new Rectangle(189, 0, 189, 196));
            fotogramasAsentir[2] = fotogramasAsentir[0];
            fotogramasAsentir[3] = new Fotograma(textura_cabeza, new Rectangle(0, 0, 189, 196));
            fotogramasAsentir[4] = new Fotograma(textura_cabeza, new Rectangle(567, 0, 189, 196));
            fotogramasAsentir[5] = new Fotograma(textura_cabeza, new Rectangle(756, 0, 189, 196));
            fotogramasAsentir[6] = fotogramasAsentir[4];
            fotogramasAsentir[7] = fotogramasAsentir[3];
            this.animacion_cabeza_asentir = new Animacion(fotogramasAsentir, false, new TimeSpan(0, 0, 0, 0, 100));

            // Shake frames: row 1 columns 2, 1, 0, 1, 2, then the still head cell, then row 1
            // column 3, row 1 column 4, row 2 column 0, row 1 column 4 and row 1 column 3.
            Fotograma[] fotogramasNegar=new Fotograma[11];
            fotogramasNegar[0] = new Fotograma(textura_cabeza, new Rectangle(378, 196, 189, 196));
            fotogramasNegar[1] = new Fotograma(textura_cabeza, new Rectangle(189, 196, 189, 196));
            fotogramasNegar[2] = new Fotograma(textura_cabeza, new Rectangle(0, 196, 189, 196));
            fotogramasNegar[3] = fotogramasNegar[1];
            fotogramasNegar[4] = fotogramasNegar[0];
            fotogramasNegar[5] = new Fotograma(textura_cabeza, new Rectangle(0, 0, 189, 196));
            fotogramasNegar[6] = new Fotograma(textura_cabeza, new Rectangle(567,196, 189, 196));
            fotogramasNegar[7] = new Fotograma(textura_cabeza, new Rectangle(756, 196, 189, 196));
            fotogramasNegar[8] = new Fotograma(textura_cabeza, new Rectangle(0, 392, 189, 196));
            fotogramasNegar[9] = fotogramasNegar[7];
            fotogramasNegar[10] = fotogramasNegar[6];

            this.animacion_cabeza_negar = new Animacion(fotogramasNegar, false, new TimeSpan(0, 0, 0, 0, 100));
            // Talk frames alternate between row 2 column 1 and the still head cell, twice each.
            Fotograma[] fotogramasHablar = new Fotograma[4];
            fotogramasHablar[0] = new Fotograma(textura_cabeza, new Rectangle(189, 392, 189, 196));
            fotogramasHablar[1] = new Fotograma(textura_cabeza, new Rectangle(0,0, 189, 196));
            fotogramasHablar[2] = fotogramasHablar[0];
            fotogramasHablar[3] = fotogramasHablar[1];
            this.animacion_cabeza_hablar = new Animacion(fotogramasHablar, false, new TimeSpan(0, 0, 0, 0, 100));

            // The bubble and the button icon come from their own textures; the button sheet has
            // 100 by 100 cells and starts on the A icon, which Hablar replaces.
            this.fotograma_bocadillo = new Fotograma(motorGrafico2D.CargarTextura("texturas\\minijuegos\\duelo\\bocadillo"), new Rectangle(0, 0, 297, 250)); 
            this.fotograma_boton = new Fotograma(motorGrafico2D.CargarTextura("texturas\\botones_100"),new Rectangle(0,0,100,100));
            // The body is an 80 by 131 cell taken from the head texture.
            this.fotograma_cuerpo_normal = new Fotograma(textura_cabeza,new Rectangle(378,392,80,131));

            this.estado = Estado.QUIETO;
            }

        /// <summary>
        /// Intializa la posición y escala del juez
        /// </summary>
        /// <param name="posicion">La posición donde aparecerá el juez</param>
        /// <param name="escala">La escala del juez</param>
        public void Reset(Vector2 posicion,float escala)
            {            
            // Must run before the first Draw, since positions are only set here; it also drops any
            // pending bubble, chosen button and sound flag.
            this.estado = Estado.QUIETO;
            this.haReproducidoSonidoAsentirNegar = false;            
            this.mostrarBocadillo = false;
            this.botonMostrarBocadillo = Minijuego_DueloIndividual.Botones.NULL;
            //La escala
            fotograma_cabeza_normal.SetEscala(escala);
            // Every frame and animation gets the scale before any position is computed from their
            // widths and heights below.
            fotograma_cuerpo_normal.SetEscala(escala);
            this.animacion_cabeza_asentir.SetEscala(escala);
            this.animacion_cabeza_negar.SetEscala(escala);
            this.animacion_cabeza_hablar.SetEscala(escala);
            fotograma_bocadillo.SetEscala(escala);
            fotograma_boton.SetEscala(escala);
            //Las posiciones            
            Vector2 posicionCuerpo = new Vector2(posicion.X + (fotograma_cabeza_normal.GetAncho() - fotograma_cuerpo_normal.GetAncho()) / 2, posicion.Y+fotograma_cabeza_normal.GetAlto() - (int)(48 * escala));
            // The bubble is centered over the head, moved 10 unscaled pixels right, and its top
            // sits 220 scaled pixels above the head's top.
            Vector2 posBocadillo = new Vector2(posicion.X + (fotograma_cabeza_normal.GetAncho() - fotograma_bocadillo.GetAncho()) / 2 + 10f, posicion.Y -(int)(220*escala));
            // The button is centered in the bubble across, and centered down then raised 58 scaled
            // pixels; with heights 250 and 100 at scale 1 that is (250 - 100) / 2 - 58 = 17 pixels
            // below the bubble's top.
            Vector2 posBoton = new Vector2(posBocadillo.X + (fotograma_bocadillo.GetAncho() - fotograma_boton.GetAncho()) / 2, posBocadillo.Y+(int) ((fotograma_bocadillo.GetAlto() - fotograma_boton.GetAlto()) / 2 - 58 * escala));
            fotograma_cuerpo_normal.SetPosicion(posicionCuerpo);
            fotograma_cabeza_normal.SetPosicion(posicion);
            // All three head animations share the still head's position, so switching estado does
            // not move the head.
            this.animacion_cabeza_asentir.SetPosicion(posicion);
            this.animacion_cabeza_negar.SetPosicion(posicion);
            this.animacion_cabeza_hablar.SetPosicion(posicion);
            fotograma_bocadillo.SetPosicion(posBocadillo);
            fotograma_boton.SetPosicion(posBoton);
            }

        /// <summary>
        /// Elige la animación de asentir al jugardor y la muestra.
        /// </summary>
        public void Afirmar()
            {            
            // Restarts the loop count and the nod from its first frame, so a call in the middle of
            // an animation starts a fresh set of nods.
            this.contadorAnimaciones = 0;
            this.animacion_cabeza_asentir.ResetAnimacion();
            this.estado = Estado.AFIRMAR;
            }

        /// <summary>
        /// Realiza la animación de negar al jugador.
        /// </summary>
        public void Negar()
            {
            this.contadorAnimaciones = 0;
            this.animacion_cabeza_negar.ResetAnimacion();            
            this.estado = Estado.NEGAR;
            }

        /// <summary>
        /// Realiza un gesto para indicar que va a hablar el juez y elige uno de los botones.
        /// </summary>
        public void Hablar()
            {
            // The bubble stays visible after the talk animation ends; only OcultarBocadillo or
            // Reset turns it off.
            this.mostrarBocadillo = true;
            GestorMusica.ReproducirSonido(GestorMusica.TipoSonido.JUEZ_HABLAR,
                0.5f,0,0);
            // Random.Next(0,4) yields 0 to 3, each picking one button and its icon column: 0 is A
            // at x 0, 1 is B at x 100, 2 is X at x 200, 3 is Y at x 300.
            Random random = new Random();
            switch (Math.Min(random.Next(0,4),3))
                {
                case 0:
                    this.botonMostrarBocadillo = Minijuego_DueloIndividual.Botones.A;
                    this.fotograma_boton.SetRectanguloOrigenImagen(new Rectangle(0,0,100,100));
                    break;
                case 1:
                    this.botonMostrarBocadillo = Minijuego_DueloIndividual.Botones.B;
                    this.fotograma_boton.SetRectanguloOrigenImagen(new Rectangle(100, 0, 100, 100));

                    break;
                case 2:
                    this.botonMostrarBocadillo = Minijuego_DueloIndividual.Botones.X;
                    this.fotograma_boton.SetRectanguloOrigenImagen(new Rectangle(200, 0, 100, 100));

                    break;
                case 3:
                    this.botonMostrarBocadillo = Minijuego_DueloIndividual.Botones.Y;
                    this.fotograma_boton.SetRectanguloOrigenImagen(new Rectangle(300, 0, 100, 100));
                    break;
                }
            // Unlike nod and shake, talking plays a single loop: Draw returns to QUIETO as soon as
            // it ends.
            this.animacion_cabeza_hablar.ResetAnimacion();            
            this.estado = Estado.HABLAR;
            }
        /// <summary>
        /// Quita el bocadillo
        /// </summary>
        public void OcultarBocadillo()
            {
            this.mostrarBocadillo = false;
            }
        /// <summary>
        /// Indica si el juez está haciendo algo o no.
        /// </summary>
        /// <returns>True si no está realizando acciones, false en caso contrario</returns>
        public bool GetEstaQuieto()
            {
            // Only QUIETO counts as still; AFIRMAR, NEGAR and HABLAR return false until Draw
            // finishes their animation.
            switch (this.estado)
                {
                case Estado.QUIETO:
                    return true;
                default:
                    return false;
                }
            }


        /// <summary>
        /// Obtiene el botón correspondiente al bocadillo que se muestra.
        /// </summary>
        /// <returns>El botón mostrado, Botones.NULL si no se está mostrando nungún bocadillo.</returns>
        public Minijuego_DueloIndividual.Botones GetBotonDicho()
            {
            // Both branches hand back the stored button, so the result is whatever the last Hablar
            // chose, or NULL if there has been none since Reset; hiding the bubble does not change
            // it.
            if (botonMostrarBocadillo != Minijuego_DueloIndividual.Botones.NULL)
                return this.botonMostrarBocadillo;
            else
                return Minijuego_DueloIndividual.Botones.NULL;
            }

        public override void Draw(SpriteBatch spriteBatch, GameTime gameTime, Microsoft.Xna.Framework.Rectangle regionEnPantalla)
            {
            // Nothing is drawn and estado does not advance while visible is false, so a hidden
            // judge stays in his current action.
            if (visible)
                {
                // The bubble and button are submitted before the body and head in every state.
                if (mostrarBocadillo)
                    {
                    fotograma_bocadillo.Draw(spriteBatch, gameTime,regionEnPantalla);
                    fotograma_boton.Draw(spriteBatch, gameTime,regionEnPantalla);
                    }
                switch (this.estado)
                    {
                    case Estado.QUIETO:
                        this.fotograma_cuerpo_normal.Draw(spriteBatch, gameTime,regionEnPantalla);
                        this.fotograma_cabeza_normal.Draw(spriteBatch, gameTime,regionEnPantalla);
                        break;
                    case Estado.AFIRMAR:
                        this.fotograma_cuerpo_normal.Draw(spriteBatch, gameTime,regionEnPantalla);
                        this.animacion_cabeza_asentir.Draw(spriteBatch, gameTime,regionEnPantalla);                                                
                        // Frame index 2 triggers the nod sound; the flag stops it from replaying
                        // on each Draw while that frame stays up.
                        if (animacion_cabeza_asentir.GetNumFotogramaActual() == 2 && !haReproducidoSonidoAsentirNegar)
                            {
                            haReproducidoSonidoAsentirNegar = true;
                            GestorMusica.ReproducirSonido(GestorMusica.TipoSonido.ASENTIR,
                                0.5f,0,0);
                            }
                        // At the end of a loop the nod is rewound and counted: with
                        // NUM_VECES_ASENTIR at 2, the first end sets the count to 1 and keeps
                        // nodding, and the second sets it to 2 and returns to QUIETO with the
                        // animation already rewound.
                        if (this.animacion_cabeza_asentir.HaTerminadoDeMostrarse())
                            {
                            this.animacion_cabeza_asentir.ResetAnimacion();                            
                            haReproducidoSonidoAsentirNegar = false;
                            this.contadorAnimaciones++;                            
                            if (this.contadorAnimaciones == NUM_VECES_ASENTIR)
                                {
                                this.estado = Estado.QUIETO;
                                }
                            }
                        break;
                    case Estado.NEGAR:
                        this.fotograma_cuerpo_normal.Draw(spriteBatch, gameTime,regionEnPantalla);
                        this.animacion_cabeza_negar.Draw(spriteBatch, gameTime,regionEnPantalla);
                        // Same once-per-loop sound rule as the nod, on shake frame index 2.
                        if (animacion_cabeza_negar.GetNumFotogramaActual() == 2 && !haReproducidoSonidoAsentirNegar)
                            {
                            haReproducidoSonidoAsentirNegar = true;
                            GestorMusica.ReproducirSonido(GestorMusica.TipoSonido.NEGAR,
                                0.5f,0,0);
                            }
                        // Counts shake loops the same way; after NUM_VECES_NEGAR full shakes the
                        // judge goes back to QUIETO.
                        if (this.animacion_cabeza_negar.HaTerminadoDeMostrarse())
                            {
                            this.animacion_cabeza_negar.ResetAnimacion();                            
                            haReproducidoSonidoAsentirNegar = false;
                            this.contadorAnimaciones++;

                            if (this.contadorAnimaciones == NUM_VECES_NEGAR)
                                {
                                this.estado = Estado.QUIETO;
                                }
                            }
                        break;
                    case Estado.HABLAR:
                        this.fotograma_cuerpo_normal.Draw(spriteBatch, gameTime,regionEnPantalla);
                        this.animacion_cabeza_hablar.Draw(spriteBatch, gameTime,regionEnPantalla);

                        // The talk animation is not rewound here, because Hablar rewinds it before
                        // its next use; the bubble is left on.
                        if (this.animacion_cabeza_hablar.HaTerminadoDeMostrarse())
                            {                            
                            this.estado = Estado.QUIETO;
                            }
                        break;
                                        
                    }
                }
            }
        }
    }
