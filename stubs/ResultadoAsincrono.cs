// Sustituto (stand-in): resultado de las operaciones "Begin/End" de los servicios de la consola
// que MonoGame no trae. Se crea ya completado; guarda el valor que devuelve la llamada "End".
using System;
using System.Threading;

namespace Microsoft.Xna.Framework
{
    internal class ResultadoAsincrono : IAsyncResult
    {
        private readonly ManualResetEvent evento = new ManualResetEvent(true);

        public ResultadoAsincrono(object estado, object valor)
        {
            AsyncState = estado;
            Valor = valor;
        }

        public object Valor { get; set; }
        public object AsyncState { get; private set; }
        public WaitHandle AsyncWaitHandle { get { return evento; } }
        public bool CompletedSynchronously { get { return true; } }
        public bool IsCompleted { get { return true; } }
    }
}
