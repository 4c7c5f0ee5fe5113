/*
 * Tests the menus through the shared game with taps at screen points. The constructor leaves the
 * screen stack as it is, so the start check reads the screens captured when the fixture first ran
 * one frame. Tests that change Config.UnlockedLevel put it back to 0.
 */
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Media;
using TheHealthSquadApp.ScreenManagement;
using TheHealthSquadApp.Screens;
using Xunit;

namespace TheHealthSquadApp.Tests
{
    [Collection("Game")]
    public class MenuTests
    {
        readonly GameFixture game;

        public MenuTests(GameFixture game)
        {
            this.game = game;
        }

        [Fact]
        public void StartShowsTheMainMenuOverTheBackgroundWithMusic()
        {
            Assert.Equal(new[] { typeof(BackgroundScreen), typeof(MainMenuScreen) },
                game.StartScreens.Select(s => s.GetType()));
            // MediaPlayer.State is global, so this checks that music began when the game started.
            Assert.Equal(MediaState.Playing, MediaPlayer.State);
        }

        [Fact]
        public void OptionsShowTheControlAndBackReturns()
        {
            game.Show(new BackgroundScreen(), new MainMenuScreen());
            game.Tap(400, 280);
            game.Step(20);
            Assert.IsType<OptionsMenuScreen>(game.Top);

            game.Tap(400, 200);
            // Tapping the control entry cycles the preference. With buttons as the only member, it
            // stays buttons.
            Assert.Equal(ControlDeviceType.buttons, game.Screens.Config.PrefferedControl);

            var input = new InputState();
            input.CurrentKeyboardState = new Microsoft.Xna.Framework.Input.KeyboardState(Microsoft.Xna.Framework.Input.Keys.Escape);
            game.Top.HandleInput(input);
            game.Step(20);
            Assert.IsType<MainMenuScreen>(game.Top);
        }

        [Fact]
        public void PlayGameListsTheUnlockedLevels()
        {
            game.Screens.Config.UnlockedLevel = 0;
            game.Show(new BackgroundScreen(), new MainMenuScreen());
            game.Tap(400, 200);
            game.Step(20);
            Assert.IsType<SelectLevelScreen>(game.Top);

            // Level 2 is still locked: its place is empty.
            game.Tap(240, 240);
            Assert.IsType<SelectLevelScreen>(game.Top);
            game.Tap(80, 240);
            // The check compares the type's name.
            Assert.Equal("BriefingScreen", game.Top.GetType().Name);
        }

        [Fact]
        public void SavedScreensAndConfigurationComeBack()
        {
            game.Show(new BackgroundScreen(), new MainMenuScreen());
            game.Screens.Config.UnlockedLevel = 3;
            // The saved state goes under the fixture's own XDG_DATA_HOME folder.
            game.Screens.SerializeState();

            // Show with no screens empties the stack, so the restored screens can only come from
            // the saved state.
            game.Show();
            game.Screens.Config.UnlockedLevel = 0;
            Assert.True(game.Screens.DeserializeState());
            Assert.Equal(3, game.Screens.Config.UnlockedLevel);
            Assert.Equal(new[] { typeof(BackgroundScreen), typeof(MainMenuScreen) },
                game.Screens.GetScreens().Select(s => s.GetType()));
            game.Screens.Config.UnlockedLevel = 0;
        }
    }
}
