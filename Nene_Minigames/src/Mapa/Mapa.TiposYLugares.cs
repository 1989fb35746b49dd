/*
 * Declares the map's private flow states, its layout types and the competition minigame list. It
 * also dresses fixed runs of consecutive squares in the casillas array. Each Crear helper takes a
 * starting index, sets a background aspect on some squares through SetAspectoFondoCasilla and
 * passes the MotorGrafico2D on to it. It then applies one floor tint to a run of squares that can
 * be longer than the run of backgrounds. The caller must pick a starting index that leaves room
 * for the longest of these runs.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using RenteRa;
using RenteRa.objetosDibujables;
namespace Nene_Minigames.Mapa
{
        public partial class Mapa : ObjetoDibujable
        {

            /// <summary>
            /// Private, so only code inside Mapa can set or compare these states.
            /// </summary>
            private enum Estado
            {
                CARGANDO,
                ESPERAR_DESAPAREZCAN_ANGELITOS,
                PASAR_ESTADO_AVANZANDO_CASILLA,
                AVANZANDO_CASILLA,
                PARAR_SOBRE_CASILLA,
                PARADO_SOBRE_CASILLA
            }

            /// <summary>
            /// Members take integers in declaration order: MAPA_MODO_COMPETICION is 0, HABITACION
            /// 1, DIA_1_1 2, and so on up to DIA_7_4 at 15.
            /// </summary>
            public enum TipoMapa
            {
                MAPA_MODO_COMPETICION,
                HABITACION,
                DIA_1_1,
                DIA_1_2,
                DIA_2_1,
                DIA_2_2,
                DIA_2_3,
                DIA_3_1,
                DIA_3_2,
                DIA_4_1,
                DIA_5_1,
                DIA_6_1,
                DIA_7_1,
                DIA_7_2,
                DIA_7_3,
                DIA_7_4
            }

            //Minijuegos del modo competición, con los ids de InfoMinijuegos.TipoMinijuegoToInt
            public enum MinijuegosCompeticion
            {
                /// <summary>
                /// Implicit values start at 0 in declaration order, so Topos is 0, Duelo 2 and
                /// HincharGlobos 9. Inserting or reordering a member shifts every value after it
                /// and breaks the match with TipoMinijuegoToInt that the comment above relies on.
                /// </summary>
                Topos,
                Trileros,
                Duelo,
                Hamburguesas,
                Caras,
                Contar,
                Peonza,
                Callejero,
                Pajaritos,
                HincharGlobos
            }
            #region ASPECTO CASILLAS UNICAS
            //casillas del parque para el dia de entrenamiento con el torneo de peonza
            private void CrearParqueTorneoPeonza(int primeraCasilla, MotorGrafico2D motorGrafico2D)
            {
                // Writes five consecutive squares, so casillas must have an entry at
                // primeraCasilla + 4.
                casillas[primeraCasilla].SetAspectoFondoCasilla(Casilla.AspectoFondoCasilla.MESA_INSCRIPCION, motorGrafico2D);
                casillas[primeraCasilla+1].SetAspectoFondoCasilla(Casilla.AspectoFondoCasilla.BALANCIN_BANDERAS, motorGrafico2D);
                casillas[primeraCasilla + 2].SetAspectoFondoCasilla(Casilla.AspectoFondoCasilla.ARBOLES_BANDERAS, motorGrafico2D);
                casillas[primeraCasilla + 3].SetAspectoFondoCasilla(Casilla.AspectoFondoCasilla.TOBOGAN_BANDERAS, motorGrafico2D);
                casillas[primeraCasilla + 4].SetAspectoFondoCasilla(Casilla.AspectoFondoCasilla.PODIO, motorGrafico2D);

                // These five squares get the same green floor tint that CrearCasaNini and
                // CrearCasaAbuelo use.
                for(int i=0;i<5;i++)
                casillas[primeraCasilla + i].SetModulacionColorSuelo(new Color(50, 200, 0));

            }

            //casillas de la  tienda para el dia de entrenamiento con el torneo de peonza
            private void CrearTienda(int primeraCasilla, MotorGrafico2D motorGrafico2D)
            {
                // Only two backgrounds are set here, while the tint loop below covers three
                // squares.
                casillas[primeraCasilla].SetAspectoFondoCasilla(Casilla.AspectoFondoCasilla.TIENDA_1, motorGrafico2D);
                casillas[primeraCasilla + 1].SetAspectoFondoCasilla(Casilla.AspectoFondoCasilla.TIENDA_2, motorGrafico2D);

                // Tints primeraCasilla through primeraCasilla + 2. The square after the two shop
                // backgrounds gets the shop floor colour but keeps whatever background it already
                // had, so casillas must reach primeraCasilla + 2.
                for (int i = 0; i < 3; i++)
                    casillas[primeraCasilla + i].SetModulacionColorSuelo(new Color(190, 190, 230));
            }

            //casillas de la casa de nini para el dia de entrenamiento con naninani
            private void CrearCasaNini(int primeraCasilla, MotorGrafico2D motorGrafico2D)
            {
                // Three squares, each given one background and one tint; index primeraCasilla + 2
                // must exist.
                casillas[primeraCasilla].SetAspectoFondoCasilla(Casilla.AspectoFondoCasilla.CASA_NINI_1, motorGrafico2D);
                casillas[primeraCasilla + 1].SetAspectoFondoCasilla(Casilla.AspectoFondoCasilla.CASA_NINI_2, motorGrafico2D);
                casillas[primeraCasilla + 2].SetAspectoFondoCasilla(Casilla.AspectoFondoCasilla.CASA_NINI_3, motorGrafico2D);

                for (int i = 0; i < 3; i++)
                    casillas[primeraCasilla + i].SetModulacionColorSuelo(new Color(50, 200, 0));
            }

            //casillas del descampado para el dia de entrenamiento con naninani
            private void CrearDescampado(int primeraCasilla, MotorGrafico2D motorGrafico2D)
            {
                casillas[primeraCasilla].SetAspectoFondoCasilla(Casilla.AspectoFondoCasilla.DESCAMPADO_1, motorGrafico2D);
                casillas[primeraCasilla + 1].SetAspectoFondoCasilla(Casilla.AspectoFondoCasilla.DESCAMPADO_2, motorGrafico2D);
                casillas[primeraCasilla + 2].SetAspectoFondoCasilla(Casilla.AspectoFondoCasilla.DESCAMPADO_3, motorGrafico2D);
                casillas[primeraCasilla + 3].SetAspectoFondoCasilla(Casilla.AspectoFondoCasilla.DESCAMPADO_4, motorGrafico2D);

                // The loop reaches primeraCasilla + 4, one square past the four backgrounds set
                // above, so casillas must hold that fifth square too.
                for (int i = 0; i < 5; i++)
                    casillas[primeraCasilla + i].SetModulacionColorSuelo(new Color(255, 180, 130));

            }


            //casillas de la casa del abuelo cebolleta para el dia de entrenamiento con naninani
            private void CrearCasaAbuelo(int primeraCasilla, MotorGrafico2D motorGrafico2D)
            {
                // ARBOLES is set on both sides of CASA_ABUELO, which leaves the house on the
                // middle of the three squares.
                casillas[primeraCasilla].SetAspectoFondoCasilla(Casilla.AspectoFondoCasilla.ARBOLES, motorGrafico2D);
                casillas[primeraCasilla + 1].SetAspectoFondoCasilla(Casilla.AspectoFondoCasilla.CASA_ABUELO, motorGrafico2D);
                casillas[primeraCasilla+2].SetAspectoFondoCasilla(Casilla.AspectoFondoCasilla.ARBOLES, motorGrafico2D);
                for (int i = 0; i < 3; i++)
                    casillas[primeraCasilla+ i].SetModulacionColorSuelo(new Color(50, 200, 0));
            }
            #endregion
        }//fin clase
}
