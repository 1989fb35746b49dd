/*
 * Keeps one XNA StorageDevice per player slot and uses it to load and save each signed-in player's
 * progress and best scores as one UTF-8 text file. Inicializar must run first, because it stores
 * the shared player and minigame info objects and allocates the device array.
 * ElegirDispositivoAlmacenamiento opens the system selector asynchronously, and its callback
 * ObtenerStorageDevice stores the chosen device and then runs any pending load or save for every
 * player slot. The file has three '#'-separated sections: the unlocked day and minigame counts,
 * the per-day best scores joined by '|', and the per-minigame score groups joined by '|', with
 * each minigame's groups joined by '!'.
 */
using System;
using System.Text;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Storage;
using System.IO;

namespace Nene_Minigames.Configuracion
{
    public static class GestorFicheros
    {
        private static InfoJugadores infoJugadores = null;
        private static InfoMinijuegos infoMinijuegos = null;
        /// <summary>
        /// Indexed by the integer form of PlayerIndex. A null or disconnected entry means that
        /// player has no usable device, so both load and save skip that player.
        /// </summary>
        private static StorageDevice[] storageDevice = null;

        /// <summary>
        /// Records which player opened the selector. The selector callback gets no state object,
        /// since null is passed, so it reads this field to know which slot to fill, using whatever
        /// value the field holds when the callback runs.
        /// </summary>
        private static PlayerIndex playerIndexJugadorEligiendoDispositivoAlmacenamiento = PlayerIndex.One;

        public static void Inicializar(InfoJugadores infoJugadores, InfoMinijuegos infoMinijuegos)
        {
            GestorFicheros.infoJugadores = infoJugadores;
            GestorFicheros.infoMinijuegos = infoMinijuegos;
            // Sized to the maximum player count so that every player index has its own slot.
            storageDevice = new StorageDevice[InfoJugadores.NUM_MAX_JUGADORES];
        }

        /// <summary>
        /// May return null when the player has not chosen a device yet or the callback discarded a
        /// disconnected one.
        /// </summary>
        public static StorageDevice GetStorageDevice(PlayerIndex playerIndex)
        {
            return storageDevice[InfoJugador.PlayerIndexToInt(playerIndex)];
        }

        /// <summary>
        /// Shows the selector only for a signed-in gamer whose slot is empty or whose device is
        /// disconnected. In every other case the call does nothing.
        /// </summary>
        public static void ElegirDispositivoAlmacenamiento(PlayerIndex playerIndex)
        {
            if ((Gamer.SignedInGamers[playerIndex] != null) &&
                ((storageDevice[InfoJugador.PlayerIndexToInt(playerIndex)] == null) || (!storageDevice[InfoJugador.PlayerIndexToInt(playerIndex)].IsConnected)))
            {
                playerIndexJugadorEligiendoDispositivoAlmacenamiento = playerIndex;
                StorageDevice.BeginShowSelector(playerIndexJugadorEligiendoDispositivoAlmacenamiento,
                    new AsyncCallback(ObtenerStorageDevice), null);
            }
        }

        /// <summary>
        /// Merges the saved data into the in-memory player info rather than replacing it: unlock
        /// counts only go up, and each saved score string is offered to its score group through
        /// TryRegistrarPuntuacionesFromString. It needs a signed-in gamer and a connected device
        /// for this player, and otherwise returns without doing anything.
        /// </summary>
        public static void CargarInfoJugadorDeFichero(InfoJugador infoJugador)
        {
            if (infoJugador != null)
            {
                PlayerIndex playerIndex = infoJugador.GetPlayerIndex();
                if ((Gamer.SignedInGamers[infoJugador.GetPlayerIndex()] != null) && (storageDevice[InfoJugador.PlayerIndexToInt(playerIndex)] != null) && storageDevice[InfoJugador.PlayerIndexToInt(playerIndex)].IsConnected)
                {
                    try
                    {
                        // The container and the file are both named after the user name, so each
                        // profile has its own save. Begin and End are called back to back, so the
                        // open finishes before the code goes on.
                        IAsyncResult result = storageDevice[InfoJugador.PlayerIndexToInt(playerIndex)].BeginOpenContainer("NeneMinigames " + infoJugador.GetNombreUsuario() + " data", null, null);
                        StorageContainer container = storageDevice[InfoJugador.PlayerIndexToInt(playerIndex)].EndOpenContainer(result);
                        result.AsyncWaitHandle.Close();
                        string fileName = infoJugador.GetNombreUsuario() + ".sav";
                        if (container.FileExists(fileName))
                        {
                            Stream stream = container.OpenFile(fileName, FileMode.Open, FileAccess.Read);
                            // Reads at most 6000 bytes with a single Read call.
                            byte[] data = new byte[6000];
                            int bytesLeidos = stream.Read(data, 0, data.Length);
                            if (bytesLeidos > 0)
                            {
                                string cadena = Encoding.UTF8.GetString(data, 0, bytesLeidos);

                                char[] separadorSecciones = { '#' };
                                char[] separadorBase = { '|' };
                                char[] separadorMinijuegos = { '!' };

                                //Separamos los textos guardados en las distintas secciones (info jugador, maximas puntuaciones de los dias y maximas puntuacioens de los minijuegos).
                                string[] cadenasDelimitadas = cadena.Split(separadorSecciones);

                                if (cadenasDelimitadas.Length > 0)
                                {
                                    string[] infoJugadorDesdeFichero = cadenasDelimitadas[0].Split(separadorBase);
                                    // The first section must be exactly two '|'-separated
                                    // integers. For example, "3|5" means 3 unlocked days and 5
                                    // unlocked minigames; any other shape leaves both counts
                                    // unchanged.
                                    if (infoJugadorDesdeFichero.Length == 2)
                                    {
                                        int numDiasDesbloqueados = 0;
                                        int numMinijuegosDesbloqueados = 0;
                                        if (int.TryParse(infoJugadorDesdeFichero[0], out numDiasDesbloqueados) &&
                                            int.TryParse(infoJugadorDesdeFichero[1], out numMinijuegosDesbloqueados))
                                        {
                                            // Keeps the larger of the value in memory and the
                                            // value in the file, so loading never re-locks content
                                            // unlocked during this session.
                                            if (infoJugador.GetNumDiasDesbloqueados() < numDiasDesbloqueados)
                                                infoJugador.SetNumDiasDesbloqueados(numDiasDesbloqueados);

                                            if (infoJugador.GetNumMinijuegosDesbloqueados() < numMinijuegosDesbloqueados)
                                                infoJugador.SetNumMinijuegosDesbloqueados(numMinijuegosDesbloqueados);
                                        }
                                    }

                                    if (cadenasDelimitadas.Length > 1)
                                    {
                                        string[] numMaximasPuntuacionesEnDias = cadenasDelimitadas[1].Split(separadorBase);
                                        // Entry i goes to day i, and any index for which
                                        // GetMaximasPuntuacionesDia returns null is skipped.
                                        for (int i = 0; i < numMaximasPuntuacionesEnDias.Length; i++)
                                        {
                                            GrupoPuntuaciones gp = infoJugador.GetMaximasPuntuacionesDia(i);

                                            if (gp != null)
                                                gp.TryRegistrarPuntuacionesFromString(numMaximasPuntuacionesEnDias[i], infoJugador.GetNombreUsuario());
                                        }
                                    }

                                    if (cadenasDelimitadas.Length > 2)
                                    {
                                        // The third section has one '|' entry per minigame in
                                        // index order i, and each entry is split by '!' into score
                                        // groups j.
                                        string[] numMaximasPuntuacionesEnMinijuegos = cadenasDelimitadas[2].Split(separadorBase);
                                        for (int i = 0; i < numMaximasPuntuacionesEnMinijuegos.Length; i++)
                                        {
                                            string[] numMaximasPuntuacionesEnMinijuegoLocal = numMaximasPuntuacionesEnMinijuegos[i].Split(separadorMinijuegos);
                                            for (int j = 0; j < numMaximasPuntuacionesEnMinijuegoLocal.Length; j++)
                                            {
                                                if (numMaximasPuntuacionesEnMinijuegoLocal != null)
                                                {
                                                    GrupoPuntuaciones gp = infoJugador.GetMaximasPuntuacionesMinijuego(InfoMinijuegos.IntoToTipoMinijuego(i), j);
                                                    gp.TryRegistrarPuntuacionesFromString(numMaximasPuntuacionesEnMinijuegoLocal[j], infoJugador.GetNombreUsuario());

                                                    // The same saved string also goes into the global
                                                    // per-minigame table in infoMinijuegos, so a
                                                    // player's saved records count toward the overall
                                                    // best scores.
                                                    GrupoPuntuaciones maximasAbsolutasMinijuego = infoMinijuegos.GetMaximasPuntuacionesMinijuego(InfoMinijuegos.IntoToTipoMinijuego(i), j);
                                                    maximasAbsolutasMinijuego.TryRegistrarPuntuacionesFromString(numMaximasPuntuacionesEnMinijuegoLocal[j], infoJugador.GetNombreUsuario());
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            stream.Close();
                            // The load flag is cleared only when the file existed and was read
                            // without an exception. If the file is missing, the flag stays set and
                            // ObtenerStorageDevice tries again after the next device selection.
                            infoJugador.SetHayQueCargarInfoDeDisco(false);
                        }
                        container.Dispose();
                    }
                    catch(Exception e)
                    {
                        // Any exception ends the attempt and leaves the pending-load flag as it
                        // was.
                        string mensajeError = e.ToString();
                    }
                }
            }
        }

        /// <summary>
        /// Writes only when the player's save flag is set, the player's device is connected and the
        /// gamer is signed in. Each call rebuilds the whole file from memory.
        /// </summary>
        public static void GuardarInfoJugadorEnFichero(InfoJugador infoJugador)
        {
            if (infoJugador.GethayQueGuardarInfoJugadorEnDisco())
            {
                int playerIndexToInt = InfoJugador.PlayerIndexToInt(infoJugador.GetPlayerIndex());
                if ((storageDevice[playerIndexToInt] != null) && storageDevice[playerIndexToInt].IsConnected && (Gamer.SignedInGamers[infoJugador.GetPlayerIndex()] != null))
                {
                    try
                    {
                        IAsyncResult result = storageDevice[playerIndexToInt].BeginOpenContainer("NeneMinigames " + infoJugador.GetNombreUsuario() + " data", null, null);
                        StorageContainer container = storageDevice[playerIndexToInt].EndOpenContainer(result);
                        result.AsyncWaitHandle.Close();
                        string fileName = infoJugador.GetNombreUsuario() + ".sav";
                        // Removes the previous save so that CreateFile starts from an empty file.
                        if (container.FileExists(fileName))
                            container.DeleteFile(fileName);
                        Stream stream = container.CreateFile(fileName);

                        //Calculamos el texto que representa la información del jugador
                        string cad = infoJugador.GetNumDiasDesbloqueados().ToString();
                        cad += "|";
                        cad += infoJugador.GetNumMinijuegosDesbloqueados().ToString();
                        // Closes the first section, which the loader expects to hold exactly two
                        // '|'-separated fields.
                        cad += "#";

                        //Primero añadimos la info de la máxima puntuación en cada dia (si ha jugado)
                        GrupoPuntuaciones[] maximasPuntuacionesDia = infoJugador.GetMaximasPuntuacionesDias();
                        // Puts '|' only between entries, so three days give "a|b|c", which the
                        // loader splits with the same separator.
                        for (int i = 0; i < maximasPuntuacionesDia.Length; i++)
                        {
                            if (i > 0)
                                cad += "|";
                            cad += maximasPuntuacionesDia[i].ToString();
                        }
                        cad += "#";

                        //Ahora añadimos la info de las puntuaciones en cada minijuego y en cada tipo de puntuación.
                        for (int i = 0; i < InfoMinijuegos.NUM_MAX_MINIJUEGOS; i++)
                        {
                            if (i > 0)
                                cad += "|";
                            maximasPuntuacionesDia = infoJugador.GetMaximasPuntuacionesMinijuegos(InfoMinijuegos.IntoToTipoMinijuego(i));
                            for (int j = 0; j < maximasPuntuacionesDia.Length; j++)
                            {
                                if (j > 0)
                                    cad += "!";
                                cad += maximasPuntuacionesDia[j].ToString();
                            }
                        }

                        //Guardamos la cadena en el fichero
                        byte[] data = Encoding.UTF8.GetBytes(cad);
                        stream.Write(data, 0, data.Length);
                        stream.Close();
                        container.Dispose();

                        // Cleared only after a successful write, so a save that throws stays
                        // pending.
                        infoJugador.SetHayQueGuardarInfoJugadorEnDisco(false);
                    }
                    catch (Exception e)
                    {
                        string mensajeError = e.ToString();
                    }
                }
            }
        }

        /// <summary>
        /// Callback for BeginShowSelector that runs once the selector closes. It takes the target
        /// slot from playerIndexJugadorEligiendoDispositivoAlmacenamiento rather than from the
        /// result.
        /// </summary>
        private static void ObtenerStorageDevice(IAsyncResult result)
        {
            int playerIndex = InfoJugador.PlayerIndexToInt(playerIndexJugadorEligiendoDispositivoAlmacenamiento);
            storageDevice[playerIndex] = StorageDevice.EndShowSelector(result);

            // A device that comes back disconnected is dropped, so the slot stays empty. When a
            // connected device is kept, every player slot with a pending load or save is
            // processed, not only the player who chose.
            if ((storageDevice[playerIndex] != null) && !storageDevice[playerIndex].IsConnected)
                storageDevice[playerIndex] = null;
            else if (storageDevice[playerIndex] != null)
            {
                for (int i = 0; i < InfoJugadores.NUM_MAX_JUGADORES; i++)
                {
                    if (infoJugadores.GetInfoJugador(i).GetHayQueCargarInfoDeDisco())
                        CargarInfoJugadorDeFichero(infoJugadores.GetInfoJugador(i));
                    if (infoJugadores.GetInfoJugador(i).GethayQueGuardarInfoJugadorEnDisco())
                        GuardarInfoJugadorEnFichero(infoJugadores.GetInfoJugador(i));
                }
            }
        }
    }
}
