/*
 * Shows a scrolling credits screen on a 1280x720 2D engine. A fixed list of strings, where a
 * leading '#' marks a section title, is fed through a pool of twenty text objects that move up the
 * screen and are refilled at the bottom as they leave the top. The constructor builds the engine
 * objects and the string list once. Reset must then run before each showing, because it
 * retranslates the titles, refreshes the player names, places the pool below the screen and fills
 * it. Update advances the scroll in 4 px steps and ends the screen either when the B button object
 * reports a press or when every slot has scrolled off empty; GetHaTerminado exposes that end and
 * Draw renders the engine.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Media;

using RenteRa;
using RenteRa.objetosDibujables;
using RenteRa.recursos;

using Nene_Minigames.Configuracion;

namespace Nene_Minigames.Creditos
{
    public class PantallaCreditos
    {
        #region Enumerados
        /// <summary>
        /// CARGANDO is only held while Reset is running; MOSTRANDO_CREDITOS scrolls and reads the
        /// button; FIN makes Update do nothing and GetHaTerminado return true.
        /// </summary>
        private enum Estado { CARGANDO, MOSTRANDO_CREDITOS, FIN };
        #endregion
        private InfoJugadores infoJugadores = null;
        private MotorGrafico2D motorGrafico2D = null;
        private InfoJugador infoJugador = null;
        private Estado estado = Estado.CARGANDO;
        /// <summary>
        /// Pool of twenty text objects reused for every credit line; each one gets a new string
        /// when it leaves the top of the screen.
        /// </summary>
        private Texto[] textosLineasDeCreditos = null;
        /// <summary>
        /// Credit lines in display order; a '#' first character marks a title, which CargarLinea
        /// strips and draws in white instead of grey.
        /// </summary>
        private string[] stringCreditos = null;
        /// <summary>
        /// Game time of the last scroll step, used to space the steps apart.
        /// </summary>
        private TimeSpan ultimoInstante = TimeSpan.Zero;
        /// <summary>
        /// Index in stringCreditos of the next line to hand out; it only grows until Reset sets it
        /// back to 0.
        /// </summary>
        private int ultimaLineaLeida = 0;
        /// <summary>
        /// Counts slots recycled after the list ran out; reaching the pool size ends the screen.
        /// </summary>
        private int numLineasTextoMostradasSinContenido = 0;
        private Minijuegos.Boton botonB = null;

        public PantallaCreditos(InfoJugadores infoJugadores, GraphicsDeviceManager graphics, ContentManager content)
        {
            this.infoJugadores = infoJugadores;
            //Construimos el motor gráfico
            this.motorGrafico2D = new MotorGrafico2D(graphics, content);
            // The positions used below (start at y = 720, centre at x = 640) rely on this 1280x720
            // resolution.
            this.motorGrafico2D.SetResolucion(1280, 720);

            //Creamos el fondo de la aplicación
            Minijuegos.Fondo spr_fondo = new Minijuegos.Fondo(this.motorGrafico2D);
            this.motorGrafico2D.AddObjetoDibujable(spr_fondo);


            //String con los créditos
            if (stringCreditos == null)
            {
                // TraducirTitulos finds titles by counting '#' lines, so adding, removing or
                // reordering a title here needs the matching case there. The four player-name
                // entries and the final empty string must stay as the last five items, because
                // TraducirTitulos rewrites them by offset from the end.
                stringCreditos = new string[] {
                "#- Nene Minigames -",
                "",
                "#" + Nene_Minigames.Idiomas.Idioma.Traducir("CreditosDASP"),
                "Autor Ejemplo",
                "",
                "#" + Nene_Minigames.Idiomas.Idioma.Traducir("CreditosTradEN"),
                "Traductora Ejemplo",
                "Autor Ejemplo",
                "",
                "#" + Nene_Minigames.Idiomas.Idioma.Traducir("CreditosTradES"),
                "Autor Ejemplo",
                "",
                "#" + Nene_Minigames.Idiomas.Idioma.Traducir("CreditosTradCA"),
                "Autor Ejemplo",
                "",
                "#" + Nene_Minigames.Idiomas.Idioma.Traducir("CreditosTesting"),
                "Probador Ejemplo 1",
                "Probador Ejemplo 2",
                "Probador Ejemplo 3",
                "Traductora Ejemplo",
                "Probador Ejemplo 4",
                "Probador Ejemplo 5",
                "Probador Ejemplo 6",
                "Probador Ejemplo 7",
                "Probador Ejemplo 8",
                "Probador Ejemplo 9",
                "Autor Ejemplo",
                "Probador Ejemplo 10",
                "Probador Ejemplo 11",
                "Probador Ejemplo 12",
                "Probador Ejemplo 13",
                "Probador Ejemplo 14",
                "Probador Ejemplo 15",
                "Probador Ejemplo 16",
                "Probador Ejemplo 17",
                "Probador Ejemplo 18",
                "Probador Ejemplo 19",
                "Probador Ejemplo 20",
                "Probador Ejemplo 21",
                "Probador Ejemplo 22",
                "Probador Ejemplo 23",
                "Probador Ejemplo 24",
                "Probador Ejemplo 25",
                "Probador Ejemplo 26",
                "Probador Ejemplo 27",
                "Probador Ejemplo 28",
                "Probador Ejemplo 29",
                "Probador Ejemplo 30",
                "",
                "#" + Nene_Minigames.Idiomas.Idioma.Traducir("CreditosAgradecimientos"),
                "Colaborador Ejemplo 1",
                "Colaborador Ejemplo 2",
                "Colaborador Ejemplo 3",
                "Colaborador Ejemplo 4",
                "Colaborador Ejemplo 5",
                "Colaborador Ejemplo 6",
                "Colaborador Ejemplo 7",
                "Colaborador Ejemplo 8",
                "Colaborador Ejemplo 9",
                "Colaborador Ejemplo 10",
                "Colaborador Ejemplo 11",
                "",
                "#" + Nene_Minigames.Idiomas.Idioma.Traducir("CreditosAgradecimientosEsp"),
                this.infoJugadores.GetInfoJugador(0).GetNombreUsuario(),
                this.infoJugadores.GetInfoJugador(1).GetNombreUsuario(),
                this.infoJugadores.GetInfoJugador(2).GetNombreUsuario(),
                this.infoJugadores.GetInfoJugador(3).GetNombreUsuario(),
                ""
                } ;
            }

            //Inicializamos las líneas de los créditos
            MiFuente fuente = this.motorGrafico2D.CargarFuente(@"fuentes\fuente_30");
            // Twenty slots 50 px apart span 1000 px, more than the 720 px screen, so lines keep
            // coming in while others leave at the top.
            this.textosLineasDeCreditos = new Texto[20];
            for (int a = 0; a < this.textosLineasDeCreditos.Length; a++)
            {
                // Text starts empty; Reset fills it through CargarLinea.
                this.textosLineasDeCreditos[a] = new Texto(fuente, "", Color.White);
                this.motorGrafico2D.AddObjetoDibujable(this.textosLineasDeCreditos[a]);
            }

            //Creamos el botón de volver
            this.botonB = new Nene_Minigames.Minijuegos.Boton(this.motorGrafico2D);
            this.motorGrafico2D.AddObjetoDibujable(this.botonB);
        }


        /// <summary>
        /// Must run before each showing: it reuses the objects made in the constructor and restarts
        /// reading from the first credit line.
        /// </summary>
        public void Reset(InfoJugador infoJugador)
        {
            //Reseteamos el fondo de pantalla
            Minijuegos.Fondo.Reset(Minijuegos.Fondo.TipoFondo.CREDITOS);

            this.infoJugador = infoJugador;
            this.estado = Estado.CARGANDO;
            //Modificamos los strings de títulos para que sean traducibles
            this.TraducirTitulos();
            //Reseteamos las líneas de texto del crédutios
            this.ultimaLineaLeida = 0;
            // The empty-slot count must go back to 0 here, or a second showing would end as soon
            // as a few slots recycle.
            this.numLineasTextoMostradasSinContenido = 0;
            for (int a = 0; a < this.textosLineasDeCreditos.Length; a++)
            {
                // Slots start below the bottom edge at y = 720, 770, ..., 1670, so the credits
                // scroll in from off-screen; CargarLinea keeps this Y and only sets X.
                this.textosLineasDeCreditos[a].SetPosicion(new Vector2(0, 720 + (a * 50)));
                // Slot a receives line a, because ultimaLineaLeida was set to 0 just above and
                // each call advances it by one.
                this.CargarLinea(a);
            }

            //Reseteamos el botón de volver
            this.botonB.Reset(infoJugador, new Vector2(1050, 600), Buttons.B, Nene_Minigames.Idiomas.Idioma.Traducir("Volver"), Color.White, Color.Black, false);

            this.estado = Estado.MOSTRANDO_CREDITOS;
        }


        /// <summary>
        /// True once a B press or the end of the scroll has set FIN.
        /// </summary>
        public bool GetHaTerminado()
        {
            return this.estado == Estado.FIN;
        }


        public void Update(GameTime gameTime)
        {
            switch (this.estado)
            {
                case Estado.CARGANDO:
                    break;

                case Estado.MOSTRANDO_CREDITOS:
                    // The button is only updated, and a press only checked, while the credits are
                    // scrolling.
                    this.botonB.Update(gameTime);

                    if (this.botonB.GetHaSidoPulsadoPorJugador())
                    {
                        //Sonido
                        GestorMusica.ReproducirSonido(GestorMusica.TipoSonido.CANCELAR, 0.3f, 0, 0);

                        // The scroll below still runs for the rest of this call; FIN stops it from
                        // the next call on.
                        this.estado = Estado.FIN;
                    }

                    // A step runs when the Milliseconds part of the time since the last step
                    // exceeds 40, and moves every slot up by 4 px.
                    if ((gameTime.TotalGameTime - this.ultimoInstante).Milliseconds > 40)
                    {
                        for (int a = 0; a < this.textosLineasDeCreditos.Length; a++)
                        {
                            Vector2 pos = this.textosLineasDeCreditos[a].GetPosicion();
                            pos.Y -= 4;

                            // A slot whose next position is above y = -70 has left the screen and
                            // is recycled with the next line.
                            if (pos.Y < -70)
                            {
                                // Slots leave the top in rotation, so twenty recycles in a row
                                // with nothing to load mean every slot, including the one that
                                // held the last real line, has scrolled off.
                                if (!this.CargarLinea(a))
                                {
                                    //En el caso que no hubiera más líneas de texto que mostrar:
                                    this.numLineasTextoMostradasSinContenido++;
                                    //Si ya se han cargado todas las líneas en la pantalla pasa a ser fin
                                    if (this.numLineasTextoMostradasSinContenido >= this.textosLineasDeCreditos.Length)
                                    {
                                        this.estado = Estado.FIN;
                                    }
                                }
                                // The moved position was not stored yet, so this re-read gets the
                                // pre-step Y together with the X that CargarLinea centred; e.g. a
                                // slot stored at -68 steps to -72, is recycled, re-reads -68 and
                                // is sent to 929, below the 720 px bottom.
                                pos = this.textosLineasDeCreditos[a].GetPosicion();
                                pos.Y += 997;
                            }
                            this.textosLineasDeCreditos[a].SetPosicion(pos);
                        }
                        // Recorded only when a step ran, so the gap is measured from the last
                        // movement, not from the last frame.
                        this.ultimoInstante = gameTime.TotalGameTime;
                    }
                    break;

                case Estado.FIN:
                    break;
            }
        }


        public void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
            // The background, lines and button were all added to the engine, so this one call
            // draws the whole screen.
            if (this.motorGrafico2D != null) this.motorGrafico2D.Draw(spriteBatch, gameTime);
        }


        /// <summary>
        /// Función para traducir las líneas de título
        /// </summary>
        private void TraducirTitulos()
        {
            // Titles are matched by their order among '#' lines, not by their text, so the
            // numbering in the switch follows the order of the constructor's list.
            if (this.stringCreditos != null)
            {
                int numTitulo = 0;
                for (int a = 0; a < this.stringCreditos.Length; a++)
                {
                    if (this.stringCreditos[a].StartsWith("#"))
                    {
                        switch (numTitulo)
                        {
                            //El primer título es el propio nombre del juego y no tiene porqué traducirse
                            case 0:
                                break;
                            case 1:
                                this.stringCreditos[a] = "#" + Nene_Minigames.Idiomas.Idioma.Traducir("CreditosDASP");
                                break;
                            case 2:
                                this.stringCreditos[a] = "#" + Nene_Minigames.Idiomas.Idioma.Traducir("CreditosTradEN");
                                break;
                            case 3:
                                this.stringCreditos[a] = "#" + Nene_Minigames.Idiomas.Idioma.Traducir("CreditosTradES");
                                break;
                            case 4:
                                this.stringCreditos[a] = "#" + Nene_Minigames.Idiomas.Idioma.Traducir("CreditosTradCA");
                                break;
                            case 5:
                                this.stringCreditos[a] = "#" + Nene_Minigames.Idiomas.Idioma.Traducir("CreditosTesting");
                                break;
                            case 6:
                                this.stringCreditos[a] = "#" + Nene_Minigames.Idiomas.Idioma.Traducir("CreditosAgradecimientos");
                                break;
                            case 7:
                                this.stringCreditos[a] = "#" + Nene_Minigames.Idiomas.Idioma.Traducir("CreditosAgradecimientosEsp");
                                break;
                        }
                        // Counted for every '#' line, including the first, which is left as it is.
                        numTitulo++;
                    }
                }

                //Modificamos los agradecmientos a los jugadores
                for (int a = 0; a < InfoJugadores.NUM_MAX_JUGADORES; a++)
                {
                    // Name entries are counted from five before the end; with four players this
                    // clears the four name entries and leaves the final empty line untouched.
                    this.stringCreditos[this.stringCreditos.Length - 5 + a] = "";
                }
                // numPlayer packs the names of signed-in gamers into the first name entries, so if
                // only gamers 0 and 2 are signed in their names fill the first two entries and the
                // other two stay empty.
                int numPlayer = 0;
                for (int a = 0; a < InfoJugadores.NUM_MAX_JUGADORES; a++)
                {
                    if (Microsoft.Xna.Framework.GamerServices.Gamer.SignedInGamers[InfoJugador.IntToPlayerIndex(a)] != null)
                    {
                        this.stringCreditos[this.stringCreditos.Length - 5 + numPlayer] = this.infoJugadores.GetInfoJugador(a).GetNombreUsuario();
                        numPlayer++;
                    }
                }
            }
        }


        /// <summary>
        /// Función para cargas una línea de texto en uno de los objetos textos
        /// </summary>
        private bool CargarLinea(int indice)
        {
            // Returns true when a line was loaded into the slot, false when the list is used up
            // and the slot is blanked instead.
            bool resul = false;
            if (this.ultimaLineaLeida < this.stringCreditos.Length)
            {
                this.textosLineasDeCreditos[indice].SetTexto(this.stringCreditos[this.ultimaLineaLeida]);
                // Normal lines are light grey; a title overrides this just below.
                this.textosLineasDeCreditos[indice].SetColor(new Color(210, 210, 210));
                if (this.stringCreditos[this.ultimaLineaLeida].StartsWith("#"))
                {
                    this.textosLineasDeCreditos[indice].SetColor(Color.White);
                    // The '#' marker is dropped so it is never drawn.
                    this.textosLineasDeCreditos[indice].SetTexto(this.stringCreditos[this.ultimaLineaLeida].Remove(0, 1));
                }
                // Centres the slot on the 1280 px screen using the width of the text actually
                // shown, after the '#' is removed, and keeps its current Y; e.g. a 300 px wide
                // line goes to x = 490.
                this.textosLineasDeCreditos[indice].SetPosicion(new Vector2(640 - (this.textosLineasDeCreditos[indice].GetAncho() / 2), this.textosLineasDeCreditos[indice].GetPosicion().Y));
                this.ultimaLineaLeida++;
                resul = true;
            }
            else
            {
                // Blank slots still scroll, and Update counts their recycling toward the end of
                // the screen.
                this.textosLineasDeCreditos[indice].SetTexto("");
                resul = false;
            }
            return resul;
        }
    }
}
