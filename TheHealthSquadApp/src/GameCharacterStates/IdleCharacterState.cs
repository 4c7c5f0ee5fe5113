/*
 * Plays the idle animation and swaps it now and then for a special idle animation. Time from each
 * Idle call builds up in animationTime. Once it passes animationDuration, the animation toggles
 * and a new random duration is drawn.
 */
using System;
using Microsoft.Xna.Framework;
using TheHealthSquadApp.GameCharacters;
using TheHealthSquadApp.Helpers;

namespace TheHealthSquadApp.GameCharacterStates
{
    /// <summary>
    /// Represents the character's idle state.
    /// </summary>
    class IdleCharacterState : CharacterState
    {
        /// <summary>
        /// Seconds accumulated since the last idle animation swap.
        /// </summary>
        private float animationTime;
        /// <summary>
        /// Threshold in seconds for the next swap. It comes from RandomGenerator with bounds 3 and
        /// 5 and is drawn again after each swap.
        /// </summary>
        private float animationDuration;

        public IdleCharacterState(Character character)
            : base(character)
        {
            StateAnimation = character.IdleAnimation;
            Self = CharacterStatesEnum.IdleCharacterState;
            animationTime = 0;
            animationDuration = RandomGenerator.Random.Next(3, 5);
        }

        /// <summary>
        /// Idle state.
        /// </summary>
        /// <param name="elapsed">Elapsed frame time.</param>
        protected override void Idle(float elapsed)
        {
            Character character = gameObject as Character;

            animationTime += elapsed;

            // Strictly greater, so at a 3-second duration the swap comes on the first frame whose
            // running total exceeds 3.
            if (animationTime > animationDuration)
            {
                StateAnimation = StateAnimation == character.IdleAnimation
                                ? character.IdleSpecialAnimation
                                : character.IdleAnimation;
                // Resets to zero rather than subtracting the duration, so the overshoot past the
                // threshold is dropped.
                animationTime = 0;
                animationDuration = RandomGenerator.Random.Next(3, 5);
            }
        }
    }
}
