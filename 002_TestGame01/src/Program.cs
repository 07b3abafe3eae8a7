namespace TestGame01
{
    /// <summary>
    /// main class to start the game
    /// </summary>
    static class Program
    {
        static void Main(string[] args)
        {
            // The using block disposes the game after Run returns.
            using (Game1 game = new Game1())
            {
                game.Run();
            }
        }
    }
}
