/*
 * Handles a falling character: it can grab a ladder, collide with enemies and land. Climbing
 * starts when the character touches a ladder with vertical input. Touching a live enemy either
 * kills the enemy, if the character is a Gluto able to eat it, or kills the character. The fall
 * state removes itself once vertical speed reaches zero.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using TheHealthSquadApp.GameCharacters;
using TheHealthSquadApp.GameEnemies;
using TheHealthSquadApp.GameTiles;

namespace TheHealthSquadApp.GameCharacterStates
{
    /// <summary>
    /// Represents the character's Fall state.
    /// </summary>
    class FallCharacterState : CharacterState
    {
        public FallCharacterState(Character character)
            : base(character)
        {
            StateAnimation = character.FallAnimation;
            Self = CharacterStatesEnum.FallCharacterState;
        }

        protected override void HandleLadderCollision(GameTime gameTime, Tile tile)
        {
            Character character = gameObject as Character;

            // Any ladder collision with vertical input starts climbing. Horizontal speed is zeroed
            // and the position snaps to the tile's position.
            if (character.PlayerInput.Movement.Y != 0)
            {
                character.StateManager.AddState((int)CharacterStatesEnum.ClimbCharacterState);
                character.Velocity = new Vector2(0, character.Velocity.Y);
                character.Position = tile.Position;
            }
        }

        protected override void HandleEnemyCollision(GameTime gameTime, Enemy enemy)
        {
            Rectangle bounds = (gameObject as Character).BoundingRectangle;
            Rectangle enemyBounds = enemy.BoundingRectangle;

            // Ignores enemies whose center is outside the character's bounds, and enemies already
            // in their death state, so one enemy is not handled twice.
            if (!bounds.Contains(enemyBounds.Center) || (enemy.State as EnemyState).Self == EnemyStatesEnum.DeathEnemyState)
                return;


            // For example, a max edible size of 2 eats enemies of size 2 or less. A size-3 enemy
            // sets Alive to false instead.
            if (gameObject is Gluto && (gameObject as Gluto).GetMaxSizeOfEtableEnemy >= enemy.Size)
            {
                enemy.StateManager.AddState((int)EnemyStatesEnum.DeathEnemyState);
                (gameObject as Gluto).CollectiblesCounter++;
            }
            else (gameObject as Character).Alive = false;

            return;
        }

        /// <summary>
        /// Fall state.
        /// </summary>
        /// <param name="elapsed">Elapsed frame time.</param>
        protected override void Fall(float elapsed)
        {
            Character character = gameObject as Character;

            // The condition holds only when vertical speed is exactly zero. base.Fall still runs
            // on that same frame.
            if (Math.Abs(character.Velocity.Y) <= 0) character.StateManager.RemoveState((int)CharacterStatesEnum.FallCharacterState);

            base.Fall(elapsed);
        }


        /// <summary>
        /// Aiming, jumping and building do nothing while falling.
        /// </summary>
        protected override void Aim(float elapsed) { }

        protected override void Jump(float elapsed) { }

        protected override void Build(float elapsed) { }
    }
}
