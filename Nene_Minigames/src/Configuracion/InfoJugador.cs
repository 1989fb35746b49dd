using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Nene_Minigames.Idiomas;
using Nene_Minigames.Mapa;
using System;
using System.Linq;

namespace Nene_Minigames.Configuracion
{
    /// <summary>
    /// Información asociada a un jugador, que mientras hay partida en marcha engloba información como las vidas que le quedan, las casillas que ha recorrido, etc..
    /// </summary>
    public class InfoJugador
    {
        public enum ColorJugador
        {
            AZUL,
            ROJO,
            VERDE,
            AMARILLO
        }

        //datos de la info de jugador
        private bool controladoPorUsr = false; //cuando se crea no puede estar controlado por usr hasta que recibe entrada
        private bool eliminado = false;//Indica si el jugador ha superado el número de vidas permitidas para empezar
        /// <summary>
        /// Starts as PlayerIndex.One; the constructor overwrites it with the controller that
        /// joined.
        /// </summary>
        private PlayerIndex playerIndex = PlayerIndex.One; // en XboxLive, al jugador se le asigna un playerIndex diferente en cada sesión, se rellena dinámicamente al pulsar start por
        //primera vez en el menú inicio
        private ColorJugador colorJugador = ColorJugador.AZUL;//el color del jugador
        private InfoResultadoMinijuego infoResultadoMinijuego = null;
        private int numVidas = 3;//Número de vidas restantes del jugador
        private double puntuacion = 0;
        //Dias y minijuegos desbloqueados para elegir
        private int numDiasDesbloqueados = 0;
        /// <summary>
        /// The constructor replaces this with the SE_BUSCA index, so 5 only stands until
        /// construction finishes.
        /// </summary>
        private int numMinijuegosDesbloqueados = 5;
        //para guardar la info en disco
        private bool hayQueGuardarInfoJugadorEnDisco = false;
        private bool hayQueCargarInfoDeDisco = false;
        //puntuaciones
        private GrupoPuntuaciones[] maximasPuntuacionesDia=null;
        private GrupoPuntuaciones[][] maximasPuntuacionesMinijuego = null;

        public InfoJugador(PlayerIndex playerIndex)
        {
            this.controladoPorUsr = false;
            this.eliminado = false;//Indica si el jugador ha superado el número de vidas permitidas para empezar
            this.playerIndex = playerIndex; // en XboxLive, al jugador se le asigna un playerIndex diferente en cada sesión, se rellena dinámicamente al pulsar start por
            //primera vez en el menú inicio
            this.infoResultadoMinijuego = new InfoResultadoMinijuego();
            this.numVidas = 3;//Número de vidas restantes del jugador
            this.puntuacion = 0;

            //Dias y minijuegos desbloqueados para elegir
            this.numDiasDesbloqueados = 0;
            // The number of unlocked minigames equals the position of SE_BUSCA in the minigame
            // list, so every game before it is available from the start.
            this.numMinijuegosDesbloqueados = InfoMinijuegos.TipoMinijuegoToInt(InfoMinijuegos.TipoMinijuego.SE_BUSCA);
            //PUNTUACIONES
            //PUNTUACIONES MAXIMAS DIAS
            maximasPuntuacionesDia = new GrupoPuntuaciones[Nene_Minigames.Mapa.PantallaSeleccionDia.NUM_DIAS];

            for (int i = 0; i < maximasPuntuacionesDia.Length; i++)
                maximasPuntuacionesDia[i] = new GrupoPuntuaciones(Nene_Minigames.Mapa.PantallaSeleccionDia.NUM_MAXIMAS_PUNTUACIONES_DIA);
            //PUNTUACIONES MINIJUEGOS       
            

            //Máximas puntuaciones por minijuego
            maximasPuntuacionesMinijuego = new GrupoPuntuaciones[InfoMinijuegos.NUM_MAX_MINIJUEGOS][];
            for (int i = 0; i < maximasPuntuacionesMinijuego.Length; i++)
            {
                maximasPuntuacionesMinijuego[i]=new GrupoPuntuaciones[6];//6 niveles de dificultad
                for(int j=0;j<maximasPuntuacionesMinijuego[i].Length;j++)
                    maximasPuntuacionesMinijuego[i][j] = new GrupoPuntuaciones(5);
            }
            //fin puntuaciones minijuegos
        }

        /// <summary>
        /// Maps One..Four to 0..3; any other value falls through to 0, the same as One.
        /// </summary>
        public static int PlayerIndexToInt(PlayerIndex playerIndex)
        {
            switch (playerIndex)
            {
                case PlayerIndex.Two: return 1;
                case PlayerIndex.Three: return 2;
                case PlayerIndex.Four: return 3;
            }
            return 0;
        }

        /// <summary>
        /// The inverse of PlayerIndexToInt; ids outside 1..3 map to PlayerIndex.One.
        /// </summary>
        public static PlayerIndex IntToPlayerIndex(int idJugador)
        {
            switch (idJugador)
            {
                case 1: return PlayerIndex.Two;
                case 2: return PlayerIndex.Three;
                case 3: return PlayerIndex.Four;
            }

            return PlayerIndex.One;
        }

        /// <summary>
        /// Numeric form of the colour, used by IntToColorJugador; unknown values map to 0, which is
        /// AZUL.
        /// </summary>
        public static int ColorJugadorToInt(InfoJugador.ColorJugador colorJugador) {
            switch (colorJugador)
            {
                case InfoJugador.ColorJugador.AZUL: return 0;
                case InfoJugador.ColorJugador.ROJO: return 1;
                case InfoJugador.ColorJugador.VERDE: return 2;
                case InfoJugador.ColorJugador.AMARILLO: return 3;
            }
            return 0;
        }

        public static InfoJugador.ColorJugador IntToColorJugador(int numColorJugador) {
            switch (numColorJugador)
            {
                case 0: return InfoJugador.ColorJugador.AZUL;
                case 1: return InfoJugador.ColorJugador.ROJO;
                case 2: return InfoJugador.ColorJugador.VERDE;
                case 3: return InfoJugador.ColorJugador.AMARILLO;
            }

            return InfoJugador.ColorJugador.AZUL;
        }

        /// <summary>
        /// Unlike ResetDatosParaVolverIniciarPartida, this cancels any pending save and forces a
        /// reload from disk. It also asks for a storage device every time it runs.
        /// </summary>
        public void Reset()
        {
            this.eliminado = false;
            this.numVidas = 3;
            this.puntuacion = 0;

            this.hayQueGuardarInfoJugadorEnDisco = false;

            //Siempre que se haga un Reset del info del jugador, hay que cargar la info de fichero
            this.hayQueCargarInfoDeDisco = true;
            //Siempre que se haga reset del info del jugador hay que elegir un dispositivo de almacenamiento
            GestorFicheros.ElegirDispositivoAlmacenamiento(this.playerIndex);
         
        }

        //En XboxLive, al jugador se le asigna un playerIndex diferente en cada sesión, se rellena dinámicamente al pulsar start por
        //primera vez en el menú inicio
        public void TryIniciarSesionEnXboxLive()
        {
            try
            {
                // Opens the sign-in screen for one pane, with online accounts allowed. Guide
                // throws if it is already visible or not available, so the exception is caught and
                // ignored.
                Guide.ShowSignIn(1, false);
            }
            catch (Exception e) { string error = e.ToString(); }
        }

        /// <summary>
        /// Al salir de la partida, para volver a jugar es necesario recomponer el numero de vidas del jugador y su puntuación del minijuego anterior
        /// </summary>
        public void ResetDatosParaVolverIniciarPartida()
        {
            this.numVidas = 3;
            this.puntuacion = 0;

            // An eliminated player is brought back as user-controlled, so they take part again on
            // the next start instead of staying out.
            if (this.eliminado)//Si estaba eliminado de la partida y sale de la actual, se pone como controlado por usr automaticamente para 
            //poder verlo añadiendo más jugadores llegado el turno
            {
                this.controladoPorUsr = true;
                this.eliminado = false;
            }
        }



        /// <summary>
        /// Nombre de usuario
        /// </summary>
        /// <returns>
        /// Nombre de usuario
        /// </returns>
        public String GetNombreUsuario()
        {
            // A player who is not signed in is shown as a translated "Jugador" plus a 1-based
            // number, so PlayerIndex.Two shows as "Jugador 2".
            if (Gamer.SignedInGamers[this.playerIndex] != null)
                return Gamer.SignedInGamers[this.playerIndex].Gamertag;
            else
                    
                return Idioma.Traducir("Jugador") +" "+ (1+InfoJugador.PlayerIndexToInt(this.playerIndex));
        }

        



        /// <summary>
        /// Se fija el flag que indica si está jugando algún jugador
        /// </summary>
        public void SetControladoPorUsr(bool controladoPorUsr)
        {
            this.controladoPorUsr = controladoPorUsr;
        }

        /// <summary>
        /// Devuelve si el jugador está controlado por un usuario real o no. Si el usuario se ha desconectado, pone el jugador de nuevo
        /// al estado que tenía inicialmente antes de que el usuario lo añadiese
        /// </summary>
        /// <returns>
        /// Booleano que indica si el usuario está controlado por IA o no
        /// </returns>
        public bool GetControladoPorUsr()
        {
            if (controladoPorUsr)
            {
                // While the system guide is open, sign-in state can be momentarily missing, so no
                // sign-out check is done then.
                if (!Guide.IsVisible)//Sólo tratarse de invalidar los jugadores desconectados cuando no estemos en el menú sistema de xbox live
                {
                    // The user signed out: the slot goes back to not user-controlled and all
                    // progress is cleared, in the same way as the constructor. Any change to the
                    // initial values must be made in both places.
                    if (Gamer.SignedInGamers[this.playerIndex] == null)
                    {
                        this.controladoPorUsr = false;
                        this.eliminado = false;

                        this.infoResultadoMinijuego = new InfoResultadoMinijuego();
                        this.numVidas = 3;
                        this.puntuacion = 0;

                        //Dias y minijuegos desbloqueados para elegir
                        this.numDiasDesbloqueados = 0;
                        this.numMinijuegosDesbloqueados = InfoMinijuegos.TipoMinijuegoToInt(InfoMinijuegos.TipoMinijuego.SE_BUSCA);
                



                        //PUNTUACIONES
                        //PUNTUACIONES MAXIMAS DIAS
                        maximasPuntuacionesDia = new GrupoPuntuaciones[Nene_Minigames.Mapa.PantallaSeleccionDia.NUM_DIAS];

                        for (int i = 0; i < maximasPuntuacionesDia.Length; i++)
                            maximasPuntuacionesDia[i] = new GrupoPuntuaciones(Nene_Minigames.Mapa.PantallaSeleccionDia.NUM_MAXIMAS_PUNTUACIONES_DIA);
                        //PUNTUACIONES MINIJUEGOS                



                        //Máximas puntuaciones por minijuego
                        maximasPuntuacionesMinijuego = new GrupoPuntuaciones[InfoMinijuegos.NUM_MAX_MINIJUEGOS][];
                        for (int i = 0; i < maximasPuntuacionesMinijuego.Length; i++)
                        {
                            maximasPuntuacionesMinijuego[i] = new GrupoPuntuaciones[6];//6 niveles de dificultad
                            for (int j = 0; j < maximasPuntuacionesMinijuego[i].Length; j++)
                                maximasPuntuacionesMinijuego[i][j] = new GrupoPuntuaciones(5);
                        }
                        //fin puntuaciones minijuegos
                    }
                }
            }

            // This getter can change state, so calling it can wipe a player's data if they are not
            // signed in.
            return controladoPorUsr;
        }

        /// <summary>
        /// Se fija desde el combate el flag que marca a un jugador como eliminado de la partida
        /// </summary>
        public void SetEliminado(bool eliminado)
        {
            this.eliminado = eliminado;
        }


        /// <summary>
        /// Devuelve el flag que marca al jugador como eliminado de la partida
        /// </summary>
        public bool GetEliminado()
        {
            return eliminado;
        }


        /// <summary>
        /// Devuelve el identificador del jugador, en el caso de XboxLive puede cambiar en cada sesión, de momento no son reconectables
        /// a no ser que hubiera un reestablecimiento de conexión por parte de XboxLive
        /// </summary>
        public PlayerIndex GetPlayerIndex()
        {
            return playerIndex;
        }

        /// <summary>
        /// Fija el color del jugador en base a un ColorJugador
        /// </summary>
        public void SetColor(ColorJugador colorJugador)
        {
            this.colorJugador = colorJugador;
        }

        /// <summary>
        /// Devuelve el color del jugador en base a un ColorJugador
        /// </summary>
        public ColorJugador GetColor()
        {
            return colorJugador;
        }



        /// <summary>
        /// Propiedad que devuelve la modulación en base a un ColorJugador
        /// </summary>
        public Color GetModulacionColor()
        {
            // White is the default if the enum gains a value not covered below.
            Color modulacionColor = Color.White;

            switch (this.colorJugador)
            {
                case ColorJugador.AZUL: modulacionColor = new Color(0, 0, 255); break;
                case ColorJugador.ROJO: modulacionColor = new Color(255, 0, 0); break;
                case ColorJugador.VERDE: modulacionColor = new Color(0, 128, 0); break;
                case ColorJugador.AMARILLO: modulacionColor = new Color(255, 255, 0); break;
            }

            return modulacionColor;
        
        }


        /// <summary>
        /// Lighter pastel version of the player colour, with the same white default.
        /// </summary>
        public Color GetModulacionColorAtenuada()
        {
            Color modulacionColor = Color.White;

            switch (this.colorJugador)
            {
                case ColorJugador.AZUL: modulacionColor = new Color(150, 150, 255); break;
                case ColorJugador.ROJO: modulacionColor = new Color(255, 150, 150); break;
                case ColorJugador.VERDE: modulacionColor = new Color(130, 255, 130); break;
                case ColorJugador.AMARILLO: modulacionColor = new Color(255, 255, 130); break;
            }

            return modulacionColor;           
        }

        /// <summary>
        /// Propiedad que devuelve la modulación de sombras en base a un ColorJugador
        /// </summary>
        public Color GetModulacionColorSombrasTexto()
        {
            Color modulacionColor = Color.White;

            switch (this.colorJugador)
            {
                case ColorJugador.AZUL: modulacionColor = new Color(85,85,144); break;
                case ColorJugador.ROJO: modulacionColor = new Color(148, 87, 87); break;
                case ColorJugador.VERDE: modulacionColor = new Color(73, 144, 73 ); break;
                case ColorJugador.AMARILLO: modulacionColor = new Color(144, 144, 73); break;
            }

            return modulacionColor;

        }

        public void SetInfoUltimoMinijuegoJugado(InfoResultadoMinijuego infoResultadoMinijuego)
        {
            this.infoResultadoMinijuego = infoResultadoMinijuego;
        }



        /// <summary>
        /// Devuelve la info del minijuego del que viene el jugador, sólo incluye la info de los minijuegos en general,
        /// si es un combate devuelve dicha info
        /// </summary>
        public InfoResultadoMinijuego GetInfoUltimoMinijuegoJugado()
        {
            return this.infoResultadoMinijuego;
        }



        /// <summary>
        /// Incrementa o decrementa el número de vidas en función de  un valor que puede ser -1 o 1
        /// </summary>
        public void IncrementarNumVidas(int incrementoNumVidas)
        {
            // No bounds check; lives can go negative or above 3, so callers decide when a player
            // is eliminated.
            this.numVidas += incrementoNumVidas;
        }

        /// <summary>
        /// Obtiene el número de vidas actuales de un jugador
        /// </summary>
        public int GetNumVidas()
        {
            return numVidas;
        }

        /// <summary>
        /// obtiene la puntuación guardada del jugador, que será la última en completar el minijuego anterior
        /// </summary>
        public double GetPuntuacion()
        {
            return puntuacion;
        }

        /// <summary>
        /// Para almacenar la puntuación del jugador, usable en minijuegos y en competiciones, poder incrementar la puntuación
        /// </summary>
        public void IncrementaPuntuacion(double incrementoPuntuacion)
        {
            puntuacion += incrementoPuntuacion;
        }




        /// <summary>
        /// Desbloquea dias en el modo pasatiempo
        /// </summary>
        public void SetNumDiasDesbloqueados(int numDiasDesbloqueados)
        {
            // Capped at 6 days unlocked; there is no lower bound.
            this.numDiasDesbloqueados = Math.Min(numDiasDesbloqueados, 6);
        }

        /// <summary>
        /// Obtiene el numero de dias desbloqueados en el modo pasatiempo
        /// </summary>
        public int GetNumDiasDesbloqueados()
        {
            return this.numDiasDesbloqueados;
        }


        /// <summary>
        /// Desbloquea minijuegos en el modo pasatiempo
        /// </summary>
        public void SetNumMinijuegosDesbloqueados(int numMinijuegosDesbloqueados)
        {
            // Capped at 9 minigames unlocked; there is no lower bound.
            this.numMinijuegosDesbloqueados = Math.Min(numMinijuegosDesbloqueados,9);
        }

        /// <summary>
        /// Obtiene el numero de minijuegos desbloqueados en el modo pasatiempo
        /// </summary>
        public int GetNumMinijuegosDesbloqueados()
        {
            return this.numMinijuegosDesbloqueados;
        }


        //**************MÁXIMAS PUNTUACIONES

        public GrupoPuntuaciones[] GetMaximasPuntuacionesDias()
        {
            return maximasPuntuacionesDia;
        }

        public GrupoPuntuaciones GetMaximasPuntuacionesDia(int numDia)
        {
            // Returns null for an out-of-range day instead of throwing, so callers must check for
            // null.
            if (numDia >= 0 && numDia < maximasPuntuacionesDia.Length)
                return maximasPuntuacionesDia[numDia];
            else
                return null;
        }

        public GrupoPuntuaciones[] GetMaximasPuntuacionesMinijuegos(InfoMinijuegos.TipoMinijuego tipoMinijuego)
        {
            return maximasPuntuacionesMinijuego[InfoMinijuegos.TipoMinijuegoToInt(tipoMinijuego)];
        }

        public GrupoPuntuaciones GetMaximasPuntuacionesMinijuego(InfoMinijuegos.TipoMinijuego tipoMinijuego, int nivelDificultad)
        {
            // Difficulty is clamped to 0..5 to match the 6 levels allocated in the constructor. An
            // out-of-range level silently reads the nearest table.
            nivelDificultad = Math.Max(nivelDificultad, Minijuegos.MedidorDificultad.NIVEL_MIN_DIFICULTAD);
            nivelDificultad = Math.Min(nivelDificultad, Minijuegos.MedidorDificultad.NIVEL_MAX_DIFICULTAD);
            return maximasPuntuacionesMinijuego[InfoMinijuegos.TipoMinijuegoToInt(tipoMinijuego)][nivelDificultad];
        }



        /// <summary>
        /// Fija el flag que indica si hay que cargar la información del jugador de disco
        /// </summary>
        public void SetHayQueCargarInfoDeDisco(bool hayQueCargarInfoDeDisco)
        {
            this.hayQueCargarInfoDeDisco = hayQueCargarInfoDeDisco;
        }

        public bool GetHayQueCargarInfoDeDisco()
        {
            return hayQueCargarInfoDeDisco;
        }

        public void SetHayQueGuardarInfoJugadorEnDisco(bool hayQueGuardarInfoJugadorEnDisco)
        {
            this.hayQueGuardarInfoJugadorEnDisco = hayQueGuardarInfoJugadorEnDisco;
        }

        public bool GethayQueGuardarInfoJugadorEnDisco()
        {
            return hayQueGuardarInfoJugadorEnDisco;
        }

        public void TryGuardarInfoJugadorEnFichero()
        {
            // Saving only happens for a signed-in gamer; otherwise nothing is flagged or written.
            if (Gamer.SignedInGamers[this.playerIndex] != null)//Si no hay ningún jugador identificado, no permitir guardar la información, porque algo ha ido mal
            {
                // The flag is set before the device check, so a save still marks itself pending
                // while a device is being chosen.
                this.hayQueGuardarInfoJugadorEnDisco = true;

                if (GestorFicheros.GetStorageDevice(this.playerIndex) != null)
                {
                    GestorFicheros.GuardarInfoJugadorEnFichero(this);
                }
                else//Si el dispositivo es null, siempre que se quiera guardar es neceario elegirlo antes de salvar la información
                {
                    // With no device yet, this call only starts the device picker, and nothing is
                    // written on this call.
                    GestorFicheros.ElegirDispositivoAlmacenamiento(this.playerIndex);
                }
            }

        }

    }
}
