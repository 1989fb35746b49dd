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
                juego.Run();
            }
        }
    }
}
