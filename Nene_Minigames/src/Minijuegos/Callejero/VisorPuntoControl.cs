/*
 * Draws one player's progress marker along a sequence of control points. While active it shows a
 * walking figure with a body tile, an arrow and a numbered marker; otherwise it shows a still
 * figure. Reset places every sprite relative to one position and picks the state from whether the
 * player is user-controlled. IncrementarNumPtoActual advances the point and switches to the
 * finished state on the last one. Draw chooses which sprites to show from that state, and
 * SetGuardarInstanteNeneLlegaDestino stores the chronometer values that the getters return.
 */
using System;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

using RenteRa;
using RenteRa.objetosDibujables;
using Nene_Minigames.Configuracion;
using RenteRa.recursos;

namespace Nene_Minigames.Minijuegos.Callejero
{
    public class VisorPuntoControl : ObjetoDibujable
    {
        /// <summary>
        /// OFF shows only the still figure, ON the full marker set, and FIN the body tile plus the
        /// still figure with its finished source rectangle.
        /// </summary>
        private Estado estado = Estado.OFF;

        /// <summary>
        /// Zero-based index of the current control point; the label shows this value plus one.
        /// </summary>
        private int numPtoActual = 0;

        private Fotograma fotogramaPunto = null;
        private Fotograma fotogramaNeneQuieto = null;
        private Animacion animacionNeneAndando = null;
        private Fotograma fotogramaNeneCuerpo = null;
        private Fotograma fotogramaFlecha = null;
        private Texto textoPunto = null;

        private static Random random = new Random();


        /// <summary>
        /// Chronometer text and remaining time captured on arrival; Reset clears them to an empty
        /// string and zero.
        /// </summary>
        private string strTiempoCronometro = "";
        private double tiempoCronometro = 0;

        private enum Estado {OFF, ON, FIN}


        public VisorPuntoControl(MotorGrafico2D motorGrafico2D)
        {
            MiTextura2D texturaPersonajes = motorGrafico2D.CargarTextura("texturas\\mapa\\personajes");
            // The still and body frames start with an empty source rectangle, and Reset assigns
            // the real ones.
            this.fotogramaNeneQuieto = new Fotograma(texturaPersonajes, Rectangle.Empty);

            // Eight slots are filled from five atlas frames, with slots 5 to 7 reusing frames 3, 2
            // and 1, so the loop plays 0,1,2,3,4,3,2,1 and swings back without a jump. Frame i is
            // cut at x = 59 + 59*i, so frame 0 starts at 59 and frame 4 at 295.
            Fotograma[] fotogramasNeneAndando = new Fotograma[8];
            for (int i = 0; i < 5; i++)
                fotogramasNeneAndando[i] = new Fotograma(texturaPersonajes, new Rectangle(59 + i*59, 536, 59, 116));
            fotogramasNeneAndando[5] = fotogramasNeneAndando[3];
            fotogramasNeneAndando[6] = fotogramasNeneAndando[2];
            fotogramasNeneAndando[7] = fotogramasNeneAndando[1];
            // Loops at 80 ms per slot and starts at a random slot from 0 to 7, so viewers built
            // together do not walk in step.
            this.animacionNeneAndando = new Animacion(fotogramasNeneAndando, true, new TimeSpan(0, 0, 0, 0, 80));
            this.animacionNeneAndando
                .SetNumFotogramaActual(random.Next(0, fotogramasNeneAndando.Length));

            this.fotogramaNeneCuerpo = new Fotograma(texturaPersonajes, Rectangle.Empty);

            this.fotogramaPunto = new Fotograma(motorGrafico2D.CargarTextura("texturas\\minijuegos\\callejero"), new Rectangle(1102, 0, 83, 40));

            this.textoPunto = new Texto(motorGrafico2D.CargarFuente("fuentes\\fuente_20"), "", Color.White);

            this.fotogramaFlecha = new Fotograma(motorGrafico2D.CargarTextura("texturas\\minijuegos\\callejero"), new Rectangle(1024, 260, 85, 70));
        }

        public void Reset(MotorGrafico2D motorGrafico2d, InfoJugador infoJugador, Vector2 posicion)
        {
            // All sprites sit at fixed offsets from the given position. The marker is placed
            // before ActualizarNumPtoControl runs, because the label is centred from the marker's
            // position.
            this.animacionNeneAndando.SetPosicion(posicion);
            this.fotogramaNeneQuieto.SetPosicion(posicion);
            this.fotogramaNeneCuerpo.SetPosicion(
                new Vector2(posicion.X + 18, posicion.Y + 64));

            this.fotogramaFlecha.SetPosicion(
                new Vector2(posicion.X,
                    posicion.Y + 70));

            this.fotogramaPunto.SetPosicion(
                new Vector2(posicion.X + 70,
                    posicion.Y + 90));


            ActualizarNumPtoControl(0);

            this.strTiempoCronometro = "";
            this.tiempoCronometro = 0;

            // Only a user-controlled player gets a body tile, a tinted marker and arrow, and the
            // ON state; any other player stays OFF and draws just a still figure.
            if (infoJugador.GetControladoPorUsr())
            {
                this.fotogramaNeneQuieto.SetRectanguloOrigenImagen(new Rectangle(0, 536, 59, 116));

                int iColor = InfoJugador.ColorJugadorToInt(infoJugador.GetColor());
                // Body tiles are stacked 28 pixels apart by colour index, e.g. index 2 selects the
                // tile at y = 652 + 56 = 708.
                this.fotogramaNeneCuerpo
                    .SetRectanguloOrigenImagen(
                    new Rectangle(0, 652 + 28*iColor, 24, 28));

                this.fotogramaPunto.SetModulacionColor(infoJugador.GetModulacionColor());
                this.fotogramaFlecha.SetModulacionColor(infoJugador.GetModulacionColor());

                this.estado = Estado.ON;
            }
            else
            {
                this.fotogramaNeneQuieto.SetRectanguloOrigenImagen(new Rectangle(284, 652, 59, 116));
                this.estado = Estado.OFF;
            }
        }

        public void IncrementarNumPtoActual(int numTotalPtosControl)
        {
            // The finish test runs after the increment. With 5 points, the fourth call brings the
            // index to 4 = 5 - 1 and sets FIN. With one point or fewer, the first call already
            // finishes.
            ActualizarNumPtoControl(this.numPtoActual + 1);

            if (this.numPtoActual >= numTotalPtosControl - 1)
            {
                this.fotogramaNeneQuieto.SetRectanguloOrigenImagen(new Rectangle(343, 652, 59, 116));
                this.estado = Estado.FIN;
            }
        }

        public int GetNumPtoActual()
        {
            return numPtoActual;
        }

        public bool GetHaFinalizado()
        {
            return estado == Estado.FIN;
        }

        public void SetGuardarInstanteNeneLlegaDestino(Cronometro cronometro)
        {
            this.strTiempoCronometro = cronometro.GetTextoCronometro();
            this.tiempoCronometro = cronometro.GetTiempoRestanteJuego();
        }

        public string GetStrTiempoCronometro()
        {
            return strTiempoCronometro;
        }

        public double GetTiempoCronometro()
        {
            return tiempoCronometro;
        }

        public override void Draw(SpriteBatch spriteBatch, GameTime gameTime, Rectangle regionEnPantalla)
        {
            switch (this.estado)
            {
                case Estado.ON:
                    this.fotogramaFlecha.Draw(spriteBatch, gameTime, regionEnPantalla);
                    this.fotogramaPunto.Draw(spriteBatch, gameTime, regionEnPantalla);
                    this.textoPunto.Draw(spriteBatch, gameTime, regionEnPantalla);
                    this.animacionNeneAndando.Draw(spriteBatch, gameTime, regionEnPantalla);
                    this.fotogramaNeneCuerpo.Draw(spriteBatch, gameTime, regionEnPantalla);
                    break;
                case Estado.OFF:
                    this.fotogramaNeneQuieto.Draw(spriteBatch, gameTime, regionEnPantalla);
                    break;
                case Estado.FIN:
                    this.fotogramaNeneCuerpo.Draw(spriteBatch, gameTime, regionEnPantalla);
                    this.fotogramaNeneQuieto.Draw(spriteBatch, gameTime, regionEnPantalla);
                    break;
            }
        }

        private void ActualizarNumPtoControl(int numPtoControl)
        {
            this.numPtoActual = numPtoControl;

            // Shows the one-based number and centres the label on (X+41, Y+21) of the marker, near
            // the middle of its 83×40 source rectangle. Because this reads the marker's position,
            // that position must be set first.
            this.textoPunto.SetTexto((numPtoControl + 1).ToString());
            this.textoPunto.SetPosicion(
                new Vector2(
                    fotogramaPunto.GetX() + 41 - textoPunto.GetAncho()/2,
                    fotogramaPunto.GetY() + 21 - textoPunto.GetAlto()/2));
        }
    }
}
