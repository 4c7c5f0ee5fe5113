/*
 * Describes one level object by ID, texture name, XNA position, object type and attached trigger
 * data.
 */
using Microsoft.Xna.Framework;

namespace Data
{

    public class GameObjectData
    {
        public int ID;
        public string Texture;
        public Vector2 Position;
        public GameObjectType Type;
        public TriggerData Trigger;
    }
}
