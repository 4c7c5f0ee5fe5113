using System;
using Microsoft.Xna.Framework;
using TheHealthSquadApp.GameCharacters;
using TheHealthSquadApp.GameTiles;
using TheHealthSquadApp.GameTileStates;
using TheHealthSquadApp.Helpers;
using TheHealthSquadApp.StateManagement;

namespace TheHealthSquadApp.GameEnemies
{
    /// <summary>
    /// Represents the base class for enemy state.
    /// </summary>
    abstract class EnemyState : GameObjectState
    {
        #region Fields

        private EnemyStatesEnum self;

        #endregion

        #region Properties

        /// <summary>
        /// Id of the enemy state.
        /// </summary>
        public EnemyStatesEnum Self
        {
            get { return self; }
            protected set { self = value; }
        }
        #endregion

        public EnemyState(Enemy enemy)
            : base(enemy)
        {
        }


        /// <summary>
        /// Handle solid enemy collision.
        /// </summary>
        /// <param name="enemy">Enemy colliding with the solid tile.</param>
        /// <param name="collision">Collision depth vector.</param>
        /// <param name="elapsed">Elapsed frame time.</param>
        private void HandleSolidCollision(Enemy enemy, Vector2 collision, float elapsed)
        {
            // Resolve the collision along the shallow axis.
            Vector2 vel = Vector2Extensions.Round(enemy.Velocity * elapsed);
            // 61 stands in for "never" when there is no movement on that axis, so the other axis
            // wins the comparison.
            float timeX = (vel.X == 0.0f) ? 61.0f : -collision.X / vel.X;
            float timeY = (vel.Y == 0.0f) ? 61.0f : -collision.Y / vel.Y;

            // Precedence is (timeY <= timeX && timeY > 0) || timeX < 0. A negative X time forces a
            // vertical push even when Y would be later.
            if (timeY <= timeX && timeY > 0.0f || timeX < 0.0f)
            {
                enemy.Position += new Vector2(0.0f, collision.Y);
            }
            else
            {
                enemy.Position += new Vector2(collision.X, 0.0f);
                // Pushing out horizontally reverses the X velocity, which is what makes patrolling
                // enemies turn back at walls.
                enemy.Velocity = new Vector2(-enemy.Velocity.X, enemy.Velocity.Y);
            }
        }

        /// <summary>
        /// Handle platform enemy collision.
        /// </summary>
        /// <param name="enemy">Enemy colliding with the platform tile.</param>
        /// <param name="collision">Collision depth vector.</param>
        /// <param name="elapsed">Elapsed frame time.</param>
        private void HandlePlatformCollision(Enemy enemy, Vector2 collision, float elapsed)
        {
            // Resolve the collision along the shallow axis.
            Vector2 vel = Vector2Extensions.Round(enemy.Velocity * elapsed);
            float timeX = (vel.X == 0.0f) ? 61.0f : -collision.X / vel.X;
            float timeY = (vel.Y == 0.0f) ? 61.0f : -collision.Y / vel.Y;

            // Platforms only push the enemy up (negative Y depth), so an enemy can pass through
            // from below or from the sides.
            if (timeY <= timeX && timeY > 0.0f || timeX < 0.0f)
            {
                if (collision.Y < 0.0f)
                {
                    enemy.Position += new Vector2(0.0f, collision.Y);
                }
            }
        }

        protected override void HandleTileCollision(GameTime gameTime, Tile tile)
        {
            float elapsed = (float)gameTime.ElapsedGameTime.TotalSeconds;

            Enemy enemy = gameObject as Enemy;

            Rectangle bounds = enemy.BoundingRectangle;
            Rectangle tileBounds = tile.BoundingRectangle;

            // Get the depth of collision
            Vector2 intersection = bounds.GetIntersectionDepth(tileBounds);

            // If we are not colliding the bounding rectangles
            // break the iteration
            if (intersection == Vector2.Zero)
                return;

            // Doors block only while idle; an opened door lets enemies through. Exhausted cells
            // and enemy stops act as walls.
            if (tile is SolidWall || tile is ExhaustedCell || tile is EnemyStop ||
                (tile is Door && ((tile as Door).State as TileState).Self == TileStatesEnum.IdleTileState))
            {
                HandleSolidCollision(enemy, intersection, elapsed);
            }

            // This is a separate if rather than else-if, but no tile type matches both groups.
            if ((tile is Material && ((tile as Material).State as TileState).Self == TileStatesEnum.IdleTileState
                || tile is Ladder))
            {
                HandlePlatformCollision(enemy, intersection, elapsed);
            }
        }

        /// <summary>
        /// Update enemy states
        /// </summary>
        /// <param name="gameTime">Game time.</param>
        public override void Update(GameTime gameTime)
        {
            base.Update(gameTime);

            float elapsed = (float)gameTime.ElapsedGameTime.TotalSeconds;

            // Change state accoring to the game logic
            Idle(elapsed);

            // Object update
            Enemy enemy = gameObject as Enemy;
            // The position is rounded every frame, so a per-frame movement under half a pixel can
            // be lost entirely.
            enemy.Position += enemy.Velocity * elapsed;
            enemy.Position = Vector2Extensions.Round(enemy.Position);
        }

        /// <summary>
        /// Base (default) enemy state
        /// </summary>
        /// <param name="elapsed"></param>
        protected virtual void Idle(float elapsed)
        {

        }
    }
}
