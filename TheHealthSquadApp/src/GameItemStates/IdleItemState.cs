using Microsoft.Xna.Framework;
using TheHealthSquadApp.GameAnimation;
using Microsoft.Xna.Framework.Graphics;
using TheHealthSquadApp.GameItems;
using TheHealthSquadApp.StateManagement;

namespace TheHealthSquadApp.GameItemStates
{
    /// <summary>
    /// The state a Item is in when he is idling, either in the air or in the ground
    /// </summary>
    class IdleItemState : ItemState
    {
        #region CTOR & Cleanup
        /// <summary>
        /// Adds no behaviour of its own. Gravity, drag, the fly transition and wall handling all
        /// come from ItemState.
        /// </summary>
        public IdleItemState(Item item)
            :base(item)
        {
            StateAnimation = item.IdleAnimation;

            Self = ItemStatesEnum.IdleItemState;
        }
        #endregion
    }
}
