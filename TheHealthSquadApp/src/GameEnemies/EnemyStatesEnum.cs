namespace TheHealthSquadApp.GameEnemies
{
    /// <summary>
    /// The enemy states, each named as its class in GameEnemyStates; the highest held is current.
    /// </summary>
    public enum EnemyStatesEnum
    {
        IdleEnemyState,
        PatrolEnemyState,
        DeathEnemyState,
    }
}
