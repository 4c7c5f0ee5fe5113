/*
 * Maps one frame of touch controls onto gameplay actions from six nullable touch slots, which are
 * filled by assigning Input. Slots 0–3 combine into a direction vector, slot 4 into a flag and
 * slot 5 into a position. Reset restores empty slots, enabled controls and a zero offset.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input.Touch;

namespace TheHealthSquadApp.GameControls
{
    public class GameplayInput
    {
        public GameplayInput()
        {
            this.Reset();
        }

        public void Reset()
        {
            // The properties read indexes 0 to 5, so an assigned array shorter than six throws.
            Input = new TouchLocation?[6];
            this.ControlsEnabled = true;
            this.GameworldOffset = Vector2.Zero;
        }

        public TouchLocation?[] Input { get; set; }

        public Vector2 Movement
        {
            get
            {
                // Opposite slots cancel and diagonals aren't normalized: slots 0 and 2 give (0,0),
                // slots 0 and 1 give (-1,-1).
                Vector2 result = Vector2.Zero;

                if (this.Input[0].HasValue)
                    result += new Vector2(-1, 0);
                if (this.Input[1].HasValue)
                    result += new Vector2(0, -1);
                if (this.Input[2].HasValue)
                    result += new Vector2(1, 0);
                if (this.Input[3].HasValue)
                    result += new Vector2(0, 1);

                return result;
            }
        }

        public bool Switch
        {
            get
            {
                if (this.Input[4].HasValue)
                    return true;
                return false;
            }
        }

        public Vector2? SpecialAbility
        {
            get
            {
                if (this.Input[5].HasValue)
                    return this.Input[5].Value.Position;
                return null;
            }
        }

        public Vector2 GameworldOffset { get; set; }

        public bool ControlsEnabled { get; set; }

    }
}
