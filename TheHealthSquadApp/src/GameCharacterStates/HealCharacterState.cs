using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input.Touch;
using TheHealthSquadApp.GameAnimation;
using TheHealthSquadApp.GameCharacters;
using Microsoft.Xna.Framework;

namespace TheHealthSquadApp.GameCharacterStates
{
    /// <summary>
    /// The state a Character is in when he is healing another Character
    /// </summary>
    class HealCharacterState : CharacterState
    {
        #region Final Attributes
        const float maxHealTime = 2.0f;
        #endregion

        #region Attributes
        private float healTime = 0f;
        bool healingFinnished;
        #endregion

        #region CTOR & Cleanup
        /// <summary>
        /// Each new heal starts from zero time and unfinished.
        /// </summary>
        public HealCharacterState(Character character)
            : base(character)
        {
            StateAnimation = character.HealAnimation;

            Self = CharacterStatesEnum.HealCharacterState;
            healTime = 0.0f;
            healingFinnished = false;
        }
        #endregion

        #region Update
        protected override void Heal(float elapsed)
        {
            // Only a Tally fits this state; for any other character the cast gives null.
            Tally tally = gameObject as Tally;
            healTime += elapsed;

            // Once healing runs past two seconds, the counter gains one, only once a wound, and the
            // wound is moved to the null state.
            if (healTime > maxHealTime && !healingFinnished)
            {
                tally.CollectiblesCounter += 1;
                tally.HealingWound.StateManager.AddState((int)GameItems.ItemStatesEnum.NullItemState);
                healingFinnished = true;
            }
            tally.StateManager.RemoveState((int)Self);
            tally.HealingWound.StateManager.RemoveState((int)GameItems.ItemStatesEnum.IdleItemState);
            // Cleared last, because the calls above go through this reference.
            tally.HealingWound = null;
        }
        #endregion
    }
}
