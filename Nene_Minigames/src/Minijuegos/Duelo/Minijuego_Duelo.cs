/*
 * Runs a duel minigame as four separate sub-duels, one per player slot, all registered with the
 * graphics engine. Reset stores the difficulty and resets every sub-duel at full or half scale.
 * Updating, resuming and the finish check involve only slots under user control.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Nene_Minigames.Configuracion;

namespace Nene_Minigames.Minijuegos.Duelo
{
	public class Minijuego_Duelo : Minijuego
	{
		private Minijuego_DueloIndividual[] minijuegosDueloIndividuales = null;


		public Minijuego_Duelo(InfoJugadores infoJugadores, GraphicsDeviceManager graphics, ContentManager content)
			: base(infoJugadores, graphics, content)
		{
			this.minijuegosDueloIndividuales = new Minijuego_DueloIndividual[InfoJugadores.NUM_MAX_JUGADORES];
			for (int i = 0; i < this.minijuegosDueloIndividuales.Length; i++)
			{
				this.minijuegosDueloIndividuales[i] = new Minijuego_DueloIndividual(this.motorGrafico2D, content);
				this.motorGrafico2D.AddObjetoDibujable(this.minijuegosDueloIndividuales[i]);
			}
		}

		/// <summary>
		/// The judge's delay in milliseconds falls by 200 per whole difficulty level: level 2.7
		/// truncates to 2 and gives 1600, and level 5 gives 1000.
		/// </summary>
		public static int GetTiempoMilisegundosJuezHablar(float nivelDificultad)
		{
			return 2000 - 200 * (int)nivelDificultad;
		}

		public override void Reset(float nivelDificultad)
		{
			InfoMinijuegos.SetNivelDificultad(nivelDificultad, InfoMinijuegos.TipoMinijuego.DUELO);

			float escala = 1.0f;
			// Half scale is used when more than one human plays.
			if (this.infoJugadores.GetNumJugadoresControladosPorUsrs() > 1)
			{
				escala = 0.5f;
			}

			for (int i = 0; i < this.minijuegosDueloIndividuales.Length; i++)
			{
				this.minijuegosDueloIndividuales[i].Reset(nivelDificultad, this.infoJugadores.GetInfoJugador(i), escala);
			}
		}

		public override bool GetHaFinalizadoMinijuego()
		{
			// Starts true, so with no user-controlled player the minigame counts as finished; the
			// loop stops at the first unfinished duel.
			bool haFinalizadoMinijuego = true;

			for (int i = 0; i < this.minijuegosDueloIndividuales.Length && haFinalizadoMinijuego; i++)
			{
				if (this.infoJugadores.GetInfoJugador(i).GetControladoPorUsr())
				{
					if (!this.minijuegosDueloIndividuales[i].HaFinalizadoMinijuego())
						haFinalizadoMinijuego = false;
				}
			}

			return haFinalizadoMinijuego;
		}

		public override void ReanudarMinijuego(GameTime gameTime)
		{
			for (int i = 0; i < this.minijuegosDueloIndividuales.Length; i++)
			{
				if (this.infoJugadores.GetInfoJugador(i).GetControladoPorUsr())
					this.minijuegosDueloIndividuales[i].ReanudarMinijuego(gameTime);
			}
		}

		public override void Update(GameTime gameTime)
		{
			for (int i = 0; i < this.minijuegosDueloIndividuales.Length; i++)
			{
				if (this.infoJugadores.GetInfoJugador(i).GetControladoPorUsr())
					this.minijuegosDueloIndividuales[i].Update(gameTime);
			}
		}
	}
}
