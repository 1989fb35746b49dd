// Sustituto (stand-in) de Microsoft.Xna.Framework.Storage, que MonoGame no trae: el dispositivo de
// guardado de la consola es el disco local. Cada contenedor es una carpeta con su nombre dentro de
// LocalApplicationData (en Linux $XDG_DATA_HOME o ~/.local/share), con ficheros de verdad.
using System;
using System.IO;

namespace Microsoft.Xna.Framework.Storage
{
    public sealed class StorageDevice
    {
        private StorageDevice() { }

        public bool IsConnected { get { return true; } }

        /// <summary>
        /// No hay nada que elegir: el selector devuelve siempre el disco local y llama al callback.
        /// </summary>
        public static IAsyncResult BeginShowSelector(PlayerIndex player, AsyncCallback callback, object state)
        {
            ResultadoAsincrono resultado = new ResultadoAsincrono(state, new StorageDevice());
            if (callback != null)
                callback(resultado);
            return resultado;
        }

        public static StorageDevice EndShowSelector(IAsyncResult result)
        {
            return (StorageDevice)((ResultadoAsincrono)result).Valor;
        }

        public IAsyncResult BeginOpenContainer(string displayName, AsyncCallback callback, object state)
        {
            string carpeta = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData,
                Environment.SpecialFolderOption.Create), displayName);
            ResultadoAsincrono resultado = new ResultadoAsincrono(state, new StorageContainer(carpeta));
            if (callback != null)
                callback(resultado);
            return resultado;
        }

        public StorageContainer EndOpenContainer(IAsyncResult result)
        {
            return (StorageContainer)((ResultadoAsincrono)result).Valor;
        }
    }

    public sealed class StorageContainer : IDisposable
    {
        private readonly string carpeta;

        internal StorageContainer(string carpeta)
        {
            this.carpeta = carpeta;
            Directory.CreateDirectory(carpeta);
        }

        public bool FileExists(string file) { return File.Exists(Path.Combine(carpeta, file)); }

        public Stream OpenFile(string file, FileMode fileMode, FileAccess fileAccess)
        {
            return File.Open(Path.Combine(carpeta, file), fileMode, fileAccess);
        }

        public Stream CreateFile(string file) { return File.Create(Path.Combine(carpeta, file)); }

        public void DeleteFile(string file) { File.Delete(Path.Combine(carpeta, file)); }

        public void Dispose() { }
    }
}
