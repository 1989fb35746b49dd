/*
 * Builds a cartoon face from four sprites cut from one texture sheet: the fixed head plus eyes, an
 * accessory and a mouth, each chosen by an index from 0 to 4. The public Reset overloads either
 * draw those indices at random or copy them from another face. Both pass to the private Reset,
 * which picks the source regions and then applies scale, position and tint. Two faces count as
 * equal when their three indices match, regardless of position, scale or colour.
 */
using System;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

using RenteRa;
using RenteRa.objetosDibujables;

namespace Nene_Minigames.Minijuegos.SeBusca {
public class Cara : ObjetoDibujable {
    private const int NUM_MAX_OJOS = 5;
    private const int NUM_MAX_COMPLEMENTOS = 5;
    private const int NUM_MAX_BOCAS = 5;

    /// <summary>
    /// One generator is shared by every face, so faces reset in quick succession do not repeat the
    /// same time-seeded sequence.
    /// </summary>
    private static Random random = new Random();

    private int numOjos = 0;
    private int numComplemento = 0;
    private int numBoca = 0;
    private Fotograma fotogramaCara = null;
    private Fotograma fotogramaOjos = null;
    private Fotograma fotogramaComplemento = null;
    private Fotograma fotogramaBoca = null;

    public Cara(MotorGrafico2D motorGrafico2D) {
        this.fotogramaCara        = new Fotograma(motorGrafico2D.CargarTextura("texturas\\minijuegos\\seBusca\\seBusca"),
                                                  new Rectangle(0,
                                                                0,
                                                                179, 204));
        // The feature sprites start with an empty source region; the private Reset gives each one
        // its real region.
        this.fotogramaOjos        = new Fotograma(motorGrafico2D.CargarTextura("texturas\\minijuegos\\seBusca\\seBusca"), Rectangle.Empty);
        this.fotogramaComplemento = new Fotograma(motorGrafico2D.CargarTextura("texturas\\minijuegos\\seBusca\\seBusca"), Rectangle.Empty);
        this.fotogramaBoca        = new Fotograma(motorGrafico2D.CargarTextura("texturas\\minijuegos\\seBusca\\seBusca"), Rectangle.Empty);
    }

    public void Reset(Cara caraACopiar, Vector2 posicion, float escala, Color modulacionColor) {
        Reset(posicion,
              escala,
              modulacionColor,
              caraACopiar.GetNumOjos(),
              caraACopiar.GetNumComplemento(),
              caraACopiar.GetNumBoca());
    }

    /// <summary>
    /// random.Next(0, 5) excludes the upper bound, so each index falls in 0 to 4.
    /// </summary>
    public void Reset(Vector2 posicion, float escala, Color modulacionColor) {
        Reset(posicion,
              escala,
              modulacionColor,
              random.Next(0, NUM_MAX_OJOS),
              random.Next(0, NUM_MAX_COMPLEMENTOS),
              random.Next(0, NUM_MAX_BOCAS));
    }

    public int GetNumOjos() {
        return this.numOjos;
    }

    public int GetNumComplemento() {
        return this.numComplemento;
    }

    public int GetNumBoca() {
        return this.numBoca;
    }

    /// <summary>
    /// Compares only the three feature indices, which is what makes a face built with the copying
    /// Reset equal to its source.
    /// </summary>
    public bool EsCaraIgualA(Cara cara) {
        if (this.numOjos != cara.GetNumOjos())
            return false;
        if (this.numComplemento != cara.GetNumComplemento())
            return false;
        if (this.numBoca != cara.GetNumBoca())
            return false;

        return true;
    }

    public void SetModulacioColor(Color modulacionColor) {
        this.fotogramaCara.SetModulacionColor(modulacionColor);
        this.fotogramaOjos.SetModulacionColor(modulacionColor);
        this.fotogramaComplemento.SetModulacionColor(modulacionColor);
        this.fotogramaBoca.SetModulacionColor(modulacionColor);
    }

    public Vector2 GetPosicion() {
        return this.fotogramaCara.GetPosicion();
    }

    /// <summary>
    /// Each feature offset is a fixed pixel offset on the unscaled sheet, multiplied by the head's
    /// current scale. At (100, 100) with scale 0.5 the eyes go to (101, 128), so the scale must be
    /// set before the position.
    /// </summary>
    public void SetPosicion(Vector2 posicion) {
        float escala = this.fotogramaCara.GetEscala();
        this.fotogramaCara.SetPosicion(posicion);
        this.fotogramaOjos.SetPosicion(new Vector2(posicion.X + 2 * escala, posicion.Y + 56 * escala));
        this.fotogramaComplemento.SetPosicion(new Vector2(posicion.X + 7 * escala, posicion.Y + 65 * escala));
        this.fotogramaBoca.SetPosicion(new Vector2(posicion.X + 12 * escala, posicion.Y + 121 * escala));
    }

    public float GetEscala() {
        return this.fotogramaCara.GetEscala();
    }

    public void SetEscala(float escala) {
        this.fotogramaCara.SetEscala(escala);
        this.fotogramaOjos.SetEscala(escala);
        this.fotogramaComplemento.SetEscala(escala);
        this.fotogramaBoca.SetEscala(escala);
    }

    public int GetAnchoCara() {
        return this.fotogramaCara.GetAncho();
    }

    public int GetAltoCara() {
        return this.fotogramaCara.GetAlto();
    }

    public override void Draw(SpriteBatch spriteBatch, GameTime gameTime, Rectangle regionEnPantalla) {
        this.fotogramaCara.Draw(spriteBatch, gameTime, regionEnPantalla);
        this.fotogramaComplemento.Draw(spriteBatch, gameTime, regionEnPantalla);
        this.fotogramaBoca.Draw(spriteBatch, gameTime, regionEnPantalla);
        this.fotogramaOjos.Draw(spriteBatch, gameTime, regionEnPantalla);
    }

    /// <summary>
    /// Eyes, accessories and mouths lie in rows starting at x 180, at y 0, 66 and 158. Eye index 2
    /// selects x 180 + 134 * 2 = 448.
    /// </summary>
    private void Reset(Vector2 posicion, float escala, Color modulacionColor, int numOjos, int numComplemento, int numBoca) {
        this.numOjos        = numOjos;
        this.numComplemento = numComplemento;
        this.numBoca        = numBoca;
        this.fotogramaOjos.SetRectanguloOrigenImagen(new Rectangle(180 + 134 * this.numOjos,
                                                                   0,
                                                                   135, 67));
        this.fotogramaComplemento.SetRectanguloOrigenImagen(new Rectangle(180 + 159 * this.numComplemento,
                                                                          66,
                                                                          159, 90));
        this.fotogramaBoca.SetRectanguloOrigenImagen(new Rectangle(180 + 120 * this.numBoca,
                                                                   158,
                                                                   119, 60));
        // SetEscala runs before SetPosicion because SetPosicion reads the scale to place the
        // features.
        SetEscala(escala);
        SetPosicion(posicion);
        SetModulacioColor(modulacionColor);
    }
}
}
