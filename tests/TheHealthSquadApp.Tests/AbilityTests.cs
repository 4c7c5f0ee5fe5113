/*
 * Tests each character's ability by loading a level through GameFixture.LoadLevel and stepping it
 * with LevelTests' static Step and Hold. Hold writes touches straight into the character's input
 * slots, and setting a slot to null lifts the finger. Results are read from the objects'
 * positions, velocities and state enums. The "Game" collection shares one game with the other test
 * classes, so the tests in it run one after another.
 */
using System.Linq;
using Microsoft.Xna.Framework;
using TheHealthSquadApp.GameCharacters;
using TheHealthSquadApp.GameEnemies;
using TheHealthSquadApp.GameItems;
using TheHealthSquadApp.GameLevel;
using TheHealthSquadApp.GameTiles;
using TheHealthSquadApp.GameTileStates;
using TheHealthSquadApp.Screens;
using Xunit;
using static TheHealthSquadApp.Tests.LevelTests;

namespace TheHealthSquadApp.Tests
{
    /// <summary>
    /// Each character's ability through the level's own objects.
    /// </summary>
    [Collection("Game")]
    public class AbilityTests
    {
        readonly GameFixture game;

        public AbilityTests(GameFixture game)
        {
            this.game = game;
            // Each test starts with only a background on the stack, so any later game.Top check
            // sees the win or death screen the level adds rather than screens left over from an
            // earlier test.
            game.Show(new BackgroundScreen());
        }

        static TileStatesEnum StateOf(Tile tile)
        {
            // The cast throws if the tile's State is not a TileState. Self is the enum member the
            // tests compare against.
            return ((TileState)tile.State).Self;
        }

        /// <summary>
        /// A touch at a world point, in screen coordinates as the buttons control reads it.
        /// </summary>
        Vector2 Screen(Level level, Vector2 world)
        {
            // Subtracts the camera's game-world position from the world point. For example, if
            // that position is (300, 100), the world point (500, 400) becomes the screen point
            // (200, 300).
            return world - level.Camera.GetGameworldPosition(game.Game.GraphicsDevice);
        }

        /// <summary>
        /// Red aims by dragging from one screen point to another, and throws on release.
        /// </summary>
        static void Throw(Level level, Red red, Vector2 from, Vector2 to)
        {
            // The first touch enters the aim, the next one starts the drag.
            Hold(red, Ability, from);
            Step(level, 2);
            Hold(red, Ability, to);
            Step(level, 3);
            // Lifting the finger is what throws, so the last Step is the frame in which the throw
            // happens.
            red.PlayerInput.Input[Ability] = null;
            Step(level);
        }

        [Fact]
        public void RedThrowsOxygenIntoTheCellAndItsDoorOpens()
        {
            Level level = game.LoadLevel(0);
            Red red = (Red)level.ActiveCharacter;
            Oxygen oxygen = GameFixture.Find<Oxygen>(level);
            Vitamin vitamin = GameFixture.Find<Vitamin>(level);

            red.Position = vitamin.Position;
            Step(level);
            red.Position = oxygen.Position;
            Step(level);
            // The vitamin adds to CollectiblesCounter, while the oxygen is held in red.Oxygen
            // instead of being counted, so after both pickups the count is 1, not 2.
            Assert.Equal(1, red.CollectiblesCounter);
            Assert.Same(oxygen, red.Oxygen);

            // Under the exhausted cell, a drag downwards throws straight up.
            red.Position = new Vector2(600, 300);
            // A few frames let Red settle at the new position before the aim starts.
            Step(level, 5);
            Throw(level, red, new Vector2(400, 20), new Vector2(400, 380));
            Assert.Null(red.Oxygen);
            // The drag runs 360 down, so the throw goes up. Twice 360 is 720, which is cut to 600.
            Assert.Equal(new Vector2(0, -600), oxygen.Velocity);
            Assert.IsNotType<TheHealthSquadApp.GameCharacterStates.AimCharacterState>(red.State);

            // Twenty frames give the oxygen time to reach the cell. Hitting the cell turns it to
            // RejuveTileState, and its door opens.
            Step(level, 20);
            Assert.Equal(TileStatesEnum.RejuveTileState, StateOf(GameFixture.Find<ExhaustedCell>(level)));
            Assert.Equal(TileStatesEnum.OpenTileState, StateOf(GameFixture.Find<Door>(level)));

            // Level 0 has one character, so walking right onto the exit is enough to win.
            Hold(red, Right);
            Step(level, 30);
            Assert.IsType<WinMessageScreen>(game.Top);
        }

        [Fact]
        public void ShotPowerIsTheDragCutToTheMaximum()
        {
            Level level = game.LoadLevel(0);
            Red red = (Red)level.ActiveCharacter;
            Oxygen oxygen = GameFixture.Find<Oxygen>(level);
            red.Position = oxygen.Position;
            Step(level, 5);

            // A short drag to the left: the speed is twice the drag, to the right.
            Throw(level, red, new Vector2(400, 200), new Vector2(350, 200));
            // The drag is (-50, 0). Reversed and doubled, it gives (100, 0), which is under the
            // 600 cut, so it is kept whole.
            Assert.Equal(new Vector2(100, 0), oxygen.Velocity);
        }

        [Fact]
        public void TallyBridgesTheGapWithTwoMaterials()
        {
            Level level = game.LoadLevel(1);
            Tally tally = (Tally)level.ActiveCharacter;
            Material[] materials = GameFixture.Objects(level).OfType<Material>().ToArray();

            for (int i = 0; i < 2; i++)
            {
                tally.Position = materials[i].Position;
                Step(level);
                // Picking a material up turns its tile to NullTileState and puts it in
                // tally.Materials until it is placed.
                Assert.Equal(TileStatesEnum.NullTileState, StateOf(materials[i]));

                // From the edge, a tap on the next gap cell places the material there.
                tally.Position = new Vector2(420 + i * 60, 300);
                Step(level, 3);
                Vector2 cell = new Vector2(480 + i * 60, 360);
                Hold(tally, Ability, Screen(level, cell + new Vector2(20, 40)));
                Step(level);
                // Lifting the finger keeps the tap from repeating on the later frames.
                tally.PlayerInput.Input[Ability] = null;
                Assert.Equal(cell, materials[i].Position);
                Assert.Equal(TileStatesEnum.BuildTileState, StateOf(materials[i]));

                // Holding still for a second builds it.
                Step(level, 35);
                // Once built, the tile is idle, and Tally carries nothing until the next pickup.
                Assert.Equal(TileStatesEnum.IdleTileState, StateOf(materials[i]));
                Assert.Empty(tally.Materials);
            }

            Hold(tally, Right);
            Step(level, 15);
            Assert.True(tally.Position.X > 600);
            // With both cells built, Tally crosses past x 600 and her Y stays 300, so she did not
            // fall into the gap.
            Assert.Equal(300, tally.Position.Y);
        }

        [Fact]
        public void TallyBuildsOnlyWithinReach()
        {
            Level level = game.LoadLevel(1);
            Tally tally = (Tally)level.ActiveCharacter;
            Material material = GameFixture.Objects(level).OfType<Material>().First();
            tally.Position = material.Position;
            Step(level, 3);

            // Three cells away is out of reach.
            Hold(tally, Ability, Screen(level, tally.Position + new Vector2(210, 30)));
            Step(level);
            // The material is still NullTileState, so it was neither placed nor begun.
            Assert.Equal(TileStatesEnum.NullTileState, StateOf(material));
        }

        [Fact]
        public void StandingOnAWoundHealsItOnce()
        {
            Level level = game.LoadLevel(1);
            Tally tally = (Tally)level.ActiveCharacter;
            Wound wound = GameFixture.Find<Wound>(level);

            tally.Position = wound.Position;
            // 120 frames is four seconds at 30 updates a second. A count of 1 after that long
            // shows the wound is counted only once.
            Step(level, 120);

            Assert.Equal(1, tally.CollectiblesCounter);
            Assert.Equal(ItemStatesEnum.NullItemState, ((ItemState)wound.State).Self);
        }

        [Fact]
        public void TallyClimbsTheClimbingWall()
        {
            Level level = game.LoadLevel(1);
            Tally tally = (Tally)level.ActiveCharacter;
            // This is column 11, row 5, in 60-pixel cells.
            tally.Position = new Vector2(11 * 60, 5 * 60);

            Hold(tally, Up);
            Step(level, 40);

            // Forty frames of Up lift Tally at least three rows, to Y 120 or above.
            Assert.True(tally.Position.Y <= 2 * 60);
        }

        [Fact]
        public void GlutoJumpsPuffedUpAndLands()
        {
            Level level = game.LoadLevel(2);
            Gluto gluto = (Gluto)level.ActiveCharacter;
            float floor = gluto.Position.Y;
            float top = floor;

            Hold(gluto, Ability);
            Step(level);
            // One frame of the ability is enough to start the jump, and the finger is lifted at
            // once.
            gluto.PlayerInput.Input[Ability] = null;
            Assert.Equal(CharacterStatesEnum.JumpCharacterState, ((CharacterState)gluto.State).Self);

            for (int i = 0; i < 40; i++)
            {
                Step(level);
                top = System.Math.Min(top, gluto.Position.Y);
            }

            // The peak is more than two cells (120) above the floor, and after 40 frames Gluto is
            // back on the floor and idle.
            Assert.True(top < floor - 120);
            Assert.Equal(floor, gluto.Position.Y);
            Assert.Equal(CharacterStatesEnum.IdleCharacterState, ((CharacterState)gluto.State).Self);
        }

        [Fact]
        public void GlutoEatsWhatIsSmallEnoughAndDiesOnTheRest()
        {
            Level level = game.LoadLevel(2);
            Gluto gluto = (Gluto)level.ActiveCharacter;
            // Single throws unless level 2 holds exactly one enemy of each size, so the test
            // depends on that layout.
            Enemy wasp = GameFixture.Objects(level).OfType<Enemy>().Single(e => e.Size == 0);
            Enemy larva = GameFixture.Objects(level).OfType<Enemy>().Single(e => e.Size == 1);

            // Gluto starts one cell above each enemy. The size-0 wasp dies and counts as
            // collected, while touching the size-1 larva kills Gluto.
            gluto.Position = wasp.Position - new Vector2(0, 60);
            Step(level, 15);
            Assert.Equal(EnemyStatesEnum.DeathEnemyState, ((EnemyState)wasp.State).Self);
            Assert.Equal(1, gluto.CollectiblesCounter);
            Assert.True(gluto.Alive);

            gluto.Position = larva.Position - new Vector2(0, 60);
            Step(level, 15);
            Assert.False(gluto.Alive);
        }
    }
}
