/*
 * Lets the character place its first carried material tile by holding a touch still. Each Build
 * update counts the total time and the time since the special-ability touch last moved. One second
 * without movement commits the tile as idle, while four seconds in total abandon it. Either way
 * the tile leaves Materials and this state removes itself.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input.Touch;
using TheHealthSquadApp;
using TheHealthSquadApp.GameCharacters;
using TheHealthSquadApp.GameTileStates;
using TheHealthSquadApp.Helpers;
using TheHealthSquadApp.ScreenManagement;

namespace TheHealthSquadApp.GameCharacterStates
{
    class BuildCharacterState : CharacterState
    {
        // Constants for controlling the build timing
        private const float maxTimeOut = 1f;
        private const float maxBuildTime = 4f; // four secs
        Vector2 lastBuildTouch;
        float buildTouchTimeOut;
        float totalBuildTime;

        public BuildCharacterState(Character character)
            : base(character)
        {
            StateAnimation = character.BuildAnimation;
            Self = CharacterStatesEnum.BuildCharacterState;
            lastBuildTouch = Vector2.Zero;
            buildTouchTimeOut = 0.0f;
            totalBuildTime = 0f;
        }

        protected override void Run(float elapsed)
        {
        }

        protected override void Climb(float elapsed)
        {
        }

        protected override void Build(float elapsed)
        {
            Tally tally = gameObject as Tally;
            totalBuildTime += elapsed;

            // A touch held at the same point counts as no movement, so keeping the finger still
            // also runs the timeout.
            if (tally.PlayerInput.SpecialAbility.HasValue &&
                tally.PlayerInput.SpecialAbility.Value != lastBuildTouch)
            {
                buildTouchTimeOut = 0f;
                lastBuildTouch = tally.PlayerInput.SpecialAbility.Value;
            }
            else
            {
                buildTouchTimeOut += elapsed;
            }

            // Commit is checked first, so at a total of 4.2 s with 1.1 s idle the tile is still
            // placed.
            if (buildTouchTimeOut > maxTimeOut)
            {
                // call build
                tally.StateManager.RemoveState((int)Self);
                // Both branches use Materials[0], so at least one carried tile is required.
                tally.Materials[0].StateManager.RemoveState(
                    (int)TileStatesEnum.BuildTileState);
                tally.Materials[0].StateManager.AddState((int)
                    TileStatesEnum.IdleTileState);
                // A built platform is no longer carried.
                tally.Materials.RemoveAt(0);
            }
            // A build that was not committed in time is abandoned.
            else if (totalBuildTime > maxBuildTime)
            {
                // delete current state
                tally.StateManager.RemoveState((int)Self);
                // Unlike a commit, no idle state is added to the abandoned tile.
                tally.Materials[0].StateManager.RemoveState(
                    (int)TileStatesEnum.BuildTileState);
                tally.Materials.RemoveAt(0);
            }
        }

    }
}
