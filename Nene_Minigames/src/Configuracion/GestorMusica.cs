/*
 * Plays the game's sound effects and background music through XNA's SoundEffect and MediaPlayer.
 * Each asset is loaded from the ContentManager the first time it is requested and then kept in a
 * static field. SetContentManager must run before any playback, since every load goes through that
 * manager and it also builds the event delegates. Fixed songs start at once in ReproducirCancion.
 * The slow random mode only sets a state: Update, called each frame, stops the player, waits just
 * under a second and starts one of three slow songs, and two ActiveSongChanged handlers hand
 * control back so that the end of one slow song leads Update to pick a different one.
 */
using Nene_Minigames.Configuracion;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Media;
using RenteRa.recursos;
using System;

namespace Nene_Minigames.Configuracion
{
    public static class GestorMusica
    {
        /// <summary>
        /// Songs a caller can request. The first three each map to one fixed asset, while
        /// LENTA_RANDOM starts the rotation of slow songs that Update drives.
        /// </summary>
        public enum TipoCancion
        {
            ESCALA_DE_BLUES,
            FELICIDAD,
            RANCHERA,
            LENTA_RANDOM
        }

        /// <summary>
        /// Effects ReproducirSonido can play. The asset heard is chosen by the matching case, not
        /// by the value's name: ANGELITO_NENE loads cielo and CAJON loads topos\\maza, for example.
        /// </summary>
        public enum TipoSonido
        {
            /// <summary>
            /// NULL has no case in ReproducirSonido, so passing it plays nothing.
            /// </summary>
            NULL,
            ACEPTAR,
            CANCELAR,
            REDOBLE_TAMBORES,
            ANGELITO_NENE,
            LLUVIA_ESTRELLAS,
            MEGUI,
            CAJON,
            VASO,
            JUEZ_HABLAR,
            ASENTIR,
            NEGAR,
            LANZAR_GLOBO_1,
            LANZAR_GLOBO_2,
            POP,
            SILVIDO,
            BOMBA,
            HINCHAR,
            FINAL_BUENO,
            FINAL_MALO,
            MIEDO
        }

        /// <summary>
        /// Progress of the music player. Update acts only in PASAR_REPRODUCIR_MUSICA_LENTA and
        /// ESPERAR_STOP; the other states are waits that ReproducirCancion or the ActiveSongChanged
        /// handlers leave.
        /// </summary>
        private enum Estado
        {
            STOP,
            REPRODUCIENDO_MUSICA,
            /// <summary>
            /// Reached from a request for slow music or from the end handler; the next Update stops
            /// the player and moves on.
            /// </summary>
            PASAR_REPRODUCIR_MUSICA_LENTA,
            ESPERAR_STOP,
            /// <summary>
            /// The slow song has been handed to MediaPlayer, but ActiveSongChanged has not yet been
            /// raised for it.
            /// </summary>
            ESPERANDO_COMIENCE_MUSICA_LENTA,
            REPRODUCIENDO_MUSICA_LENTA
        }

        /// <summary>
        /// Shared by ReproducirCancion, Update and both event handlers. It starts in STOP, where
        /// Update does nothing until music is requested.
        /// </summary>
        private static Estado estado = Estado.STOP;

        /// <summary>
        /// Source of every audio load; null until SetContentManager is called.
        /// </summary>
        private static ContentManager content = null;

        //canciones
        private static Song cancion_EscalaDeBlues = null,
                            cancion_Felicidad = null,
                            cancion_Ranchera = null,
                            cancion_arpegiosADAE = null,
                            cancion_arpegiosCDFG = null,
                            cancion_arpegiosDAGA = null;

        /// <summary>
        /// Game time at which Update stopped the player, used to measure the pause before the next
        /// slow song.
        /// </summary>
        private static TimeSpan ultimoInstante = TimeSpan.Zero;
        /// <summary>
        /// Index from 0 to 2 of the last slow song, so that the next pick differs from it. The
        /// value -1 matches no index, so the first pick is never rejected.
        /// </summary>
        private static int idUltimaCancionLenta = -1;

        //sonidos
        private static SoundEffect sonidoAceptar = null,
                                   sonidoCancelar = null,
                                   sonidoRedobleTambores = null,
                                   sonidoAngelitoCielo = null,
                                   sonidoPoi = null,
                                   sonidoJuezHablar = null,
                                   sonidoAsentir = null,
                                   sonidoNegar = null,
                                   sonidoLanzarGlobo = null,
                                   sonidoLanzarGlobo2 = null,
                                   sonidoLluviaEstrellas = null,
                                   sonidoMegui = null,
                                   sonidoVaso = null,
                                   sonidoSilvido = null,
                                   sonidoCajon = null,
                                   sonidoBomba = null,
                                   sonidoHinchar = null,
                                   sonidoFinalBueno = null,
                                   sonidoFinalMalo = null,
                                   sonidoMiedo = null;

        /// <summary>
        /// Kept in fields so that the same delegates that were added to ActiveSongChanged can be
        /// removed again.
        /// </summary>
        private static EventHandler<EventArgs> manejadorHaComenzadoCancionLentaHandler;
        private static EventHandler<EventArgs> manejadorHaTerminadoCancionLentaHandler;

        /// <summary>
        /// Must be called before any sound or song is played. Besides keeping the manager, it
        /// builds the two handler delegates, which are null until then.
        /// </summary>
        public static void SetContentManager(ContentManager content)
        {
            GestorMusica.content = content;

            manejadorHaComenzadoCancionLentaHandler = HaComenzadoCancionLentaFunctionHandler;
            manejadorHaTerminadoCancionLentaHandler = HaTerminadoCancionLentaHandler;
        }

        /// <summary>
        /// Loads the requested effect on first use, caches it, then plays one instance with the
        /// given settings. XNA expects volume from 0 to 1 and pitch and pan from -1 to 1.
        /// </summary>
        public static void ReproducirSonido(TipoSonido tipoSonido, float volume, float pitch, float pan)
        {
            switch (tipoSonido)
            {
                case TipoSonido.ACEPTAR:
                    // Every case follows the same pattern: the null check makes the load happen
                    // once, and later calls reuse the cached SoundEffect.
                    if(sonidoAceptar == null)
                        sonidoAceptar = content.Load<SoundEffect>("audio\\sonidos\\aceptar");
                    sonidoAceptar.Play(volume, pitch, pan);
                    break;
                case TipoSonido.CANCELAR:
                    if (sonidoCancelar == null)
                        sonidoCancelar = content.Load<SoundEffect>("audio\\sonidos\\cancelar");
                    sonidoCancelar.Play(volume, pitch, pan);
                    break;
                case TipoSonido.REDOBLE_TAMBORES:
                    if(sonidoRedobleTambores == null)
                        sonidoRedobleTambores = content.Load<SoundEffect>("audio\\sonidos\\redoble_ tambores");
                    sonidoRedobleTambores.Play(volume, pitch, pan);
                    break;
                case TipoSonido.ANGELITO_NENE:
                    if (sonidoAngelitoCielo == null)
                        sonidoAngelitoCielo = content.Load<SoundEffect>("audio\\sonidos\\cielo");
                    sonidoAngelitoCielo.Play(volume, pitch, pan);
                    break;
                case TipoSonido.LLUVIA_ESTRELLAS:
                    if (sonidoLluviaEstrellas == null)
                        sonidoLluviaEstrellas = content.Load<SoundEffect>("audio\\sonidos\\estrellas");
                    sonidoLluviaEstrellas.Play(volume, pitch, pan);
                    break;
                case TipoSonido.MEGUI:
                    if (sonidoMegui == null)
                        sonidoMegui = content.Load<SoundEffect>("audio\\sonidos\\topos\\megi");
                    sonidoMegui.Play(volume, pitch, pan);
                    break;
                case TipoSonido.CAJON:
                    if (sonidoCajon == null)
                        sonidoCajon = content.Load<SoundEffect>("audio\\sonidos\\topos\\maza");
                    sonidoCajon.Play(volume, pitch, pan);
                    break;
                case TipoSonido.VASO:
                    if (sonidoVaso == null)
                        sonidoVaso = content.Load<SoundEffect>("audio\\sonidos\\trileros\\vaso");
                    sonidoVaso.Play(volume, pitch, pan);
                    break;
                // POP is cached in sonidoPoi.
                case TipoSonido.POP:
                    if (sonidoPoi == null)
                        sonidoPoi = content.Load<SoundEffect>("audio\\sonidos\\hamburguesa\\pop");
                    sonidoPoi.Play(volume, pitch, pan);
                    break;
                case TipoSonido.JUEZ_HABLAR:
                    if (sonidoJuezHablar == null)
                        sonidoJuezHablar = content.Load<SoundEffect>("audio\\sonidos\\juez_hablar");
                    sonidoJuezHablar.Play(volume, pitch, pan);
                    break;
                case TipoSonido.ASENTIR:
                    if (sonidoAsentir == null)
                        sonidoAsentir = content.Load<SoundEffect>("audio\\sonidos\\asentir");
                    sonidoAsentir.Play(volume, pitch, pan);
                    break;
                case TipoSonido.NEGAR:
                    if (sonidoNegar == null)
                        sonidoNegar = content.Load<SoundEffect>("audio\\sonidos\\negar");
                    sonidoNegar.Play(volume, pitch, pan);
                    break;
                case TipoSonido.LANZAR_GLOBO_1:
                    if (sonidoLanzarGlobo == null)
                        sonidoLanzarGlobo = content.Load<SoundEffect>("audio\\sonidos\\lanzar_globo");
                    sonidoLanzarGlobo.Play(volume, pitch, pan);
                    break;
                case TipoSonido.LANZAR_GLOBO_2:
                    if (sonidoLanzarGlobo2 == null)
                        sonidoLanzarGlobo2 = content.Load<SoundEffect>("audio\\sonidos\\lanzar_globo2");
                    sonidoLanzarGlobo2.Play(volume, pitch, pan);
                    break;
                case TipoSonido.SILVIDO:
                    if (sonidoSilvido == null)
                        sonidoSilvido = content.Load<SoundEffect>("audio\\sonidos\\silvido");
                    sonidoSilvido.Play(volume, pitch, pan);
                    break;
                case TipoSonido.BOMBA:
                    if (sonidoBomba == null)
                        sonidoBomba = content.Load<SoundEffect>("audio\\sonidos\\bomba");
                    sonidoBomba.Play(volume, pitch, pan);
                    break;
                case TipoSonido.HINCHAR:
                    if (sonidoHinchar == null)
                        sonidoHinchar = content.Load<SoundEffect>("audio\\sonidos\\hinchar");
                    sonidoHinchar.Play(volume, pitch, pan);
                    break;
                case TipoSonido.FINAL_BUENO:
                    if (sonidoFinalBueno == null)
                        sonidoFinalBueno = content.Load<SoundEffect>("audio\\sonidos\\final_ok");
                    sonidoFinalBueno.Play(volume, pitch, pan);
                    break;
                case TipoSonido.FINAL_MALO:
                    if (sonidoFinalMalo == null)
                        sonidoFinalMalo = content.Load<SoundEffect>("audio\\sonidos\\final_malo");
                    sonidoFinalMalo.Play(volume, pitch, pan);
                    break;
                case TipoSonido.MIEDO:
                    if (sonidoMiedo == null)
                        sonidoMiedo = content.Load<SoundEffect>("audio\\sonidos\\miedo");
                    sonidoMiedo.Play(volume, pitch, pan);
                    break;
            }
        }

        /// <summary>
        /// Fixed songs play at once and replace whatever is playing. LENTA_RANDOM only sets a state
        /// that the next Update acts on. isRepeating applies only to fixed songs, because slow
        /// songs are always played once.
        /// </summary>
        public static void ReproducirCancion(TipoCancion tipoCancion, bool isRepeating)
        {
            if(tipoCancion == TipoCancion.LENTA_RANDOM)
            {
                // A request while a slow song is already playing is ignored, so that song keeps
                // going. A request during the wait states starts the stop-and-pause sequence
                // again.
                if(estado != Estado.REPRODUCIENDO_MUSICA_LENTA)
                {
                    // Both handlers are detached so that the change of song caused by the stop in
                    // Update is not taken as the start or end of a slow song.
                    MediaPlayer.ActiveSongChanged -= manejadorHaComenzadoCancionLentaHandler;
                    // Removing a delegate built from the method group still detaches the one added
                    // through the field, because delegates for the same static method compare
                    // equal.
                    MediaPlayer.ActiveSongChanged -= HaTerminadoCancionLentaHandler;
                    estado = Estado.PASAR_REPRODUCIR_MUSICA_LENTA;
                }
            }
            else
            {
                // Detached before a fixed song plays, so that the end of a slow song no longer
                // sends the state back into the slow rotation.
                MediaPlayer.ActiveSongChanged -= manejadorHaComenzadoCancionLentaHandler;
                MediaPlayer.ActiveSongChanged -= HaTerminadoCancionLentaHandler;

                switch (tipoCancion)
                {
                    case TipoCancion.ESCALA_DE_BLUES:
                        if (cancion_EscalaDeBlues == null)
                            cancion_EscalaDeBlues = content.Load<Song>("audio\\canciones\\escala_de_blues");
                        MediaPlayer.Play(cancion_EscalaDeBlues);
                        // Set after Play, so the flag applies to the song just started.
                        MediaPlayer.IsRepeating = isRepeating;

                        // Update does nothing in this state; the song plays until another request
                        // arrives.
                        estado = Estado.REPRODUCIENDO_MUSICA;
                        break;
                    case TipoCancion.FELICIDAD:
                        if (cancion_Felicidad == null)
                            cancion_Felicidad = content.Load<Song>("audio\\canciones\\felicidad");
                        MediaPlayer.Play(cancion_Felicidad);
                        MediaPlayer.IsRepeating = isRepeating;

                        estado = Estado.REPRODUCIENDO_MUSICA;
                        break;
                    case TipoCancion.RANCHERA:
                        if(cancion_Ranchera == null) 
                            cancion_Ranchera = content.Load<Song>("audio\\canciones\\ranchera");
                        MediaPlayer.Play(cancion_Ranchera);
                        MediaPlayer.IsRepeating = isRepeating;

                        estado = Estado.REPRODUCIENDO_MUSICA;
                        break;
                }
            }
        }

        /// <summary>
        /// Must be called every frame. It advances only the slow-music sequence and does nothing
        /// while fixed music plays or the player is stopped.
        /// </summary>
        public static void Update(GameTime gameTime)
        {
            switch (estado)
            {
                case Estado.STOP:
                    break;
                case Estado.REPRODUCIENDO_MUSICA:
                    break;
                case Estado.PASAR_REPRODUCIR_MUSICA_LENTA:
                    {
                        // Stops whatever is playing and records the time, so that the pause can be
                        // measured on later frames.
                        MediaPlayer.Stop();
                        ultimoInstante = gameTime.TotalGameTime;
                        estado = Estado.ESPERAR_STOP;
                        break;
                    }
                case Estado.ESPERAR_STOP:
                    {
                        // Waits until the Milliseconds part of the time since the stop exceeds
                        // 950, which leaves a short silence between songs.
                        if (gameTime.TotalGameTime.Subtract(ultimoInstante).Milliseconds > 950)
                        {
                            Random rand = new Random();
                            int num;
                            // Draws 0, 1 or 2 until the result differs from the last slow song.
                            // After song 1, for example, only 0 or 2 can come out.
                            do
                            {
                                num = rand.Next(0, 3);
                            } while (num == idUltimaCancionLenta);
                            idUltimaCancionLenta = num;

                            // Subscribed before Play: MonoGame raises ActiveSongChanged inside
                            // Play, and the change caused by starting this song is the one that
                            // moves the state to REPRODUCIENDO_MUSICA_LENTA.
                            MediaPlayer.ActiveSongChanged += manejadorHaComenzadoCancionLentaHandler;
                            // Update does nothing in this state until the start handler confirms
                            // that the song began.
                            estado = Estado.ESPERANDO_COMIENCE_MUSICA_LENTA;

                            switch (num)
                            {
                                case 0:
                                    if(cancion_arpegiosADAE == null)
                                        cancion_arpegiosADAE = content.Load<Song>("audio\\canciones\\arpegios_ADAE");
                                    MediaPlayer.Play(cancion_arpegiosADAE);
                                    break;
                                case 1:
                                    if (cancion_arpegiosCDFG == null)
                                        cancion_arpegiosCDFG = content.Load<Song>("audio\\canciones\\arpegios_CDFG");
                                    MediaPlayer.Play(cancion_arpegiosCDFG);
                                    break;
                                case 2:
                                    if (cancion_arpegiosDAGA == null)
                                        cancion_arpegiosDAGA = content.Load<Song>("audio\\canciones\\arpegios_DAGA");
                                    MediaPlayer.Play(cancion_arpegiosDAGA);
                                    break;
                            }
                            // Slow songs never repeat. Their end raises ActiveSongChanged, and the
                            // end handler turns that into the next pick.
                            MediaPlayer.IsRepeating = false;
                        }
                        break;
                    }
                case Estado.ESPERANDO_COMIENCE_MUSICA_LENTA:
                    break;
                case Estado.REPRODUCIENDO_MUSICA_LENTA:
                    break;
            }
        }

        /// <summary>
        /// Runs on the first ActiveSongChanged after a slow song is started. It swaps itself for
        /// the end handler, so the next change of song counts as that song ending.
        /// </summary>
        private static void HaComenzadoCancionLentaFunctionHandler(object sender, EventArgs e)
        {
            MediaPlayer.ActiveSongChanged -= manejadorHaComenzadoCancionLentaHandler;
            MediaPlayer.ActiveSongChanged += manejadorHaTerminadoCancionLentaHandler;
            estado = Estado.REPRODUCIENDO_MUSICA_LENTA;
        }

        /// <summary>
        /// Runs on the next change of song after a slow song started. It detaches itself and sends
        /// the state back to PASAR_REPRODUCIR_MUSICA_LENTA, so that Update stops, pauses and picks
        /// another song.
        /// </summary>
        private static void HaTerminadoCancionLentaHandler(object sender, EventArgs e)
        {
            MediaPlayer.ActiveSongChanged -= manejadorHaTerminadoCancionLentaHandler;
            estado = Estado.PASAR_REPRODUCIR_MUSICA_LENTA;
        }
    }
}
