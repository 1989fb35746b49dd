/*
 * Holds four player records, one per gamepad index, and the per-slot finishing positions in the
 * last minigame played. Reset clears user control and gives each slot its fixed color. The query
 * methods count or pick players by user control, elimination or color. ActualizarPosiciones turns
 * each controlled player's score increment from the last minigame into ranks, which
 * GetNumJugadoresEnPrimerPuesto then reads. The getter and setter share the position array with
 * callers by reference.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

namespace Nene_Minigames.Configuracion
{
	public class InfoJugadores
	{
		public static int NUM_MAX_JUGADORES = 4;

		private InfoJugador[] infoJugadores = null;
		private int[] posicionJugadoresEnUltimoMinijuegoJugado = null;


		public InfoJugadores()
		{
			this.infoJugadores = new InfoJugador[NUM_MAX_JUGADORES];
			this.infoJugadores[0] = new InfoJugador(PlayerIndex.One);
			this.infoJugadores[1] = new InfoJugador(PlayerIndex.Two);
			this.infoJugadores[2] = new InfoJugador(PlayerIndex.Three);
			this.infoJugadores[3] = new InfoJugador(PlayerIndex.Four);

			this.posicionJugadoresEnUltimoMinijuegoJugado = new int[NUM_MAX_JUGADORES];
		}

		~InfoJugadores()
		{
		}

		public void Reset()
		{
			for (int i = 0; i < NUM_MAX_JUGADORES; i++)
			{
				this.infoJugadores[i].SetControladoPorUsr(false);
			}

			this.infoJugadores[0].SetColor(InfoJugador.ColorJugador.AZUL);
			this.infoJugadores[1].SetColor(InfoJugador.ColorJugador.ROJO);
			this.infoJugadores[2].SetColor(InfoJugador.ColorJugador.VERDE);
			this.infoJugadores[3].SetColor(InfoJugador.ColorJugador.AMARILLO);

			for (int i = 0; i < this.posicionJugadoresEnUltimoMinijuegoJugado.Length; i++)
			{
				this.posicionJugadoresEnUltimoMinijuegoJugado[i] = 0;
			}
		}

		public InfoJugador GetInfoJugador(int indice)
		{
			if (indice < 0 || indice >= InfoJugadores.NUM_MAX_JUGADORES)
				return null;

			return this.infoJugadores[indice];
		}

		public int GetNumJugadoresControladosPorUsrs()
		{
			int numJugadoresControladosPorUsrs = 0;
			for (int i = 0; i < this.infoJugadores.Length; i++)
			{
				if (this.infoJugadores[i].GetControladoPorUsr())
					numJugadoresControladosPorUsrs++;
			}

			return numJugadoresControladosPorUsrs;
		}

		/// <summary>
		/// Scans from the last slot down, so the lowest-index match wins; with no user-controlled
		/// player it returns slot 0.
		/// </summary>
		public InfoJugador GetInfoJugadorPrimeroControladoPorUsr()
		{
			int primeroControladoPorUsr = 0;
			for (int i = InfoJugadores.NUM_MAX_JUGADORES - 1; i >= 0; i--)
			{
				if (this.infoJugadores[i].GetControladoPorUsr())
					primeroControladoPorUsr = i;
			}

			return this.infoJugadores[primeroControladoPorUsr];
		}

		/// <summary>
		/// Uses the same downward scan: the lowest eliminated slot wins, and slot 0 is returned
		/// when no player is eliminated.
		/// </summary>
		public InfoJugador GetInfoJugadorPrimeroEliminado()
		{
			int primeroEliminado = 0;
			for (int i = InfoJugadores.NUM_MAX_JUGADORES - 1; i >= 0; i--)
			{
				if (this.infoJugadores[i].GetEliminado())
					primeroEliminado = i;
			}

			return this.infoJugadores[primeroEliminado];
		}

		public int GetCuantosJugadoresActivosHayDeColor(InfoJugador.ColorJugador colorJugador)
		{
			int cuantosHayColor = 0;
			for (int i = 0; i < NUM_MAX_JUGADORES; i++)
			{
				if (this.GetInfoJugador(i).GetControladoPorUsr())
				{
					if (this.GetInfoJugador(i).GetColor() == colorJugador)
						cuantosHayColor++;
				}
			}

			return cuantosHayColor;
		}

		/// <summary>
		/// Returns the live array, not a copy, so later updates are visible to the caller.
		/// </summary>
		public int[] GetPosicionJugadoresEnUltimoMinijuegoJugado()
		{
			return this.posicionJugadoresEnUltimoMinijuegoJugado;
		}

		public void ActualizarPosicionesJugadoresEnUltimoMinijuegoJugado()
		{
			// int.MaxValue marks a slot that ends up with no rank.
			for (int i = 0; i < this.posicionJugadoresEnUltimoMinijuegoJugado.Length; i++)
			{
				this.posicionJugadoresEnUltimoMinijuegoJugado[i] = int.MaxValue;
			}

			double[] resultadosTmp = new double[NUM_MAX_JUGADORES];
			for (int i = 0; i < resultadosTmp.Length; i++)
			{
				// Players not under user control get int.MinValue, so they never beat a real
				// score.
				if (this.infoJugadores[i].GetControladoPorUsr())
					resultadosTmp[i] = this.infoJugadores[i].GetInfoUltimoMinijuegoJugado().GetIncrementoPuntuacion();
				else
					resultadosTmp[i] = int.MinValue;
			}

			// Competition ranking: tied players share a position and the next position skips by
			// the size of the tie. For example, increments [30, 10, 30, uncontrolled] give slots 0
			// and 2 position 0 and slot 1 position 2, while slot 3 keeps int.MaxValue.
			int siguientePosicion = 0;
			for (int i = 0; i < resultadosTmp.Length; i++)
			{
				int posicionActual = siguientePosicion;
				double maximaPuntuacion = int.MinValue;
				for (int j = 0; j < resultadosTmp.Length; j++)
				{
					if (resultadosTmp[j] > maximaPuntuacion)
						maximaPuntuacion = resultadosTmp[j];
				}

				// Only a positive maximum is ranked, so increments of zero or below keep
				// int.MaxValue. The outer loop runs once per slot, which is enough to rank every
				// distinct score.
				for (int j = 0; j < resultadosTmp.Length && maximaPuntuacion > 0; j++)
				{
					if (resultadosTmp[j] == maximaPuntuacion)
					{
						this.posicionJugadoresEnUltimoMinijuegoJugado[j] = posicionActual;
						siguientePosicion++;
						resultadosTmp[j] = int.MinValue;
					}
				}
			}
		}

		public void SetPosicionJugadoresEnUltimoMinijuegoJugado(int[] posicionJugadoresEnUltimoMinijuegoJugado)
		{
			this.posicionJugadoresEnUltimoMinijuegoJugado = posicionJugadoresEnUltimoMinijuegoJugado;
		}

		public int GetNumJugadoresEnPrimerPuestoEnUltimoMinijuegoJugado()
		{
			int numJugadoresEnPrimerPuestoEnUltimoMinijuegoJugado = 0;
			if (this.posicionJugadoresEnUltimoMinijuegoJugado != null)
			{
				for (int i = 0; i < this.posicionJugadoresEnUltimoMinijuegoJugado.Length; i++)
				{
					// Counts only user-controlled slots at position 0, so a tie can produce
					// several winners.
					if (this.infoJugadores[i].GetControladoPorUsr() && this.posicionJugadoresEnUltimoMinijuegoJugado[i] == 0)
					{
						numJugadoresEnPrimerPuestoEnUltimoMinijuegoJugado++;
					}
				}
			}

			return numJugadoresEnPrimerPuestoEnUltimoMinijuegoJugado;
		}
	}
}
