using TheHealthSquadApp.GameItems;

namespace TheHealthSquadApp.GameItemStates
{
    /// <summary>
    /// The state of a wound while Tally heals it.
    /// </summary>
    class HealItemState : ItemState
    {
        public HealItemState(Item item)
            : base(item)
        {
            StateAnimation = item.HealAnimation;
            Self = ItemStatesEnum.HealItemState;
        }
    }
}
