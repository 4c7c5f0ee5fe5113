using System;
using Microsoft.Xna.Framework;

namespace TheHealthSquadApp.Helpers
{
    static class RectangleExtensions
    {
        /// <summary>
        /// How far, on each axis, rectA must move to leave rectB, away from rectB's centre. Zero
        /// when they do not overlap.
        /// </summary>
        public static Vector2 GetIntersectionDepth(this Rectangle rectA, Rectangle rectB)
        {
            Vector2 halfA = new Vector2(rectA.Width, rectA.Height) / 2f;
            Vector2 halfB = new Vector2(rectB.Width, rectB.Height) / 2f;
            Vector2 distance = new Vector2(rectA.Left, rectA.Top) + halfA - (new Vector2(rectB.Left, rectB.Top) + halfB);
            Vector2 minDistance = halfA + halfB;

            if (Math.Abs(distance.X) >= minDistance.X || Math.Abs(distance.Y) >= minDistance.Y)
                return Vector2.Zero;

            // Level centres count as rectA lying after rectB: a character level with a ladder
            // tile is not lifted onto it.
            float depthX = distance.X >= 0 ? minDistance.X - distance.X : -minDistance.X - distance.X;
            float depthY = distance.Y >= 0 ? minDistance.Y - distance.Y : -minDistance.Y - distance.Y;
            return new Vector2(depthX, depthY);
        }
    }
}
