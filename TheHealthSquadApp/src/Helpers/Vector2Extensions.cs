using System;
using Microsoft.Xna.Framework;

namespace TheHealthSquadApp.Helpers
{
    static class Vector2Extensions
    {
        /// <summary>
        /// Rounds each axis to the nearest whole number.
        /// </summary>
        public static Vector2 Round(this Vector2 vector)
        {
            return new Vector2((float)Math.Round(vector.X), (float)Math.Round(vector.Y));
        }

        /// <summary>
        /// The same direction, with the length limited to max.
        /// </summary>
        public static Vector2 Cut(this Vector2 vector, float max)
        {
            if (vector.Length() <= max)
                return vector;
            return Vector2.Normalize(vector) * max;
        }
    }
}
