/*
 * Runs one rock-paper-scissors duel between two players on screen as a timed state machine. Reset
 * loads both players' colours and names and starts the round; after that, each Update call moves
 * the Estado field one step at a time. The steps are: read both gamepad choices, show them, slide
 * the two hand sprites together, animate the loser's hand (or both on a tie) falling off screen,
 * then show the result text. A tie loops back to a new round. Draw reads the same Estado to decide
 * which layers appear. Callers poll GetHaTerminadoCombate and then ask GetInfoJugadorPerdedor.
 */
using System;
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

using Nene_Minigames.Configuracion;
using Nene_Minigames.Idiomas;

namespace Nene_Minigames.Minijuegos.PiedraPapelTijera
{
	/// <summary>
	/// Sprite positions are absolute screen coordinates; the layout assumes a 1280-wide screen, as
	/// the centring of the result text shows. Every sprite except the speech bubbles is cut from
	/// the single "ppt" atlas.
	/// </summary>
	public class CombatePiedraPapelTijera : ObjetoDibujable
	{
		#region Enumeradores
		/// <summary>
		/// States in the order Update normally visits them. CARGANDO is idle until Reset is called,
		/// and FIN is terminal.
		/// </summary>
		private enum Estado {
			CARGANDO,
			INICIAR_COMBATE,
			PENSANDO_JUGADA,
			DECIR_JUGADA,
			CHOCAR_JUGADAS,
			CHOCAR_JUGADAS_EMPATE,
			CHOCAR_JUGADAS_GANA_IZDA,
			CHOCAR_JUGADAS_GANA_DCHA,
			MOSTRAR_TEXTO_RESULTADO_COMBATE,
			FIN
		};

		/// <summary>
		/// NINGUNA means the player has not pressed a choice button yet. PENSANDO_JUGADA keeps
		/// polling a player while that player's choice is NINGUNA.
		/// </summary>
		private enum Jugada {
			NINGUNA,
			PIEDRA,
			PAPEL,
			TIJERA
		};
		#endregion

		#region Campos
		private Minijuego_PiedraPapelTijera		minijuegoPiedraPapelTijera = null;
		private InfoJugador						infoJugadorIzdo = null;
		private InfoJugador						infoJugadorDcho = null;
		/// <summary>
		/// Only Reset moves the object out of CARGANDO, so Update and Draw do nothing useful before
		/// that call.
		/// </summary>
		private Estado							estado = Estado.CARGANDO;
		/// <summary>
		/// Both choices are cleared at the start of each round, so after a tie a fresh pair is
		/// read.
		/// </summary>
		private Jugada							jugadaNeneIzdo = Jugada.NINGUNA;
		private Jugada							jugadaNeneDcho = Jugada.NINGUNA;

		private Fotograma						fotogramaNubeGrande = null;
		private Fotograma						fotogramaNeneIzdo = null;
		private Fotograma						fotogramaNeneDcho = null;
		private Fotograma						fotogramaNeneIzdoCara = null;
		private Fotograma						fotogramaNeneDchoCara = null;
		private Fotograma						fotogramaCuerpoIzdo = null;
		private Fotograma						fotogramaCuerpoDcho = null;
		private Fotograma						fotogramaNeneIzdoBrazo = null;
		private Fotograma						fotogramaNeneDchoBrazo = null;
		private Texto							textoNombreIzdo = null;
		private Texto							textoNombreDcho = null;

		private Fotograma						fotogramaBocadilloIzdo = null;
		private Fotograma						fotogramaBocadilloDcho = null;
		private Fotograma						fotogramaJugadaIzda = null;
		private Fotograma						fotogramaJugadaDcha = null;
		private Texto							textoResultadoCombate = null;

		/// <summary>
		/// Velocity and acceleration of the falling-hand animation, in pixels per step. They are
		/// set when the hands collide and shared by the three clash-out states.
		/// </summary>
		private Vector2							velocidad = Vector2.Zero;
		private Vector2							aceleracion = Vector2.Zero;
  		/// <summary>
  		/// Game time of the last animation step. Every timed state measures its delay from this
  		/// value.
  		/// </summary>
  		private TimeSpan						ultimoInstante = TimeSpan.Zero;

		
		#endregion

		#region Constructores
		/// <summary>
		/// Loads every texture and font once and fixes the static layout. The right-hand sprites
		/// are mirrored so the two players face each other. Face, body, arm and hand sprites start
		/// with Rectangle.Empty because Reset and Update pick their source rectangles later.
		/// </summary>
		public CombatePiedraPapelTijera(Minijuego_PiedraPapelTijera minijuegoPiedraPapelTijera, MotorGrafico2D motorGrafico2D)
		{
			this.minijuegoPiedraPapelTijera = minijuegoPiedraPapelTijera;

			MiTextura2D	textura = motorGrafico2D.CargarTextura("texturas\\minijuegos\\ppt");

			fotogramaNubeGrande = new Fotograma(textura, new Rectangle(0, 0, 500, 330));
			fotogramaNubeGrande.SetPosicion(new Vector2(390, 80));

			fotogramaNeneIzdo = new Fotograma(textura, new Rectangle(0, 517, 93, 207));
			fotogramaNeneIzdo.SetPosicion(new Vector2(270, 380));

			fotogramaNeneDcho = new Fotograma(textura, new Rectangle(0, 517, 93, 207));
			fotogramaNeneDcho.SetPosicion(new Vector2(914, 380));
			fotogramaNeneDcho.SetEspejado(SpriteEffects.FlipHorizontally);

			fotogramaNeneIzdoCara = new Fotograma(textura, Rectangle.Empty);
			fotogramaNeneIzdoCara.SetPosicion(new Vector2(296, 410));

			fotogramaNeneDchoCara = new Fotograma(textura, Rectangle.Empty);
			fotogramaNeneDchoCara.SetPosicion(new Vector2(912, 410));
			fotogramaNeneDchoCara.SetEspejado(SpriteEffects.FlipHorizontally);

			fotogramaCuerpoIzdo = new Fotograma(textura,Rectangle.Empty);
			fotogramaCuerpoIzdo.SetPosicion(new Vector2(294, 493));

			fotogramaCuerpoDcho = new Fotograma(textura, Rectangle.Empty);
			fotogramaCuerpoDcho.SetPosicion(new Vector2(940, 493));
			fotogramaCuerpoDcho.SetEspejado(SpriteEffects.FlipHorizontally);

			fotogramaNeneIzdoBrazo = new Fotograma(textura, Rectangle.Empty);
			fotogramaNeneIzdoBrazo.SetPosicion(new Vector2(334, 491));

			fotogramaNeneDchoBrazo = new Fotograma(textura, Rectangle.Empty);
			fotogramaNeneDchoBrazo.SetPosicion(new Vector2(895, 491));
			fotogramaNeneDchoBrazo.SetEspejado(SpriteEffects.FlipHorizontally);

			textoNombreIzdo = new Texto(motorGrafico2D.CargarFuente("fuentes\\fuente_20"), "",Color.White);
			textoNombreIzdo.SetDistanciaSombra(2);

			textoNombreDcho = new Texto(motorGrafico2D.CargarFuente("fuentes\\fuente_20"), "", Color.White);
			textoNombreDcho.SetDistanciaSombra(2);
			
			fotogramaBocadilloIzdo = new Fotograma(motorGrafico2D.CargarTextura("texturas\\minijuegos\\duelo\\bocadillo"), new Rectangle(0, 0, 297, 250));
			fotogramaBocadilloIzdo.SetPosicion(new Vector2(280, 85));

			fotogramaBocadilloDcho = new Fotograma(motorGrafico2D.CargarTextura("texturas\\minijuegos\\duelo\\bocadillo"), new Rectangle(0, 0, 297, 250));
			fotogramaBocadilloDcho.SetPosicion(new Vector2(710, 85));
			fotogramaBocadilloDcho.SetEspejado(SpriteEffects.FlipHorizontally);

			fotogramaJugadaIzda = new Fotograma(textura, Rectangle.Empty);
			fotogramaJugadaDcha = new Fotograma(textura, Rectangle.Empty);
			fotogramaJugadaDcha.SetEspejado(SpriteEffects.FlipHorizontally);

			textoResultadoCombate = new Texto(motorGrafico2D.CargarFuente("fuentes\\fuente_30"), "", Color.White);
		}
		#endregion

		#region Propiedades GET & SET

		#endregion

		#region Métodos
		/// <summary>
		/// Must be called before each duel. It picks the body colour for each side and centres each
		/// name under its character by subtracting half the text width: the left name is centred on
		/// x 319 and the right on x 955. Setting INICIAR_COMBATE last hands control to Update.
		/// </summary>
		public void Reset(InfoJugador infoJugadorIzdo, InfoJugador infoJugadorDcho) {
			this.infoJugadorIzdo = infoJugadorIzdo;
            this.infoJugadorDcho = infoJugadorDcho;

			fotogramaCuerpoIzdo.SetRectanguloOrigenImagen(GetRectanguloCuerpo(this.infoJugadorIzdo.GetColor()));
			fotogramaCuerpoDcho.SetRectanguloOrigenImagen(GetRectanguloCuerpo(this.infoJugadorDcho.GetColor()));

			textoNombreIzdo.SetTexto(this.infoJugadorIzdo.GetNombreUsuario());
			textoNombreIzdo.SetColor(this.infoJugadorIzdo.GetModulacionColor());
			textoNombreIzdo.SetPosicion(new Vector2(319 - textoNombreIzdo.GetAncho() / 2, 330));

			textoNombreDcho.SetTexto(this.infoJugadorDcho.GetNombreUsuario());
			textoNombreDcho.SetColor(this.infoJugadorDcho.GetModulacionColor());
			textoNombreDcho.SetPosicion(new Vector2(955 - textoNombreDcho.GetAncho() / 2, 330));

			estado = Estado.INICIAR_COMBATE;
		}

		public bool GetHaTerminadoCombate() {
			return estado == Estado.FIN;
		}

		/// <summary>
		/// A positive result means the right player won, so the left player is returned. The call
		/// is meaningful once GetHaTerminadoCombate is true, because FIN is only reached when the
		/// result is nonzero.
		/// </summary>
		public InfoJugador GetInfoJugadorPerdedor() {
			if (GetResultadoCombate() > 0)
				return infoJugadorIzdo;
			return infoJugadorDcho;
		}
		#endregion

		#region Implementación de ObjetoDibujable
		/// <summary>
		/// Performs at most one state step per call, so the caller must keep calling it every frame
		/// until FIN.
		/// </summary>
		public void Update(GameTime gameTime)
		{
			switch(estado) {
				case Estado.CARGANDO:
					break;
				// Puts the faces, arms and hand sprites back to their starting pose. Rotation is
				// zeroed because the previous round's fall leaves the hands rotated.
				case Estado.INICIAR_COMBATE:
					jugadaNeneIzdo = Jugada.NINGUNA;
					jugadaNeneDcho = Jugada.NINGUNA;

					fotogramaNeneIzdoCara.SetRectanguloOrigenImagen(new Rectangle(93, 569, 68, 61));
					fotogramaNeneDchoCara.SetRectanguloOrigenImagen(new Rectangle(93, 569, 68, 61));

					fotogramaNeneIzdoBrazo.SetRectanguloOrigenImagen(GetRectanguloBrazo(jugadaNeneIzdo));
					fotogramaNeneDchoBrazo.SetRectanguloOrigenImagen(GetRectanguloBrazo(jugadaNeneDcho));

					fotogramaJugadaIzda.SetPosicion(new Vector2(353, 95));
					fotogramaJugadaIzda.SetRotacion(Vector2.Zero, 0);
					fotogramaJugadaDcha.SetPosicion(new Vector2(773, 95));
					fotogramaJugadaDcha.SetRotacion(Vector2.Zero, 0);
										
					estado = Estado.PENSANDO_JUGADA;
					break;
				// A choice is read only while it is still NINGUNA. The first button a player
				// presses is therefore locked in, and the other player can still choose. The round
				// moves on only when both players have chosen.
				case Estado.PENSANDO_JUGADA:
					if (jugadaNeneIzdo == Jugada.NINGUNA)
						jugadaNeneIzdo = GetJugada(infoJugadorIzdo.GetPlayerIndex());
					if(jugadaNeneDcho == Jugada.NINGUNA)
						jugadaNeneDcho = GetJugada(infoJugadorDcho.GetPlayerIndex());

					if(jugadaNeneIzdo != Jugada.NINGUNA && jugadaNeneDcho != Jugada.NINGUNA) {
						fotogramaNeneIzdoBrazo.SetRectanguloOrigenImagen(GetRectanguloBrazo(jugadaNeneIzdo));
						fotogramaNeneDchoBrazo.SetRectanguloOrigenImagen(GetRectanguloBrazo(jugadaNeneDcho));

						fotogramaJugadaIzda.SetRectanguloOrigenImagen(GetRectanguloJugada(jugadaNeneIzdo));
						fotogramaJugadaDcha.SetRectanguloOrigenImagen(GetRectanguloJugada(jugadaNeneDcho));

						ultimoInstante = gameTime.TotalGameTime;
						estado = Estado.DECIR_JUGADA;
					}
						
					break;
				case Estado.DECIR_JUGADA:
					// TimeSpan.Seconds is the whole-seconds component, so this check passes only
					// after at least one full second has elapsed.
					if((gameTime.TotalGameTime - ultimoInstante).Seconds > 0.5f) {
						ultimoInstante = gameTime.TotalGameTime;
						estado = Estado.CHOCAR_JUGADAS;
					}
					break;
				case Estado.CHOCAR_JUGADAS:
					// ultimoInstante is reset after every step, so the span stays small and this
					// works as a roughly 20 ms step timer.
					if((gameTime.TotalGameTime - ultimoInstante).Milliseconds > 20) {
						// Each hand moves 10 px toward the centre per step. From 353 the left hand
						// reaches 483 after 13 steps, which first meets the 475 threshold; by then
						// the right hand is at 643.
						Vector2		posJugadaIzda = fotogramaJugadaIzda.GetPosicion();
						posJugadaIzda.X += 10;
						fotogramaJugadaIzda.SetPosicion(posJugadaIzda);

						Vector2		posJugadaDcha = fotogramaJugadaDcha.GetPosicion();
						posJugadaDcha.X -= 10;
						fotogramaJugadaDcha.SetPosicion(posJugadaDcha);

						if(posJugadaIzda.X >= 475) {
							switch(GetResultadoCombate()) {
								// -1 means the left player wins. The losing right hand is nudged
								// sideways so that it drops from beside the winner, and star rain
								// is triggered for the winner at screen centre.
								case -1:
									textoResultadoCombate.SetTexto(infoJugadorIzdo.GetNombreUsuario() + " " + Idioma.Traducir("ppt_ganadoCombate"));
									fotogramaJugadaDcha.SetPosicion(new Vector2(fotogramaJugadaDcha.GetPosicion().X - 60 + fotogramaJugadaDcha.GetAncho() / 2, fotogramaJugadaDcha.GetPosicion().Y));
									minijuegoPiedraPapelTijera.MostrarLluviaEstrellas(infoJugadorIzdo, new Vector2(640, fotogramaJugadaIzda.GetPosicion().Y + fotogramaJugadaIzda.GetAlto() / 2));
									estado = Estado.CHOCAR_JUGADAS_GANA_IZDA;
									break;
								// On a tie, both hands are offset and a sound plays. Both hands
								// will fall.
								case 0:
									textoResultadoCombate.SetTexto(Idioma.Traducir("ppt_empate"));
									fotogramaJugadaIzda.SetPosicion(new Vector2(fotogramaJugadaIzda.GetPosicion().X - 60 + fotogramaJugadaIzda.GetAncho() / 2, fotogramaJugadaIzda.GetPosicion().Y));
									fotogramaJugadaDcha.SetPosicion(new Vector2(fotogramaJugadaDcha.GetPosicion().X - 60 + fotogramaJugadaDcha.GetAncho(), fotogramaJugadaDcha.GetPosicion().Y));
									GestorMusica.ReproducirSonido(GestorMusica.TipoSonido.CAJON, 0.4f, 0.4f, 0);
									estado = Estado.CHOCAR_JUGADAS_EMPATE;
									break;
								case 1:
									textoResultadoCombate.SetTexto(infoJugadorDcho.GetNombreUsuario() + " " + Idioma.Traducir("ppt_ganadoCombate"));
									fotogramaJugadaIzda.SetPosicion(new Vector2(fotogramaJugadaIzda.GetPosicion().X - 60 + fotogramaJugadaIzda.GetAncho() / 2, fotogramaJugadaIzda.GetPosicion().Y));
									minijuegoPiedraPapelTijera.MostrarLluviaEstrellas(infoJugadorDcho, new Vector2(640, fotogramaJugadaDcha.GetPosicion().Y + fotogramaJugadaDcha.GetAlto() / 2));
									estado = Estado.CHOCAR_JUGADAS_GANA_DCHA;
									break;
							}
							
							// Centres the result text horizontally. The starting velocity (0, -15)
							// with gravity 1 makes the falling hand rise for 15 steps and then
							// drop.
							textoResultadoCombate.SetPosicion(new Vector2((1280 - textoResultadoCombate.GetAncho()) / 2, 220));
							aceleracion = new Vector2(0, 1);
							velocidad = new Vector2(0, -15);
						}

						ultimoInstante = gameTime.TotalGameTime;
					}
					break;
				case Estado.CHOCAR_JUGADAS_GANA_IZDA:
					if((gameTime.TotalGameTime - ultimoInstante).Milliseconds > 10) {
						// Each step the hand spins 0.1 rad around its centre and moves by
						// velocidad, and gravity is applied. The hand counts as gone once its Y
						// reaches 720.
						if(fotogramaJugadaDcha.GetPosicion().Y < 720) {
							fotogramaJugadaDcha.SetRotacion(new Vector2(fotogramaJugadaDcha.GetAncho() / 2, fotogramaJugadaDcha.GetAlto() / 2), fotogramaJugadaDcha.GetAnguloRotacion() + 0.1f);
							fotogramaJugadaDcha.SetPosicion(fotogramaJugadaDcha.GetPosicion() + velocidad);
							velocidad.Y += aceleracion.Y;
						} else {
							estado = Estado.MOSTRAR_TEXTO_RESULTADO_COMBATE;
						}
						ultimoInstante = gameTime.TotalGameTime;
					}
					break;
				case Estado.CHOCAR_JUGADAS_EMPATE:
					if((gameTime.TotalGameTime - ultimoInstante).Milliseconds > 10) {
						ultimoInstante = gameTime.TotalGameTime;
						// Only the right hand's Y is tested. Both hands start at Y 95 and share
						// the same vertical velocity, so they cross 720 together. The left hand
						// mirrors the horizontal motion by subtracting X and spins the opposite
						// way.
						if(fotogramaJugadaDcha.GetPosicion().Y < 720) {
							fotogramaJugadaIzda.SetRotacion(new Vector2(fotogramaJugadaIzda.GetAncho() / 2, fotogramaJugadaIzda.GetAlto() / 2), fotogramaJugadaIzda.GetAnguloRotacion() - 0.1f);
							fotogramaJugadaDcha.SetRotacion(new Vector2(fotogramaJugadaDcha.GetAncho() / 2, fotogramaJugadaDcha.GetAlto() / 2), fotogramaJugadaDcha.GetAnguloRotacion() + 0.1f);

							Vector2		posicionIzda = fotogramaJugadaIzda.GetPosicion();
							posicionIzda.X -= velocidad.X;
							posicionIzda.Y += velocidad.Y;
							fotogramaJugadaIzda.SetPosicion(posicionIzda);

							fotogramaJugadaDcha.SetPosicion(fotogramaJugadaDcha.GetPosicion() + velocidad);
							velocidad += aceleracion;
						} else {
							estado = Estado.MOSTRAR_TEXTO_RESULTADO_COMBATE;
						}
					}
					break;
				case Estado.CHOCAR_JUGADAS_GANA_DCHA:
					if((gameTime.TotalGameTime - ultimoInstante).Milliseconds > 10) {
						if(fotogramaJugadaIzda.GetPosicion().Y < 720) {
							fotogramaJugadaIzda.SetRotacion(new Vector2(fotogramaJugadaIzda.GetAncho() / 2, fotogramaJugadaIzda.GetAlto() / 2), fotogramaJugadaIzda.GetAnguloRotacion() - 0.1f);
							fotogramaJugadaIzda.SetPosicion(fotogramaJugadaIzda.GetPosicion() + velocidad);
							velocidad.Y += aceleracion.Y;
						} else {
							estado = Estado.MOSTRAR_TEXTO_RESULTADO_COMBATE;
						}
						ultimoInstante = gameTime.TotalGameTime;
					}
					break;
				// The delay is measured from the last animation step. Because Seconds is the
				// whole-seconds component, the text stays up for at least four seconds. A tie
				// starts a new round with the same players.
				case Estado.MOSTRAR_TEXTO_RESULTADO_COMBATE:
					if((gameTime.TotalGameTime - ultimoInstante).Seconds > 3) {
						int		resultado = GetResultadoCombate();
						if (resultado == 0) {
							estado = Estado.INICIAR_COMBATE;
						} else {
							estado = Estado.FIN;	
						}
					}
					break;
				case Estado.FIN:
					break;
			}
		}

		/// <summary>
		/// The layers depend on the state: the thought cloud while players choose, the speech
		/// bubbles while choices are shown, the hand sprites during showing and clashing, and the
		/// result text afterwards. Characters are drawn last in every state, so they sit on top.
		/// Bodies are drawn after arms and cover them where the two overlap.
		/// </summary>
		public override void Draw(SpriteBatch spriteBatch, GameTime gameTime, Rectangle regionEnPantalla)
		{
			if (visible) {
				if (estado == Estado.PENSANDO_JUGADA)
					fotogramaNubeGrande.Draw(spriteBatch, gameTime, regionEnPantalla);

				if (estado == Estado.DECIR_JUGADA) {
					fotogramaBocadilloIzdo.Draw(spriteBatch, gameTime, regionEnPantalla);
					fotogramaBocadilloDcho.Draw(spriteBatch, gameTime, regionEnPantalla);
				}

				if(estado == Estado.DECIR_JUGADA || estado == Estado.CHOCAR_JUGADAS || estado == Estado.CHOCAR_JUGADAS_EMPATE || estado == Estado.CHOCAR_JUGADAS_GANA_IZDA || estado == Estado.CHOCAR_JUGADAS_GANA_DCHA) {
					fotogramaJugadaIzda.Draw(spriteBatch, gameTime, regionEnPantalla);
					fotogramaJugadaDcha.Draw(spriteBatch, gameTime, regionEnPantalla);
				}

				if(estado == Estado.MOSTRAR_TEXTO_RESULTADO_COMBATE) 
					textoResultadoCombate.Draw(spriteBatch, gameTime, regionEnPantalla);
				
				fotogramaNeneIzdo.Draw(spriteBatch, gameTime, regionEnPantalla);
				fotogramaNeneDcho.Draw(spriteBatch, gameTime, regionEnPantalla);

				fotogramaNeneIzdoCara.Draw(spriteBatch, gameTime, regionEnPantalla);
				fotogramaNeneDchoCara.Draw(spriteBatch, gameTime, regionEnPantalla);

				fotogramaNeneIzdoBrazo.Draw(spriteBatch, gameTime, regionEnPantalla);
				fotogramaNeneDchoBrazo.Draw(spriteBatch, gameTime, regionEnPantalla);

				fotogramaCuerpoIzdo.Draw(spriteBatch, gameTime, regionEnPantalla);
				fotogramaCuerpoDcho.Draw(spriteBatch, gameTime, regionEnPantalla);

				textoNombreIzdo.Draw(spriteBatch, gameTime, regionEnPantalla);
				textoNombreDcho.Draw(spriteBatch, gameTime, regionEnPantalla);
			}
		}
		#endregion

		#region Métodos auxiliares
		/// <summary>
		/// Body variants sit side by side in 45 px columns starting at x 93. For example, VERDE
		/// gives variacion 2 and x = 93 + 90 = 183. A colour not listed falls back to the AZUL
		/// column.
		/// </summary>
		private Rectangle GetRectanguloCuerpo(InfoJugador.ColorJugador colorJugador) {
			Rectangle	rectanguloCuerpo = Rectangle.Empty;
            int variacion = 0;
            switch (colorJugador)
            {
                case InfoJugador.ColorJugador.AZUL:
                    variacion = 0;
                    break;
                case InfoJugador.ColorJugador.ROJO:
                    variacion = 1;
                    break;
                case InfoJugador.ColorJugador.VERDE:
                    variacion = 2;
                    break;
                case InfoJugador.ColorJugador.AMARILLO:
                    variacion = 3;
                    break;
            }
			rectanguloCuerpo = new Rectangle(93 + variacion * 45, 517, 45, 52);
			return rectanguloCuerpo;
		}

		/// <summary>
		/// Reads the pad fresh for each button. If several buttons are held, X (rock) wins over Y
		/// (paper), which wins over B (scissors). The result is NINGUNA when none of the three is
		/// down.
		/// </summary>
		private Jugada	GetJugada(PlayerIndex playerIndex) {
			GamePadState	gamePadState = GamePad.GetState(playerIndex);
			if(gamePadState.IsButtonDown(Buttons.X)) return Jugada.PIEDRA;

			gamePadState = GamePad.GetState(playerIndex);
			if(gamePadState.IsButtonDown(Buttons.Y)) return Jugada.PAPEL;

			gamePadState = GamePad.GetState(playerIndex);
			if(gamePadState.IsButtonDown(Buttons.B)) return Jugada.TIJERA;

			return Jugada.NINGUNA;
		}
		
		/// <summary>
		/// The default case covers NINGUNA and gives the idle arm pose shown at the start of each
		/// round.
		/// </summary>
		private Rectangle GetRectanguloBrazo(Jugada jugada) {
			switch(jugada) {
				case Jugada.PIEDRA:
					return new Rectangle(144, 630, 51, 36);
				case Jugada.PAPEL:
					return new Rectangle(93, 666, 51, 36);
				case Jugada.TIJERA:
					return new Rectangle(144, 666, 51, 36);
				default:
					return new Rectangle(93, 630, 51, 36);
			}
		}
		
		/// <summary>
		/// Large hand images are 165 px wide columns at y 330. NINGUNA gives an empty rectangle,
		/// but this method is only called once both choices are set.
		/// </summary>
		private Rectangle GetRectanguloJugada(Jugada jugada) {
			switch(jugada) {
				case Jugada.PIEDRA:
					return new Rectangle(0, 330, 165, 187);
				case Jugada.PAPEL:
					return new Rectangle(165, 330, 165, 187);
				case Jugada.TIJERA:
					return new Rectangle(330, 330, 165, 187);
				default:
					return Rectangle.Empty;
			}
		}
				
		/// <summary>
		/// Returns 0 for a tie, -1 when the left choice beats the right one, and 1 otherwise. For
		/// example, left PIEDRA and right PAPEL matches none of the left-win pairs, so the result
		/// is 1 and the right player wins.
		/// </summary>
		private int		GetResultadoCombate() {
			if(jugadaNeneIzdo == jugadaNeneDcho) return 0;
			if(jugadaNeneIzdo == Jugada.PAPEL && jugadaNeneDcho == Jugada.PIEDRA ||
				jugadaNeneIzdo == Jugada.TIJERA && jugadaNeneDcho == Jugada.PAPEL ||
				jugadaNeneIzdo == Jugada.PIEDRA && jugadaNeneDcho == Jugada.TIJERA) return -1;

			return 1;
		}
		#endregion

	}
}
