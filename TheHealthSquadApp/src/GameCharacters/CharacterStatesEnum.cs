namespace TheHealthSquadApp.GameCharacters
{
    /// <summary>
    /// The character states, each named as its class in GameCharacterStates. Of the states held at
    /// once, the highest-valued one is current.
    /// </summary>
    public enum CharacterStatesEnum
    {
        IdleCharacterState,
        BloatCharacterState,
        RunCharacterState,
        FallCharacterState,
        JumpCharacterState,
        ClimbCharacterState,
        AimCharacterState,
        HealCharacterState,
        BuildCharacterState,
    }
}
