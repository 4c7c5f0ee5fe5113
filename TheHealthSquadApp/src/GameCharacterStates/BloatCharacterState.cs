using TheHealthSquadApp.GameCharacters;

namespace TheHealthSquadApp.GameCharacterStates
{
    /// <summary>
    /// Gluto puffed up on his jump. He stays so until he stands again.
    /// </summary>
    class BloatCharacterState : CharacterState
    {
        public BloatCharacterState(Character character)
            : base(character)
        {
            StateAnimation = character.IdleSpecialAnimation;
            Self = CharacterStatesEnum.BloatCharacterState;
        }

        protected override void Idle(float elapsed)
        {
            Character character = gameObject as Character;

            // No vertical speed: he has landed.
            if (character.Velocity.Y == 0)
                character.StateManager.RemoveState((int)Self);
        }
    }
}
