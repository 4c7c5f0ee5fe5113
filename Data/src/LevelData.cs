/*
 * Level record: background name, Vector2 size and an array of tile objects.
 */
using Microsoft.Xna.Framework;

namespace Data
{
    public class LevelData
    {
        public string Background;
        public Vector2 Size;
        
        public GameObjectData[] Tiles;
    }
}
