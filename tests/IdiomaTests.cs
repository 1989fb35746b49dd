/*
 * Checks the game's language support two ways: one scenario cycles the language from the options
 * menu and reads the menu text after each change, while one plain test scans the game's source for
 * literal keys passed to Traducir and looks each up in the neutral resources.
 */
using System.Collections;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using Microsoft.Xna.Framework.Input;
using Nene_Minigames;
using Nene_Minigames.Configuracion;
using RenteRa.objetosDibujables;
using Xunit;

namespace Pruebas
{
    public class IdiomaTests
    {
        /// <summary>
        /// Indexed by the IdiomaToInt number, so this order must match that mapping.
        /// </summary>
        private static readonly string[] creditos = { "Credits", "Créditos", "Crèdits" };

        /// <summary>
        /// A en "CambiarIdioma" pasa EN → ES → CA → EN y los textos del menú cambian cada vez.
        /// </summary>
        public static IEnumerable CambiarIdioma(Escenario e)
        {
            yield return e.AbrirMenuPrincipal();
            yield return e.ElegirOpcion(1);
            int idioma = GestorIdioma.IdiomaToInt(e.Campo<GestorIdioma>("gestorIdioma").GetIdiomaActual());
            for (int i = 1; i <= 3; i++)
            {
                yield return e.Pulsar(0, Buttons.A);
                // Starting at language 2, the three presses expect 0, 1, then 2, ending where it
                // began.
                int esperado = (idioma + i) % 3;
                Escenario.Comprobar(GestorIdioma.IdiomaToInt(e.Campo<GestorIdioma>("gestorIdioma").GetIdiomaActual()) == esperado, "idioma " + esperado);
                string texto = Escenario.Campo<Texto[]>(e.Pantalla("pantallaOpciones"), "textosMenuPrincipal")[2].GetTexto();
                Escenario.Comprobar(texto == creditos[esperado], "menú en el idioma " + esperado + ": " + texto);
            }
        }

        [Fact] public void CambiarIdiomaRecorreInglesEspanolCatalan() { Escenario.Ejecutar("IdiomaTests.CambiarIdioma"); }

        /// <summary>
        /// CallerFilePath fills in this source file's compile-time path, so the game's src folder
        /// is found from the test sources, not the run directory.
        /// </summary>
        private static string Carpeta([CallerFilePath] string fichero = "") { return Path.GetDirectoryName(fichero); }

        /// <summary>
        /// Cada clave que el código pasa a Idioma.Traducir tiene texto en el fichero neutro.
        /// </summary>
        [Fact]
        public void TodasLasClavesDelCodigoTienenTexto()
        {
            ResourceManager recursos = new ResourceManager("Nene_Minigames.Idiomas.Idioma", typeof(Juego).Assembly);
            // Only string literals written directly inside Traducir(...) are caught; keys built at
            // runtime are not checked.
            var claves = Directory.GetFiles(Path.Combine(Carpeta(), "../Nene_Minigames/src"), "*.cs", SearchOption.AllDirectories)
                .SelectMany(f => Regex.Matches(File.ReadAllText(f), "Traducir\\s*\\(\\s*\"([^\"]+)\"").Select(m => m.Groups[1].Value))
                .Distinct().ToList();
            // Guards against a wrong path or regex finding nothing, which would let the next check
            // pass with no keys.
            Assert.True(claves.Count > 700, "claves encontradas: " + claves.Count);
            Assert.Empty(claves.Where(c => recursos.GetString(c, CultureInfo.InvariantCulture) == null));
        }
    }
}
