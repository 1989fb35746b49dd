/*
 * Animates one cup of a shell game across five column slots, together with the coloured ball that
 * may sit under it. The constructor hands both sprites to the graphics engine, so the cup is drawn
 * by the engine rather than by this class. Callers set the column with ResetVaso and the ball with
 * SetContenido, then start lifting, lowering or moving with LevantarVaso, AgacharVaso or
 * MoverVaso. They call Update every frame and poll EstaLevantado or EstaEnReposo to learn when a
 * motion has ended. Each motion advances in timed steps measured from ultimoInstante.
 */
using System;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

using RenteRa;
using RenteRa.objetosDibujables;

namespace Nene_Minigames.Minijuegos.Trileros {
public class Vaso {
    private const int Y_VASO_REPOSO = 280;
    private const int Y_VASO_LEVANTADO = 200;
    /// <summary>
    /// Peak vertical offset of the arc a cup follows while moving; a cup moving right rises only
    /// half of it.
    /// </summary>
    private const int MAX_AMPLITUD_Y_MVTO_VASO = 75;

    public enum Estado {
        REPOSO,
        LEVANTAR,
        LEVANTADO,
        AGACHAR,
        MOVER
    }

    public enum Contenido {
        VACIO,
        AZUL,
        ROJO,
        VERDE,
        AMARILLO
    }

    private Estado estado = Estado.REPOSO;
    private Contenido contenido = Contenido.VACIO;
    private Fotograma fotogramaVaso = null;
    private Fotograma fotogramaContenido = null;
    /// <summary>
    /// Game time of the last animation step. The start methods set it to zero so that the first
    /// step of a new motion is taken on the next Update.
    /// </summary>
    private TimeSpan ultimoInstante = TimeSpan.Zero;
    private Vector2 posicionDestino = Vector2.Zero;
    private Vector2 posicionOrigen = Vector2.Zero;
    /// <summary>
    /// Serves both as the wait between moving steps and as the number of steps a move is split
    /// into, so a larger value slows a move in two ways.
    /// </summary>
    private int velocidadMoverVasos = 30;

    public Vaso(MotorGrafico2D motorGrafico2D) {
        this.fotogramaVaso = new Fotograma(motorGrafico2D.CargarTextura("texturas\\minijuegos\\trileros"),
                                           new Rectangle(0,
                                                         0,
                                                         150, 227));
        this.fotogramaContenido = new Fotograma(motorGrafico2D.CargarTextura("texturas\\minijuegos\\trileros"), Rectangle.Empty);

        motorGrafico2D.AddObjetoDibujable(this.fotogramaContenido);
        motorGrafico2D.AddObjetoDibujable(this.fotogramaVaso);
    }

    /// <summary>
    /// Out-of-range columns are clamped to 0..4. Column 3 puts the cup at x 220 + 170 * 3 = 730 and
    /// the hidden ball at x 770, y 426. The ball is emptied and hidden, so SetContenido must follow
    /// to place one.
    /// </summary>
    public void ResetVaso(int posicion, int velocidadMoverVasos) {
        if (posicion < 0)
            posicion = 0;
        if (posicion > 4)
            posicion = 4;

        this.fotogramaVaso.SetPosicion(new Vector2(220 + 170 * posicion, Y_VASO_REPOSO));
        this.estado = Estado.REPOSO;
        this.fotogramaContenido.SetPosicion(new Vector2(260 + 170 * posicion, 426));
        this.contenido = Contenido.VACIO;
        this.fotogramaContenido.SetVisible(false);
        this.velocidadMoverVasos = velocidadMoverVasos;
    }

    /// <summary>
    /// Each coloured ball is a 75x75 cell in a row at y 86, starting at x 151. VACIO only hides the
    /// sprite and keeps the old region.
    /// </summary>
    public void SetContenido(Contenido contenido) {
        this.contenido = contenido;
        switch (this.contenido) {
            case Contenido.VACIO:
                this.fotogramaContenido.SetVisible(false);
                break;

            case Contenido.AZUL:
                this.fotogramaContenido.SetRectanguloOrigenImagen(new Rectangle(151,
                                                                                86,
                                                                                75, 75));
                this.fotogramaContenido.SetVisible(true);
                break;

            case Contenido.ROJO:
                this.fotogramaContenido.SetRectanguloOrigenImagen(new Rectangle(226,
                                                                                86,
                                                                                75,
                                                                                75));
                this.fotogramaContenido.SetVisible(true);
                break;

            case Contenido.VERDE:
                this.fotogramaContenido.SetRectanguloOrigenImagen(new Rectangle(301,
                                                                                86,
                                                                                75,
                                                                                75));
                this.fotogramaContenido.SetVisible(true);
                break;

            case Contenido.AMARILLO:
                this.fotogramaContenido.SetRectanguloOrigenImagen(new Rectangle(376,
                                                                                86,
                                                                                75,
                                                                                75));
                this.fotogramaContenido.SetVisible(true);
                break;
        }
    }

    public Contenido GetContenido() {
        return this.contenido;
    }

    public void LevantarVaso() {
        this.estado = Estado.LEVANTAR;
        this.ultimoInstante = TimeSpan.Zero;
    }

    public bool EstaLevantado() {
        return this.estado == Estado.LEVANTADO;
    }

    public void AgacharVaso() {
        this.estado = Estado.AGACHAR;
        this.ultimoInstante = TimeSpan.Zero;
    }

    public bool EstaEnReposo() {
        return this.estado == Estado.REPOSO;
    }

    /// <summary>
    /// The move starts from the cup's current sprite position and ends at the target column on the
    /// rest line. The ball is hidden while the cup travels, and its own position is not changed
    /// here.
    /// </summary>
    public void MoverVaso(int posicionDestino) {
        if (posicionDestino < 0)
            posicionDestino = 0;
        if (posicionDestino > 4)
            posicionDestino = 4;

        this.posicionOrigen  = new Vector2(this.fotogramaVaso.GetX(), this.fotogramaVaso.GetY());
        this.posicionDestino = new Vector2(220 + 170 * posicionDestino, Y_VASO_REPOSO);

        this.fotogramaContenido.SetVisible(false);
        this.estado = Estado.MOVER;
        this.ultimoInstante = TimeSpan.Zero;
    }

    public Vector2 GetPosicionContenidoVaso() {
        return this.fotogramaContenido.GetPosicion();
    }

    public void Update(GameTime gameTime) {
        switch (this.estado) {
            case Estado.REPOSO:
                break;

            // The ball is shown on the first lift step when the cup holds one. The cup climbs 4
            // pixels a step: from 280 it reaches 200 after 20 steps, which does not pass the test,
            // so the 21st step to 196 is snapped back to 200.
            case Estado.LEVANTAR:
                if (gameTime.TotalGameTime.Subtract(this.ultimoInstante).Milliseconds > 50) {
                    if (this.contenido != Contenido.VACIO)
                        this.fotogramaContenido.SetVisible(true);
                    
                    Vector2 posicion = this.fotogramaVaso.GetPosicion();
                    posicion.Y -= 4;
                    this.fotogramaVaso.SetPosicion(posicion);
                    if ((int)this.fotogramaVaso.GetY() < Y_VASO_LEVANTADO) {
                        posicion.Y = Y_VASO_LEVANTADO;
                        this.fotogramaVaso.SetPosicion(posicion);
                        this.estado = Estado.LEVANTADO;
                    }

                    this.ultimoInstante = gameTime.TotalGameTime;
                }
                break;

            case Estado.LEVANTADO:
                break;

            case Estado.AGACHAR:
                // Mirror of lifting: the cup drops 4 pixels a step until it passes 280 and is then
                // snapped to 280. The ball's visibility is left as lifting set it.
                if (gameTime.TotalGameTime.Subtract(this.ultimoInstante).Milliseconds > 50) {
                    Vector2 posicion = this.fotogramaVaso.GetPosicion();
                    posicion.Y += 4;
                    this.fotogramaVaso.SetPosicion(posicion);
                    if ((int)this.fotogramaVaso.GetY() > Y_VASO_REPOSO) {
                        posicion.Y = Y_VASO_REPOSO;
                        this.fotogramaVaso.SetPosicion(posicion);
                        this.estado = Estado.REPOSO;
                    }

                    this.ultimoInstante = gameTime.TotalGameTime;
                }
                break;

            case Estado.MOVER:
                if (gameTime.TotalGameTime.Subtract(this.ultimoInstante).Milliseconds > this.velocidadMoverVasos) {
                    // The distance is split into velocidadMoverVasos equal steps. From column 0 to
                    // column 2 at 30, that is 340 / 30, about 11.3 pixels a step.
                    float incrementoX = (this.posicionDestino.X - this.posicionOrigen.X) / this.velocidadMoverVasos;
                    Vector2 posicionActual = this.fotogramaVaso.GetPosicion();
                    // angulo runs from 0 to pi with the fraction of the distance already covered,
                    // taken before this step's increment. sin(angulo) therefore traces an arc that
                    // is zero at both ends and peaks midway.
                    float angulo = (float)Math.PI * (posicionActual.X - this.posicionOrigen.X) / (this.posicionDestino.X - this.posicionOrigen.X);
                    posicionActual.X += incrementoX;
                    // A cup moving left dips up to 75 pixels down the screen and grows to 1.25
                    // times its size. One moving right rises up to 37 pixels (75 / 2 in integer
                    // division) and shrinks to 0.85, so two cups swapping places follow different
                    // arcs.
                    if (this.posicionOrigen.X > this.posicionDestino.X) {
                        posicionActual.Y = Y_VASO_REPOSO + MAX_AMPLITUD_Y_MVTO_VASO * (float)Math.Sin(angulo);
                        this.fotogramaVaso.SetEscala(1 + (0.25f * (float)Math.Sin(angulo)));
                    } else {
                        posicionActual.Y = Y_VASO_REPOSO - (MAX_AMPLITUD_Y_MVTO_VASO / 2) * (float)Math.Sin(angulo);
                        this.fotogramaVaso.SetEscala(1 - (0.15f * (float)Math.Sin(angulo)));
                    }
                    this.fotogramaVaso.SetPosicion(posicionActual);
                    // Snapping to the destination removes the float drift of the repeated
                    // increments; a move to the current column makes incrementoX zero and the arc
                    // divide by zero, and this test ends it at once.
                    if (incrementoX == 0 ||
                        (incrementoX > 0 && posicionActual.X >= this.posicionDestino.X) ||
                        (incrementoX < 0 && posicionActual.X <= this.posicionDestino.X)) {
                        this.fotogramaVaso.SetPosicion(new Vector2(this.posicionDestino.X, this.posicionDestino.Y));
                        this.fotogramaVaso.SetEscala(1);
                        this.estado = Estado.REPOSO;
                    }
                    this.ultimoInstante = gameTime.TotalGameTime;
                }
                break;
        }
    }
}
}
