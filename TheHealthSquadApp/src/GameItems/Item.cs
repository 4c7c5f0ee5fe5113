using System;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

using TheHealthSquadApp.StateManagement;

using TheHealthSquadApp.GameAnimation;

namespace TheHealthSquadApp.GameItems
{
    /// <summary>
    /// An item that appears in the game
    /// </summary>
    public abstract class Item : GameObject
    {
        /// <summary>
        /// Gets or sets the current velocity of the item
        /// </summary>
        public Vector2 Velocity { get; set; }

        /// <summary>
        /// Gets or sets the velocity of the item when the last update was called
        /// </summary>
        public Vector2 PreviousVelocity { get; set; }

        #region object animations
        public Animation IdleAnimation { get; protected set; }
        public Animation FlyAnimation { get; protected set; }
        public Animation HealAnimation { get; protected set; }
        public Animation NullAnimation { get; protected set; }
        #endregion

        public Item(Vector2 position, int width, int height) : base(position, width, height) { }

        protected override void UpdateState(int newState)
        {
            // State must already be an ItemState, set in LoadContent, or this line throws. Asking
            // for the current state again keeps the existing instance.
            if (((State as ItemState).Self != (ItemStatesEnum)newState))
            {
                // The enum member's name must equal a class name in GameItemStates that has a
                // constructor taking this item; otherwise t is null and CreateInstance throws.
                Type t = Type.GetType("TheHealthSquadApp.GameItemStates." + ((ItemStatesEnum)newState).ToString());
                State = (GameObjectState)Activator.CreateInstance(t, this);
            }
        }

        /// <summary>
        /// Updates the item based on the game time and object state
        /// </summary>
        /// <param name="gameTime">Game time relative to the game loop</param>
        public override void Update(GameTime gameTime)
        {
            // Pass the velocity to the previous velocity and update
            PreviousVelocity = Velocity;

            // Update the gameobject
            base.Update(gameTime);
        }

        /// <summary>
        /// Draws the item based on the game time and object state
        /// </summary>
        /// <param name="gameTime">Game time relative to the game loop</param>
        /// <param name="spriteBatch">The spriteBatch instance of the object state</param>
        public override void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
            // A positive X flips the sprite and a negative X restores it. An X of 0 leaves
            // SpriteEffect as it was, so a stopped item keeps its last facing.
            if (Velocity.X > 0) SpriteEffect = SpriteEffects.FlipHorizontally;
            else if (Velocity.X < 0) SpriteEffect = SpriteEffects.None;
            base.Draw(gameTime, spriteBatch);
        }
    }
}
