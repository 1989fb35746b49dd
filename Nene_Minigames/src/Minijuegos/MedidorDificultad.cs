/*
 * Draws a vertical difficulty bar for one player and lets that player raise or lower the level
 * with the stick or D-pad. Reset binds the player, scale and placement, and it must come before
 * Update, which reads that player's gamepad. Every level change goes through SetNivelDificultad,
 * which clamps the value and rebuilds the fill, its position and the number label. A one-shot
 * change flag lets a caller poll whether the level moved since its last check.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using RenteRa;
using RenteRa.objetosDibujables;
using Nene_Minigames.Configuracion;
using Microsoft.Xna.Framework.Graphics;
using System;

namespace Nene_Minigames.Minijuegos
{
	public class MedidorDificultad : ObjetoDibujable
	{
		/// <summary>
		/// Six levels, 0 to 5, shown to the player as 1 to 6.
		/// </summary>
		public const int NIVEL_MIN_DIFICULTAD = 0;
		public const int NIVEL_MAX_DIFICULTAD = 5;

		private InfoJugador infoJugador = null;
		private Fotograma fotogramaReborde = null;
		private Fotograma fotogramaRelleno = null;
		private Texto textoNumNivel = null;
		private float nivelDificultad = 0.0f;
		private bool haCambiadoMedidorDificultad = false;
		/// <summary>
		/// Time each direction last fired; zero means released, so the next press fires without
		/// waiting.
		/// </summary>
		private TimeSpan instanteUltimaPulsacionArriba = TimeSpan.Zero;
		private TimeSpan instanteUltimaPulsacionAbajo = TimeSpan.Zero;


		public MedidorDificultad(MotorGrafico2D motorGrafico2D)
		{
			this.fotogramaReborde = new Fotograma(motorGrafico2D.CargarTextura("texturas\\minijuegos\\barra_dificultad"), new Rectangle(39, 0, 39, 102));
			this.fotogramaRelleno = new Fotograma(motorGrafico2D.CargarTextura("texturas\\minijuegos\\barra_dificultad"), Rectangle.Empty);
			this.textoNumNivel = new Texto(motorGrafico2D.CargarFuente("fuentes\\fuente_20"), "", Color.White);
			this.textoNumNivel.SetDistanciaSombra(2);
			this.textoNumNivel.SetColorSombra(Color.Black);
		}

		public void Reset(float nivelDificultad, InfoJugador infoJugador, Vector2 posicionInferiorDerecha, float escala)
		{
			this.infoJugador = infoJugador;
			this.haCambiadoMedidorDificultad = true;

			// Scale is set before width and height are read, so the offset below uses the scaled
			// size.
			this.fotogramaReborde.SetEscala(escala);
			this.fotogramaRelleno.SetEscala(escala);

			// The given point is the bar's bottom-right corner; subtracting the frame size gives
			// its top-left.
			posicionInferiorDerecha.X -= this.fotogramaReborde.GetAncho();
			posicionInferiorDerecha.Y -= this.fotogramaReborde.GetAlto();
			this.fotogramaReborde.SetPosicion(posicionInferiorDerecha);

			// Called after the frame is placed because the fill and label positions are derived
			// from it.
			this.SetNivelDificultad(nivelDificultad);
		}

		public void SetNivelDificultad(float nivelDificultad)
		{
			nivelDificultad = Math.Max(NIVEL_MIN_DIFICULTAD, nivelDificultad);
			nivelDificultad = Math.Min(NIVEL_MAX_DIFICULTAD, nivelDificultad);

			this.nivelDificultad = nivelDificultad;
			this.haCambiadoMedidorDificultad = true;

			// Each level takes 17 texture pixels of the 102-pixel bar. Level 2 gives a fill 51
			// high, taken from y = 102 − 51 = 51, so the lower part of the fill image is used.
			int alto = (int)(17.0f * (nivelDificultad + 1.0f));

			this.fotogramaRelleno.SetRectanguloOrigenImagen(new Rectangle(0, (int)(102.0f - 17.0f * (nivelDificultad + 1.0f)), 39, alto));

			Vector2 posicion = this.fotogramaReborde.GetPosicion();
			// Moves the fill down by the empty part, scaled: level 2 shifts it 17 × 3 × escala,
			// which lines its bottom up with the frame's.
			posicion.Y += 17.0f * (NIVEL_MAX_DIFICULTAD - nivelDificultad) * this.fotogramaRelleno.GetEscala();
			this.fotogramaRelleno.SetPosicion(posicion);

			// The label is centered on the frame.
			this.textoNumNivel.SetTexto((nivelDificultad + 1.0f).ToString());
			posicion = this.fotogramaReborde.GetPosicion();
			posicion.X += (this.fotogramaReborde.GetAncho() - this.textoNumNivel.GetAncho()) / 2;
			posicion.Y += (this.fotogramaReborde.GetAlto() - this.textoNumNivel.GetAlto()) / 2;
			this.textoNumNivel.SetPosicion(posicion);
		}

		public float GetNivelDificultad()
		{
			return this.nivelDificultad;
		}

		public int GetAncho()
		{
			return this.fotogramaReborde.GetAncho();
		}

		public int GetAlto()
		{
			return this.fotogramaReborde.GetAlto();
		}

		/// <summary>
		/// Read-and-clear: returns true once per change.
		/// </summary>
		public bool GetHaCambiadoMedidorDificultad()
		{
			bool haCambiadoMedidorDificultad = this.haCambiadoMedidorDificultad;
			this.haCambiadoMedidorDificultad = false;
			return haCambiadoMedidorDificultad;
		}

		public void Update(GameTime gameTime)
		{
			// Fires at most every 200 ms while the input is held, which gives auto-repeat.
			if ((GamePad.GetState(this.infoJugador.GetPlayerIndex()).IsButtonDown(Buttons.LeftThumbstickUp) || GamePad.GetState(this.infoJugador.GetPlayerIndex()).IsButtonDown(Buttons.DPadUp)) && (gameTime.TotalGameTime - this.instanteUltimaPulsacionArriba).TotalMilliseconds > 200)
			{
				if (this.nivelDificultad < NIVEL_MAX_DIFICULTAD)
				{
					// The pop plays only if the level can still rise, and the call passes a value
					// of current level × 0.1.
					GestorMusica.ReproducirSonido(GestorMusica.TipoSonido.POP, 0.3f, this.nivelDificultad * 0.1f, 0.0f);
				}
				this.SetNivelDificultad(this.nivelDificultad + 1);

				this.haCambiadoMedidorDificultad = true;

				this.instanteUltimaPulsacionArriba = gameTime.TotalGameTime;
			}
			else if (GamePad.GetState(this.infoJugador.GetPlayerIndex()).IsButtonUp(Buttons.LeftThumbstickUp) && GamePad.GetState(this.infoJugador.GetPlayerIndex()).IsButtonUp(Buttons.DPadUp))
			{
				this.instanteUltimaPulsacionArriba = TimeSpan.Zero;
			}

			if ((GamePad.GetState(this.infoJugador.GetPlayerIndex()).IsButtonDown(Buttons.LeftThumbstickDown) || GamePad.GetState(this.infoJugador.GetPlayerIndex()).IsButtonDown(Buttons.DPadDown)) && (gameTime.TotalGameTime - this.instanteUltimaPulsacionAbajo).TotalMilliseconds > 200)
			{
				if (this.nivelDificultad > NIVEL_MIN_DIFICULTAD)
				{
					GestorMusica.ReproducirSonido(GestorMusica.TipoSonido.POP, 0.3f, this.nivelDificultad * 0.1f, 0.0f);
				}
				this.SetNivelDificultad(this.nivelDificultad - 1);

				this.haCambiadoMedidorDificultad = true;

				this.instanteUltimaPulsacionAbajo = gameTime.TotalGameTime;
			}
			else if (GamePad.GetState(this.infoJugador.GetPlayerIndex()).IsButtonUp(Buttons.LeftThumbstickDown) && GamePad.GetState(this.infoJugador.GetPlayerIndex()).IsButtonUp(Buttons.DPadDown))
			{
				this.instanteUltimaPulsacionAbajo = TimeSpan.Zero;
			}
		}

		public override void Draw(SpriteBatch spriteBatch, GameTime gameTime, Rectangle regionEnPantalla)
		{
			this.fotogramaReborde.Draw(spriteBatch, gameTime, regionEnPantalla);
			this.fotogramaRelleno.Draw(spriteBatch, gameTime, regionEnPantalla);
			this.textoNumNivel.Draw(spriteBatch, gameTime, regionEnPantalla);
		}
	}
}
