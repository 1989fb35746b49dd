/*
 * Picks the interface language from the operating system's two-letter culture code when
 * constructed, keeps it as the current language, and pushes the matching culture into the
 * Idiomas.Idioma resources. Static helpers convert between the language enum and an integer index.
 */
using System;
using System.Globalization;
using Nene_Minigames.Idiomas;

namespace Nene_Minigames.Configuracion
{
	public class GestorIdioma
	{
		public enum CodigoIdioma
		{
			EN,
			ES,
			CA,
			DE
		}

		private const int NUM_IDIOMAS = 3;
		private CodigoIdioma idiomaActual = CodigoIdioma.EN;


		/// <summary>
		/// Starts from EN, so an unrecognised system language such as "fr" stays English; the
		/// switch overrides it only for the four listed codes.
		/// </summary>
		public GestorIdioma()
		{
			this.idiomaActual = CodigoIdioma.EN;

			String idioma = CultureInfo.CurrentCulture.TwoLetterISOLanguageName;
			switch (idioma)
			{
				case "es":
					this.idiomaActual = CodigoIdioma.ES;
					break;
				case "ca":
					this.idiomaActual = CodigoIdioma.CA;
					break;
				case "en":
					this.idiomaActual = CodigoIdioma.EN;
					break;
				case "de":
					this.idiomaActual = CodigoIdioma.DE;
					break;
			}

			// Goes through the setter so the resource culture is set as well, not only the field.
			this.SetIdiomaActual(this.idiomaActual);
		}

		public static int IdiomaToInt(CodigoIdioma idioma)
		{
			int intIdioma = 0;
			switch (idioma)
			{
				case CodigoIdioma.EN:
					intIdioma = 0;
					break;
				case CodigoIdioma.ES:
					intIdioma = 1;
					break;
				case CodigoIdioma.CA:
					intIdioma = 2;
					break;
				case CodigoIdioma.DE:
					intIdioma = 3;
					break;
			}

			return intIdioma;
		}

		public static CodigoIdioma IntToIdioma(int numIdioma)
		{
			// Wraps the index by the constant: 4 becomes 1 and gives ES, while a negative
			// remainder matches no case and falls back to EN.
			numIdioma %= NUM_IDIOMAS;

			CodigoIdioma tipoIdioma = CodigoIdioma.EN;
			switch (numIdioma)
			{
				case 0:
					tipoIdioma = CodigoIdioma.EN;
					break;
				case 1:
					tipoIdioma = CodigoIdioma.ES;
					break;
				case 2:
					tipoIdioma = CodigoIdioma.CA;
					break;
			}

			return tipoIdioma;
		}

		public void SetIdiomaActual(CodigoIdioma idiomaActual)
		{
			switch (idiomaActual)
			{
				case CodigoIdioma.EN:
					Idiomas.Idioma.Culture = new System.Globalization.CultureInfo("en");
					break;
				case CodigoIdioma.ES:
					Idiomas.Idioma.Culture = new System.Globalization.CultureInfo("es");
					break;
				case CodigoIdioma.CA:
					Idiomas.Idioma.Culture = new System.Globalization.CultureInfo("ca");
					break;
			}
			this.idiomaActual = idiomaActual;
		}

		public CodigoIdioma GetIdiomaActual()
		{
			return this.idiomaActual;
		}
	}
}
