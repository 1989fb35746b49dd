/*
 * Drives one sprite through four states: an appear animation, live movement, a falling death, and
 * finished. The constructor builds the three animations once, and Reset reuses them so one
 * instance can be recycled; Reset sets the colour, position and movement type and restarts the
 * appear animation. Update advances the current state each frame and moves the sprite at most once
 * every 20 ms. Draw renders only the animation for the current state, Matar sends a moving sprite
 * into a falling arc, and GetEstaMuerto reports when that fall has ended.
 */
using System;
using RenteRa;
using RenteRa.objetosDibujables;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Nene_Minigames.Configuracion;

namespace Nene_Minigames.Minijuegos.Pajaritos
{
    public class Bicho : ObjetoDibujable
    {
        /// <summary>
        /// Shared by every instance for the random start frame, bob angle and velocity choices.
        /// </summary>
        static Random random = new Random();

        enum Estado { APARECER, EN_MOVIMENTO, MURIENDO, FIN }

        enum TipoMovimientoBicho { QUIETO, RECTILINEO_UNIFORME }

        /// <summary>
        /// Reset always sets this to APARECER, so this initial value only applies before the first
        /// Reset.
        /// </summary>
        Estado estado = Estado.EN_MOVIMENTO;

        TipoMovimientoBicho tipoMovimientoBicho = TipoMovimientoBicho.QUIETO;

        Animacion animacionBicho = null;
        Animacion animacionBichoAparecer = null;
        Animacion animacionBichoMuerto = null;

        InfoJugador.ColorJugador colorBicho = InfoJugador.ColorJugador.AZUL;

        // parámetros para cada bicho

        Rectangle zonaJuego = Rectangle.Empty;

        /// <summary>
        /// Baseline Y that the sine bob in QUIETO mode oscillates around; it is stored after Reset
        /// clamps it.
        /// </summary>
        Vector2 posicionOriginal = Vector2.Zero;

        Vector2 velocidad = Vector2.Zero;

        Vector2 aceleracion = Vector2.Zero;

        /// <summary>
        /// Phase in radians of the QUIETO bob, advanced by 0.1 per movement step.
        /// </summary>
        double angulo = 0.0;

        /// <summary>
        /// Game time of the last movement step, used so positions change only after more than 20 ms
        /// have passed.
        /// </summary>
        TimeSpan ultimoInstante = TimeSpan.Zero;

        public Bicho(MotorGrafico2D motorGrafico2D, ContentManager content)
        {
            Fotograma[] fotogramas;

            // Frames 0 to 2 get empty source rectangles here; Reset fills them with the row for
            // the chosen colour.
            fotogramas = new Fotograma[4];
            fotogramas[0] = new Fotograma(motorGrafico2D.CargarTextura("texturas\\minijuegos\\pajaritos"), Rectangle.Empty);
            fotogramas[1] = new Fotograma(motorGrafico2D.CargarTextura("texturas\\minijuegos\\pajaritos"), Rectangle.Empty);
            fotogramas[2] = new Fotograma(motorGrafico2D.CargarTextura("texturas\\minijuegos\\pajaritos"), Rectangle.Empty);
            // Frame 3 is the same object as frame 1, so the loop plays 0,1,2,1, and setting frame
            // 1 in Reset also updates frame 3.
            fotogramas[3] = fotogramas[1];
            this.animacionBicho = new Animacion(fotogramas, true, new TimeSpan(0, 0, 0, 0, 40));
            // A random start frame keeps several instances from animating in step.
            this.animacionBicho.SetNumFotogramaActual(Bicho.random.Next(0, fotogramas.Length));

            fotogramas = new Fotograma[4];
            fotogramas[0] = new Fotograma(motorGrafico2D.CargarTextura("texturas\\minijuegos\\pajaritos"), new Rectangle(198, 400, 66, 50));
            fotogramas[1] = new Fotograma(motorGrafico2D.CargarTextura("texturas\\minijuegos\\pajaritos"), new Rectangle(264, 400, 66, 50));
            fotogramas[2] = new Fotograma(motorGrafico2D.CargarTextura("texturas\\minijuegos\\pajaritos"), new Rectangle(198, 450, 66, 50));
            fotogramas[3] = new Fotograma(motorGrafico2D.CargarTextura("texturas\\minijuegos\\pajaritos"), new Rectangle(264, 450, 66, 50));
            // This animation does not loop; its end is what moves the state from APARECER to
            // EN_MOVIMENTO.
            this.animacionBichoAparecer = new Animacion(fotogramas, false, new TimeSpan(0, 0, 0, 0, 60));

            fotogramas = new Fotograma[2];
            fotogramas[0] = new Fotograma(motorGrafico2D.CargarTextura("texturas\\minijuegos\\pajaritos"), new Rectangle(198, 500, 66, 50));
            fotogramas[1] = new Fotograma(motorGrafico2D.CargarTextura("texturas\\minijuegos\\pajaritos"), new Rectangle(264, 500, 66, 50));
            this.animacionBichoMuerto = new Animacion(fotogramas, true, new TimeSpan(0, 0, 0, 0, 120));

        }

        public void Reset(InfoJugador.ColorJugador colorJugador, Vector2 posicion, bool moverPorPantalla, Rectangle zonaJuego)
        {
            this.colorBicho = colorJugador;
            this.zonaJuego = zonaJuego;
            velocidad = Vector2.Zero;
            aceleracion = Vector2.Zero;
            angulo = 0.0;
            if (!moverPorPantalla)
            {
                // Keeps the baseline between Top+10 and Bottom-60, so the ±10 px bob stays in the
                // zone; for a zone from 0 to 720 the range is 10 to 660.
                posicion.Y = Math.Max(posicion.Y, zonaJuego.Top + 10);
                posicion.Y = Math.Min(posicion.Y, zonaJuego.Bottom - 60);
                // Next excludes its upper bound, so the starting phase is 0.00 to 1.56 radians.
                angulo = Bicho.random.Next(0, 157) / 100.0;
                this.tipoMovimientoBicho = TipoMovimientoBicho.QUIETO;
            }
            else
            {
                // Each component is an integer from -5 to 4, and the loop rejects (0,0) so a
                // moving instance never stands still.
                do velocidad = new Vector2(Bicho.random.Next(-5, 5), Bicho.random.Next(-5, 5));
                while (velocidad == Vector2.Zero);
                this.tipoMovimientoBicho = TipoMovimientoBicho.RECTILINEO_UNIFORME;
            }

            this.posicionOriginal = posicion;

            int colorJugadorEntero = InfoJugador.ColorJugadorToInt(colorJugador);

            Fotograma[] fotogramas = this.animacionBicho.GetFotogramas();

            // Colour rows are 50 px apart starting at y=400, so colour index 2 reads from y=500;
            // the three columns sit at x 0, 66 and 132.
            fotogramas[0].SetRectanguloOrigenImagen(new Rectangle( 0, 400 + colorJugadorEntero * 50, 66, 50));
            fotogramas[1].SetRectanguloOrigenImagen(new Rectangle(66, 400 + colorJugadorEntero * 50, 66, 50));
            fotogramas[2].SetRectanguloOrigenImagen(new Rectangle(132, 400 + colorJugadorEntero * 50, 66, 50));

            this.animacionBicho.SetFotogramas(fotogramas);

            this.animacionBichoAparecer.SetPosicion(posicion);
            this.animacionBichoAparecer.ResetAnimacion();

            this.animacionBicho.SetPosicion(posicion);

            // Zeroing this makes the first movement step run on the first Update after appearing.
            this.ultimoInstante = TimeSpan.Zero;

            this.estado = Bicho.Estado.APARECER;
        }

        public Rectangle GetRectanguloRecibeColision()
        {
            // Only a moving instance can be hit; the box is 27x38, offset (19,1) inside the 66x50
            // frame.
            if (estado == Estado.EN_MOVIMENTO)
                return new Rectangle((int)animacionBicho.GetX() + 19, (int)animacionBicho.GetY() + 1, 27, 38);
            else
                return Rectangle.Empty;
        }

        public InfoJugador.ColorJugador GetColor()
        {
            return colorBicho;
        }

        public void Matar(float velocidadX)
        {
            // Calls in any other state are ignored, so a second hit on a dying instance does
            // nothing.
            if (this.estado == Estado.EN_MOVIMENTO)
            {
                GestorMusica.ReproducirSonido(GestorMusica.TipoSonido.MEGUI, 0.1f, 0.7f, 0.0f);
                // Takes half the hitter's horizontal speed and launches up at 15 px per step with
                // gravity 1, so it rises 15+14+…+1 = 120 px before falling.
                velocidad = new Vector2(velocidadX / 2.0f, -15);
                aceleracion = new Vector2(0.0f, 1.0f);
                // The death animation starts where the live one was last drawn.
                this.animacionBichoMuerto.SetPosicion(this.animacionBicho.GetPosicion());
                this.estado = Estado.MURIENDO;
            }
        }

        public bool GetEstaMuerto()
        {
            return this.estado == Estado.FIN;
        }

        public void Update(GameTime gameTime)
        {
            Vector2 pos = Vector2.Zero;

            switch (this.estado)
            {
                case Estado.APARECER:
                    // Clamps the appear animation inside the zone every frame so the sprite is
                    // never drawn outside it.
                    pos = animacionBichoAparecer.GetPosicion();
                    pos.X = Math.Max(pos.X, this.zonaJuego.Left);
                    pos.X = Math.Min(pos.X, this.zonaJuego.Right - animacionBichoAparecer.GetAncho());
                    pos.Y = Math.Max(pos.Y, this.zonaJuego.Top);
                    pos.Y = Math.Min(pos.Y, this.zonaJuego.Bottom - animacionBichoAparecer.GetAlto());
                    animacionBichoAparecer.SetPosicion(pos);
                    if(animacionBichoAparecer.HaTerminadoDeMostrarse())
                    {
                        // Hands the final appear position to the live animation so there is no
                        // jump at the switch.
                        this.animacionBicho.SetPosicion(this.animacionBichoAparecer.GetPosicion());
                        estado = Bicho.Estado.EN_MOVIMENTO;
                    }
                    break;

                case Estado.EN_MOVIMENTO:
                    // Movement is counted in steps, not time: each step fires only after more than
                    // 20 ms, so speed depends on how often Update runs.
                    if(gameTime.TotalGameTime.Subtract(ultimoInstante).TotalMilliseconds > 20)
                    {
                        pos = this.animacionBicho.GetPosicion();

                        switch (tipoMovimientoBicho)
                        {
                            case TipoMovimientoBicho.QUIETO:
                                // The phase wraps at 2π, and Y swings ±10 px around the baseline
                                // while X stays fixed.
                                angulo = (angulo + 0.1) % ( Math.PI * 2 );
                                pos.Y = this.posicionOriginal.Y + (float)(10 * Math.Sin(angulo));
                                break;
                            case TipoMovimientoBicho.RECTILINEO_UNIFORME:
                                // Moves first and then reflects each velocity component that
                                // crossed an edge; the clamp below pulls the position back inside
                                // on that same step.
                                pos += velocidad;
                                if (pos.X < zonaJuego.Left) velocidad.X = -velocidad.X;
                                if (pos.X > zonaJuego.Right - animacionBicho.GetAncho()) velocidad.X = -velocidad.X;
                                if (pos.Y < zonaJuego.Top) velocidad.Y = -velocidad.Y;
                                if (pos.Y > zonaJuego.Bottom - animacionBicho.GetAlto()) velocidad.Y = -velocidad.Y;
                                break;
                        }

                        // Keeps the whole sprite inside the zone by subtracting its width and
                        // height from the right and bottom edges.
                        pos.X = Math.Max(pos.X, this.zonaJuego.Left);
                        pos.X = Math.Min(pos.X, this.zonaJuego.Right - animacionBicho.GetAncho());
                        pos.Y = Math.Max(pos.Y, this.zonaJuego.Top);
                        pos.Y = Math.Min(pos.Y, this.zonaJuego.Bottom - animacionBicho.GetAlto());

                        this.animacionBicho.SetPosicion(pos);
                        this.ultimoInstante = gameTime.TotalGameTime;
                    }

                    break;

                case Estado.MURIENDO:
                    if (gameTime.TotalGameTime.Subtract(ultimoInstante).TotalMilliseconds > 20)
                    {
                        // Position is advanced with the old velocity before gravity is added,
                        // matching the 120 px rise worked out in Matar.
                        this.animacionBichoMuerto.SetPosicion(this.animacionBichoMuerto.GetPosicion() + velocidad);
                        velocidad += aceleracion;
                        // The end test uses a fixed 720 px rather than the zone's bottom edge.
                        if (this.animacionBichoMuerto.GetY() > 720.0f) this.estado = Estado.FIN;
                        this.ultimoInstante = gameTime.TotalGameTime;
                    }

                    break;
                case Estado.FIN:
                    break;
            }
        }

        public override void Draw(SpriteBatch spriteBatch, GameTime gameTime, Rectangle regionEnPantalla)
        {
            // Each state draws only its own animation, and FIN draws nothing.
            switch (estado)
            {
                case Estado.APARECER:
                    this.animacionBichoAparecer.Draw(spriteBatch, gameTime, regionEnPantalla);
                    break;

                case Estado.EN_MOVIMENTO:
                    this.animacionBicho.Draw(spriteBatch, gameTime, regionEnPantalla);
                    break;
            
                case Estado.MURIENDO:
                    this.animacionBichoMuerto.Draw(spriteBatch, gameTime, regionEnPantalla);
                    break;
                case Estado.FIN:
                    break;
            }
        }
    }
}
