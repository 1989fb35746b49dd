// Sustituto (stand-in) de Microsoft.Xna.Framework.GamerServices, que MonoGame no trae: los servicios
// de la consola (inicio de sesión, guía del sistema, tienda). No hay servicio en línea: cada mando
// tiene un perfil local fijo, la tienda no vende nada (el juego sigue en prueba) y los cuadros de
// mensaje son ventanas del sistema, que aquí se escriben en la consola y se contestan con el mando.
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework.Input;

namespace Microsoft.Xna.Framework.GamerServices
{
    public enum MessageBoxIcon { None, Error, Warning, Alert }

    public class Gamer
    {
        private static readonly SignedInGamerCollection signedInGamers = new SignedInGamerCollection();

        public static SignedInGamerCollection SignedInGamers { get { return signedInGamers; } }

        public string Gamertag { get; internal set; }
    }

    public class SignedInGamer : Gamer
    {
        internal SignedInGamer(PlayerIndex playerIndex)
        {
            PlayerIndex = playerIndex;
            // El perfil local del mando: el mismo en cada ejecución y válido como nombre de fichero.
            Gamertag = "Perfil" + (1 + (int)playerIndex);
        }

        public PlayerIndex PlayerIndex { get; private set; }

        public bool IsSignedInToLive { get { return false; } }
    }

    public class SignedInGamerCollection
    {
        private readonly List<SignedInGamer> gamers = new List<SignedInGamer>();

        public int Count { get { return gamers.Count; } }

        public SignedInGamer this[int index] { get { return gamers[index]; } }

        public SignedInGamer this[PlayerIndex index]
        {
            get { return gamers.FirstOrDefault(g => g.PlayerIndex == index); }
        }

        internal void Add(PlayerIndex index)
        {
            if (this[index] == null)
            {
                gamers.Add(new SignedInGamer(index));
                gamers.Sort((a, b) => a.PlayerIndex.CompareTo(b.PlayerIndex));
            }
        }
    }

    public static class Guide
    {
        private static bool isTrialMode = true;
        private static int actualizacionesTiendaVisible = 0;
        private static CuadroMensaje cuadro = null;

        /// <summary>
        /// No se puede comprar el juego: sigue en prueba salvo que una prueba lo cambie con SimulateTrialMode.
        /// </summary>
        public static bool IsTrialMode { get { return isTrialMode; } }

        public static bool SimulateTrialMode { get { return isTrialMode; } set { isTrialMode = value; } }

        public static bool IsVisible { get { return cuadro != null || actualizacionesTiendaVisible > 0; } }

        /// <summary>
        /// Inicia sesión con el perfil local de cada mando que ahora pulsa Start y no tiene sesión.
        /// </summary>
        public static void ShowSignIn(int paneCount, bool onlineOnly)
        {
            for (PlayerIndex i = PlayerIndex.One; i <= PlayerIndex.Four; i++)
                if (GamePad.GetState(i).IsButtonDown(Buttons.Start))
                    Gamer.SignedInGamers.Add(i);
        }

        /// <summary>
        /// La tienda no se alcanza: no compra nada; la guía cuenta como visible durante una actualización.
        /// </summary>
        public static void ShowMarketplace(PlayerIndex player)
        {
            actualizacionesTiendaVisible = 2;
        }

        public static IAsyncResult BeginShowMessageBox(PlayerIndex player, string title, string text, IEnumerable<string> buttons,
            int focusButton, MessageBoxIcon icon, AsyncCallback callback, object state)
        {
            ResultadoAsincrono resultado = new ResultadoAsincrono(state, null);
            if (cuadro == null)
            {
                cuadro = new CuadroMensaje(player, title, text, buttons.ToList(), focusButton, callback, resultado);
                cuadro.Escribir();
            }
            return resultado;
        }

        public static int? EndShowMessageBox(IAsyncResult result)
        {
            return (int?)((ResultadoAsincrono)result).Valor;
        }

        /// <summary>
        /// Mueve la guía una actualización: el mando del cuadro abierto lo contesta.
        /// </summary>
        internal static void Actualizar()
        {
            if (actualizacionesTiendaVisible > 0)
                actualizacionesTiendaVisible--;
            if (cuadro != null && cuadro.Actualizar())
            {
                CuadroMensaje cerrado = cuadro;
                cuadro = null;
                if (cerrado.callback != null)
                    cerrado.callback(cerrado.resultado);
            }
        }

        private class CuadroMensaje
        {
            private readonly PlayerIndex player;
            private readonly string titulo, texto;
            private readonly List<string> botones;
            private int foco;
            internal readonly AsyncCallback callback;
            internal readonly ResultadoAsincrono resultado;
            private GamePadState anterior;
            private bool visto_A_Suelto = false, visto_B_Suelto = false;

            internal CuadroMensaje(PlayerIndex player, string titulo, string texto, List<string> botones, int foco,
                AsyncCallback callback, ResultadoAsincrono resultado)
            {
                this.player = player;
                this.titulo = titulo;
                this.texto = texto;
                this.botones = botones;
                this.foco = foco;
                this.callback = callback;
                this.resultado = resultado;
                this.anterior = GamePad.GetState(player);
            }

            internal void Escribir()
            {
                Console.WriteLine("[" + titulo + "] " + texto);
                for (int i = 0; i < botones.Count; i++)
                    Console.WriteLine((i == foco ? " > " : "   ") + botones[i]);
            }

            /// <summary>
            /// Devuelve true cuando el cuadro se cierra (A elige el botón con el foco, B no elige ninguno).
            /// </summary>
            internal bool Actualizar()
            {
                GamePadState estado = GamePad.GetState(player);
                bool arriba = estado.IsButtonDown(Buttons.DPadUp) || estado.IsButtonDown(Buttons.LeftThumbstickUp);
                bool abajo = estado.IsButtonDown(Buttons.DPadDown) || estado.IsButtonDown(Buttons.LeftThumbstickDown);
                bool arribaAntes = anterior.IsButtonDown(Buttons.DPadUp) || anterior.IsButtonDown(Buttons.LeftThumbstickUp);
                bool abajoAntes = anterior.IsButtonDown(Buttons.DPadDown) || anterior.IsButtonDown(Buttons.LeftThumbstickDown);
                anterior = estado;

                if (arriba && !arribaAntes && foco > 0) { foco--; Escribir(); }
                if (abajo && !abajoAntes && foco < botones.Count - 1) { foco++; Escribir(); }

                if (estado.IsButtonUp(Buttons.A)) visto_A_Suelto = true;
                else if (visto_A_Suelto) { resultado.Valor = foco; return true; }
                if (estado.IsButtonUp(Buttons.B)) visto_B_Suelto = true;
                else if (visto_B_Suelto) { resultado.Valor = null; return true; }
                return false;
            }
        }
    }

    /// <summary>
    /// Componente que mueve la guía del sistema en cada actualización del juego.
    /// </summary>
    public class GamerServicesComponent : GameComponent
    {
        public GamerServicesComponent(Game game) : base(game) { }

        public override void Update(GameTime gameTime)
        {
            Guide.Actualizar();
            base.Update(gameTime);
        }
    }
}
