/*
 * Lets a screen show a star rain for a player at a given screen position.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Nene_Minigames.Configuracion;

namespace Nene_Minigames.SeleccionPersonaje
{
    public interface IPantallaConLluviaEstrellas
    {
        void MostrarLluviaEstrellas(InfoJugador infoJugador, Vector2 posicion);
    }
}
