/*
 * Defines the Gluto character. It loads six animations from Characters/Gluto, starts in the idle
 * state, and creates its StateManager from that state. It also reports how large an enemy it can
 * eat, based on how many collectibles it holds.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;
using TheHealthSquadApp.GameCharacterStates;
using TheHealthSquadApp.GameTiles;
using TheHealthSquadApp.StateManagement;
using TheHealthSquadApp.GameAnimation;
using TheHealthSquadApp.Helpers;

namespace TheHealthSquadApp.GameCharacters
{
    class Gluto : Character
    {

        /// <summary>
        /// Integer division by three: 0–2 collectibles give 0, and 7 give 2.
        /// </summary>
        public int GetMaxSizeOfEtableEnemy
        {
            get
            {
                return CollectiblesCounter / 3;
            }
        }

        public Gluto(Vector2 position, int width, int height)
            : base(position, width, height) { }
        public override void LoadContent(ContentManager content)
        {
            // The base content is loaded first, and this method then assigns this character's own
            // animations.
            base.LoadContent(content);
            IdleAnimation = new Animation(content.Load<Texture2D>
                ("Characters/Gluto/idle"), 0.1f, true);
            IdleSpecialAnimation = new Animation(content.Load<Texture2D>
                ("Characters/Gluto/idlespecial"), 0.1f, true);
            RunAnimation = new Animation(content.Load<Texture2D>
                ("Characters/Gluto/run"), 0.1f, true);
            // Fall and jump do not loop, so playback stops on their last frame.
            FallAnimation = new Animation(content.Load<Texture2D>
                ("Characters/Gluto/fall"), 0.1f, false);
            JumpAnimation = new Animation(content.Load<Texture2D>
                ("Characters/Gluto/jump"), 0.1f, false);
            ClimbAnimation = new Animation(content.Load<Texture2D>
                ("Characters/Gluto/climb"), 0.1f, true);

            State = new IdleCharacterState(this);

            // This must follow the State assignment because it reads that state's Self tag, and a
            // null State would fail here.
            StateManager = new StateManager((State as CharacterState).Self);
        }
    }
}
