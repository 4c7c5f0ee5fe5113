/*
 * Unit tests pin three rules: how the state manager picks its current state, which way and how far
 * rectangle overlap depths point, and how vectors are capped in length.
 */
using Microsoft.Xna.Framework;
using TheHealthSquadApp.GameCharacters;
using TheHealthSquadApp.Helpers;
using TheHealthSquadApp.StateManagement;
using Xunit;

namespace TheHealthSquadApp.Tests
{
    public class RulesTests
    {
        [Fact]
        public void TheHighestStateHeldIsCurrentAndTheInitialOneIsLeftLast()
        {
            // Idle is the state the manager starts from.
            StateManager states = new StateManager(CharacterStatesEnum.IdleCharacterState);
            states.AddState((int)CharacterStatesEnum.RunCharacterState);
            states.AddState((int)CharacterStatesEnum.JumpCharacterState);
            // A duplicate add, so one remove below must clear Jump.
            states.AddState((int)CharacterStatesEnum.JumpCharacterState);
            Assert.Equal((int)CharacterStatesEnum.JumpCharacterState, states.GetCurrentState());

            // Added twice is held once.
            states.RemoveState((int)CharacterStatesEnum.JumpCharacterState);
            Assert.Equal((int)CharacterStatesEnum.RunCharacterState, states.GetCurrentState());

            states.RemoveState((int)CharacterStatesEnum.RunCharacterState);
            // Removing the initial state leaves it current.
            states.RemoveState((int)CharacterStatesEnum.IdleCharacterState);
            Assert.Equal((int)CharacterStatesEnum.IdleCharacterState, states.GetCurrentState());
        }

        [Fact]
        public void IntersectionDepthPushesAwayFromTheOtherCentre()
        {
            // The tile spans 60 to 120 on each axis, with its centre at 90.
            Rectangle tile = new Rectangle(60, 60, 60, 60);

            // Level centres push forwards, so a character level with a ladder is not lifted.
            Assert.Equal(new Vector2(60, -4), new Rectangle(60, 4, 60, 60).GetIntersectionDepth(tile));
            // Centres at 140 and 90 are 50 apart against half-widths summing to 60, so the x depth
            // is 10.
            Assert.Equal(new Vector2(10, 60), new Rectangle(110, 60, 60, 60).GetIntersectionDepth(tile));
            // The edges only touch at 120, so there is no overlap and the depth is zero.
            Assert.Equal(Vector2.Zero, new Rectangle(120, 60, 60, 60).GetIntersectionDepth(tile));
        }

        [Fact]
        public void CutKeepsTheDirectionAndLimitsTheLength()
        {
            // Length 5 is under the limit, so the vector is unchanged.
            Assert.Equal(new Vector2(3, 4), new Vector2(3, 4).Cut(10));
            // Length 50 scales down to 10, giving about (6, 8).
            Vector2 cut = new Vector2(30, 40).Cut(10);
            Assert.Equal(10, cut.Length(), 3);
            Assert.Equal(0.75f, cut.X / cut.Y, 3);
        }
    }
}
