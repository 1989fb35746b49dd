using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Nene_Minigames;
using Xunit;

namespace Pruebas
{
    /// <summary>
    /// Un escenario es un guion que maneja el juego real con mandos virtuales, en un proceso propio
    /// (sólo cabe un Juego por proceso). El guion devuelve pasos: un entero espera esos fotogramas,
    /// un IEnumerable es un guion anidado.
    /// </summary>
    public class Escenario : GameComponent
    {
        public const int FPS = 40;
        public readonly Juego juego;
        public readonly MandosVirtuales mandos;
        private readonly Stack<IEnumerator> pila = new Stack<IEnumerator>();
        private int esperar = 0;
        public int codigoSalida = 2;

        public Escenario(Juego juego, int numMandos, Func<Escenario, IEnumerable> guion) : base(juego)
        {
            this.juego = juego;
            this.mandos = new MandosVirtuales(juego, numMandos);
            pila.Push(guion(this).GetEnumerator());
        }

        public override void Update(GameTime gameTime)
        {
            try
            {
                while (esperar == 0 && pila.Count > 0)
                {
                    if (!pila.Peek().MoveNext()) { pila.Pop(); continue; }
                    object paso = pila.Peek().Current;
                    if (paso is int fotogramas) esperar = fotogramas;
                    else if (paso is IEnumerable anidado) pila.Push(anidado.GetEnumerator());
                }
                if (esperar > 0) esperar--;
                else { codigoSalida = 0; juego.Exit(); }
            }
            catch (Exception e)
            {
                Console.Error.WriteLine("Escenario fallido en el estado " + Estado() + ": " + e);
                codigoSalida = 1;
                juego.Exit();
            }
        }

        //--- Lectura del estado del juego (campos privados, por reflexión) ---

        public static T Campo<T>(object objeto, string nombre)
        {
            for (Type t = objeto.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo campo = t.GetField(nombre, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
                if (campo != null) return (T)campo.GetValue(objeto);
            }
            throw new MissingFieldException(objeto.GetType().Name, nombre);
        }

        public T Campo<T>(string nombre) { return Campo<T>(juego, nombre); }

        public string Estado() { return Campo<object>("estado").ToString(); }

        /// <summary>
        /// Texto traducido (la clase Idioma del juego es interna).
        /// </summary>
        public static string Traducir(string clave)
        {
            return (string)typeof(Juego).Assembly.GetType("Nene_Minigames.Idiomas.Idioma").GetMethod("Traducir").Invoke(null, new object[] { clave });
        }

        public static string EstadoDe(object objeto) { return Campo<object>(objeto, "estado").ToString(); }

        //--- Pasos ---

        /// <summary>
        /// Pulsa y suelta. MonoGame lee los mandos de SDL una vez por tick, y con el equipo cargado un tick
        /// hace varias actualizaciones: cada cambio se mantiene hasta que GamePad lo ve, y luego unos fotogramas.
        /// </summary>
        public IEnumerable Pulsar(int mando, Buttons boton, int fotogramas = 3)
        {
            mandos.SetBoton(mando, boton, true);
            yield return Esperar(() => GamePad.GetState((PlayerIndex)mando).IsButtonDown(boton), "pulsar " + boton, 5);
            yield return fotogramas;
            mandos.SetBoton(mando, boton, false);
            yield return Esperar(() => GamePad.GetState((PlayerIndex)mando).IsButtonUp(boton), "soltar " + boton, 5);
            yield return fotogramas;
        }

        public IEnumerable Stick(int mando, Vector2 valor, int fotogramas = 3)
        {
            mandos.SetStick(mando, true, valor);
            yield return Esperar(() => GamePad.GetState((PlayerIndex)mando).ThumbSticks.Left != Vector2.Zero, "mover el stick", 5);
            yield return fotogramas;
            mandos.SetStick(mando, true, Vector2.Zero);
            yield return Esperar(() => GamePad.GetState((PlayerIndex)mando).ThumbSticks.Left == Vector2.Zero, "soltar el stick", 5);
            yield return fotogramas;
        }

        public IEnumerable Esperar(Func<bool> condicion, string que, int segundos = 30)
        {
            for (int i = 0; !condicion(); i++)
            {
                if (i > segundos * FPS) throw new TimeoutException("Sin llegar a: " + que);
                yield return 1;
            }
        }

        public IEnumerable EsperarEstado(string estado, int segundos = 30)
        {
            return Esperar(() => Estado() == estado, estado, segundos);
        }

        //--- Recorridos que comparten las pruebas ---

        public object Pantalla(string nombre) { return Campo<object>(nombre); }

        public Nene_Minigames.Configuracion.InfoJugador Jugador(int j)
        {
            return Campo<Nene_Minigames.Configuracion.InfoJugadores>("infoJugadores").GetInfoJugador(j);
        }

        /// <summary>
        /// Start del mando 1 en la pantalla de inicio abre su menú principal.
        /// </summary>
        public IEnumerable AbrirMenuPrincipal()
        {
            yield return EsperarEstado("PANTALLA_INICIO");
            yield return Pulsar(0, Buttons.Start);
            yield return EsperarEstado("PANTALLA_OPCIONES");
            yield return Esperar(() => EstadoDe(Pantalla("pantallaOpciones")) == "MENU_PRINCIPAL", "MENU_PRINCIPAL");
        }

        /// <summary>
        /// Baja por la lista del menú de opciones hasta la opción elegida.
        /// </summary>
        public IEnumerable ElegirOpcion(int opcion)
        {
            for (int i = 0; i < 10 && Campo<int>(Pantalla("pantallaOpciones"), "numTextoSeleccionado") != opcion; i++)
                yield return Pulsar(0, Buttons.DPadDown);
            Comprobar(Campo<int>(Pantalla("pantallaOpciones"), "numTextoSeleccionado") == opcion, "opción " + opcion);
        }

        /// <summary>
        /// Menú principal → Jugar → el modo (0 arcade, 1 competición, 2 entrenamiento) → su descripción → selección de personaje.
        /// </summary>
        public IEnumerable IrAModo(int modo)
        {
            yield return AbrirMenuPrincipal();
            yield return Pulsar(0, Buttons.A);
            yield return Esperar(() => EstadoDe(Pantalla("pantallaOpciones")) == "MENU_JUGAR", "MENU_JUGAR");
            yield return ElegirOpcion(modo);
            yield return Pulsar(0, Buttons.A);
            yield return Esperar(() => EstadoDe(Pantalla("pantallaOpciones")) == "ESPERAR_DIALOGO_MODO_JUEGO", "descripción del modo");
            yield return FPS / 2;
            yield return Pulsar(0, Buttons.A);
            yield return EsperarEstado("PANTALLA_SELECCION_PERSONAJE");
        }

        /// <summary>
        /// Los mandos 2.. se unen con Start; cada uno mueve su color a la derecha y acepta con A.
        /// </summary>
        public IEnumerable ElegirPersonajes(int numJugadores)
        {
            yield return FPS / 2;
            for (int j = 1; j < numJugadores; j++)
                yield return Pulsar(j, Buttons.Start);
            yield return FPS / 4;
            for (int j = 0; j < numJugadores; j++)
                yield return Pulsar(j, Buttons.DPadRight);
            for (int j = 0; j < numJugadores; j++)
                yield return Pulsar(j, Buttons.A);
        }

        /// <summary>
        /// Entrenamiento con numJugadores: elige el minijuego (id de InfoMinijuegos.TipoMinijuegoToInt) y el nivel,
        /// y todos aceptan las instrucciones hasta que empieza el minijuego.
        /// </summary>
        public IEnumerable IrAMinijuego(int idMinijuego, int nivel, int numJugadores = 1)
        {
            yield return IrAModo(2);
            yield return ElegirPersonajes(numJugadores);
            yield return EsperarEstado("PANTALLA_SELECCION_MINIJUEGO");
            yield return ElegirMinijuego(idMinijuego, nivel);
            yield return EsperarEstado("PANTALLA_INSTRUCCIONES");
            yield return PulsarHastaSalirDe("PANTALLA_INSTRUCCIONES", Buttons.A, numJugadores);
            yield return EsperarEstado("JUGANDO_MINIJUEGO");
        }

        /// <summary>
        /// En la selección de minijuego de entrenamiento: derecha hasta el minijuego, arriba/abajo hasta el nivel, A.
        /// </summary>
        public IEnumerable ElegirMinijuego(int idMinijuego, int nivel)
        {
            object pantalla = Pantalla("pantallaSeleccionMinijuego");
            int mando = (int)Campo<Nene_Minigames.Configuracion.InfoJugador>(pantalla, "infoJugador").GetPlayerIndex();
            yield return FPS / 2;
            for (int i = 0; i < 10 && Campo<int[]>(pantalla, "numRotulosMinijuegos")[1] != idMinijuego; i++)
                yield return Pulsar(mando, Buttons.DPadRight);
            var seleccion = (Nene_Minigames.SeleccionMinijuego.PantallaSeleccionMinijuego)pantalla;
            for (int i = 0; i < 10 && (int)seleccion.GetNivelDificultadMinijuegoSeleccionado() != nivel; i++)
                yield return Pulsar(mando, seleccion.GetNivelDificultadMinijuegoSeleccionado() < nivel ? Buttons.DPadUp : Buttons.DPadDown);
            Comprobar(Campo<int[]>(pantalla, "numRotulosMinijuegos")[1] == idMinijuego, "minijuego elegido");
            yield return Pulsar(mando, Buttons.A);
        }

        /// <summary>
        /// Los mandos 0..numJugadores-1 pulsan el botón hasta que el juego deja el estado.
        /// </summary>
        public IEnumerable PulsarHastaSalirDe(string estado, Buttons boton, int numJugadores = 1, int segundos = 30)
        {
            for (int i = 0; Estado() == estado; i++)
            {
                if (i > segundos * FPS / 6) throw new TimeoutException("Sigue en " + estado);
                for (int j = 0; j < numJugadores; j++) mandos.SetBoton(j, boton, true);
                yield return Esperar(() => GamePad.GetState(PlayerIndex.One).IsButtonDown(boton), "pulsar " + boton, 5);
                yield return 3;
                for (int j = 0; j < numJugadores; j++) mandos.SetBoton(j, boton, false);
                yield return Esperar(() => GamePad.GetState(PlayerIndex.One).IsButtonUp(boton), "soltar " + boton, 5);
                yield return 3;
            }
        }

        /// <summary>
        /// Crea una carpeta de datos (XDG_DATA_HOME) con la partida guardada de Perfil1, en el formato de GestorFicheros.
        /// </summary>
        public static string CarpetaConPartida(string contenido)
        {
            string carpeta = Directory.CreateTempSubdirectory("nene").FullName;
            string contenedor = Path.Combine(carpeta, "NeneMinigames Perfil1 data");
            Directory.CreateDirectory(contenedor);
            File.WriteAllText(Path.Combine(contenedor, "Perfil1.sav"), contenido);
            return carpeta;
        }

        public static void Comprobar(bool condicion, string que)
        {
            if (!condicion) throw new Exception("Falla: " + que);
        }

        //--- Proceso hijo ---

        /// <summary>
        /// Lanza de nuevo este ensamblado con el escenario "Clase.Metodo" y comprueba que acaba bien.
        /// </summary>
        public static void Ejecutar(string escenario, string carpetaDatos = null, int segundos = 240)
        {
            carpetaDatos = carpetaDatos ?? Directory.CreateTempSubdirectory("nene").FullName;
            ProcessStartInfo psi = new ProcessStartInfo("dotnet") { RedirectStandardOutput = true, RedirectStandardError = true };
            psi.ArgumentList.Add(typeof(Escenario).Assembly.Location);
            psi.ArgumentList.Add(escenario);
            psi.Environment["XDG_DATA_HOME"] = carpetaDatos;
            psi.Environment["ALSOFT_DRIVERS"] = "null";
            using (Process proceso = Process.Start(psi))
            {
                var salida = proceso.StandardOutput.ReadToEndAsync();
                var errores = proceso.StandardError.ReadToEndAsync();
                if (!proceso.WaitForExit(segundos * 1000)) proceso.Kill(true);
                proceso.WaitForExit();
                Assert.True(proceso.HasExited && proceso.ExitCode == 0,
                    escenario + " acabó con " + (proceso.HasExited ? proceso.ExitCode.ToString() : "tiempo agotado") +
                    "\n" + salida.Result + "\n" + errores.Result);
            }
        }

        public static int Main(string[] args)
        {
            string[] partes = args[0].Split('.');
            MethodInfo metodo = Type.GetType("Pruebas." + partes[0]).GetMethod(partes[1]);
            // Como Program.Main: se crea el Juego y se ejecuta; el escenario es un componente más.
            using (Juego juego = new Juego())
            {
                Escenario escenario = new Escenario(juego, 4, e => (IEnumerable)metodo.Invoke(null, new object[] { e }));
                juego.Components.Add(escenario);
                // Con la máquina cargada MonoGame encadena actualizaciones sin dibujar, y hay animaciones que sólo
                // avanzan al dibujar: a lo sumo dos actualizaciones por dibujo (el juego va más lento, no distinto).
                juego.MaxElapsedTime = TimeSpan.FromMilliseconds(50);
                juego.Run();
                return escenario.codigoSalida;
            }
        }
    }
}
