/*
 * Keeps the character on a ladder and moves it vertically from player input, leaving the state
 * when the ladder is lost or sideways input arrives. HandleLadderCollision and Climb share the
 * onLadder flag. The collision handler sets the flag, and each Climb call uses it and then clears
 * it. Aim, Jump, Build and Fall do nothing in this state.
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
    /// Represents the character's Climb state.
    /// </summary>
    class ClimbCharacterState : CharacterState
    {
        /// <summary>
        /// Starts true so the first Climb call does not leave the ladder before any collision is
        /// seen. After each Climb call it stays false unless HandleLadderCollision sets it again
        /// before the next call.
        /// </summary>
        private bool onLadder;

        public ClimbCharacterState(Character character)
            : base(character)
        {
            StateAnimation = character.ClimbAnimation;
            Self = CharacterStatesEnum.ClimbCharacterState;
            onLadder = true;
        }

        protected override void HandleLadderCollision(GameTime gameTime, Tile tile)
        {
            Character character = gameObject as Character;

            Rectangle bounds = character.BoundingRectangle;
            Rectangle tileBounds = tile.BoundingRectangle;

            // If the character is colliding with ladder platform
            if (bounds.Contains(tileBounds.Center))
            {
                onLadder = true;
            }
        }

        /// <summary>
        /// Climb state.
        /// </summary>
        /// <param name="elapsed">Elapsed frame time.</param>
        protected override void Climb(float elapsed)
        {
            Character character = gameObject as Character;

            if (onLadder)
            {
                // Velocity
                Vector2 velocity = character.Velocity;
                // Climbing uses half the normal acceleration; the speed either way is capped at
                // MaxMoveSpeed.
                velocity.Y = velocity.Y + character.PlayerInput.Movement.Y * MoveAcceleration * elapsed * 0.5f;
                // Drag applies after the input step, so vertical speed decays toward zero once
                // input stops.
                velocity.Y = velocity.Y * DragFactor;
                velocity.Y = MathHelper.Clamp(velocity.Y, -MaxMoveSpeed, MaxMoveSpeed);

                character.Velocity = velocity;

                // Only an exact zero pauses the animation, so the climb frames freeze only when
                // the character stands still.
                if (velocity.Y == 0) StateAnimation.Paused = true;
                else StateAnimation.Paused = false;

                // Any horizontal input swaps climbing for falling and sets a downward vertical
                // speed of 30 so the fall begins at once.
                if (character.PlayerInput.Movement.X != 0)
                {
                    character.StateManager.RemoveState((int)CharacterStatesEnum.ClimbCharacterState);
                    character.StateManager.AddState((int)CharacterStatesEnum.FallCharacterState);
                    character.Velocity = new Vector2(character.Velocity.X, 30);
                }
            }
            else
            {
                // No ladder was seen since the last call, so the state is dropped and vertical
                // speed zeroed.
                character.StateManager.RemoveState((int)CharacterStatesEnum.ClimbCharacterState);
                character.Velocity = new Vector2(character.Velocity.X, 0);
            }

            onLadder = false;
        }

        /// <summary>
        /// The empty override keeps the base Fall behaviour from running while climbing.
        /// </summary>
        protected override void Fall(float elapsed)
        {

        }

        protected override void Aim(float elapsed) { }

        protected override void Jump(float elapsed) { }

        protected override void Build(float elapsed) { }
    }
}
