/*
 * Value-type wrapper around one XNA Vector2 position, copied on assignment.
 */
using Microsoft.Xna.Framework;

namespace Data
{
    public struct InfPos
    {
        public Vector2 Position;
    }
}
