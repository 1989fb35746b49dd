/*
 * Keeps a fixed-size high-score table of scores paired with author names, sorted from highest to
 * lowest. Scores enter one at a time through TryRegistrarPuntuacion, and both bulk methods reuse
 * it: one copies another group's entries, the other parses a comma-separated string. ToString
 * writes only the scores, in that same comma format and invariant culture. So authors are lost on
 * a round trip through text, and every parsed entry takes the single author passed in.
 */
using System;
using System.Linq;
using System.Globalization;

namespace Nene_Minigames.Configuracion
{
    public class GrupoPuntuaciones
    {
        #region ATRIBUTOS
        //Grupo de puntuaciones
        private double[] puntuaciones = null;
        private String[] autores = null;
        #endregion
        #region METODOS

        /// <summary>
        /// Every slot starts with score 0 and author "?", so a new score must be strictly above 0
        /// to enter; as a result no stored score is ever negative.
        /// </summary>
        public GrupoPuntuaciones(int numPuntuaciones)
        {
            puntuaciones = new double[numPuntuaciones];
            for (int i = 0; i < puntuaciones.Length; i++)
                puntuaciones[i] = 0;
            autores = new String[numPuntuaciones];
            for(int i=0;i<autores.Length;i++)
                autores[i] = "?";
        }

        public int GetNumPuntuaciones()
        {
            return puntuaciones.Length;
        }

        public double GetPuntuacion(int numPosicion)
        {
            // Out-of-range positions are clamped rather than rejected: with five slots, -3 reads
            // slot 0 and 9 reads slot 4.
            numPosicion = Math.Max(numPosicion, 0);
            numPosicion = Math.Min(numPosicion, puntuaciones.Length-1);

            return puntuaciones[numPosicion];
        }

        public String GetAutor(int numPosicion)
        {
            numPosicion = Math.Max(numPosicion, 0);
            // Clamps with puntuaciones.Length, which equals autores.Length because the constructor
            // builds both arrays with the same size.
            numPosicion = Math.Min(numPosicion, puntuaciones.Length-1);

            return autores[numPosicion];
        }


        //Registra una puntuación si no estaba ya registrada con el mismo autor, manteniendo las máximas puntuaciones ordenadas de mayor a menor
        public bool TryRegistrarPuntuacion(double puntuacion, String autor)
        {
            bool registrada = false;

            // An identical score-and-author pair already in the table is not stored twice; string
            // == compares the text, not the references.
            bool puntuacionYaRegistrada = false;
            for (int i = 0; i < puntuaciones.Length; i++)
             {
                  if (puntuaciones[i] == puntuacion && autores[i]==autor)
                                       puntuacionYaRegistrada = true;
             }


            if (!puntuacionYaRegistrada)
            {

                // Scans from the top for the first entry strictly below the new score, so a tie
                // goes after the existing equal scores. Example: with the table 10,5,0, a new 7
                // stops at i=1. The shift then moves 5 into slot 2, dropping the old 0, and the
                // table becomes 10,7,5.
                for (int i = 0; i < puntuaciones.Length && !registrada; i++)
                {
                    if (puntuaciones[i] < puntuacion)//Si se encuentra una puntuacion inferior se desplaza la lista a un slot inferior y se reemplaza la actual
                    {
                        // Shifts from the bottom up, so each value is copied before it is
                        // overwritten; the last entry falls off the table.
                        for (int j = puntuaciones.Length - 1; j > i; j--)
                        {
                            puntuaciones[j] = puntuaciones[j - 1];
                            autores[j] = autores[j - 1];
                        }
                        puntuaciones[i] = puntuacion;
                        autores[i] = autor;
                        registrada = true;
                    }
                }
            }
            else
                registrada = false;


            // False both for a duplicate and for a score that is not above any stored entry.
            return registrada;
        }


        public void TryRegistrarPuntuaciones(GrupoPuntuaciones grupoPuntuaciones)
        {
            if (grupoPuntuaciones != null)
            {
                int numPuntuaciones = grupoPuntuaciones.GetNumPuntuaciones();
                // Each entry is inserted on its own into its sorted place, and pairs already
                // present are skipped.
                for (int i = 0; i < numPuntuaciones; i++)
                    TryRegistrarPuntuacion(grupoPuntuaciones.GetPuntuacion(i), grupoPuntuaciones.GetAutor(i));

            }
        }






        //LEER Y GUARDAR EN CADENA DE TEXTO

        public void TryRegistrarPuntuacionesFromString(String cadenaTexto, String autorPuntuaciones)
        {
            if (cadenaTexto != null)
            {
                char[] charsForParsing = { ',' };
                // An empty string splits into one empty piece, which fails to parse, so nothing is
                // registered.
                String[] codigosNumericosPuntuaciones = cadenaTexto.Split(charsForParsing);

                for (int i = 0; i < codigosNumericosPuntuaciones.Length; i++)
                {
                    double puntuacion = 0;//Puntuación correspondiente
                    // Pieces that fail to parse are skipped. Parsing uses the invariant culture,
                    // the same as ToString, so the decimal separator never clashes with the
                    // split on commas.
                    if (double.TryParse(codigosNumericosPuntuaciones[i], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out puntuacion))
                    {
                        // Every parsed score gets the same author, because the string carries no
                        // author names.
                        TryRegistrarPuntuacion(puntuacion, autorPuntuaciones);
                    }
                }
            }
        }

        public override string ToString()
        {
            String cadena = "";

            for (int i = 0; i < puntuaciones.Length; i++)
            {
                if (i > 0)
                    cadena += ",";
                // Invariant culture writes a dot as the decimal separator, so commas only separate
                // entries: the scores 10, 7.5 and 0 give "10,7.5,0".
                cadena+=puntuaciones[i].ToString(CultureInfo.InvariantCulture);
            }

            return cadena;

        }

        #endregion
    }
}
