/*
 * Trigger record: an ID, a trigger type, some text and an array of positions.
 */
using Microsoft.Xna.Framework;

namespace Data
{
    public class TriggerData
    {
        public int ID;
        public TriggerType Type;
        public string Text;
        
        public InfPos[] InfPos;
    }
}
