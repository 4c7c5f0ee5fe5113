/*
 * Popup shown after a level is won that keeps the level's Score. Choosing OK loads a background
 * and a ScoreScreen for that score. Cancelling loads the background and the main menu. Drawing
 * dims the screens beneath before the menu itself.
 */
#region Using Statements
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using TheHealthSquadApp.Helpers;
using TheHealthSquadApp.ScreenManagement;
#endregion

namespace TheHealthSquadApp.Screens
{
    /// <summary>
    /// Shows a level win message to the player in a popup.
    /// </summary>
    class WinMessageScreen : MenuScreen
    {
        Score score;
        /// <summary>
        /// Constructs a new win message screen.
        /// </summary>
        public WinMessageScreen(Score score)
            : base("Congratulations")
        {
            IsPopup = true;
            // Kept only to pass on to the ScoreScreen when OK is chosen.
            this.score = score;

            MenuText menuText = new MenuText("You have successfully finnished the level",
                1, 1, 8, 1, 0, 1, 6, 2);

            MenuEntry menuEntry = new MenuEntry("OK",
                2, 3, 6, 1, 1, 4, 4, 2);

            menuEntry.Selected += NextMenuEntrySelected;

            MenuEntries.Add(menuEntry);
            MenuTexts.Add(menuText);
        }

        // Handle the OK
        void NextMenuEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            LoadingScreen.Load(ScreenManager, false, e.PlayerIndex,
                new BackgroundScreen(), new ScoreScreen(score));
        }

        protected override void OnCancel(PlayerIndex playerIndex)
        {
            LoadingScreen.Load(ScreenManager, false, ControllingPlayer,
                new BackgroundScreen(), new MainMenuScreen());
        }

        /// <summary>
        /// Draw
        /// </summary>
        public override void Draw(GameTime gameTime)
        {
            // Dimming scales with the transition: once fully on, the back buffer is faded two
            // thirds of the way to black.
            ScreenManager.FadeBackBufferToBlack(TransitionAlpha * 2 / 3);

            base.Draw(gameTime);
        }

    }
}
