using System;

namespace TheHealthSquadApp.Helpers
{
    /// <summary>
    /// One Random shared by the whole game.
    /// </summary>
    static class RandomGenerator
    {
        public static readonly Random Random = new Random();
    }
}
