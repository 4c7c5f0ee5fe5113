using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using TheHealthSquadApp.GameAnimation;
using TheHealthSquadApp.GameCharacters;
using TheHealthSquadApp.GameItems;
using TheHealthSquadApp.GameTiles;
using TheHealthSquadApp.StateManagement;

namespace TheHealthSquadApp.GameEnemies
{
    /// <summary>
    /// Enemy class.
    /// </summary>
    public abstract class Enemy : GameObject
    {
        #region Fields

        /// <summary>
        /// Size of the enemy.
        /// </summary>
        private int size;

        /// <summary>
        /// Enemy's movement speed.
        /// </summary>
        private Vector2 velocity;

        /// <summary>
        /// Idle animation of the enemy.
        /// </summary>
        private Animation idleAnimation;

        /// <summary>
        /// Patrol animation of the enemy.
        /// </summary>
        private Animation patrolAnimation;

        /// <summary>
        /// Death animation of the enemy.
        /// </summary>
        private Animation deathAnimation;


        #endregion

        #region Properties

        /// <summary>
        /// Size of the enemy.
        /// </summary>
        public int Size
        {
            get { return size; }
            set { size = value; }
        }

        /// <summary>
        /// Enemy's movement vector.
        /// </summary>
        public Vector2 Velocity
        {
            get { return velocity; }
            set { velocity = value; }
        }

        /// <summary>
        /// Idle animation of the enemy.
        /// </summary>
        public Animation IdleAnimation
        {
            get { return idleAnimation; }
            protected set { idleAnimation = value; }
        }

        /// <summary>
        /// Patrol animation of the enemy.
        /// </summary>
        public Animation PatrolAnimation
        {
            get { return patrolAnimation; }
            protected set { patrolAnimation = value; }
        }

        /// <summary>
        /// Death animation of the enemy.
        /// </summary>
        public Animation DeathAnimation
        {
            get { return deathAnimation; }
            protected set { deathAnimation = value; }
        }

        #endregion

        #region Constructors

        public Enemy(Vector2 position, int width, int height, int size)
            : base(position, width, height)
        {
            Size = size;
        }

        protected override void UpdateState(int newState)
        {
            // Asking for the current state again does nothing, so its timers and animation are not
            // reset.
            if ((int)(State as EnemyState).Self != newState)
            {
                // The state class is found by name: each EnemyStatesEnum member must match a class
                // in TheHealthSquadApp.GameEnemyStates with an (Enemy) constructor. Otherwise
                // GetType returns null and CreateInstance throws.
                Type stateType = Type.GetType("TheHealthSquadApp.GameEnemyStates." + (EnemyStatesEnum)newState);
                State = (GameObjectState)Activator.CreateInstance(stateType, this);
            }
        }

        public override void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
            // Sprites face left by default; moving right mirrors them, and zero X velocity keeps
            // the last facing.
            if (Velocity.X > 0) SpriteEffect = SpriteEffects.FlipHorizontally;
            else if (Velocity.X < 0) SpriteEffect = SpriteEffects.None;

            base.Draw(gameTime, spriteBatch);
        }

        #endregion
    }
}
