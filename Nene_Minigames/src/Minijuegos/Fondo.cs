/*
 * Draws a scrolling, slowly tinted tiled background from one 150x193 cut of a shared sprite sheet.
 * All animation state is static, so every instance shares the chosen tile, the scroll offset and
 * the tint. The static Reset picks the tile. Each Draw advances the scroll and the colour cycle by
 * at most one step, then fills the screen region with copies of the tile. GetModulacionColor
 * exposes the current tint so other code can match it.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

using RenteRa;
using RenteRa.objetosDibujables;
using RenteRa.recursos;

namespace Nene_Minigames.Minijuegos
{
    public class Fondo : ObjetoDibujable
    {
        #region PROPIEDADES_ESTATICAS
        private static Random random = new Random();
        private const int ANCHO_TILE_FONDO = 150;
        private const int ALTO_TILE_FONDO = 193;
        /// <summary>
        /// Top-left corner of the tile grid; Draw keeps it negative so tiling starts off-screen.
        /// </summary>
        private static Vector2 posicionOrigen = Vector2.Zero;
        /// <summary>
        /// Sheet cut chosen by Reset; it stays empty until Reset is first called.
        /// </summary>
        private static Rectangle rectanguloRecorteImagen = Rectangle.Empty;
        /// <summary>
        /// Tint currently applied. It moves toward modulacionColorDestino a little each step, and
        /// modulacionColorOrigen decides the direction of each channel.
        /// </summary>
        private static Color modulacionColorActual = Color.White;
        private static Color modulacionColorOrigen = Color.White;
        private static Color modulacionColorDestino = Color.White;
        /// <summary>
        /// Game time of the last animation step.
        /// </summary>
        private static TimeSpan ultimoInstante = TimeSpan.Zero;
        #endregion

        /// <summary>
        /// Each instance loads the sheet itself, but the cut drawn from it is the shared static
        /// one.
        /// </summary>
        private MiTextura2D miTextura2D = null;

        #region TIPOS
        public enum TipoFondo
        {
            NENE, DESBLOQUEAR_JUEGO, CREDITOS, MINIJUEGO_TOPOS, MINIJUEGO_TRILEROS, MINIJUEGO_SE_BUSCA,
            MINIJUEGO_HAMBURGUESA, MINIJUEGO_DUELO, MINIJUEGO_PEONZA, MINIJUEGO_CONTAR, MINIJUEGO_PAJARITOS,
            MINIJUEGO_CALLEJERO, HINCHAR_GLOBOS, MODO_ARCADE, MODO_COMPETICION, MODO_ENTRENAMIENTO, MOSTRAR_RANKING, JUGAR
        };
        #endregion

        public Fondo(MotorGrafico2D motorGrafico2D) 
        {
            miTextura2D = motorGrafico2D.CargarTextura ("texturas\\minijuegos\\fondos");
        }
        /// <summary>
        /// Maps each of the 18 TipoFondo values to a frame index from 0 to 17; any other value
        /// falls back to 0.
        /// </summary>
        public static void Reset (TipoFondo tipoFondo)
        {
            int numFotograma = 0;
            switch (tipoFondo)
            {
                case TipoFondo.NENE: numFotograma = 0; break;
                case TipoFondo.MINIJUEGO_TOPOS: numFotograma = 1; break;
                case TipoFondo.MINIJUEGO_TRILEROS: numFotograma = 2; break;
                case TipoFondo.MINIJUEGO_SE_BUSCA: numFotograma = 3; break;
                case TipoFondo.MINIJUEGO_HAMBURGUESA: numFotograma = 4; break;
                case TipoFondo.MINIJUEGO_DUELO: numFotograma = 5; break;
                case TipoFondo.MODO_ARCADE: numFotograma = 6; break;
                case TipoFondo.HINCHAR_GLOBOS: numFotograma = 7; break;
                case TipoFondo.CREDITOS: numFotograma = 8; break;
                case TipoFondo.MODO_COMPETICION: numFotograma = 9; break;
                case TipoFondo.MODO_ENTRENAMIENTO: numFotograma = 10; break;
                case TipoFondo.JUGAR: numFotograma = 11; break;
                case TipoFondo.MINIJUEGO_PEONZA: numFotograma = 12; break;
                case TipoFondo.MINIJUEGO_CONTAR: numFotograma = 13; break;
                case TipoFondo.MINIJUEGO_PAJARITOS: numFotograma = 14; break;
                case TipoFondo.MINIJUEGO_CALLEJERO: numFotograma = 15; break;
                case TipoFondo.DESBLOQUEAR_JUEGO: numFotograma = 16; break;
                case TipoFondo.MOSTRAR_RANKING: numFotograma = 17; break;
            }

            // The sheet holds 9 tiles per row, so the column is index % 9 and the row is index /
            // 9. JUGAR (11) is column 2, row 1, cut at (300, 193).
            rectanguloRecorteImagen = new Rectangle(ANCHO_TILE_FONDO * (numFotograma %9), ALTO_TILE_FONDO * (numFotograma / 9), ANCHO_TILE_FONDO, ALTO_TILE_FONDO);
        }
        public static Color GetModulacionColor ()
        {
            return modulacionColorActual;
        }

        public override void Draw(SpriteBatch spriteBatch, GameTime gameTime, Rectangle regionEnPantalla)
        {
            // Scroll and tint advance only when the milliseconds component of the time since the
            // last step is 130 or more; between steps the same state is redrawn.
            if (gameTime.TotalGameTime.Subtract(ultimoInstante).Milliseconds >= 130)
            {
                // Moves the origin one pixel right or down and wraps it using C#'s sign-keeping
                // remainder. With texture width W, X goes 0, -W+1, -2W+2, -2W+3 and so on up to
                // -W, then back to -2W+1, so the grid always starts left of and above the screen.
                posicionOrigen.X = -miTextura2D.GetTextura().Width + ((posicionOrigen.X + 1) % miTextura2D.GetTextura().Width);
                posicionOrigen.Y = -miTextura2D.GetTextura().Height + ((posicionOrigen.Y + 1) % miTextura2D.GetTextura().Height);

                // The flag stays true only if every channel is already within 5 of its target.
                bool haFinalizadoLaTransicioncolor = true;
                float rojo = modulacionColorActual.R / 255f;
                // A channel more than 5 away from its target moves 2 per step: upward if the
                // target is above the origin colour, downward otherwise. From white toward (150,
                // 150, 255), red and green drop 255, 253 and so on, stopping at 155 after 50
                // steps, while blue is already within range and holds.
                if (Math.Abs(modulacionColorActual.R - modulacionColorDestino.R) > 5) { haFinalizadoLaTransicioncolor = false; if (modulacionColorDestino.R > modulacionColorOrigen.R) rojo = (modulacionColorActual.R + 2) / 255f; else rojo = (modulacionColorActual.R - 2) / 255f; }
                float verde = modulacionColorActual.G / 255f;
                if (Math.Abs(modulacionColorActual.G - modulacionColorDestino.G) > 5) { haFinalizadoLaTransicioncolor = false; if (modulacionColorDestino.G > modulacionColorOrigen.G) verde = (modulacionColorActual.G + 2) / 255f; else verde = (modulacionColorActual.G - 2) / 255f; }
                float azul = modulacionColorActual.B / 255f;
                if (Math.Abs(modulacionColorActual.B - modulacionColorDestino.B) > 5) { haFinalizadoLaTransicioncolor = false; if (modulacionColorDestino.B > modulacionColorOrigen.B) azul = (modulacionColorActual.B + 2) / 255f; else azul = (modulacionColorActual.B - 2) / 255f; }
                modulacionColorActual = new Color(rojo, verde, azul, 255);

                // When a transition finishes, the tint alternates: a tinted target is followed by
                // a return to white, and white is followed by one of four pale tints picked at
                // random. Next(0, 4) yields 0 to 3, so every case sets a target.
                if (haFinalizadoLaTransicioncolor)
                {
                    modulacionColorOrigen = modulacionColorDestino;
                    if (modulacionColorOrigen != Color.White)
                    {
                        modulacionColorDestino = Color.White;
                    }
                    else
                    {
                        switch (random.Next(0, 4))
                        {
                            case 0: modulacionColorDestino = new Color(150, 150, 255); break;
                            case 1: modulacionColorDestino = new Color(255, 150, 150); break;
                            case 2: modulacionColorDestino = new Color(150, 255, 150); break;
                            case 3: modulacionColorDestino = new Color(255, 255, 150); break;
                        }
                    }
                }
                // Updated only when a step actually happens.
                ultimoInstante = gameTime.TotalGameTime;
            }
            // Tiles from the origin until past the region's right and bottom edges; every copy
            // uses the same sheet cut and tint.
            for (int x = (int)posicionOrigen.X; x < regionEnPantalla.Right; x += ANCHO_TILE_FONDO)
            {
                for (int y = (int)posicionOrigen.Y; y < regionEnPantalla.Bottom; y += ALTO_TILE_FONDO)
                {
                    Rectangle posicionImagen = new Rectangle(x, y, ANCHO_TILE_FONDO, ALTO_TILE_FONDO);
                    spriteBatch.Draw(miTextura2D.GetTextura(), posicionImagen, rectanguloRecorteImagen, modulacionColorActual);
                }
            }
        }
    }
}
