namespace Nene___Minigames_x80
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        static void Main(string[] args)
        {
            // The using block disposes the game and its graphics resources when Run returns.
            using (Nene_Minigames.Juego juego = new Nene_Minigames.Juego())
            {
                // Sin mando conectado, el teclado maneja mandos virtuales (stubs/MandosVirtuales.cs).
                if (!Microsoft.Xna.Framework.MandosVirtuales.HayMandosReales())
                    juego.Components.Add(new Microsoft.Xna.Framework.MandosVirtuales(juego, Nene_Minigames.Configuracion.InfoJugadores.NUM_MAX_JUGADORES));
                juego.Run();
            }
        }
    }
}
