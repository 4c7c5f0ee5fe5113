using TheHealthSquadApp.Stubs;

namespace TheHealthSquadApp
{
    /// <summary>
    /// Starts the game, as the phone did.
    /// </summary>
    static class Program
    {
        static void Main()
        {
            using (TheHealthSquadAppGame game = new TheHealthSquadAppGame())
            {
                game.Components.Add(new MouseTouchScreen(game));
                game.Run();
            }
        }
    }
}
