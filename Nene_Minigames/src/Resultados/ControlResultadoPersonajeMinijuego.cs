/*
 * Shows one player's result panel after a minigame and waits for that player to accept it. Reset
 * styles the panel in one of two ways. A player not controlled by a user gets a grey panel, a note
 * that they did not take part, no button, and is marked finished at once. A user player gets a
 * panel tinted with their colour, a character cell chosen by colour and outcome, the two result
 * comment lines and an A button. Update polls that button, and GetHaAceptadoResultadoUsuario
 * reports when the state reaches FIN.
 */
using RenteRa;
using RenteRa.objetosDibujables;
using Nene_Minigames.Configuracion;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Nene_Minigames.Minijuegos;
using Nene_Minigames.Idiomas;
using RenteRa.recursos;



namespace Nene_Minigames.Resultados
{
    public class ControlResultadoPersonajeMinijuego: ObjetoDibujable
    {
        
        /// <summary>
        /// Reset sets CARGANDO first, but each of its branches overwrites it, so this state is only
        /// seen before the first Reset.
        /// </summary>
        private enum Estado
        {
            CARGANDO,
            ESPERANDO_JUGADOR_PULSE_A,
            FIN
        }



        private InfoJugador infoJugador = null;

        private Estado estado = Estado.CARGANDO;

        private Fotograma fotogramaFondo = null;
        private Fotograma fotogramaNene = null;
        private Texto textoNombreJugador = null;
        private Texto textoLinea1 = null;
        private Texto textoLinea2 = null;

        private Boton botonA = null;



        public ControlResultadoPersonajeMinijuego(MotorGrafico2D motorGrafico2D)
        {
            fotogramaFondo = new Fotograma(motorGrafico2D.CargarTextura("texturas\\resultadoMinijuego\\resultado_personaje"), Rectangle.Empty);
            fotogramaNene = new Fotograma(motorGrafico2D.CargarTextura("texturas\\resultadoMinijuego\\resultado_personaje"), Rectangle.Empty);
            textoNombreJugador = new Texto(motorGrafico2D.CargarFuente("fuentes\\fuente_20"), "Nombre Jugador", Color.White);
            textoNombreJugador.SetDistanciaSombra(2);
            textoLinea1 = new Texto(motorGrafico2D.CargarFuente("fuentes\\fuente_20"), "linea 1", Color.White);
            textoLinea1.SetDistanciaSombra(2);
            textoLinea2 = new Texto(motorGrafico2D.CargarFuente("fuentes\\fuente_20"), "linea 2", Color.White);
            textoLinea2.SetDistanciaSombra(2);

            botonA = new Boton(motorGrafico2D);
        }


        public void Reset(InfoJugador infoJugador, Vector2 posicion)
        {
            estado = Estado.CARGANDO;
            this.infoJugador = infoJugador;

            // Non-user players get the grey background row and a neutral character cell. The state
            // goes straight to FIN, so they never hold up GetHaAceptadoResultadoUsuario.
            if (!this.infoJugador.GetControladoPorUsr()) 
            {
                fotogramaFondo.SetRectanguloOrigenImagen(new Rectangle(0, 144, 1024, 144));
                fotogramaFondo.SetModulacionColor(Color.White);
                fotogramaNene.SetRectanguloOrigenImagen(new Rectangle(0, 288, 45, 100));
                textoNombreJugador.SetColor(new Color(150, 150, 150));
                textoNombreJugador.SetColorSombra(new Color(64, 64, 64));
                textoLinea1.SetColor(new Color(150, 150, 150));
                textoLinea1.SetColorSombra(new Color(64, 64, 64));
                textoLinea2.SetColor(new Color(150, 150, 150));
                textoLinea2.SetColorSombra(new Color(64, 64, 64));
                

                textoLinea1.SetTexto(Idioma.Traducir("NoParticipadoMinijuego"));
                textoLinea2.SetTexto("");

                botonA.SetVisible(false);
                estado = Estado.FIN;
            }
            else
            {
                fotogramaFondo.SetRectanguloOrigenImagen(new Rectangle(0, 0, 1024, 144));
                fotogramaFondo.SetModulacionColor(this.infoJugador.GetModulacionColorAtenuada());
                // Colour index used below to pick this player's character cell.
                int numColor = InfoJugador.ColorJugadorToInt(infoJugador.GetColor());
                textoNombreJugador.SetColor(this.infoJugador.GetModulacionColor());
                textoNombreJugador.SetColorSombra(Color.Black);                
                textoLinea1.SetColor(Color.Black);
                textoLinea1.SetColorSombra(this.infoJugador.GetModulacionColorSombrasTexto());
                textoLinea2.SetColor(Color.Black);
                textoLinea2.SetColorSombra(this.infoJugador.GetModulacionColorSombrasTexto());

                // Cells are 45 wide. A passed minigame uses x = 45 + 45 * numColor and a failed
                // one uses 225 + 45 * numColor, so numColor 2 gives 135 or 315.
                if (infoJugador.GetInfoUltimoMinijuegoJugado().GetMinijuegoSuperado())
                    fotogramaNene.SetRectanguloOrigenImagen(new Rectangle(45 + 45 * numColor, 288, 45, 100));
                else
                    fotogramaNene.SetRectanguloOrigenImagen(new Rectangle(225 + 45 * numColor, 288, 45, 100));


                textoLinea1.SetTexto(infoJugador.GetInfoUltimoMinijuegoJugado().GetTextoComentarioResultado());
                textoLinea2.SetTexto(infoJugador.GetInfoUltimoMinijuegoJugado().GetTextoComentarioResultadoAdicional());
                
                botonA.SetVisible(true);
                estado = Estado.ESPERANDO_JUGADOR_PULSE_A;
            }
            
            
            // The name, the layout and the button reset run for both kinds of player.
            textoNombreJugador.SetTexto(infoJugador.GetNombreUsuario());

            // Text rows start 110 right of the panel, at 20, 55 and 85 down; the character sits 40
            // right and 20 down.
            textoNombreJugador.SetPosicion(new Vector2(posicion.X + 110f, posicion.Y + 20f));
            textoLinea1.SetPosicion(new Vector2(posicion.X + 110f, posicion.Y + 55f));
            textoLinea2.SetPosicion(new Vector2(posicion.X + 110f, posicion.Y + 85f));

            fotogramaFondo.SetPosicion(posicion);
            fotogramaNene.SetPosicion(new Vector2(posicion.X + 40f, posicion.Y + 20f));

            // Uses the background's size, so it must follow the SetRectanguloOrigenImagen calls
            // above. The button goes 30 in from the bottom-right corner.
            Vector2 posicionBotonA = new Vector2(posicion.X + fotogramaFondo.GetAncho() - 30f, posicion.Y + fotogramaFondo.GetAlto() - 30f);
            botonA.Reset(this.infoJugador, posicionBotonA, Microsoft.Xna.Framework.Input.Buttons.A, Idioma.Traducir("Aceptar"), Color.Black, this.infoJugador.GetModulacionColorSombrasTexto(), true);
        }



        /// <summary>
        /// True once the player has pressed A, or right after Reset for a player not controlled by
        /// a user.
        /// </summary>
        public bool GetHaAceptadoResultadoUsuario()
        {
            return estado == Estado.FIN;
        }



        public void Update(GameTime gameTime)
        {
            switch (estado)
            {
                case Estado.CARGANDO:
                    break;

                case Estado.ESPERANDO_JUGADOR_PULSE_A:
                    // The button is only updated while waiting, so presses in other states are not
                    // seen here.
                    botonA.Update(gameTime);
                    if (botonA.GetHaSidoPulsadoPorJugador())
                    {
                        GestorMusica.ReproducirSonido(GestorMusica.TipoSonido.ACEPTAR, 0.3f, 0f, 0f);
                        estado = Estado.FIN;
                    }
                    break;

                case Estado.FIN:
                    break;
            }


        }



        public override void Draw(SpriteBatch spriteBatch, GameTime gameTime, Rectangle regionEnPantalla)
        {
            fotogramaFondo.Draw(spriteBatch, gameTime, regionEnPantalla);
            fotogramaNene.Draw(spriteBatch, gameTime, regionEnPantalla);
            textoNombreJugador.Draw(spriteBatch, gameTime, regionEnPantalla);            
            textoLinea1.Draw(spriteBatch, gameTime, regionEnPantalla);            
            textoLinea2.Draw(spriteBatch, gameTime, regionEnPantalla);

            // Draw needs a prior Reset, since it reads infoJugador. The button is hidden for
            // non-user players and once it has been pressed.
            if (infoJugador.GetControladoPorUsr() && !botonA.GetHaSidoPulsadoPorJugador())
            {
                botonA.Draw(spriteBatch, gameTime, regionEnPantalla);
            }



        }


    }
}
