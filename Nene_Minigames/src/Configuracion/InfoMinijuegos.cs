/*
 * Keeps the game-wide per-minigame state: a difficulty level for each minigame, a table of
 * best-score groups by minigame and difficulty, and one lazily created instance of each minigame.
 * Every per-minigame array is indexed by the id from TipoMinijuegoToInt, not by the enum's own
 * value, so that conversion sits between each public accessor and the arrays. Difficulty levels
 * live in a static array that is shared by all instances and allocated by the constructor, so the
 * static setters and getters need an InfoMinijuegos to have been built first. GetMinijuego records
 * the type it hands out, and IncrementarDificultadUltimoMinijuegoJugado later raises that type's
 * level.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Nene_Minigames.Minijuegos;
using Nene_Minigames.Minijuegos.Trileros;
using Nene_Minigames.Minijuegos.Duelo;
using Nene_Minigames.Minijuegos.Hamburguesas;
using Nene_Minigames.Minijuegos.SeBusca;
using Nene_Minigames.Minijuegos.Topos;
using Nene_Minigames.Minijuegos.PiedraPapelTijera;
using Nene_Minigames.Minijuegos.Contar;
using Nene_Minigames.Minijuegos.Peonza;
using Nene_Minigames.Minijuegos.Callejero;
using Nene_Minigames.Minijuegos.Pajaritos;
using Nene_Minigames.Minijuegos.HincharGlobo;
using Microsoft.Xna.Framework.Content;

namespace Nene_Minigames.Configuracion {
    public class InfoMinijuegos {
        /// <summary>
        /// Matches the ten ids 0..9 produced by TipoMinijuegoToInt; it sizes the difficulty array
        /// and both dimensions of the score table.
        /// </summary>
        public const int NUM_MAX_MINIJUEGOS = 10;
        public const int NUM_MINIJUEGOS_ESPECIALES = 1;

        /// <summary>
        /// Declaration order is not the array index: TOPOS has enum value 4 but id 0, so convert
        /// with TipoMinijuegoToInt instead of casting to int.
        /// </summary>
        public enum TipoMinijuego {
            PIEDRA_PAPEL_TIJERA,
            DUELO,
            HAMBURGUESAS,
            SE_BUSCA,
            TOPOS,
            TRILEROS,
            PEONZA,
            CONTAR,
            PAJARITOS,
            CALLEJERO,
            HINCHAR_GLOBOS,
            BUZON_AMBULANCIAS
        }

        private GraphicsDeviceManager graphics = null;
        private ContentManager content = null;
        private InfoJugadores infoJugadores = null;
        
        /// <summary>
        /// Static, so every instance reads and writes the same levels; each constructor call
        /// replaces the array with a fresh one of zeros.
        /// </summary>
        private static float[] nivelDificultad = null;

        /// <summary>
        /// Cached minigames, each created on first request in GetMinijuego and reused afterwards.
        /// </summary>
        private Minijuego_Callejero minijuegoCallejero = null;
        private Minijuego_Contar minijuegoContar = null;
        private Minijuego_Duelo minijuegoDuelo = null;
        private Minijuego_Hamburguesas minijuegoHamburguesas = null;
        private Minijuego_HincharGlobo minijuegoHincharGlobos = null;
        private Minijuego_Pajaritos minijuegoPajaritos = null;
        private Minijuego_Peonza minijuegoPeonza = null;
        private Minijuego_PiedraPapelTijera minijuegoPiedraPapelTijera = null;
        private Minijuego_SeBusca minijuegoSeBusca = null;
        private Minijuego_Topos minijuegoTopos = null;
        private Minijuego_Trileros minijuegoTrileros = null;

        // ultimoMinijuegoJugado: Para poder aumentar la dificultad del último juego añadido
        private TipoMinijuego ultimoMinijuegoJugado = TipoMinijuego.TOPOS;

        // Máximas puntuaciones de cada minijuego. primera dimension --> Minijuego,
        // segunda dimension --> Nivel de dificultad
        private GrupoPuntuaciones[][] maximasPuntuaciones = null;
        /// <summary>
        /// Keeps the players, graphics device manager and content manager so GetMinijuego can build
        /// minigames later; the difficulty levels and the score table are built here.
        /// </summary>
        public InfoMinijuegos(InfoJugadores infoJugadores, GraphicsDeviceManager graphics, ContentManager content) {
            this.infoJugadores = infoJugadores;
            this.graphics = graphics;
            this.content = content;

            nivelDificultad = new float[NUM_MAX_MINIJUEGOS];
            for (int i = 0; i < nivelDificultad.Length; i++) {
                nivelDificultad[i] = 0.0f;
            }

            maximasPuntuaciones = new GrupoPuntuaciones[InfoMinijuegos.NUM_MAX_MINIJUEGOS][];
            for (int minijuego = 0; minijuego < maximasPuntuaciones.Length; minijuego++) {
                // The inner length comes from nivelDificultad.Length, which is also
                // NUM_MAX_MINIJUEGOS, so the table is 10 x 10: each minigame gets one score group
                // per level index 0..9.
                maximasPuntuaciones[minijuego] = new GrupoPuntuaciones[InfoMinijuegos.nivelDificultad.Length];
                for (int dificultad = 0; dificultad < maximasPuntuaciones[minijuego].Length; dificultad++) {
                    maximasPuntuaciones[minijuego][dificultad] = new GrupoPuntuaciones(5);
                }
           }
        }

        /// <summary>
        /// Maps a type to its array index 0..9, e.g. CALLEJERO gives 7. PIEDRA_PAPEL_TIJERA returns
        /// -1, as does any type with no case such as BUZON_AMBULANCIAS, so only the ten types with
        /// ids 0..9 have a slot in nivelDificultad and maximasPuntuaciones.
        /// </summary>
        public static int TipoMinijuegoToInt(TipoMinijuego tipoMinijuego) {
            int id = -1; ;
            switch (tipoMinijuego) {
                case TipoMinijuego.PIEDRA_PAPEL_TIJERA:
                    id = -1;
                    break;
                case TipoMinijuego.TOPOS:
                    id = 0;
                    break;
                case TipoMinijuego.TRILEROS:
                    id = 1;
                    break;
                case TipoMinijuego.DUELO:
                    id = 2;
                    break;
                case TipoMinijuego.HAMBURGUESAS:
                    id = 3;
                    break;
                case TipoMinijuego.SE_BUSCA:
                    id = 4;
                    break;
                case TipoMinijuego.CONTAR:
                    id = 5;
                    break;
                case TipoMinijuego.PEONZA:
                    id = 6;
                    break;
                case TipoMinijuego.CALLEJERO:
                    id = 7;
                    break;
                case TipoMinijuego.PAJARITOS:
                    id = 8;
                    break;
                case TipoMinijuego.HINCHAR_GLOBOS:
                    id = 9;
                    break;
            }
            return id;
        }

        /// <summary>
        /// Reverse of TipoMinijuegoToInt for ids -1..9; any other id, e.g. 42, falls back to TOPOS,
        /// the same type that id 0 yields.
        /// </summary>
        public static TipoMinijuego IntoToTipoMinijuego(int idMinijuego) {
            TipoMinijuego tipoMinijuego = TipoMinijuego.TOPOS;
            switch (idMinijuego) {
                case -1:
                    tipoMinijuego = TipoMinijuego.PIEDRA_PAPEL_TIJERA;
                    break;
                case 0:
                    tipoMinijuego = TipoMinijuego.TOPOS;
                    break;
                case 1:
                    tipoMinijuego = TipoMinijuego.TRILEROS;
                    break;
                case 2:
                    tipoMinijuego = TipoMinijuego.DUELO;
                    break;
                case 3:
                    tipoMinijuego = TipoMinijuego.HAMBURGUESAS;
                    break;
                case 4:
                    tipoMinijuego = TipoMinijuego.SE_BUSCA;
                    break;
                case 5:
                    tipoMinijuego = TipoMinijuego.CONTAR;
                    break;
                case 6:
                    tipoMinijuego = TipoMinijuego.PEONZA;
                    break;
                case 7:
                    tipoMinijuego = TipoMinijuego.CALLEJERO;
                    break;
                case 8:
                    tipoMinijuego = TipoMinijuego.PAJARITOS;
                    break;
                case 9:
                    tipoMinijuego = TipoMinijuego.HINCHAR_GLOBOS;
                    break;
                default:
                    tipoMinijuego = TipoMinijuego.TOPOS;
                    break;
            }
            return tipoMinijuego;
        }

        /// <summary>
        /// Clamps the level into the MedidorDificultad range before storing it, so a value below
        /// NIVEL_MIN_DIFICULTAD is stored as NIVEL_MIN_DIFICULTAD; the slot comes from
        /// TipoMinijuegoToInt.
        /// </summary>
        public static void SetNivelDificultad(float nivelDificultad, TipoMinijuego tipoMinijuego) {
            if (nivelDificultad < MedidorDificultad.NIVEL_MIN_DIFICULTAD)
                nivelDificultad = MedidorDificultad.NIVEL_MIN_DIFICULTAD;
            if (nivelDificultad > MedidorDificultad.NIVEL_MAX_DIFICULTAD)
                nivelDificultad = MedidorDificultad.NIVEL_MAX_DIFICULTAD;
            InfoMinijuegos.nivelDificultad[TipoMinijuegoToInt(tipoMinijuego)] = nivelDificultad;
        }

        // Actualiza el nivel de dificultad de cada minijuego de manera equitativa
        public static void SetNivelDificultadTodosMinijuegos(float nivelDificultad) {
            int idMinijuego;
            if (nivelDificultad < MedidorDificultad.NIVEL_MIN_DIFICULTAD)
                nivelDificultad = MedidorDificultad.NIVEL_MIN_DIFICULTAD;
            if (nivelDificultad > MedidorDificultad.NIVEL_MAX_DIFICULTAD)
                nivelDificultad = MedidorDificultad.NIVEL_MAX_DIFICULTAD;

                // Writes the same clamped value into all ten slots, so per-minigame differences
                // set earlier through SetNivelDificultad are lost.
                for (idMinijuego = 0; idMinijuego < InfoMinijuegos.nivelDificultad.Length;idMinijuego++ )
                    InfoMinijuegos.nivelDificultad[idMinijuego] = nivelDificultad;
        }

        /// <summary>
        /// Returns the stored level as is; after construction or Reset every slot holds 0.0f, which
        /// was written without going through the clamp.
        /// </summary>
        public static float GetNivelDificultad(TipoMinijuego tipoMinijuego) {
            return nivelDificultad[TipoMinijuegoToInt(tipoMinijuego)];
        }

        /// <summary>
        /// Zeroes only the static levels shared by all instances; best scores, cached minigames and
        /// ultimoMinijuegoJugado are left as they are.
        /// </summary>
        public void Reset() {
            for (int i = 0; i < nivelDificultad.Length; i++)
                nivelDificultad[i] = 0.0f;
        }

        public TipoMinijuego GetUltimoMinijuegoJugado() {
            return ultimoMinijuegoJugado;
        }

        /// <summary>
        /// Reads, adds and writes back through SetNivelDificultad, so the result is clamped: a
        /// level already at NIVEL_MAX_DIFICULTAD stays there. Before any GetMinijuego call the
        /// target is TOPOS, the field's initial value.
        /// </summary>
        public void IncrementarDificultadUltimoMinijuegoJugado(float incremento) {
            SetNivelDificultad(GetNivelDificultad(ultimoMinijuegoJugado) + incremento, ultimoMinijuegoJugado);
        }

        /// <summary>
        /// Returns the cached instance for the type, creating it on first request with the shared
        /// players, graphics and content; later calls return the same object, so its state carries
        /// over between plays. The type is recorded as last played before the switch, even for
        /// BUZON_AMBULANCIAS, which has no case and yields null.
        /// </summary>
        public Minijuego GetMinijuego(TipoMinijuego tipoMinijuego) {
            ultimoMinijuegoJugado = tipoMinijuego;

            Minijuego minijuego = null;
            switch (tipoMinijuego) {
                case TipoMinijuego.CALLEJERO:
                    if (minijuegoCallejero == null)
                        minijuegoCallejero = new Minijuego_Callejero(infoJugadores, graphics, content);
                    minijuego = minijuegoCallejero;
                    break;
                case TipoMinijuego.CONTAR:
                    if (minijuegoContar == null)
                        minijuegoContar = new Minijuego_Contar(infoJugadores, graphics, content);
                    minijuego = minijuegoContar;
                    break;
                case TipoMinijuego.DUELO:
                    if (minijuegoDuelo == null)
                        minijuegoDuelo = new Minijuego_Duelo(infoJugadores, graphics, content);
                    minijuego = minijuegoDuelo;
                    break;
                case TipoMinijuego.HAMBURGUESAS:
                    if (minijuegoHamburguesas == null)
                        minijuegoHamburguesas = new Minijuego_Hamburguesas(infoJugadores, graphics, content);
                    minijuego = minijuegoHamburguesas;
                    break;
                case TipoMinijuego.HINCHAR_GLOBOS:
                    if (minijuegoHincharGlobos == null)
                        minijuegoHincharGlobos = new Minijuego_HincharGlobo(infoJugadores, graphics, content);
                    minijuego = minijuegoHincharGlobos;
                    break;
                case TipoMinijuego.PAJARITOS:
                    if (minijuegoPajaritos == null)
                        minijuegoPajaritos = new Minijuego_Pajaritos(infoJugadores, graphics, content);
                    minijuego = minijuegoPajaritos;
                    break;
                case TipoMinijuego.PIEDRA_PAPEL_TIJERA:
                    if (minijuegoPiedraPapelTijera == null)
                        minijuegoPiedraPapelTijera = new Minijuego_PiedraPapelTijera(infoJugadores, graphics, content);
                    minijuego = minijuegoPiedraPapelTijera;
                    break;
                case TipoMinijuego.PEONZA:
                    if (minijuegoPeonza == null)
                        minijuegoPeonza = new Minijuego_Peonza(infoJugadores, graphics, content);
                    minijuego = minijuegoPeonza;
                    break;
                case TipoMinijuego.SE_BUSCA:
                    if (minijuegoSeBusca == null)
                        minijuegoSeBusca = new Minijuego_SeBusca(infoJugadores, graphics, content);
                    minijuego = minijuegoSeBusca;
                    break;
                case TipoMinijuego.TOPOS:
                    if (minijuegoTopos == null)
                        minijuegoTopos = new Minijuego_Topos(infoJugadores, graphics, content);
                    minijuego = minijuegoTopos;
                    break;
                case TipoMinijuego.TRILEROS:
                    if (minijuegoTrileros == null)
                        minijuegoTrileros = new Minijuego_Trileros(infoJugadores, graphics, content);
                    minijuego = minijuegoTrileros;
                    break;
            }
            return minijuego;
        }

        /// <summary>
        /// Clamps the integer level into the MedidorDificultad range and uses it as the second
        /// index, so that range must fall within the ten level slots built by the constructor; the
        /// first index comes from TipoMinijuegoToInt.
        /// </summary>
        public GrupoPuntuaciones GetMaximasPuntuacionesMinijuego(TipoMinijuego tipoMinijuego, int nivelDificultad) {
            nivelDificultad = Math.Max(nivelDificultad, MedidorDificultad.NIVEL_MIN_DIFICULTAD);
            nivelDificultad = Math.Min(nivelDificultad, MedidorDificultad.NIVEL_MAX_DIFICULTAD);
            return maximasPuntuaciones[InfoMinijuegos.TipoMinijuegoToInt(tipoMinijuego)][nivelDificultad];

        }
    }
}
