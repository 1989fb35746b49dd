/*
 * Draws one player's panel on the map: a head over a colored aura, the player name, a lives
 * counter and a right-aligned score. The constructor loads the assets and fixes positions relative
 * to the panel origin. Reset must run with the player's data before the texts show anything, and
 * it picks between a greyed-out look for empty slots and the player's own colors.
 */
using Microsoft.Xna.Framework;
using RenteRa;
using RenteRa.objetosDibujables;
using Nene_Minigames.Configuracion;
using Microsoft.Xna.Framework.Graphics;

namespace Nene_Minigames.Mapa
{
	public class VisorDatosJugador : ObjetoDibujable
	{
		/// <summary>
		/// Panel width, used to right-align the score.
		/// </summary>
		private const int MAX_ANCHO_VISOR = 250;
		private Fotograma fotogramaCaraNene = null;
		private Fotograma fotogramaAuraNene = null;
		private Texto textoNombreJugador = null;
		private Texto textoNumVidas = null;
		private Texto textoPuntuacion = null;


		public VisorDatosJugador(MotorGrafico2D motorGrafico2D, Vector2 posicion)
		{
			// Face and aura are cut from the same texture. The face sits at x 68, and the aura at
			// x 0 for a player or x 136 for an empty slot, all 68 by 75.
			this.fotogramaCaraNene = new Fotograma(motorGrafico2D.CargarTextura("texturas\\mapa\\cabezas"), new Rectangle(68, 0, 68, 75));
			// Stays an empty rectangle until Reset chooses the aura region.
			this.fotogramaAuraNene = new Fotograma(motorGrafico2D.CargarTextura("texturas\\mapa\\cabezas"), Rectangle.Empty);
			this.textoNombreJugador = new Texto(motorGrafico2D.CargarFuente("fuentes\\fuente_20"), "", Color.White);
			this.textoNombreJugador.SetDistanciaSombra(2);
			this.textoNumVidas = new Texto(motorGrafico2D.CargarFuente("fuentes\\fuente_20"), "", Color.White);
			this.textoNumVidas.SetDistanciaSombra(2);
			this.textoPuntuacion = new Texto(motorGrafico2D.CargarFuente("fuentes\\fuente_20"), "0", Color.White);
			this.textoPuntuacion.SetDistanciaSombra(2);

			this.fotogramaCaraNene.SetPosicion(posicion);
			this.fotogramaAuraNene.SetPosicion(posicion);
			this.textoNombreJugador.SetPosicion(new Vector2(posicion.X + 70.0f, posicion.Y + 5.0f));
			this.textoNumVidas.SetPosicion(new Vector2(posicion.X + 52.0f, posicion.Y + 47.0f));
		}

		public void Reset(InfoJugador infoJugador, Juego.ModoJuego modoJuego)
		{
			this.textoNombreJugador.SetTexto(infoJugador.GetNombreUsuario());
			// Lives are shown only in arcade mode.
			this.textoNumVidas.SetVisible(modoJuego == Juego.ModoJuego.ARCADE);

			// Slots that are neither user-controlled nor eliminated are drawn as empty: no face, a
			// neutral aura and grey texts. Eliminated players keep their colors and counts.
			if (!infoJugador.GetControladoPorUsr() && !infoJugador.GetEliminado())
			{
				this.textoNumVidas.SetTexto("x0");
				this.textoPuntuacion.SetTexto("0");
				this.fotogramaCaraNene.SetVisible(false);
				this.fotogramaAuraNene.SetRectanguloOrigenImagen(new Rectangle(136, 0, 68, 75));
				this.fotogramaAuraNene.SetModulacionColor(Color.White);
				this.textoNombreJugador.SetColor(new Color(180, 180, 180));
				this.textoNombreJugador.SetColorSombra(new Color(128, 128, 128));
				this.textoNumVidas.SetColor(new Color(180, 180, 180));
				this.textoNumVidas.SetColorSombra(new Color(128, 128, 128));
				this.textoPuntuacion.SetColor(new Color(180, 180, 180));
				this.textoPuntuacion.SetColorSombra(new Color(128, 128, 128));
			}
			else
			{
				this.textoNumVidas.SetTexto("x" + infoJugador.GetNumVidas().ToString());
				this.textoPuntuacion.SetTexto(infoJugador.GetPuntuacion().ToString());
				this.fotogramaCaraNene.SetVisible(true);
				this.fotogramaAuraNene.SetRectanguloOrigenImagen(new Rectangle(0, 0, 68, 75));
				this.fotogramaAuraNene.SetModulacionColor(infoJugador.GetModulacionColor());
				this.textoNombreJugador.SetColor(infoJugador.GetModulacionColor());
				this.textoNombreJugador.SetColorSombra(Color.Black);
				this.textoNumVidas.SetColor(infoJugador.GetModulacionColorAtenuada());
				this.textoNumVidas.SetColorSombra(Color.Black);
				this.textoPuntuacion.SetColor(infoJugador.GetModulacionColorAtenuada());
				this.textoPuntuacion.SetColorSombra(Color.Black);
			}

			// Computed after the text is set because its width depends on the score. For example,
			// panel X 100 and text width 30 put the score at 100 + 250 − 20 − 30 = 300.
			this.textoPuntuacion.SetPosicion(new Vector2(this.fotogramaCaraNene.GetPosicion().X + MAX_ANCHO_VISOR - 20.0f - this.textoPuntuacion.GetAncho(), this.fotogramaCaraNene.GetPosicion().Y + 40.0f));
		}

		public override void Draw(SpriteBatch spriteBatch, GameTime gameTime, Rectangle regionEnPantalla)
		{
			// The aura is drawn first so the face lands on top of it.
			this.fotogramaAuraNene.Draw(spriteBatch, gameTime, regionEnPantalla);
			this.fotogramaCaraNene.Draw(spriteBatch, gameTime, regionEnPantalla);
			this.textoNombreJugador.Draw(spriteBatch, gameTime, regionEnPantalla);
			this.textoNumVidas.Draw(spriteBatch, gameTime, regionEnPantalla);
			this.textoPuntuacion.Draw(spriteBatch, gameTime, regionEnPantalla);
		}
	}
}
