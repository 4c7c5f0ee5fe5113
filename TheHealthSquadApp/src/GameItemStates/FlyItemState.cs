using TheHealthSquadApp.GameItems;

namespace TheHealthSquadApp.GameItemStates
{
    /// <summary>
    /// The state of a thrown item while it is fast.
    /// </summary>
    class FlyItemState : ItemState
    {
        public FlyItemState(Item item)
            : base(item)
        {
            StateAnimation = item.FlyAnimation;
            Self = ItemStatesEnum.FlyItemState;
        }

        /// <summary>
        /// Leaves itself once the item is back under the speed at which ItemState.Fly entered it.
        /// </summary>
        protected override void Fly(float elapsed)
        {
            base.Fly(elapsed);

            Item item = gameObject as Item;
            if ((System.Math.Abs(item.PreviousVelocity.Y) <= 30) && (System.Math.Abs(item.PreviousVelocity.X) <= 30))
                item.StateManager.RemoveState((int)Self);
        }
    }
}
