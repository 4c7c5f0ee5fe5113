namespace TheHealthSquadApp.GameTileStates
{
    /// <summary>
    /// A tile that is out of play, such as a material Tally carries.
    /// </summary>
    public class NullTileState : TileState
    {
        public NullTileState(GameTiles.Tile tile)
            : base(tile)
        {
            StateAnimation = tile.NullAnimation;
            Self = TileStatesEnum.NullTileState;
        }
    }
}
