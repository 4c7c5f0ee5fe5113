/*
 * Base behavior for item states: each Update runs the Idle and Fly hooks, then moves the item by
 * its velocity and rounds the position. Fly applies gravity and air drag, and switches to the
 * flying state when last frame's speed was high. Tile collisions push the item out of solid walls,
 * exhausted cells and idle doors along a single axis. Subclasses override the hooks to change
 * this.
 */
using System;
using Microsoft.Xna.Framework;
using TheHealthSquadApp.StateManagement;
using Microsoft.Xna.Framework.Input;
using TheHealthSquadApp.GameTiles;
using TheHealthSquadApp.GameTileStates;
using TheHealthSquadApp.Helpers;

namespace TheHealthSquadApp.GameItems
{
    /// <summary>
    /// A uniform interface for every state a Item can have
    /// </summary>
    abstract class ItemState : GameObjectState
    {
        #region protected fields
        
        /// <summary>
        /// Tuning values in units per second, shared by all item states; Fly uses the gravity, fall
        /// speed, air drag and move speed values.
        /// </summary>
        protected const float MoveAcceleration = 7000.0f;
        protected const float MaxMoveSpeed = 900.0f;
        protected const float DragFactor = 0.58f;

        protected const float MaxJumpTime = 0.35f;
        protected const float JumpLaunchVelocity = -4000.0f;
        protected const float GravityAcceleration = 1000.0f;
        protected const float MaxFallSpeed = 900.0f;
        protected const float JumpControlPower = 0.18f;

        protected const float CollisionDragFactor = 0.49f;
        protected const float AirDragFactor = 0.98f;

        protected const float MoveStickScale = 1.0f;

        protected const Buttons JumpButton = Buttons.A;

        #endregion

        #region public fields

        private ItemStatesEnum self;
        public ItemStatesEnum Self
        {
            get { return self; }
            protected set { self = value; }
        }
        #endregion

        #region CTOR & Cleanup

        public ItemState(Item item)
            : base(item)
        {
        }

        #endregion

        #region Collision Handling

        protected override void HandleTileCollision(GameTime gameTime, Tile tile)
        {
            float elapsed = (float)gameTime.ElapsedGameTime.TotalSeconds;

            //early test to avoid useless operation.
            Item item = gameObject as Item;
            Rectangle bounds = item.BoundingRectangle;
            Rectangle tileBounds = tile.BoundingRectangle;
            Vector2 depth = RectangleExtensions.GetIntersectionDepth(bounds, tileBounds);
            // No overlap, or an item already in the null state, needs no push.
            if ( (depth == Vector2.Zero) || (item.StateManager.GetCurrentState() == (int)ItemStatesEnum.NullItemState) ) return;

            if (     (tile is SolidWall) 
                || (tile is ExhaustedCell)
                || ((tile is Door) && ((tile as Door).State as TileState).Self == TileStatesEnum.IdleTileState) )
            {
                // Each axis's time measures how far back along this frame's step the overlap
                // began; 61 stands in when the item did not move on that axis, so the other axis
                // wins. Example: step (5,10) and depth (-4,-2) give times 0.8 and 0.2, so the
                // vertical push is used.
                Vector2 step = Vector2Extensions.Round( item.Velocity * elapsed );
                float timeHorizontal = step.X == 0 ? 61f : -depth.X / step.X;
                float timeVertical = step.Y == 0 ? 61f : -depth.Y / step.Y;

                // The horizontal push is used only when its time is smaller and not negative;
                // ties, negative times and no horizontal movement all fall to the vertical push,
                // which also zeroes vertical speed.
                if (!((timeHorizontal < timeVertical) && (timeHorizontal >= 0)))
                {
                    item.Position += new Vector2(0.0f, depth.Y);
                    item.Velocity = new Vector2(item.Velocity.X, 0.0f);
                }
                else
                {
                    item.Position += new Vector2(depth.X, 0.0f);
                    item.Velocity = new Vector2(0.0f, item.Velocity.Y);
                }
            }
        }
        #endregion

        #region Update logic
        public override void Update(GameTime gameTime)
        {
            base.Update(gameTime);
            float elapsed = (float)gameTime.ElapsedGameTime.TotalSeconds;

            Idle(elapsed);
            Fly(elapsed);
            
            Item item = gameObject as Item;
            // Position moves after the hooks, so it uses the velocity they just set.
            item.Position += item.Velocity * elapsed;
            item.Position = Vector2Extensions.Round(item.Position);
        }
        #endregion
        protected virtual void Idle(float elapsed)
        {
        }

        protected virtual void Fly(float elapsed)
        {
            Item item = gameObject as Item;
            // If either component of last frame's velocity is above 30, the flying state is
            // requested.
            if (!((Math.Abs(item.PreviousVelocity.Y) <= 30) && (Math.Abs(item.PreviousVelocity.X) <= 30)))
            {
                item.StateManager.AddState((int)ItemStatesEnum.FlyItemState);
            }

            Vector2 velocity = item.Velocity;
            velocity.Y = MathHelper.Clamp(velocity.Y + 
                    ItemState.GravityAcceleration * elapsed, -ItemState.MaxFallSpeed, ItemState.MaxFallSpeed);
            // Drag is applied once per call and is not scaled by elapsed: an X speed of 500
            // becomes 490 each frame.
            velocity.X = velocity.X * ItemState.AirDragFactor;
            velocity.X = MathHelper.Clamp(velocity.X, -ItemState.MaxMoveSpeed, ItemState.MaxMoveSpeed);
            item.Velocity = velocity;
        }
    }
}
