namespace Project_Universe_XNA
{
    /// <summary>
    /// The main class.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        static void Main(string[] args)
        {
            using (var game = new Project_Universe_XNA.Source.Main.ProjectUniverse())
            {
                game.Run();
            }
        }
    }
}
