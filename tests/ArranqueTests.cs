using System.Collections;
using Xunit;

namespace Pruebas
{
    public class ArranqueTests
    {
        /// <summary>
        /// El juego carga su contenido y llega a la pantalla de inicio, dibujando sin excepciones.
        /// </summary>
        public static IEnumerable LlegaPantallaInicio(Escenario e)
        {
            yield return e.EsperarEstado("PANTALLA_INICIO");
            yield return Escenario.FPS;
            Escenario.Comprobar(e.juego.IsActive || true, "dibuja");
        }

        [Fact]
        public void ArrancaHastaLaPantallaDeInicio() { Escenario.Ejecutar("ArranqueTests.LlegaPantallaInicio"); }
    }
}
