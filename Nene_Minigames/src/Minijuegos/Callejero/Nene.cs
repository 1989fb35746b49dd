/*
 * Moves one player's figure between control points on the street board. The constructor cuts a
 * still frame, a walking animation and a colour body patch from one sprite sheet, and Reset places
 * all three at a start point. IntentarMoverAlPtoControl sets a target and a per-step offset, and
 * Update then steps all three sprites together until they arrive. The sprites must share one
 * position, because the offset is computed from the still frame's position while Update steps from
 * the animation's. Draw picks the still frame or the animation by state.
 */
using System;
using Microsoft.Xna.Framework;
using RenteRa;
using Microsoft.Xna.Framework.Graphics;

using RenteRa.objetosDibujables;
using RenteRa.recursos;
using Nene_Minigames.Configuracion;

namespace Nene_Minigames.Minijuegos.Callejero
    {
    public class Nene: ObjetoDibujable
        {
        /// <summary>
        /// In FIN, Update moves nothing and Draw shows only the body patch.
        /// </summary>
        public enum Estado { QUIETO, ANDANDO, FIN };
        private Estado estado = Estado.QUIETO;
        private Fotograma fotogramaNeneQuieto = null;
        private Fotograma fotogramaNeneCuerpo = null;
        private Animacion animacionNeneAndando = null;

        /// <summary>
        /// Shared by all three sprites and by the body patch offsets, so 18 and 64 become 14.4 and
        /// 51.2 pixels.
        /// </summary>
        private float escala = 0.8f;
        private Vector2 posicionDestino = Vector2.Zero;
        /// <summary>
        /// One fortieth of the distance to the target, so every walk takes 40 steps whatever its
        /// length.
        /// </summary>
        private Vector2 deltaAndando = Vector2.Zero;
        private TimeSpan ultimoInstante = TimeSpan.Zero;

        public Nene(MotorGrafico2D motorGrafico2D)
            {
            MiTextura2D textura = motorGrafico2D.CargarTextura("texturas\\mapa\\personajes");
            fotogramaNeneQuieto = new Fotograma(textura, new Rectangle(0, 536, 59, 116));
            fotogramaNeneCuerpo = new Fotograma(textura, Rectangle.Empty);
            Fotograma[] vectorFotogramas = new Fotograma[8];
            // Frames 0–4 are consecutive 59-pixel cells on the row at y 536. Slots 5–7 reuse 3, 2
            // and 1, so the cycle plays 0 1 2 3 4 3 2 1 and swings back without a jump.
            for (int i = 0; i < 5; i++)
                vectorFotogramas[i] = new Fotograma(textura, new Rectangle(59 + 59 * i, 536, 59, 116));
            vectorFotogramas[5] = vectorFotogramas[3];
            vectorFotogramas[6] = vectorFotogramas[2];
            vectorFotogramas[7] = vectorFotogramas[1];
            animacionNeneAndando = new Animacion(vectorFotogramas, true, new TimeSpan(0, 0, 0, 0, 60));
            }

        public void Reset(InfoJugador infoJugador, Vector2 posicion)
            {
            this.estado = Estado.QUIETO;
            // Only a user-controlled player is shown.
            visible = infoJugador.GetControladoPorUsr();
            int fila = InfoJugador.ColorJugadorToInt(infoJugador.GetColor());
            // The body patch is a 24×28 cell, one row per colour index: index 2 gives y = 652 + 56
            // = 708.
            fotogramaNeneCuerpo.SetRectanguloOrigenImagen(new Rectangle(0, 652 + 28 * fila, 24, 28));
            fotogramaNeneQuieto.SetPosicion(posicion);
            fotogramaNeneCuerpo.SetPosicion(new Vector2(posicion.X + 18*escala, posicion.Y + 64*escala));
            animacionNeneAndando.SetPosicion(posicion);

            fotogramaNeneQuieto.SetEscala(escala);
            fotogramaNeneCuerpo.SetEscala(escala);
            animacionNeneAndando.SetEscala(escala);
            }

        public void IntentarMoverAlPtoControl(PuntoControl puntoControlDestino, int numJugador)
            {
            // Each player gets its own slot beside the control point, all 91 px above it. The X
            // offset is −30 + 35 × numJugador, so player 0 stands 30 px left of the point and
            // player 2 stands 40 px right of it.
            posicionDestino = new Vector2(puntoControlDestino.GetPosicion().X - 30 + (numJugador * 35),
                    puntoControlDestino.GetPosicion().Y - 91);
            deltaAndando = new Vector2(
                (posicionDestino.X - fotogramaNeneQuieto.GetPosicion().X) / 40,
                (posicionDestino.Y - fotogramaNeneQuieto.GetPosicion().Y) / 40
                );
            
            // A rightward walk keeps the sheet's orientation, and a zero or leftward X flips it.
            if (deltaAndando.X > 0)
                {
                animacionNeneAndando.SetEspejado(SpriteEffects.None);
            }else{
                animacionNeneAndando.SetEspejado(SpriteEffects.FlipHorizontally);
                }

            this.ultimoInstante = TimeSpan.Zero;
            this.estado = Estado.ANDANDO;
            }

        public void Update(GameTime gameTime)
            {
            switch (estado)
                {
                case Estado.QUIETO: break;
                case Estado.ANDANDO:
                    TimeSpan transcurrido = gameTime.TotalGameTime.Subtract(this.ultimoInstante);
                    // A step is taken only when the millisecond part of the time since the last
                    // step exceeds 7.
                    if (transcurrido.Milliseconds > 7)
                        {
                        Vector2 posicionActual = animacionNeneAndando.GetPosicion() + deltaAndando;
                        // Arrival means the summed X and Y distance is under one pixel, and the
                        // position then snaps exactly to the target. For example, from (0,0) to
                        // (80,40) each step adds (2,1), and the 40th step lands on the target.
                        if(Math.Abs(posicionDestino.X - posicionActual.X) + Math.Abs(posicionDestino.Y - posicionActual.Y) < 1)
                            {
                                posicionActual = posicionDestino;
                                estado = Estado.QUIETO;
                            }
                        // All three sprites move together so the next step and the next walk start
                        // from the same point.
                        fotogramaNeneQuieto.SetPosicion(posicionActual);
                        fotogramaNeneCuerpo.SetPosicion(new Vector2(posicionActual.X + 18 * escala, posicionActual.Y + 64 * escala));
                        animacionNeneAndando.SetPosicion(posicionActual);
                        this.ultimoInstante = gameTime.TotalGameTime;
                        }
                    break;
                case Estado.FIN: break;
                }
            }

        public override void Draw(SpriteBatch spriteBatch, GameTime gameTime, Rectangle regionEnPantalla)
            {
            switch (estado)
                {
                case Estado.QUIETO: fotogramaNeneQuieto.Draw(spriteBatch, gameTime, regionEnPantalla); break;
                case Estado.ANDANDO: animacionNeneAndando.Draw(spriteBatch, gameTime, regionEnPantalla); break;
                }
            // Drawn last in every state so the colour patch sits on top of the figure.
            this.fotogramaNeneCuerpo.Draw(spriteBatch, gameTime, regionEnPantalla);
            }

        }//class Nene

    }//namespace
