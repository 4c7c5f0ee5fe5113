/*
 * Wound is an item whose content load fills the four item animations from the Items/Wound texture
 * folder, then starts it in the idle item state and seeds its StateManager with that state's
 * identifier.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

using TheHealthSquadApp.StateManagement;
using TheHealthSquadApp.GameAnimation;
using TheHealthSquadApp.GameItemStates;

namespace TheHealthSquadApp.GameItems
{
    class Wound : Item
    {
        public Wound(Vector2 position, int width, int height) : base(position, width, height) { }

        public override void LoadContent(ContentManager content)
        {
            base.LoadContent(content);
            IdleAnimation = new Animation(content.Load<Texture2D>("Items/Wound/idle"), 0.1F, false);
            FlyAnimation = new Animation(content.Load<Texture2D>("Items/Wound/fly"), 0.1F, false);
            // Heal frames use 0.2 where the other three animations use 0.1.
            HealAnimation = new Animation(content.Load<Texture2D>("Items/Wound/heal"), 0.2F, false);
            NullAnimation = new Animation(content.Load<Texture2D>("Items/Wound/null"), 0.1F, false);
            State = new IdleItemState(this);
            // The StateManager is built from this state's Self, so State has to be assigned before
            // this line.
            StateManager = new StateManager((State as ItemState).Self);
        }
    }
}
