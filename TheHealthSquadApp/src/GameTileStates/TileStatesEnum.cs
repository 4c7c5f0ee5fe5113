namespace TheHealthSquadApp.GameTileStates
{
    /// <summary>
    /// The tile states, each named as its class in GameTileStates; the highest held is current.
    /// </summary>
    public enum TileStatesEnum
    {
        IdleTileState,
        RejuveTileState,
        OpenTileState,
        BuildTileState,
        CollectibleTileState,
        TriggerTileState,
        NullTileState,
    }
}
