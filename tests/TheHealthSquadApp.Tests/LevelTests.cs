/*
 * Tests levels loaded from their files, stepped frame by frame with the fixture's fixed
 * 1/30-second GameTime and Update followed by Draw. Step and Hold are static and public, so
 * AbilityTests reuses them. Some tests go on through the real screens with game.Tap and game.Step
 * to reach the death, win, score, briefing and pause screens.
 */
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;
using TheHealthSquadApp.GameCharacters;
using TheHealthSquadApp.GameEnemies;
using TheHealthSquadApp.GameLevel;
using TheHealthSquadApp.GameTiles;
using TheHealthSquadApp.GameTileStates;
using TheHealthSquadApp.ScreenManagement;
using TheHealthSquadApp.Screens;
using Xunit;

namespace TheHealthSquadApp.Tests
{
    /// <summary>
    /// Levels loaded from their files and stepped frame by frame, with the active character's
    /// GameplayInput held as the on-screen buttons fill it.
    /// </summary>
    [Collection("Game")]
    public class LevelTests
    {
        /// <summary>
        /// These are the indices of PlayerInput.Input.
        /// </summary>
        public const int Left = 0, Up = 1, Right = 2, Down = 3, Switch = 4, Ability = 5;

        readonly GameFixture game;

        public LevelTests(GameFixture game)
        {
            this.game = game;
            game.Show(new BackgroundScreen());
        }

        public static void Step(Level level, int frames = 1)
        {
            for (int i = 0; i < frames; i++)
            {
                level.Update(GameFixture.Frame);
                level.Draw(GameFixture.Frame);
            }
        }

        public static void Hold(Character character, int slot, Vector2 position = default(Vector2))
        {
            // Each slot gets the touch id slot + 1, so Left uses 1 and Ability uses 6. The Moved
            // state keeps the finger down until the slot is set to null or Reset.
            character.PlayerInput.Input[slot] = new TouchLocation(slot + 1, TouchLocationState.Moved, position);
        }

        [Fact]
        public void ArrowsRunAndTheCameraFollows()
        {
            Level level = game.LoadLevel(0);
            Character red = level.ActiveCharacter;
            Vector2 start = red.Position;

            Hold(red, Right);
            Step(level, 10);

            // Ten frames move Red more than one cell (60) right on the same row, and the camera
            // sits exactly on her.
            Assert.True(red.Position.X > start.X + 60);
            Assert.Equal(start.Y, red.Position.Y);
            Assert.Equal(red.Position, level.Camera.Position);
        }

        [Fact]
        public void LadderIsClimbedUpToTheFloorAbove()
        {
            Level level = game.LoadLevel(3);
            Character red = level.ActiveCharacter;
            red.Position = new Vector2(5 * 60, 5 * 60);

            Hold(red, Up);
            Step(level, 60);
            // Reset lifts every held input. The ten idle frames then show Red stays on the floor
            // above, at row 1 of the same column.
            red.PlayerInput.Reset();
            Step(level, 10);

            Assert.Equal(new Vector2(5 * 60, 60), red.Position);
        }

        [Fact]
        public void SwitchCyclesTheCharacters()
        {
            Level level = game.LoadLevel(3);
            var order = new System.Collections.Generic.List<System.Type>();

            for (int i = 0; i < 3; i++)
            {
                // Each pass holds Switch on whichever character is active now. Three presses among
                // three characters end back on Red.
                Hold(level.ActiveCharacter, Switch);
                Step(level);
                order.Add(level.ActiveCharacter.GetType());
            }

            Assert.Equal(new[] { typeof(Gluto), typeof(Tally), typeof(Red) }, order);
        }

        [Fact]
        public void EnemiesPatrolBetweenTheirStops()
        {
            Level level = game.LoadLevel(2);
            Enemy wasp = GameFixture.Objects(level).OfType<Enemy>().Single(e => e.Size == 0);
            // The wasp is tracked over 150 frames, which is five seconds.
            float min = wasp.Position.X, max = wasp.Position.X;

            for (int i = 0; i < 150; i++)
            {
                Step(level);
                min = System.Math.Min(min, wasp.Position.X);
                max = System.Math.Max(max, wasp.Position.X);
            }

            // Stops at columns 6 and 10 keep it on columns 7 to 9.
            Assert.Equal(7 * 60, min);
            Assert.Equal(9 * 60, max);
        }

        [Fact]
        public void TouchingAnEnemyKillsAndRestartReplays()
        {
            Level level = game.LoadLevel(2);
            Character gluto = level.ActiveCharacter;
            Enemy wasp = GameFixture.Objects(level).OfType<Enemy>().Single(e => e.Size == 0);
            gluto.Position = wasp.Position;

            Step(level);

            Assert.False(gluto.Alive);
            // One frame of overlap is enough to kill Gluto and put the death message on top.
            Assert.IsType<DeathMessageScreen>(game.Top);

            game.Step(20);
            // After the message has come on, a tap at (400, 280) leads back to a fresh
            // GameplayScreen.
            game.Tap(400, 280);
            game.Step(30);
            Assert.IsType<GameplayScreen>(game.Top);
        }

        [Fact]
        public void TextTriggerShowsItsPictureThenFades()
        {
            Level level = game.LoadLevel(3);
            TextTrigger trigger = GameFixture.Find<TextTrigger>(level);
            Character red = level.ActiveCharacter;

            red.Position = trigger.Position;
            Step(level);
            Assert.Equal(TileStatesEnum.TriggerTileState, ((TileState)trigger.State).Self);

            red.Position = new Vector2(120, 300);
            Step(level, 80);
            Assert.Equal(TileStatesEnum.TriggerTileState, ((TileState)trigger.State).Self);
            Step(level, 15);
            Assert.Equal(TileStatesEnum.IdleTileState, ((TileState)trigger.State).Self);
        }

        [Fact]
        public void AllCharactersOnTheExitWinAndScore()
        {
            // Starting from 3, winning level 3 must raise the unlocked level to 4.
            game.Screens.Config.UnlockedLevel = 3;
            Level level = game.LoadLevel(3);
            Exit exit = GameFixture.Find<Exit>(level);
            Character[] squad = GameFixture.Objects(level).OfType<Character>().ToArray();

            // Two of three on the exit: no win.
            squad[0].Position = exit.Position;
            squad[1].Position = exit.Position;
            Step(level);
            Assert.IsNotType<WinMessageScreen>(game.Top);

            squad[2].Position = exit.Position;
            Step(level);
            // Only the third character reaching the exit brings the win.
            Assert.IsType<WinMessageScreen>(game.Top);
            Assert.Equal(4, game.Screens.Config.UnlockedLevel);

            game.Step(20);
            game.Tap(400, 280);
            game.Step(30);
            Assert.IsType<ScoreScreen>(game.Top);
            // The score screen's entry adds a main menu and exits, so the main menu ends on top.
            game.Tap(400, 360);
            game.Step(20);
            Assert.IsType<MainMenuScreen>(game.Top);

            // Winning an earlier level again unlocks nothing more.
            game.Screens.Config.UnlockedLevel = 3;
            level = game.LoadLevel(0);
            level.ActiveCharacter.Position = GameFixture.Find<Exit>(level).Position;
            Step(level);
            Assert.IsType<WinMessageScreen>(game.Top);
            Assert.Equal(3, game.Screens.Config.UnlockedLevel);
            // The fixture is shared, so the unlocked level is put back to 0 for the other tests.
            game.Screens.Config.UnlockedLevel = 0;
        }

        [Fact]
        public void BriefingSlidesLeadToPlayAndBackPauses()
        {
            game.Screens.Config.CurrentLevel = 0;
            BriefingScreen.Load(game.Screens, PlayerIndex.One, new GameplayScreen());
            game.Step(20);

            // Two taps leave the briefing on top. The third, given 30 frames to load, reaches the
            // GameplayScreen passed to Load.
            game.Tap(400, 200);
            game.Tap(400, 200);
            Assert.IsType<BriefingScreen>(game.Top);
            game.Tap(400, 200);
            game.Step(30);
            Assert.IsType<GameplayScreen>(game.Top);

            InputState back = new InputState();
            back.CurrentKeyboardState = new KeyboardState(Keys.Escape);
            // Escape is given straight to the top screen's HandleInput, without the ScreenManager
            // reading the keyboard.
            game.Top.HandleInput(back);
            game.Step(20);
            Assert.IsType<GamePauseScreen>(game.Top);

            game.Tap(400, 200);
            game.Step(20);
            Assert.IsType<GameplayScreen>(game.Top);
            // The pause popup has exited and the game beneath is active again.
            Assert.True(game.Top.IsActive);
        }
    }
}
