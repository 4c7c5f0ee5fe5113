/*
 * Defines a Vitamin item. It loads idle, fly and null animations with a 0.1-second frame time,
 * starts in the idle state, and seeds its StateManager with that state's tag.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input.Touch;
using TheHealthSquadApp.GameItemStates;
using TheHealthSquadApp.StateManagement;
using TheHealthSquadApp.GameAnimation;

namespace TheHealthSquadApp.GameItems
{
    class Vitamin : Item
    {
        public Vitamin(Vector2 position, int width, int height)
            : base(position, width, height)
        {
            
        }
        public override void LoadContent(ContentManager content)
        {
            base.LoadContent(content);
            IdleAnimation = new Animation(content.Load<Texture2D>
                ("Items/Vitamin/idle"), 0.1f, true);
            FlyAnimation = new Animation(content.Load<Texture2D>
                ("Items/Vitamin/fly"), 0.1f, true);
            NullAnimation = new Animation(content.Load<Texture2D>
                ("Items/Vitamin/null"), 0.1f, true);
            State = new IdleItemState(this);

            // Depends on State being assigned on the line above; the cast reads its Self tag.
            StateManager = new StateManager((State as ItemState).Self);
        }
    }
}
