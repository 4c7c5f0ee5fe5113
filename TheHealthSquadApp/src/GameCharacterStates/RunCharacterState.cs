/*
 * Handles a running character: each Run update applies the base movement, then removes this state
 * from the character's state manager once horizontal speed is low enough, while aiming and
 * building do nothing during a run.
 */
using System;
using Microsoft.Xna.Framework;
using TheHealthSquadApp.GameCharacters;

namespace TheHealthSquadApp.GameCharacterStates
{
    /// <summary>
    /// The state a Character is in when he moves
    /// </summary>
    class RunCharacterState : CharacterState
    {
        #region CTOR & Cleanup

        public RunCharacterState(Character character)
            :base(character)
        {
            StateAnimation = character.RunAnimation;

            Self = CharacterStatesEnum.RunCharacterState;
        }
        #endregion

        #region Update and Draw
        protected override void Run(float elapsed)
        {
            base.Run(elapsed);

            Character character = gameObject as Character;
            // The threshold scales with frame time: at 1/60 s it is 60, so a horizontal speed of
            // 60 or less ends the run.
            if (Math.Abs(character.Velocity.X) <= 1 / elapsed)
                character.StateManager.RemoveState((int)Self);
        }

        protected override void Aim(float elapsed)
        {
        }

        protected override void Build(float elapsed)
        {
        }
        #endregion
    }
}
