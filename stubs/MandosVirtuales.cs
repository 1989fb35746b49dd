// Sustituto (stand-in) del mando de la consola, un dispositivo que estas máquinas no tienen: conecta
// mandos virtuales con la API de joysticks virtuales de SDL2 (la biblioteca que MonoGame ya ha cargado),
// así que GamePad.GetState de MonoGame los lee como mandos conectados (el primero es PlayerIndex.One).
// Cada cambio se pasa al estado del joystick en el acto, como un mando que lo envía al pulsar.
// Ofrece conectar y desconectar un mando, pulsar y soltar botones y mover sticks y gatillos.
// Como componente, para quien juega sin mando: conecta cuatro mandos y copia el teclado en el elegido
// con F1-F4 (flechas = stick izquierdo y cruceta, A/B/X/Y = esos botones, Enter = Start, Retroceso = Back).
using System;
using System.Runtime.InteropServices;
using Microsoft.Xna.Framework.Input;

namespace Microsoft.Xna.Framework
{
    public class MandosVirtuales : GameComponent
    {
        private const string SDL = "libSDL2-2.0.so.0";
        private const int SDL_JOYSTICK_TYPE_GAMECONTROLLER = 1;

        [DllImport(SDL)] private static extern int SDL_NumJoysticks();
        [DllImport(SDL)] private static extern int SDL_JoystickAttachVirtual(int tipo, int numEjes, int numBotones, int numCrucetas);
        [DllImport(SDL)] private static extern int SDL_JoystickDetachVirtual(int indiceDispositivo);
        [DllImport(SDL)] private static extern IntPtr SDL_JoystickOpen(int indiceDispositivo);
        [DllImport(SDL)] private static extern void SDL_JoystickClose(IntPtr joystick);
        [DllImport(SDL)] private static extern int SDL_JoystickInstanceID(IntPtr joystick);
        [DllImport(SDL)] private static extern int SDL_JoystickGetDeviceInstanceID(int indiceDispositivo);
        [DllImport(SDL)] private static extern int SDL_JoystickSetVirtualButton(IntPtr joystick, int boton, byte valor);
        [DllImport(SDL)] private static extern int SDL_JoystickSetVirtualAxis(IntPtr joystick, int eje, short valor);
        [DllImport(SDL)] private static extern void SDL_JoystickUpdate();

        // Botones en el orden de SDL: A B X Y Back Guide Start LeftStick RightStick LeftShoulder
        // RightShoulder DPadUp DPadDown DPadLeft DPadRight.
        private static readonly Buttons[] botonesSDL = {
            Buttons.A, Buttons.B, Buttons.X, Buttons.Y, Buttons.Back, Buttons.BigButton, Buttons.Start,
            Buttons.LeftStick, Buttons.RightStick, Buttons.LeftShoulder, Buttons.RightShoulder,
            Buttons.DPadUp, Buttons.DPadDown, Buttons.DPadLeft, Buttons.DPadRight };

        private static readonly Keys[] teclas = { Keys.A, Keys.B, Keys.X, Keys.Y, Keys.Back, Keys.None, Keys.Enter,
            Keys.None, Keys.None, Keys.None, Keys.None, Keys.Up, Keys.Down, Keys.Left, Keys.Right };

        private readonly IntPtr[] joysticks = new IntPtr[4];
        private int mandoTeclado = 0;

        /// <summary>
        /// Conecta los primeros numMandos mandos. Añadido a los componentes del juego, el teclado los maneja.
        /// </summary>
        public MandosVirtuales(Game game, int numMandos) : base(game)
        {
            for (int i = 0; i < numMandos; i++)
                Conectar(i);
        }

        /// <summary>
        /// SDL se inicia al crear el Game; antes de eso no se sabe si hay mandos.
        /// </summary>
        public static bool HayMandosReales() { return SDL_NumJoysticks() > 0; }

        public bool GetConectado(int mando) { return joysticks[mando] != IntPtr.Zero; }

        public void Conectar(int mando)
        {
            if (GetConectado(mando)) return;
            int indice = SDL_JoystickAttachVirtual(SDL_JOYSTICK_TYPE_GAMECONTROLLER, 6, botonesSDL.Length, 0);
            if (indice < 0) throw new InvalidOperationException("SDL no pudo conectar un mando virtual");
            joysticks[mando] = SDL_JoystickOpen(indice);
        }

        public void Desconectar(int mando)
        {
            if (!GetConectado(mando)) return;
            int id = SDL_JoystickInstanceID(joysticks[mando]);
            SDL_JoystickClose(joysticks[mando]);
            joysticks[mando] = IntPtr.Zero;
            for (int i = 0; i < SDL_NumJoysticks(); i++)
                if (SDL_JoystickGetDeviceInstanceID(i) == id)
                    SDL_JoystickDetachVirtual(i);
        }

        public void SetBoton(int mando, Buttons boton, bool pulsado)
        {
            for (int i = 0; i < botonesSDL.Length; i++)
                if ((boton & botonesSDL[i]) != 0)
                    SDL_JoystickSetVirtualButton(joysticks[mando], i, (byte)(pulsado ? 1 : 0));
            SDL_JoystickUpdate();
        }

        /// <summary>
        /// Sticks con la Y hacia arriba, como en XNA (en SDL crece hacia abajo).
        /// </summary>
        public void SetStick(int mando, bool izquierdo, Vector2 valor)
        {
            int eje = izquierdo ? 0 : 2;
            SDL_JoystickSetVirtualAxis(joysticks[mando], eje, AEje(valor.X));
            SDL_JoystickSetVirtualAxis(joysticks[mando], eje + 1, AEje(-valor.Y));
            SDL_JoystickUpdate();
        }

        public void SetGatillo(int mando, bool izquierdo, float valor)
        {
            SDL_JoystickSetVirtualAxis(joysticks[mando], izquierdo ? 4 : 5, AEje(valor));
            SDL_JoystickUpdate();
        }

        private static short AEje(float valor)
        {
            return (short)(MathHelper.Clamp(valor, -1f, 1f) * short.MaxValue);
        }

        public override void Update(GameTime gameTime)
        {
            KeyboardState teclado = Keyboard.GetState();
            for (int i = 0; i < 4; i++)
                if (teclado.IsKeyDown(Keys.F1 + i))
                {
                    SetStick(mandoTeclado, true, Vector2.Zero);
                    for (int b = 0; b < teclas.Length; b++)
                        SetBoton(mandoTeclado, botonesSDL[b], false);
                    mandoTeclado = i;
                }

            for (int b = 0; b < teclas.Length; b++)
                if (teclas[b] != Keys.None)
                    SetBoton(mandoTeclado, botonesSDL[b], teclado.IsKeyDown(teclas[b]));
            Vector2 flechas = new Vector2((teclado.IsKeyDown(Keys.Right) ? 1 : 0) - (teclado.IsKeyDown(Keys.Left) ? 1 : 0),
                (teclado.IsKeyDown(Keys.Up) ? 1 : 0) - (teclado.IsKeyDown(Keys.Down) ? 1 : 0));
            SetStick(mandoTeclado, true, flechas);
            base.Update(gameTime);
        }
    }
}
