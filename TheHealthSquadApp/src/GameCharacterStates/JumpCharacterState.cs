/*
 * Drives a character's jump: while this state is active, each Jump call sets the vertical velocity
 * from the time elapsed since the jump began. The velocity curve falls from JumpLaunchVelocity
 * toward zero over MaxJumpTime. When the jump runs out, or the vertical velocity is zero after the
 * first frame, the state removes itself from the character's StateManager and sets a velocity of
 * 30.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using TheHealthSquadApp.GameCharacters;
using TheHealthSquadApp.GameTiles;

namespace TheHealthSquadApp.GameCharacterStates
{
    /// <summary>
    /// Character jump state
    /// </summary>
    class JumpCharacterState : CharacterState
    {
        /// <summary>
        /// Seconds since this jump started; zero means no jump is in progress, and it is reset to
        /// zero when the jump ends.
        /// </summary>
        private float jumpTime;
        

        public JumpCharacterState(Character character)
            : base(character)
        {

            StateAnimation = character.JumpAnimation;
            Self = CharacterStatesEnum.JumpCharacterState;

        }

        

        protected override void Jump(float elapsed)
        {
            Character character = gameObject as Character;
            float velocityY = 0;

            // A jump only starts counting from a standstill (vertical velocity exactly zero); once
            // started it keeps counting whatever the velocity.
            if (jumpTime > 0 || character.Velocity.Y == 0)
            {
                jumpTime += elapsed;
            }
            
                // The factor drops quickly at first: at half of MaxJumpTime, 0.5^0.18 is about
                // 0.88, leaving about 12% of JumpLaunchVelocity, and at MaxJumpTime it reaches 0.
                if (0 < jumpTime && jumpTime <= MaxJumpTime)
                {
                    //character is launched upwards
                    // JumpLaunchVelocity - maximum velocity of jump
                    // jumpTime - hold Y to jump higher
                    // MaxJumpTime - jumping time
                    velocityY = JumpLaunchVelocity * (1.0f - (float)Math.Pow(jumpTime/MaxJumpTime, 0.18f));
                }
                else
                {
                    // Also reached when jumpTime is still zero because the character was already
                    // moving vertically, so the state is dropped at once.
                    jumpTime = 0.0f;
                    character.StateManager.RemoveState((int)CharacterStatesEnum.JumpCharacterState);
                    velocityY = 30; // so character can fall down
                }
                if (character.Velocity.Y == 0)
                {
                    // Subtracting this frame's elapsed time skips the launch frame, where velocity
                    // is zero only because the jump has just begun.
                    if ((jumpTime - elapsed) > 0)
                    {
                        character.StateManager.RemoveState((int)CharacterStatesEnum.JumpCharacterState);
                        velocityY = 30; // so character can fall down
                    }
                }
            
           
                character.Velocity = new Vector2(character.Velocity.X,
                    velocityY);
        }

        /// <summary>
        /// Left empty, so no falling step from this class runs while jumping.
        /// </summary>
        protected override void Fall(float elapsed)
        {
            
        }
    }
}
