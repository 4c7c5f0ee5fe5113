namespace TheHealthSquadApp.GameItems
{
    /// <summary>
    /// The item states, each named as its class in GameItemStates; the highest held is current.
    /// </summary>
    public enum ItemStatesEnum
    {
        IdleItemState,
        FlyItemState,
        HealItemState,
        NullItemState,
    }
}
