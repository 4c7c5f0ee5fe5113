/*
 * Holds an item that has been collected. Its constructor parks the item at the origin with no
 * motion, and its overrides leave collision, update and flight empty, so the item stays put.
 */
using Microsoft.Xna.Framework;
using TheHealthSquadApp.GameItems;
using TheHealthSquadApp.StateManagement;
using Microsoft.Xna.Framework.Graphics;

namespace TheHealthSquadApp.GameItemStates
{
    /// <summary>
    /// The state a Item is in after successful collection, it does nothing
    /// </summary>
    class NullItemState : ItemState
    {
        #region CTOR & Cleanup

        public NullItemState(Item item)
            :base(item)
        {
            item.Position = Vector2.Zero;
            // The previous values are set to match the new ones, so no movement is left between
            // frames.
            item.PreviousPosition = item.Position;
            item.Velocity = Vector2.Zero;
            item.PreviousVelocity = item.Velocity;

            StateAnimation = item.NullAnimation;

            Self = ItemStatesEnum.NullItemState;
        }
        #endregion

        #region Update and Draw
        /// <summary>
        /// empty.
        /// </summary>
        /// <param name="gameTime"></param>
        public override void HandleCollision(GameTime gameTime, GameObject collidedObject)
        {
        }
       
        /// <summary>
        /// Overriding Update without calling base skips ItemState.Update, so no gravity or position
        /// step runs.
        /// </summary>
        public override void Update(GameTime gameTime)
        {
        }
        
        protected override void Fly(float elapsed)
        {
        }
        #endregion
    }
}
