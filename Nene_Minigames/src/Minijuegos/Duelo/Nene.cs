/*
 * Draws and animates one balloon-duel character built from separate sprite pieces cut from one
 * texture, and reads its player's gamepad to pick a balloon type. The constructor loads all pieces
 * once. Reset must then run before each round to set the player, position, scale, mirroring, color
 * row and opponent, and to clear the round state. Callers move the character through Estado with
 * SacarGlobo, OcultarGlobo, LanzarGlobo or SacarYLanzarGlobo, while Draw both renders the current
 * state and advances it, including the arm swing and the balloon's flight. When a flight ends,
 * Draw calls RecibirGlobazo on the opponent, whose own Draw plays the burst and raises the flag
 * read by GetHaTerminadoRebentarGlobo.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;
using RenteRa;
using RenteRa.objetosDibujables;
using Nene_Minigames.Configuracion;

namespace Nene_Minigames.Minijuegos.Duelo
{
    /// <summary>
    /// All animation stepping and state changes after a call happen inside the Draw override, so a
    /// nene that is not drawn, or whose visible flag is false, stays frozen in its current state.
    /// </summary>
    public class Nene : ObjetoDibujable
    {
        /// <summary>
        /// Draw moves SACAR_GLOBO to MOSTRANDO_GLOBO, SACAR_Y_LANZAR and GIRAR_GLOBO on to
        /// LANZAR_GLOBO, and OCULTAR_GLOBO to ESPERAR_RECIBIR_GLOBAZO. The remaining entries are
        /// reached only through the public methods or Reset.
        /// </summary>
        public enum Estado
        {
            QUIETO,
            SACAR_GLOBO,
            MOSTRANDO_GLOBO,
            OCULTAR_GLOBO,
            /// <summary>
            /// Resting arm and angry face, held until RecibirGlobazo is called on this nene.
            /// </summary>
            ESPERAR_RECIBIR_GLOBAZO,
            /// <summary>
            /// Shows the burst animation, and stays here after it finishes so that the flag can be
            /// read.
            /// </summary>
            RECIBIR_GLOBAZO,
            GIRAR_GLOBO,
            LANZAR_GLOBO,
            SACAR_Y_LANZAR
        }

        /// <summary>
        /// A null value means no player: GetControladoPorUsr then returns false, Update reads no
        /// input, and Reset uses color index 4 with a white tint.
        /// </summary>
        private InfoJugador infoJugador = null;
        /// <summary>
        /// Receives RecibirGlobazo once this nene's balloon reaches the end of its flight, so Reset
        /// must give a non-null opponent before any throw completes.
        /// </summary>
        private Nene neneOponente = null;

        private Estado estado = Estado.QUIETO;

        /// <summary>
        /// Top-left anchor for the body. Every other piece is placed at an offset from it, and each
        /// offset is multiplied by escala.
        /// </summary>
        private Vector2 posicion = Vector2.Zero;
        private float escala = 1;
        private SpriteEffects espejado = SpriteEffects.None;

        /// <summary>
        /// Stays NULL until SeleccionarTipoGlobo runs, then keeps the chosen button until the next
        /// Reset.
        /// </summary>
        private Minijuego_DueloIndividual.Botones botonSeleccionado = Minijuego_DueloIndividual.Botones.NULL;

        /// <summary>
        /// Once true, Update stops reading buttons until Reset clears it.
        /// </summary>
        private bool jugadaSeleccionada = false;

        // Superficies
        private Fotograma fotograma_cuerpo = null;
        /// <summary>
        /// Pieces whose source rectangle depends on the player color are re-cut in Reset. The body
        /// and the three faces keep the rectangles set in the constructor.
        /// </summary>
        private Fotograma fotograma_fondo_abrigo = null;
        private Fotograma fotograma_brazo_izquierdo = null;
        private Fotograma fotograma_brazo_derecho_quieto = null;
        
        /// <summary>
        /// Two-frame arm raise played in SACAR_GLOBO and SACAR_Y_LANZAR. Its current frame index
        /// also decides where the balloon is drawn.
        /// </summary>
        private Animacion animacion_brazo_sacar_globo = null;
        /// <summary>
        /// The same two arm frames in reverse order, played in OCULTAR_GLOBO.
        /// </summary>
        private Animacion animacion_brazo_ocultar_globo = null;

        private Fotograma fotograma_brazo_mostrando_globo = null;

        private Fotograma fotograma_cara_normal = null;
        private Fotograma fotograma_cara_alegre = null;
        private Fotograma fotograma_cara_enfado = null;

        /// <summary>
        /// Drawn in place of the right arm whenever the separate, rotating throwing arm carries
        /// that limb.
        /// </summary>
        private Fotograma fotograma_abrigo_dcho_sin_manga = null;
        
        private Fotograma fotograma_brazo_lanzar_globo = null;
        /// <summary>
        /// One balloon is shared by every state that shows it. Draw rewrites its position, rotation
        /// and mirroring, and SeleccionarTipoGlobo rewrites its frame rectangles, so it always
        /// reflects the last state that touched it.
        /// </summary>
        private Animacion animacion_globo = null; // Globo que maneja el nene

        /// <summary>
        /// Four frames cut one below the other. It is drawn only in RECIBIR_GLOBAZO, and its finish
        /// sets haTerminadoRebentarGlobo.
        /// </summary>
        private Animacion animacion_globo_explotar = null;

        // Giro del brazo, para lanzar el globo
        private float anguloRotarBrazo = 0;
        /// <summary>
        /// The sign of the velocity and the acceleration picks the swing direction: LanzarGlobo
        /// uses positive values, and the SACAR_Y_LANZAR path uses negative ones of the same size.
        /// Draw compares them with Math.Abs so that both directions reach the same thresholds.
        /// </summary>
        private float velocidadRotarBrazo = 0;
        private float aceleracionRotarBrazo = 0;

        // Cuando un nene acaba de rebentar su globo, se pondrá esto a true
        private bool haTerminadoRebentarGlobo = false;
        
        // Sirve para que no tome en cuenta los eventos del mando
        // cuando aun estan pulsados, y solo los tendrá en cuenta cuando
        // se hayan dejado de pulsar y se vuelvan a pulsar. Así se evita 
        // que coja como válida la primera pulsación de botón nada más ir al minijuego,
        // ya que será un efecto secundario del menú seleccionar o de la ruleta de selección de jugadores
        private bool haDejadoPulsarBotonA = false;
        private bool haDejadoPulsarBotonB = false;
        private bool haDejadoPulsarBotonX = false;
        private bool haDejadoPulsarBotonY = false;



        /// <summary>
        /// Every piece is cut from the same texture path, each with its own source rectangle. The
        /// rectangles given here are only starting values, since Reset re-cuts the colored pieces
        /// for the player.
        /// </summary>
        public Nene(MotorGrafico2D motorGrafico2D, ContentManager content)
        {
            fotograma_cuerpo = new Fotograma(motorGrafico2D.CargarTextura("texturas\\minijuegos\\duelo\\nene"), new Rectangle(0, 0, 173, 340));
            fotograma_fondo_abrigo = new Fotograma(motorGrafico2D.CargarTextura("texturas\\minijuegos\\duelo\\nene"), new Rectangle(611, 0, 77, 124));
            fotograma_brazo_izquierdo = new Fotograma(motorGrafico2D.CargarTextura("texturas\\minijuegos\\duelo\\nene"), new Rectangle(688, 0, 59, 104));
            fotograma_brazo_derecho_quieto = new Fotograma(motorGrafico2D.CargarTextura("texturas\\minijuegos\\duelo\\nene"), new Rectangle(747, 0, 59, 104)); // Activa/desactiva depende del estado

            fotograma_cara_normal = new Fotograma(motorGrafico2D.CargarTextura("texturas\\minijuegos\\duelo\\nene"), new Rectangle(0, 340, 85, 74));
            fotograma_cara_alegre = new Fotograma(motorGrafico2D.CargarTextura("texturas\\minijuegos\\duelo\\nene"), new Rectangle(0, 414, 85, 74));
            fotograma_cara_enfado = new Fotograma(motorGrafico2D.CargarTextura("texturas\\minijuegos\\duelo\\nene"), new Rectangle(85, 340, 85, 74));

            // Animación que se activa cuando el nene va a lanzar un globo
            // activa/desactiva depende del estado
            Fotograma[] fotogramas_anim_brazo = new Fotograma[2];
            fotogramas_anim_brazo[0] = new Fotograma(motorGrafico2D.CargarTextura("texturas\\minijuegos\\duelo\\nene"), new Rectangle(173, 0, 146, 130));
            fotogramas_anim_brazo[1] = new Fotograma(motorGrafico2D.CargarTextura("texturas\\minijuegos\\duelo\\nene"), new Rectangle(319, 0, 146, 130));
            // The raise plays frame 173 and then frame 319, with a 100 ms TimeSpan passed to
            // Animacion.
            animacion_brazo_sacar_globo = new Animacion(fotogramas_anim_brazo, false, new TimeSpan(100 * TimeSpan.TicksPerMillisecond));

            // Animación del brazo cuando vuelve a la posición original, después
            // de haberse sacado antes un globo
            // activa/desactiva depende del estado
            Fotograma[] fotogramas_anim_brazo_vuelta = new Fotograma[2];
            // Same rectangles as the raise but reversed, so hiding looks like the raise played
            // backwards.
            fotogramas_anim_brazo_vuelta[0] = new Fotograma(motorGrafico2D.CargarTextura("texturas\\minijuegos\\duelo\\nene"), new Rectangle(319, 0, 146, 130));
            fotogramas_anim_brazo_vuelta[1] = new Fotograma(motorGrafico2D.CargarTextura("texturas\\minijuegos\\duelo\\nene"), new Rectangle(173, 0, 146, 130));
            animacion_brazo_ocultar_globo = new Animacion(fotogramas_anim_brazo_vuelta, false, new TimeSpan(100 * TimeSpan.TicksPerMillisecond));

            // Fotograma de la posición del brazo, en el caso de que se
            // esté mostrando el globo
            // activa/desactiva depende del estado
            fotograma_brazo_mostrando_globo = new Fotograma(motorGrafico2D.CargarTextura("texturas\\minijuegos\\duelo\\nene"), new Rectangle(465, 0, 146, 130));

            // El brazo cuando este lanzando un globo
            // activa/desactiva depende del estado
            fotograma_brazo_lanzar_globo = new Fotograma(motorGrafico2D.CargarTextura("texturas\\minijuegos\\duelo\\nene"), new Rectangle(0, 488, 133, 70));

            // Abrigo sin manga derecho estatico
            fotograma_abrigo_dcho_sin_manga = new Fotograma(motorGrafico2D.CargarTextura("texturas\\minijuegos\\duelo\\nene"), new Rectangle(806, 0, 59, 104));

            // La animación del globo enmarcado con un cartel
            Fotograma[] fotogramas_animacion_globo = new Fotograma[4];
            fotogramas_animacion_globo[0] = new Fotograma(motorGrafico2D.CargarTextura("texturas\\minijuegos\\duelo\\nene"), new Rectangle(173, 650, 109, 91));
            fotogramas_animacion_globo[1] = new Fotograma(motorGrafico2D.CargarTextura("texturas\\minijuegos\\duelo\\nene"), new Rectangle(282, 650, 109, 91));
            fotogramas_animacion_globo[2] = new Fotograma(motorGrafico2D.CargarTextura("texturas\\minijuegos\\duelo\\nene"), new Rectangle(391, 650, 109, 91));
            // The fourth slot holds the same Fotograma object as the second, so the sequence runs
            // 0,1,2,1. Any rectangle change made to slot 1 also shows in slot 3.
            fotogramas_animacion_globo[3] = fotogramas_animacion_globo[1];
            // This is the only animation here constructed with true as its second argument, with a
            // 158 ms TimeSpan.
            animacion_globo = new Animacion(fotogramas_animacion_globo, true, new TimeSpan(158 * TimeSpan.TicksPerMillisecond));

            Fotograma[] fotogramas_animacion_globo_explotar = new Fotograma[4];
            fotogramas_animacion_globo_explotar[0] = new Fotograma(motorGrafico2D.CargarTextura("texturas\\minijuegos\\duelo\\nene"), new Rectangle(865, 0, 141, 152));
            fotogramas_animacion_globo_explotar[1] = new Fotograma(motorGrafico2D.CargarTextura("texturas\\minijuegos\\duelo\\nene"), new Rectangle(865, 152, 141, 152));
            fotogramas_animacion_globo_explotar[2] = new Fotograma(motorGrafico2D.CargarTextura("texturas\\minijuegos\\duelo\\nene"), new Rectangle(865, 304, 141, 152));
            fotogramas_animacion_globo_explotar[3] = new Fotograma(motorGrafico2D.CargarTextura("texturas\\minijuegos\\duelo\\nene"), new Rectangle(865, 456, 141, 152));
            // The burst frames run down one texture column in steps of 152 pixels, with a 50 ms
            // TimeSpan.
            animacion_globo_explotar = new Animacion(fotogramas_animacion_globo_explotar, false, new TimeSpan(50 * TimeSpan.TicksPerMillisecond));
        }



        /// <summary>
        /// Prepares the nene for a new round. Scale and mirroring must already be stored before the
        /// positions are worked out, because every offset below uses both. The state ends at QUIETO
        /// with no selection and every button latch cleared.
        /// </summary>
        public void Reset(InfoJugador infoJugador, Vector2 posicion, float escala, SpriteEffects espejado, Nene neneOponente)
        {
            this.infoJugador = infoJugador;
            this.posicion = posicion;
            this.escala = escala;
            this.espejado = espejado;
            this.neneOponente = neneOponente;

            // Clears any rotation left over from an earlier throw, so the throwing arm and the
            // balloon start level.
            anguloRotarBrazo = 0;
            fotograma_brazo_lanzar_globo.SetRotacion(Vector2.Zero, anguloRotarBrazo);
            animacion_globo.SetRotacion(Vector2.Zero, anguloRotarBrazo);

            
            Color color = Color.White;
            int numColor = 0;

            // Without player info the pieces come from row 4 and keep a neutral white tint.
            if (infoJugador == null)
            {
                numColor = 4; // 4 es el negro
                color = Color.White; // Tono neutro
            }
            else
            {
                // All four colors give a white tint and differ only by row index. A color not
                // listed here leaves the index at 0.
                switch (this.infoJugador.GetColor())
                {
                    case InfoJugador.ColorJugador.AZUL:
                        color = Color.White;
                        numColor = 0;
                        break;

                    case InfoJugador.ColorJugador.ROJO:
                        color = Color.White;
                        numColor = 1;
                        break;

                    case InfoJugador.ColorJugador.VERDE:
                        color = Color.White;
                        numColor = 2;
                        break;

                    case InfoJugador.ColorJugador.AMARILLO:
                        color = Color.White;
                        numColor = 3;
                        break;
                }

                // A CPU nene overrides the color choice: row 4 and a black tint, whatever its
                // color value.
                if (!infoJugador.GetControladoPorUsr())
                {
                    color = Color.Black; // Si es un nene cpu, le pondré todo el cuerpo de negro
                    numColor = 4;
                }
                    
            }


            // Restarts all four animations so that none carries a finished or half-played state
            // into the new round.
            animacion_brazo_ocultar_globo.ResetAnimacion();
            animacion_brazo_sacar_globo.ResetAnimacion();
            animacion_globo.ResetAnimacion();
            animacion_globo_explotar.ResetAnimacion();


            // Teniendo en cuenta el número de color, seleccionaré las piezas del nene que vayan con ese color             
            fotograma_fondo_abrigo.SetRectanguloOrigenImagen(new Rectangle(611, 130 * numColor, 77, 124));
            // The row offset is 130 pixels per color index. For index 2, for example, the coat
            // back is cut at y = 260.
            fotograma_brazo_izquierdo.SetRectanguloOrigenImagen(new Rectangle(688, 130 * numColor, 59, 104));
            fotograma_brazo_derecho_quieto.SetRectanguloOrigenImagen(new Rectangle(747, 130 * numColor, 59, 104));
            // The frames that GetFotogramas returns are re-cut here so that both arm animations
            // follow the player's row.
            Fotograma [] fotogramasAnimBrazo = animacion_brazo_sacar_globo.GetFotogramas();
            fotogramasAnimBrazo[0].SetRectanguloOrigenImagen(new Rectangle(173, 130 * numColor, 146, 130));
            fotogramasAnimBrazo[1].SetRectanguloOrigenImagen(new Rectangle(319, 130 * numColor, 146, 130));
            Fotograma[] fotogramasAnimBrazoOcultar = animacion_brazo_ocultar_globo.GetFotogramas();
            fotogramasAnimBrazoOcultar[0].SetRectanguloOrigenImagen(new Rectangle(319, 130 * numColor, 146, 130));
            fotogramasAnimBrazoOcultar[1].SetRectanguloOrigenImagen(new Rectangle(173, 130 * numColor, 146, 130));
            fotograma_brazo_mostrando_globo.SetRectanguloOrigenImagen(new Rectangle(465, 130 * numColor, 146, 130));
            // The throwing arm uses a separate stack of 70-pixel rows starting at 488. For index 2
            // it is cut at y = 488 + 140 = 628.
            fotograma_brazo_lanzar_globo.SetRectanguloOrigenImagen(new Rectangle(0, 488 + 70 * numColor, 133, 70));
            fotograma_abrigo_dcho_sin_manga.SetRectanguloOrigenImagen(new Rectangle(806, 130 * numColor, 59, 104));


            // Aplico la escala y el efecto de espejado a todo
            fotograma_cuerpo.SetEscala(escala);
            // The same scale goes to every piece, matching the escala factor used in the position
            // offsets below.
            fotograma_fondo_abrigo.SetEscala(escala);
            fotograma_brazo_izquierdo.SetEscala(escala);
            fotograma_brazo_derecho_quieto.SetEscala(escala);
            animacion_brazo_sacar_globo.SetEscala(escala);
            animacion_brazo_ocultar_globo.SetEscala(escala);
            fotograma_brazo_mostrando_globo.SetEscala(escala);
            fotograma_cara_normal.SetEscala(escala);
            fotograma_cara_alegre.SetEscala(escala);
            fotograma_cara_enfado.SetEscala(escala);
            animacion_globo.SetEscala(escala);
            animacion_globo_explotar.SetEscala(escala);
            fotograma_brazo_lanzar_globo.SetEscala(escala);
            fotograma_abrigo_dcho_sin_manga.SetEscala(escala);

            // Each piece flips on its own, so the offsets below must swap sides by hand when the
            // nene is mirrored.
            fotograma_cuerpo.SetEspejado(espejado);
            fotograma_fondo_abrigo.SetEspejado(espejado);
            fotograma_brazo_izquierdo.SetEspejado(espejado);
            fotograma_brazo_derecho_quieto.SetEspejado(espejado);
            animacion_brazo_sacar_globo.SetEspejado(espejado);
            animacion_brazo_ocultar_globo.SetEspejado(espejado);
            fotograma_brazo_mostrando_globo.SetEspejado(espejado);
            fotograma_cara_normal.SetEspejado(espejado);
            fotograma_cara_alegre.SetEspejado(espejado);
            fotograma_cara_enfado.SetEspejado(espejado);
            animacion_globo.SetEspejado(espejado);
            animacion_globo_explotar.SetEspejado(espejado);
            fotograma_brazo_lanzar_globo.SetEspejado(espejado);
            fotograma_abrigo_dcho_sin_manga.SetEspejado(espejado);

            // Se actualizan las posiciones de cada superficie teniendo en cuenta la posicion
            // original y el espejado
            if (this.espejado == SpriteEffects.FlipHorizontally)
            {
                // Mirrored offsets are not simply negated. Each is chosen so that the flipped
                // piece lands over the matching part of the flipped body.
                fotograma_fondo_abrigo.SetPosicion(new Vector2(posicion.X + 48 * escala, posicion.Y + 192 * escala));
                fotograma_cuerpo.SetPosicion(posicion);
                // With escala 1 and posicion at (100, 50), the left arm goes to (176, 258) when
                // mirrored and to (137, 258) when not.
                fotograma_brazo_izquierdo.SetPosicion(new Vector2(posicion.X + 76 * escala, posicion.Y + 208 * escala));
                fotograma_brazo_derecho_quieto.SetPosicion(new Vector2(posicion.X + 37 * escala, posicion.Y + 208 * escala));
                // When mirrored, the raised arm sticks out to the left of the body, so its x
                // offset is negative (-55) instead of +80.
                animacion_brazo_sacar_globo.SetPosicion(new Vector2(posicion.X - 55 * escala, posicion.Y + 182 * escala));
                animacion_brazo_ocultar_globo.SetPosicion(new Vector2(posicion.X - 55 * escala, posicion.Y + 182 * escala));
                fotograma_brazo_mostrando_globo.SetPosicion(new Vector2(posicion.X - 55 * escala, posicion.Y + 182 * escala));
                fotograma_cara_normal.SetPosicion(new Vector2(posicion.X + 25 * escala, posicion.Y + 113 * escala));
                fotograma_cara_alegre.SetPosicion(new Vector2(posicion.X + 25 * escala, posicion.Y + 113 * escala));
                fotograma_cara_enfado.SetPosicion(new Vector2(posicion.X + 25 * escala, posicion.Y + 113 * escala));
                fotograma_brazo_lanzar_globo.SetPosicion(new Vector2(posicion.X + 70 * escala, posicion.Y + 230 * escala));
                fotograma_abrigo_dcho_sin_manga.SetPosicion(new Vector2(posicion.X + 37 * escala, posicion.Y + 208 * escala));
                // The burst is placed over this nene itself, since it is drawn when this nene is
                // the one being hit.
                animacion_globo_explotar.SetPosicion(new Vector2(posicion.X, posicion.Y + 70 * escala));

            }
            else
            {
                fotograma_fondo_abrigo.SetPosicion(new Vector2(posicion.X + 47 * escala, posicion.Y + 192 * escala));
                fotograma_cuerpo.SetPosicion(posicion);
                fotograma_brazo_izquierdo.SetPosicion(new Vector2(posicion.X + 37 * escala, posicion.Y + 208 * escala));
                fotograma_brazo_derecho_quieto.SetPosicion(new Vector2(posicion.X + 78 * escala, posicion.Y + 208 * escala));
                animacion_brazo_sacar_globo.SetPosicion(new Vector2(posicion.X + 80 * escala, posicion.Y + 182 * escala));
                animacion_brazo_ocultar_globo.SetPosicion(new Vector2(posicion.X + 80 * escala, posicion.Y + 182 * escala));
                fotograma_brazo_mostrando_globo.SetPosicion(new Vector2(posicion.X + 80 * escala, posicion.Y + 182 * escala));
                fotograma_cara_normal.SetPosicion(new Vector2(posicion.X + 62 * escala, posicion.Y + 113 * escala));
                fotograma_cara_alegre.SetPosicion(new Vector2(posicion.X + 62 * escala, posicion.Y + 113 * escala));
                fotograma_cara_enfado.SetPosicion(new Vector2(posicion.X + 62 * escala, posicion.Y + 113 * escala));
                fotograma_brazo_lanzar_globo.SetPosicion(new Vector2(posicion.X + 100 * escala, posicion.Y + 230 * escala));
                fotograma_abrigo_dcho_sin_manga.SetPosicion(new Vector2(posicion.X + 78 * escala, posicion.Y + 208 * escala));
                animacion_globo_explotar.SetPosicion(new Vector2(posicion.X + 30 * this.escala, posicion.Y + 70 * escala));
            }


            // Finalmente, aplico el color de cada fotograma
            fotograma_cuerpo.SetModulacionColor(color);
            // The tint goes to the body, the coat back, the resting and raising arms, and the
            // faces. The balloon, the burst, the throwing arm and the sleeveless coat are not
            // given it here.
            fotograma_fondo_abrigo.SetModulacionColor(color);
            fotograma_brazo_izquierdo.SetModulacionColor(color);
            fotograma_brazo_derecho_quieto.SetModulacionColor(color);
            animacion_brazo_sacar_globo.SetModulacionColor(color);
            animacion_brazo_ocultar_globo.SetModulacionColor(color);
            fotograma_brazo_mostrando_globo.SetModulacionColor(color);
            fotograma_cara_normal.SetModulacionColor(color);
            fotograma_cara_alegre.SetModulacionColor(color);
            fotograma_cara_enfado.SetModulacionColor(color);
            

            // Reinicio de parámetros
            jugadaSeleccionada = false;
            // Clearing the latches makes Update ignore any button still held from the previous
            // screen until that button is seen released.
            botonSeleccionado = Minijuego_DueloIndividual.Botones.NULL;
            haTerminadoRebentarGlobo = false;
            haDejadoPulsarBotonA = false;
            haDejadoPulsarBotonB = false;
            haDejadoPulsarBotonX = false;
            haDejadoPulsarBotonY = false;
            estado = Estado.QUIETO;            
        }


        /// <summary>
        /// Returns false when there is no player info, so such a nene counts as not
        /// user-controlled.
        /// </summary>
        public bool GetControladoPorUsr()
        {
            if (infoJugador == null)
                return false;

            return infoJugador.GetControladoPorUsr();
        }

        public bool GetHaElegidoSuJugada()
        {
            return jugadaSeleccionada;
        }

        /// <summary>
        /// Restarting the animation makes the raise play from its first frame each time, even if it
        /// finished before.
        /// </summary>
        public void SacarGlobo()
        {
            animacion_brazo_sacar_globo.ResetAnimacion();
            this.estado = Estado.SACAR_GLOBO;
        }

        /// <summary>
        /// Restarts the reverse animation for the same reason. Draw then moves on to
        /// ESPERAR_RECIBIR_GLOBAZO when it finishes.
        /// </summary>
        public void OcultarGlobo()
        {
            animacion_brazo_ocultar_globo.ResetAnimacion();
            this.estado = Estado.OCULTAR_GLOBO;
        }

        /// <summary>
        /// Starts the swing straight from the shown balloon, with positive rotation values. The
        /// sound depends on which way the body faces, read from the body piece's current mirroring.
        /// </summary>
        public void LanzarGlobo()
        {
            anguloRotarBrazo = -0.02f;
            velocidadRotarBrazo = 0.1f;
            aceleracionRotarBrazo = 0.01f;
            if(fotograma_cuerpo.GetEspejado() == SpriteEffects.None)
                GestorMusica.ReproducirSonido(GestorMusica.TipoSonido.LANZAR_GLOBO_1, 1, 0, 0);
            else
                GestorMusica.ReproducirSonido(GestorMusica.TipoSonido.LANZAR_GLOBO_2, 1, 0, 0);
            this.estado = Estado.GIRAR_GLOBO;           
        }

        /// <summary>
        /// Choosing the balloon first also sets jugadaSeleccionada and botonSeleccionado. Draw then
        /// plays the raise and starts a negative-direction swing with no MOSTRANDO_GLOBO stop.
        /// </summary>
        public void SacarYLanzarGlobo(Minijuego_DueloIndividual.Botones tipoGlobo)
        {
            SeleccionarTipoGlobo(tipoGlobo);
            animacion_brazo_sacar_globo.ResetAnimacion();
            this.estado = Estado.SACAR_Y_LANZAR;
        }

        public bool GetHaTerminadoRebentarGlobo()
        {
            return haTerminadoRebentarGlobo;
        }

        /// <summary>
        /// True only while the balloon is held up, not while it is being raised, hidden or thrown.
        /// </summary>
        public bool GetMostrandoGlobo()
        {
            return (estado == Estado.MOSTRANDO_GLOBO);
        }

        public Minijuego_DueloIndividual.Botones GetBotonSeleccionado()
        {
            return botonSeleccionado;
        }

        /// <summary>
        /// Only changes the state. The burst plays in this nene's next Draw calls, and calling it
        /// again while already hit just sets the same state.
        /// </summary>
        public void RecibirGlobazo()
        {
            estado = Estado.RECIBIR_GLOBAZO;
        }


        /// <summary>
        /// Layer order follows the call order. The swinging balloon and the throwing arm are drawn
        /// first, then the coat back, body and left arm, then the state's right arm, balloon and
        /// face.
        /// </summary>
        public override void Draw(SpriteBatch spriteBatch, GameTime gameTime, Rectangle regionEnPantalla)
        {
            if (visible == true)
            {
                // Si se está lanzando la animación donde el globo gira,
                // No se dibujarán los dos brazos, sino que sólo el de lanzar el globo
                if (estado == Estado.GIRAR_GLOBO)
                {
                    // Each Draw speeds the swing up by the acceleration and moves the angle by the
                    // velocity. From LanzarGlobo the velocity goes 0.11, 0.12 and so on, and the
                    // angle grows quadratically.
                    velocidadRotarBrazo += aceleracionRotarBrazo;
                    anguloRotarBrazo += velocidadRotarBrazo;

                    Vector2 posicionGlobo;
                    // The balloon travels on an ellipse around the throwing arm, 100 wide and 90
                    // tall times escala. At angle 0 it sits 100 to the right, or 100 to the left
                    // when mirrored, since π is added.
                    if (espejado == SpriteEffects.None)
                    {
                        posicionGlobo = new Vector2(fotograma_brazo_lanzar_globo.GetX() + escala * (100 * (float)Math.Cos(anguloRotarBrazo)),
                                                                fotograma_brazo_lanzar_globo.GetY() + escala * (90 * (float)Math.Sin(anguloRotarBrazo)));
                    }
                    else
                    {
                        posicionGlobo = new Vector2(fotograma_brazo_lanzar_globo.GetX() + escala * (100 * (float)Math.Cos(anguloRotarBrazo + Math.PI)),
                                                                    fotograma_brazo_lanzar_globo.GetY() + escala * (90 * (float)Math.Sin(anguloRotarBrazo + Math.PI)));
                    }
                    animacion_globo.SetPosicion(posicionGlobo);

                    // Turns the balloon about a pivot inside its frame by the same angle, so it
                    // stays lined up with the arm.
                    animacion_globo.SetRotacion(new Vector2(48, 15), anguloRotarBrazo);
                    animacion_globo.Draw(spriteBatch, gameTime, regionEnPantalla);
                    
                    // The arm pivot is mirrored as well: 20 from the left edge normally, 113 when
                    // flipped on a 133-wide frame.
                    if(espejado == SpriteEffects.None)
                        fotograma_brazo_lanzar_globo.SetRotacion(new Vector2(20, 20), anguloRotarBrazo);
                    else
                        fotograma_brazo_lanzar_globo.SetRotacion(new Vector2(113, 20), anguloRotarBrazo);
                    fotograma_brazo_lanzar_globo.Draw(spriteBatch, gameTime, regionEnPantalla);
                }

                // After release the arm keeps turning but slows by one acceleration step per Draw.
                // It is drawn only while the speed is at least 0.2, and drawn here so that it sits
                // behind the body.
                if (estado == Estado.LANZAR_GLOBO && Math.Abs(velocidadRotarBrazo) >= 0.2f)
                {
                    velocidadRotarBrazo -= aceleracionRotarBrazo;
                    anguloRotarBrazo += velocidadRotarBrazo;

                    if (espejado == SpriteEffects.None)
                        fotograma_brazo_lanzar_globo.SetRotacion(new Vector2(20, 20), anguloRotarBrazo);
                    else
                        fotograma_brazo_lanzar_globo.SetRotacion(new Vector2(113, 20), anguloRotarBrazo);
                    fotograma_brazo_lanzar_globo.Draw(spriteBatch, gameTime, regionEnPantalla);
                }


                // These three pieces are common to every state. Only the right arm, the face and
                // the balloon vary below.
                fotograma_fondo_abrigo.Draw(spriteBatch, gameTime, regionEnPantalla);
                fotograma_cuerpo.Draw(spriteBatch, gameTime, regionEnPantalla);
                fotograma_brazo_izquierdo.Draw(spriteBatch, gameTime, regionEnPantalla);
                switch (estado)
                {
                    case Estado.QUIETO:
                        fotograma_brazo_derecho_quieto.Draw(spriteBatch, gameTime, regionEnPantalla);
                        fotograma_cara_normal.Draw(spriteBatch, gameTime, regionEnPantalla);
                        break;

                    case Estado.SACAR_GLOBO:
                    case Estado.SACAR_Y_LANZAR:

                        // The balloon follows the hand. Frame 0 puts it low beside the body, and
                        // frame 1 puts it higher and further out.
                        switch (animacion_brazo_sacar_globo.GetNumFotogramaActual())
                        {
                            case 0:
                                if (espejado == SpriteEffects.None)
                                    animacion_globo.SetPosicion(new Vector2(posicion.X + 105 * escala, posicion.Y + 175 * escala));
                                else
                                    animacion_globo.SetPosicion(new Vector2(posicion.X - 40 * escala, posicion.Y + 175 * escala));
                                break;

                            case 1:
                                if (espejado == SpriteEffects.None)
                                    animacion_globo.SetPosicion(new Vector2(posicion.X + 130 * escala, posicion.Y + 140 * escala));
                                else
                                    animacion_globo.SetPosicion(new Vector2(posicion.X - 65 * escala, posicion.Y + 140 * escala));
                                break;
                        }

                        // The balloon is drawn before the arm so the hand covers its lower part.
                        animacion_globo.Draw(spriteBatch, gameTime, regionEnPantalla);
                        animacion_brazo_sacar_globo.Draw(spriteBatch, gameTime, regionEnPantalla);

                        // A plain raise shows the normal face, and a raise that goes straight into
                        // a throw shows the happy face.
                        if (estado == Estado.SACAR_GLOBO)
                            fotograma_cara_normal.Draw(spriteBatch, gameTime, regionEnPantalla);
                        else
                            fotograma_cara_alegre.Draw(spriteBatch, gameTime, regionEnPantalla);

                        // Si ya se ha terminado de mostrar la animación del brazo sacando
                        // Hace que empiece a mostrar el globo si este acaba de salir, o que en
                        // caso de que estuviera seleccionado para lanzar el globo, lo haga saltar
                        if (animacion_brazo_sacar_globo.HaTerminadoDeMostrarse())
                        {
                            // A plain raise stops with the balloon held up and waits for
                            // LanzarGlobo or OcultarGlobo.
                            if (estado == Estado.SACAR_GLOBO)
                                estado = Estado.MOSTRANDO_GLOBO;
                            else
                            {
                                // The same start values as LanzarGlobo but with negative velocity
                                // and acceleration, so this swing turns the opposite way with the
                                // same speed profile.
                                anguloRotarBrazo = -0.02f;
                                velocidadRotarBrazo = -0.1f;
                                aceleracionRotarBrazo = -0.01f;
                                if (fotograma_cuerpo.GetEspejado() == SpriteEffects.None)
                                    GestorMusica.ReproducirSonido(GestorMusica.TipoSonido.LANZAR_GLOBO_1, 1, 0, 0);
                                else
                                    GestorMusica.ReproducirSonido(GestorMusica.TipoSonido.LANZAR_GLOBO_2, 1, 0, 0);

                                estado = Estado.GIRAR_GLOBO;


                            }
                        }
                        break;

                    case Estado.MOSTRANDO_GLOBO:
                        // Held position, further out and higher than the last raise frame.
                        if (espejado == SpriteEffects.None)
                            animacion_globo.SetPosicion(new Vector2(posicion.X + 150 * escala, posicion.Y + 130 * escala));
                        else
                            animacion_globo.SetPosicion(new Vector2(posicion.X - 85 * escala, posicion.Y + 130 * escala));

                        animacion_globo.Draw(spriteBatch, gameTime, regionEnPantalla);
                        fotograma_brazo_mostrando_globo.Draw(spriteBatch, gameTime, regionEnPantalla);
                        fotograma_cara_normal.Draw(spriteBatch, gameTime, regionEnPantalla);
                        break;

                    case Estado.OCULTAR_GLOBO:
                        // Positions mirror the raise in reverse: high first, then low beside the
                        // body.
                        switch (animacion_brazo_ocultar_globo.GetNumFotogramaActual())
                        {
                            case 0:
                                if (espejado == SpriteEffects.None)
                                    animacion_globo.SetPosicion(new Vector2(posicion.X + 130 * escala, posicion.Y + 140 * escala));
                                else
                                    animacion_globo.SetPosicion(new Vector2(posicion.X - 65 * escala, posicion.Y + 140 * escala));
                                break;

                            case 1:
                                if (espejado == SpriteEffects.None)
                                    animacion_globo.SetPosicion(new Vector2(posicion.X + 105 * escala, posicion.Y + 175 * escala));
                                else
                                    animacion_globo.SetPosicion(new Vector2(posicion.X - 40 * escala, posicion.Y + 175 * escala));
                                break;
                        }
                        animacion_globo.Draw(spriteBatch, gameTime, regionEnPantalla);
                        animacion_brazo_ocultar_globo.Draw(spriteBatch, gameTime, regionEnPantalla);
                        fotograma_cara_enfado.Draw(spriteBatch, gameTime, regionEnPantalla);

                        // Si ya termina de mostrar la animación del brazo ocultar, pasa a esperar el globazo
                        if (animacion_brazo_ocultar_globo.HaTerminadoDeMostrarse())
                            estado = Estado.ESPERAR_RECIBIR_GLOBAZO;
                        break;

                    case Estado.ESPERAR_RECIBIR_GLOBAZO:
                        fotograma_brazo_derecho_quieto.Draw(spriteBatch, gameTime, regionEnPantalla);
                        fotograma_cara_enfado.Draw(spriteBatch, gameTime, regionEnPantalla);
                        break;

                    case Estado.RECIBIR_GLOBAZO:
                        fotograma_brazo_derecho_quieto.Draw(spriteBatch, gameTime, regionEnPantalla);
                        fotograma_cara_enfado.Draw(spriteBatch, gameTime, regionEnPantalla);
                        animacion_globo_explotar.Draw(spriteBatch, gameTime, regionEnPantalla);
                        // The flag goes up once the burst reports it has finished. The state stays
                        // RECIBIR_GLOBAZO, so callers read the flag instead of waiting for a state
                        // change.
                        if (animacion_globo_explotar.HaTerminadoDeMostrarse())
                            haTerminadoRebentarGlobo = true;
                        break;

                    case Estado.GIRAR_GLOBO:
                        fotograma_abrigo_dcho_sin_manga.Draw(spriteBatch, gameTime, regionEnPantalla);
                        fotograma_cara_alegre.Draw(spriteBatch, gameTime, regionEnPantalla);

                        // The release happens at an absolute angle of 49 radians. From LanzarGlobo
                        // the angle after n draws is -0.02 + 0.1n + 0.005n(n+1), giving 48.93 at n
                        // = 89 and 49.93 at n = 90. Release therefore comes on the 90th draw, with
                        // a speed of 1.0.
                        if (Math.Abs(anguloRotarBrazo) >= 49)
                        {
                            Vector2 posicionGlobo = animacion_globo.GetPosicion();
                            // Lifts the balloon 100 times escala from its last point on the
                            // ellipse to start the straight flight.
                            posicionGlobo.Y -= 100 * escala;
                            animacion_globo.SetPosicion(posicionGlobo);
                            estado = Estado.LANZAR_GLOBO;
                        }
                        break;

                    case Estado.LANZAR_GLOBO:
                        // While the arm is still swinging it is drawn by the block above the
                        // switch, so only the sleeveless coat goes here. Once the speed falls
                        // below 0.2 (from 1.0 this takes about 80 draws), the resting arm returns.
                        if (Math.Abs(velocidadRotarBrazo) >= 0.2f)
                            fotograma_abrigo_dcho_sin_manga.Draw(spriteBatch, gameTime, regionEnPantalla);                            
                        else
                            fotograma_brazo_derecho_quieto.Draw(spriteBatch, gameTime, regionEnPantalla);
                           

                        Vector2 posicionGlobo2 = animacion_globo.GetPosicion();
                        // The flying balloon is flipped against the nene's own facing and moves 6
                        // times escala per Draw toward the opponent.
                        if (espejado == SpriteEffects.None)
                        {
                            animacion_globo.SetEspejado(SpriteEffects.FlipHorizontally);
                            posicionGlobo2.X += 6 * escala;
                        }
                        else
                        {
                            animacion_globo.SetEspejado(SpriteEffects.None);
                            posicionGlobo2.X -= 6 * escala;
                        }
                        

                        // Mientras el globo no haya llegado hasta el final, se sigue dibujando avanzando.
                        // De lo contrario, hará que el nene oponente reciba el globazo
                        if (!(espejado == SpriteEffects.None && posicionGlobo2.X >= posicion.X + 520 * escala)
                            && !(espejado == SpriteEffects.FlipHorizontally && posicionGlobo2.X <= posicion.X - 480 * escala))
                        {
                            // The rotation is cleared so the balloon flies level, not at the angle
                            // it had at release.
                            animacion_globo.SetRotacion(Vector2.Zero, 0);
                            animacion_globo.SetPosicion(posicionGlobo2);
                            animacion_globo.Draw(spriteBatch, gameTime, regionEnPantalla);
                        }
                        else
                        {
                            // The flight ends 520 times escala to the right of posicion, or 480 to
                            // the left when mirrored. With escala 1 starting near posicion.X +
                            // 150, that is about 62 draws. The opponent is told on every later
                            // Draw in this state, which only sets its state again.
                            neneOponente.RecibirGlobazo();
                        }
                        fotograma_cara_alegre.Draw(spriteBatch, gameTime, regionEnPantalla);
                        break;
                }
            }
            
        }

        /// <summary>
        /// Only a human player's nene reads input, and Update only ever records a selection; state
        /// changes come from the callers and Draw.
        /// </summary>
        public void Update(GameTime gametime)
        {
            // Sólo se tendrán en cuenta los botones cuando sea un nene controlado por el jugador humano
            if (infoJugador != null)
            {
                if (infoJugador.GetControladoPorUsr())
                {
                    // Evitar que con el primer evento se tomen en cuenta los eventos del gamepad
                    // cuando el jugador aún estben pulsados los botones, por ej del menú de selección
                    // de jugadantes, o algún botón del minijuego
                    if (!haDejadoPulsarBotonA && GamePad.GetState(infoJugador.GetPlayerIndex()).IsButtonUp(Buttons.A))
                        haDejadoPulsarBotonA = true;
                    if (!haDejadoPulsarBotonB && GamePad.GetState(infoJugador.GetPlayerIndex()).IsButtonUp(Buttons.B))
                        haDejadoPulsarBotonB = true;
                    if (!haDejadoPulsarBotonX && GamePad.GetState(infoJugador.GetPlayerIndex()).IsButtonUp(Buttons.X))
                        haDejadoPulsarBotonX = true;
                    if (!haDejadoPulsarBotonY && GamePad.GetState(infoJugador.GetPlayerIndex()).IsButtonUp(Buttons.Y))
                        haDejadoPulsarBotonY = true;

                    // All four checks run in the same Update before jugadaSeleccionada is read
                    // again. If several fresh buttons are down together, the last one checked
                    // wins, in the order A, B, X, Y.
                    if (!jugadaSeleccionada)
                    {
                        // Dependiendo de que botón se haya pulsado, se seleccionará uno u otro para
                        // decidir donde caerán los iconos de los globos que se dispare este nene
                        if (haDejadoPulsarBotonA && GamePad.GetState(infoJugador.GetPlayerIndex()).IsButtonDown(Buttons.A))
                            SeleccionarTipoGlobo(Minijuego_DueloIndividual.Botones.A);
                        if (haDejadoPulsarBotonB && GamePad.GetState(infoJugador.GetPlayerIndex()).IsButtonDown(Buttons.B))
                            SeleccionarTipoGlobo(Minijuego_DueloIndividual.Botones.B);
                        if (haDejadoPulsarBotonX && GamePad.GetState(infoJugador.GetPlayerIndex()).IsButtonDown(Buttons.X))
                            SeleccionarTipoGlobo(Minijuego_DueloIndividual.Botones.X);
                        if (haDejadoPulsarBotonY && GamePad.GetState(infoJugador.GetPlayerIndex()).IsButtonDown(Buttons.Y))
                            SeleccionarTipoGlobo(Minijuego_DueloIndividual.Botones.Y);
                    }
                }
            }
        }



        /// <summary>
        /// Marks the play as chosen and re-cuts the three balloon frames for the button. Since slot
        /// 3 shares slot 1's object, the whole four-step loop changes color.
        /// </summary>
        private void SeleccionarTipoGlobo(Minijuego_DueloIndividual.Botones tipoGlobo)
        {
            jugadaSeleccionada = true;
            botonSeleccionado = tipoGlobo;

            // Actualizar el tipo de globo que lanza el nene, para ello debe de actualizar la imagen del globo
            Fotograma[] fotogramasAnimacionGlobo = animacion_globo.GetFotogramas();
            // X restores the same rectangles the constructor used. NULL or any unlisted value
            // leaves the frames as they were but still counts as a selection.
            switch (tipoGlobo)
            {
                // Actualiza el color del globo
                case Minijuego_DueloIndividual.Botones.A:
                    // Fondo del icono
                    fotogramasAnimacionGlobo[0].SetRectanguloOrigenImagen(new Rectangle(173, 741, 109, 91));
                    fotogramasAnimacionGlobo[1].SetRectanguloOrigenImagen(new Rectangle(282, 741, 109, 91));
                    fotogramasAnimacionGlobo[2].SetRectanguloOrigenImagen(new Rectangle(391, 741, 109, 91));
                    
                    break;

                case Minijuego_DueloIndividual.Botones.B:
                    // Fondo del icono
                    fotogramasAnimacionGlobo[0].SetRectanguloOrigenImagen(new Rectangle(500, 650, 109, 91));
                    fotogramasAnimacionGlobo[1].SetRectanguloOrigenImagen(new Rectangle(609, 650, 109, 91));
                    fotogramasAnimacionGlobo[2].SetRectanguloOrigenImagen(new Rectangle(718, 650, 109, 91));
                    
                    break;

                case Minijuego_DueloIndividual.Botones.X:
                    // Fondo del icono
                    fotogramasAnimacionGlobo[0].SetRectanguloOrigenImagen(new Rectangle(173, 650, 109, 91));
                    fotogramasAnimacionGlobo[1].SetRectanguloOrigenImagen(new Rectangle(282, 650, 109, 91));
                    fotogramasAnimacionGlobo[2].SetRectanguloOrigenImagen(new Rectangle(391, 650, 109, 91));

                    break;

                case Minijuego_DueloIndividual.Botones.Y:
                    // Fondo del icono
                    fotogramasAnimacionGlobo[0].SetRectanguloOrigenImagen(new Rectangle(500, 741, 109, 91));
                    fotogramasAnimacionGlobo[1].SetRectanguloOrigenImagen(new Rectangle(609, 741, 109, 91));
                    fotogramasAnimacionGlobo[2].SetRectanguloOrigenImagen(new Rectangle(718, 741, 109, 91));

                    break;
            }
        }
    }
}
