/*
 * Runs one target that rises from a hole, sinks back, or plays an eight-frame animation once
 * removed, cycling through the Estado values. MostrarNene and EliminarNene start transitions,
 * Update moves the figure by velocidadY per call and advances the state, and Draw crops the source
 * image so only the part above the hidden position shows. The constructor registers the object
 * with the graphics engine.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using RenteRa;
using RenteRa.recursos;
using RenteRa.objetosDibujables;

namespace Nene_Minigames.Minijuegos.Topos {
    public class Nene : ObjetoDibujable {
        public enum Estado {
            OCULTO,
            SALIENDO_AGUJERO,
            ENTRANDO_AGUJERO,
            PAJARITOS
        }
        private Estado estado = Estado.OCULTO;

        private Vector2 posicion = Vector2.Zero;
        private Vector2 posicionNeneOculto = Vector2.Zero;
        private Vector2 posicionNeneDescubierto = Vector2.Zero;

        private Fotograma fotogramaNene = null;

        private Fotograma[] fotogramasNenePajaritos = null;
        private Animacion animacionPajaritos = null;

        int velocidadY = 2;
        

        public Nene(MotorGrafico2D motorGrafico2D, Vector2 posicionNeneOculto) {
            this.posicionNeneOculto = posicionNeneOculto;
            this.posicionNeneDescubierto = new Vector2(posicionNeneOculto.X, posicionNeneOculto.Y - 145.0f);
            this.posicion = new Vector2(posicionNeneOculto.X, posicionNeneOculto.Y);

            fotogramaNene = new Fotograma(motorGrafico2D.CargarTextura(@"texturas\minijuegos\topos"), new Rectangle(0, 0, 106, 150));

            //Creamos la animacion de pajaritos
            fotogramasNenePajaritos = new Fotograma[8];
            for (int i = 0; i < fotogramasNenePajaritos.Length; i++) {
                // Frame i uses grid cell ((i + 1) % 3, (i + 1) / 3) of 106 x 150 cells, skipping
                // cell 0, which holds the plain figure: i = 0 gives (106, 0), i = 2 gives (0,
                // 150), i = 7 gives (212, 300).
                fotogramasNenePajaritos[i] = new Fotograma(motorGrafico2D.CargarTextura(@"texturas\minijuegos\topos"),
                    new Rectangle(106 * ((i + 1) % 3), 150 * ((i + 1) / 3), 106, 150));
            }
            animacionPajaritos = new Animacion(fotogramasNenePajaritos, false, new TimeSpan(0, 0, 0, 0, 50));
            motorGrafico2D.AddObjetoDibujable(this);
        }

        /// <summary>
        /// Hides the target and clamps the speed to 1..6 pixels per update; SetVelocidadY stores
        /// its value with no clamp.
        /// </summary>
        public void Reset(int velocidadNene) {
            estado = Estado.OCULTO;
            this.velocidadY = Math.Max(velocidadNene, 1);
            this.velocidadY = Math.Min(this.velocidadY, 6);
        }

        public Estado GetEstado() {
            return estado;
        }

        /// <summary>
        /// Rising only starts from OCULTO, so a call while the figure is already out is ignored;
        /// the tint applies to both the figure and the animation.
        /// </summary>
        public void MostrarNene(Color modulacionColor) {
            if (estado == Estado.OCULTO) {
                fotogramaNene.SetModulacionColor(modulacionColor);
                animacionPajaritos.SetModulacionColor(modulacionColor);
                estado = Estado.SALIENDO_AGUJERO;
            }
        }

        /// <summary>
        /// A hit only counts when the figure is not hidden; the animation restarts and the figure
        /// keeps its current height.
        /// </summary>
        public void EliminarNene() {
            if (estado != Estado.OCULTO) {
                animacionPajaritos.ResetAnimacion();
                estado = Estado.PAJARITOS;
            }
        }

        public void SetVelocidadY(int velocidadY) {
            this.velocidadY = velocidadY;
        }

        public override void Draw(SpriteBatch spriteBatch, GameTime gameTime, Rectangle regionEnPantalla) {
            switch (estado) {
                case (Estado.OCULTO):
                    break;
                case (Estado.SALIENDO_AGUJERO):
                case (Estado.ENTRANDO_AGUJERO):
                    // The source height equals how far the figure has risen, so the rows still
                    // below the hole line are not drawn; e.g. 60 px up draws the top 60 rows.
                    Rectangle fotogramaOrigen = new Rectangle(0, 0, 106, (int)(posicionNeneOculto.Y - posicion.Y));
                    fotogramaNene.SetRectanguloOrigenImagen(fotogramaOrigen);

                    fotogramaNene.SetPosicion(posicion);

                    fotogramaNene.Draw(spriteBatch, gameTime, regionEnPantalla);
                    break;
                case (Estado.PAJARITOS):
                    // Every animation frame is cropped to the same height, the one the figure had
                    // when hit, because the position does not change in this state.
                    for (int i = 0; i < fotogramasNenePajaritos.Length; i++) {
                        Rectangle fotograma = fotogramasNenePajaritos[i].GetRectanguloOrigenImagen();
                        fotograma.Height = (int)(posicionNeneOculto.Y - posicion.Y);
                        fotogramasNenePajaritos[i].SetRectanguloOrigenImagen(fotograma);
                    }
                    animacionPajaritos.SetPosicion(posicion);
                    animacionPajaritos.Draw(spriteBatch, gameTime, regionEnPantalla);
                    break;
            }

        }

        public void Update(GameTime gameTime) {
            switch (estado) {
                case Estado.SALIENDO_AGUJERO:
                    // Rising continues while the figure is at or below the raised point, so it can
                    // overshoot: at speed 2 it stops 146 px up, and at speed 6 it stops 150 px up,
                    // the full frame height.
                    if (posicion.Y >= posicionNeneDescubierto.Y) {
                        posicion.Y -= velocidadY;
                    } else {
                        estado = Estado.ENTRANDO_AGUJERO;
                    }
                    break;
                case Estado.ENTRANDO_AGUJERO:
                    // Sinks until it passes below the hidden point, e.g. to 2 px below it at speed
                    // 2 when starting from 146 px up, and then becomes OCULTO.
                    if (posicion.Y <= posicionNeneOculto.Y) {
                        posicion.Y += velocidadY;
                    } else {
                        estado = Estado.OCULTO;
                    }
                    break;
                case Estado.PAJARITOS:
                    // Once the animation finishes, the figure returns to the hidden point, ready
                    // for the next MostrarNene.
                    if (animacionPajaritos.HaTerminadoDeMostrarse()) {
                        estado = Estado.OCULTO;
                        posicion = new Vector2(posicionNeneOculto.X, posicionNeneOculto.Y);
                    }
                    break;
            }
        }
    }
}
