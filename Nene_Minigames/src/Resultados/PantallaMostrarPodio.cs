/*
 * Shows the podium screen after a minigame. It lists players by place with the points they gained,
 * and puts figures on a podium whose bodies take the colours of the user-controlled players at
 * each place. The constructor builds every drawable once on a private 1280x720 MotorGrafico2D.
 * Reset fills them from InfoJugadores' positions in the last minigame played and moves to the
 * waiting state. Update then cycles the body colours of players who share a place and ends the
 * screen once BotonMultiple reports that all players pressed A; callers poll
 * GetHaFinalizadoPantalla for that. Draw renders everything through the private engine.
 */
namespace Nene_Minigames.Resultados
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Graphics;
    using Microsoft.Xna.Framework.Input;

    using RenteRa;
    using RenteRa.objetosDibujables;

    using Nene_Minigames.Configuracion;
    using Nene_Minigames.Idiomas;
    using Nene_Minigames.Minijuegos;
    using Microsoft.Xna.Framework.Content;

    public class PantallaMostrarPodio
    {
        /// <summary>
        /// CARGANDO lasts only while Reset runs, and FIN lasts until the next Reset.
        /// </summary>
        private enum Estado
        {
            CARGANDO,
            ESPERANDO_JUGADORES_PULSEN_A,
            FIN
        }

        private Estado estado = Estado.CARGANDO;

        private MotorGrafico2D motorGrafico2D = null;
        private InfoJugadores infoJugadores = null;


        private Fondo fondo = null;
        private Fotograma fotogramaPodio = null;
        private BotonMultiple botonMultipleA = null;

        private Fotograma[] fotogramasNenes = null;
        private Fotograma[] fotogramasCuerposNenes = null;

        private Texto[] textoPosicionesRanking = null;

        /// <summary>
        /// For each podium figure, the colours of the user-controlled players placed there. More
        /// than one entry means a tie, or several players from fourth place down sharing the last
        /// figure, and Update cycles the body through them. indiceListasColoresCuerpos holds the
        /// colour currently shown.
        /// </summary>
        private List<InfoJugador.ColorJugador>[] listasColoresCuerpos = null;
        private int[] indiceListasColoresCuerpos = null;

        /// <summary>
        /// Game time of the last colour cycle; zero makes the next Update cycle at once.
        /// </summary>
        private TimeSpan ultimoInstante = TimeSpan.Zero;

        public PantallaMostrarPodio(InfoJugadores infoJugadores, GraphicsDeviceManager graphics, ContentManager content)
        {
            this.infoJugadores = infoJugadores;

            this.motorGrafico2D = new MotorGrafico2D(graphics, content);
            this.motorGrafico2D.SetResolucion(1280, 720);

            Fotograma fotogramaFondo = new Fotograma(this.motorGrafico2D.CargarTextura("texturas\\borrar\\resoluciones"),
                       new Rectangle(0, 0, 1280, 720));
            this.motorGrafico2D.AddObjetoDibujable(fotogramaFondo);

            this.fondo = new Fondo(this.motorGrafico2D);
            this.motorGrafico2D.AddObjetoDibujable(this.fondo);

            this.fotogramaPodio = new Fotograma(this.motorGrafico2D.CargarTextura("texturas\\resultadoMinijuego\\resultado_podio"),
                    new Rectangle(0, 0, 500, 217));
            this.fotogramaPodio.SetPosicion(new Vector2(200, 350));
            this.motorGrafico2D.AddObjetoDibujable(this.fotogramaPodio);

            this.botonMultipleA = new BotonMultiple(this.motorGrafico2D, this.infoJugadores);
            this.motorGrafico2D.AddObjetoDibujable(this.botonMultipleA);

            this.fotogramasNenes = new Fotograma[InfoJugadores.NUM_MAX_JUGADORES];
            this.fotogramasCuerposNenes = new Fotograma[InfoJugadores.NUM_MAX_JUGADORES];

            // Each place gets a body frame added before its figure frame. Both use the podium
            // texture and have an empty source until set.
            for (int i = 0; i < this.fotogramasNenes.Length; i++)
            {
                this.fotogramasCuerposNenes[i] = new Fotograma(this.motorGrafico2D.CargarTextura("texturas\\resultadoMinijuego\\resultado_podio"),
                       Rectangle.Empty);
                this.motorGrafico2D.AddObjetoDibujable(this.fotogramasCuerposNenes[i]);

                this.fotogramasNenes[i] = new Fotograma(this.motorGrafico2D.CargarTextura("texturas\\resultadoMinijuego\\resultado_podio"),
                       Rectangle.Empty);
                this.motorGrafico2D.AddObjetoDibujable(this.fotogramasNenes[i]);
            }

            // Only figures 0 to 3 get a cell and a position. Figure 0 stands highest at y 170,
            // figure 1 sits to its left, figure 2 to its right, and figure 3 further right and
            // lowest.
            this.fotogramasNenes[0].SetRectanguloOrigenImagen(new Rectangle(0, 217, 108, 215));
            this.fotogramasNenes[0].SetPosicion(new Vector2(395, 170));

            this.fotogramasNenes[1].SetRectanguloOrigenImagen(new Rectangle(108, 217, 108, 215));
            this.fotogramasNenes[1].SetPosicion(new Vector2(230, 235));

            this.fotogramasNenes[2].SetRectanguloOrigenImagen(new Rectangle(108, 217, 108, 217));
            this.fotogramasNenes[2].SetPosicion(new Vector2(565, 280));

            this.fotogramasNenes[3].SetRectanguloOrigenImagen(new Rectangle(216, 217, 108, 217));
            this.fotogramasNenes[3].SetPosicion(new Vector2(820, 340));

            this.listasColoresCuerpos = new List<InfoJugador.ColorJugador>[InfoJugadores.NUM_MAX_JUGADORES];
            this.indiceListasColoresCuerpos = new int[InfoJugadores.NUM_MAX_JUGADORES];

            for (int i = 0; i < this.listasColoresCuerpos.Length; i++)
            {
                this.listasColoresCuerpos[i] = new List<InfoJugador.ColorJugador>(InfoJugadores.NUM_MAX_JUGADORES);
                this.listasColoresCuerpos[i].Clear();
                // Each body sits 30 px right of and 120 px below its figure, for example (425,
                // 290) for figure 0 at (395, 170).
                this.fotogramasCuerposNenes[i].SetPosicion(new Vector2(
                    this.fotogramasNenes[i].GetX() + 30,
                    this.fotogramasNenes[i].GetY() + 120));
            }


            // One ranking line per possible player; Reset sets the text, colour, font and position
            // of each.
            this.textoPosicionesRanking = new Texto[InfoJugadores.NUM_MAX_JUGADORES];
            for (int i = 0; i < this.textoPosicionesRanking.Length; i++)
            {
                this.textoPosicionesRanking[i] = new Texto(this.motorGrafico2D.CargarFuente("fuentes\\fuente_40"),
                "", Color.White);
                this.motorGrafico2D.AddObjetoDibujable(this.textoPosicionesRanking[i]);
            }
        }

        public void Reset()
        {
            this.estado = Estado.CARGANDO;

            this.botonMultipleA.Reset(new Vector2(1050, 600), Buttons.A, Idioma.Traducir("Aceptar"), Color.White, Color.Black);
            this.botonMultipleA.SetVisible(true);

            // All figures start hidden, and only places with at least one user-controlled player
            // are shown again below.
            for (int i = 0; i < this.fotogramasNenes.Length; i++)
            {
                this.fotogramasNenes[i].SetVisible(false);

                this.fotogramasCuerposNenes[i].SetVisible(false);
                this.listasColoresCuerpos[i].Clear();
                this.indiceListasColoresCuerpos[i] = 0;
            }

            int[] indicesParaOrdenar = this.infoJugadores.GetPosicionJugadoresEnUltimoMinijuegoJugado();
            int[] ordenConEmpates = new int[indicesParaOrdenar.Length];
            // Positions are copied because the ranking loop overwrites them. int.MaxValue becomes
            // NUM_MAX_JUGADORES so that it stays below the int.MaxValue marker that loop uses for
            // players already listed.
            for (int i = 0; i < ordenConEmpates.Length; i++)
            {
                ordenConEmpates[i] = indicesParaOrdenar[i];
                if (ordenConEmpates[i] == int.MaxValue)
                    ordenConEmpates[i] = InfoJugadores.NUM_MAX_JUGADORES;
            }

            for (int i = 0; i < ordenConEmpates.Length; i++)
            {
                if (this.infoJugadores.GetInfoJugador(i).GetControladoPorUsr())
                {

                   // Places from fourth down, including players without a position, all share
                   // figure 3, while second place uses figure 1. The body cell's x is 324 plus 45
                   // per colour index.
                   int idxFotograma = System.Math.Min(ordenConEmpates[i], 3);
                   this.fotogramasNenes[idxFotograma].SetVisible(true);
                   this.fotogramasCuerposNenes[idxFotograma].SetVisible(true);
                   this.fotogramasCuerposNenes[idxFotograma].
                       SetRectanguloOrigenImagen(new Rectangle(
                            324 + 45*InfoJugador.ColorJugadorToInt(this.infoJugadores.GetInfoJugador(i).GetColor()),
                                    217, 45, 52));

                   // Several user-controlled players at the same figure add several colours to one
                   // list, which Update then cycles.
                   this.listasColoresCuerpos[idxFotograma].Add(
                       this.infoJugadores.GetInfoJugador(i).GetColor());

                }
            }


            // Repeated minimum search: each pass lists the player with the lowest remaining
            // position, then marks that player with int.MaxValue. Lines therefore come out in
            // position order, and ties come out in player index order because only a strictly
            // smaller value replaces the current pick.
            for (int i = 0; i < this.textoPosicionesRanking.Length; i++)
            {
                int minPosicion = int.MaxValue;
                int jugadorMinPosicion = 0;

                // encontramos la posicion mínima
                for(int j = 0; j < ordenConEmpates.Length; j++)
                {
                    if (ordenConEmpates[j] < minPosicion)
                    {
                        minPosicion = ordenConEmpates[j];
                        jugadorMinPosicion = j;
                    }
                }

                // Positions at or above NUM_MAX_JUGADORES mean no place. Players not controlled by
                // a user are listed in grey with the "NoHaJugado" text, and users in their own
                // colour with the "NoSuperadoMinijuego" text.
                if (minPosicion >= InfoJugadores.NUM_MAX_JUGADORES)
                {
                    if (!this.infoJugadores.GetInfoJugador(jugadorMinPosicion).GetControladoPorUsr())
                    {
                        this.textoPosicionesRanking[i].SetTexto(
                             this.infoJugadores.GetInfoJugador(jugadorMinPosicion).GetNombreUsuario()
                             + " " + Idioma.Traducir("NoHaJugado"));

                        this.textoPosicionesRanking[i].SetColor(new Color(180, 180, 180));
                        this.textoPosicionesRanking[i].SetColorSombra(new Color(128, 128, 128));
                    }
                    else
                    {
                        this.textoPosicionesRanking[i].SetTexto(
                             this.infoJugadores.GetInfoJugador(jugadorMinPosicion).GetNombreUsuario()
                             + " " + Idioma.Traducir("NoSuperadoMinijuego"));

                        this.textoPosicionesRanking[i].SetColor(this.infoJugadores.GetInfoJugador(jugadorMinPosicion).GetModulacionColor());
                        this.textoPosicionesRanking[i].SetColorSombra(Color.Black);
                    }
                }
                else
                {
                    // Position is zero-based, so 0 shows as 1º, followed by the name and the score
                    // increment.
                    this.textoPosicionesRanking[i].SetTexto(
                     (minPosicion + 1).ToString() + "º - " + this.infoJugadores.GetInfoJugador(jugadorMinPosicion).GetNombreUsuario() +
                     " (+" + this.infoJugadores.GetInfoJugador(jugadorMinPosicion).GetInfoUltimoMinijuegoJugado().GetIncrementoPuntuacion() + ")");

                    this.textoPosicionesRanking[i].SetColor(this.infoJugadores.GetInfoJugador(jugadorMinPosicion).GetModulacionColor());
                    this.textoPosicionesRanking[i].SetColorSombra(Color.Black);
                }


                string strFuente = "";
                int offsetSombra = 3;
                // Font size falls with the place: first uses size 40, second and third use 30, and
                // all others use 20 with a smaller shadow, players without a position included.
                switch (minPosicion)
                {
                    case 0:
                        strFuente = "fuentes\\fuente_40";
                        break;
                    case 1:
                    case 2:
                        strFuente = "fuentes\\fuente_30";
                        break;
                    default:
                        strFuente = "fuentes\\fuente_20";
                        offsetSombra = 2;
                        break;
                }
                // Text and font are set before GetAncho is read, so the width matches what will be
                // drawn.
                this.textoPosicionesRanking[i].SetMiFuente(this.motorGrafico2D.CargarFuente(strFuente));

                // Lines are right-aligned at x 1100 and spaced 70 px apart, so the third line (i
                // 2) sits at y 220.
                this.textoPosicionesRanking[i].SetPosicion(new Vector2(
                    1100 - this.textoPosicionesRanking[i].GetAncho(),
                    80 + i * 70));

                this.textoPosicionesRanking[i].SetDistanciaSombra(offsetSombra);

                ordenConEmpates[jugadorMinPosicion] = int.MaxValue;
            }

            // Zero makes the first Update after Reset cycle body colours at once.
            this.ultimoInstante = TimeSpan.Zero;

            this.estado = Estado.ESPERANDO_JUGADORES_PULSEN_A;
        }

        /// <summary>
        /// Callers poll this after Update to know when to leave the screen.
        /// </summary>
        public bool GetHaFinalizadoPantalla()
        {
            return this.estado == Estado.FIN;
        }

        public void Update(GameTime gameTime)
        {
            switch (this.estado)
            {
                case Estado.CARGANDO:
                    break;
                case Estado.ESPERANDO_JUGADORES_PULSEN_A:
                    this.botonMultipleA.Update(gameTime);

                    // Cycles when no cycle has run since Reset, or when the Milliseconds component
                    // of the time since the last cycle is above 750.
                    if (!(gameTime.TotalGameTime.Subtract(this.ultimoInstante).Milliseconds <= 750
                        && (this.ultimoInstante != TimeSpan.Zero)))
                    {
                        for (int i = 0; i < this.listasColoresCuerpos.Length; i++)
                        {
                            if (this.listasColoresCuerpos[i].Count() > 0)
                            {
                                // Advances this figure's colour with wrap-around. With one colour
                                // the index stays at 0; with two it alternates 0, 1, 0.
                                this.indiceListasColoresCuerpos[i] = (this.indiceListasColoresCuerpos[i] + 1)
                                                                % this.listasColoresCuerpos[i].Count();

                                this.fotogramasCuerposNenes[i].
                                            SetRectanguloOrigenImagen(new Rectangle(
                                                324 + 45 * InfoJugador.ColorJugadorToInt(this.listasColoresCuerpos[i].ElementAt(this.indiceListasColoresCuerpos[i])),
                                                        217, 45, 52));
                            }
                        }
                        this.ultimoInstante = gameTime.TotalGameTime;
                    }

                    // The screen ends only once the button reports that all players have pressed.
                    if (this.botonMultipleA.GetTodosJugadoresHanPulsado())
                    {
                        GestorMusica.ReproducirSonido(GestorMusica.TipoSonido.ACEPTAR, 0.3f, 0.0f, 0.0f);
                        this.estado = Estado.FIN;
                    }
                    break;
                case Estado.FIN:
                    break;
            }
        }

        public void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
            // The engine holds every drawable added in the constructor, so drawing it draws the
            // whole screen.
            if (this.motorGrafico2D != null)
                this.motorGrafico2D.Draw(spriteBatch, gameTime);
        }
    }
}
