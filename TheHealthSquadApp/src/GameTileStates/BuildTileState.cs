namespace TheHealthSquadApp.GameTileStates
{
    /// <summary>
    /// A material being placed by Tally.
    /// </summary>
    public class BuildTileState : TileState
    {
        public BuildTileState(GameTiles.Tile tile)
            : base(tile)
        {
            StateAnimation = tile.BuildAnimation;
            Self = TileStatesEnum.BuildTileState;
        }
    }
}
