using Microsoft.Xna.Framework;
using TheHealthSquadApp.Helpers;
using TheHealthSquadApp.ScreenManagement;

namespace TheHealthSquadApp.Screens
{
    /// <summary>
    /// Popup menu shown over gameplay when the character dies, offering a restart or a return to
    /// the main menu.
    /// </summary>
    class DeathMessageScreen : MenuScreen
    {
        public DeathMessageScreen()
            : base("Game Over")
        {
            // As a popup, the screens below stay visible, which Draw relies on when it darkens
            // them.
            IsPopup = true;

            MenuText messageMenuText = new MenuText("Your character has died",
                1, 1, 8, 1, 0, 1, 6, 2);

            // Add menu entries to the menu.
            MenuEntry restartMenuEntry = new MenuEntry("Restart", 
                2, 3, 6, 1,  1, 4, 4, 2);
            MenuEntry quitMenuEntry = new MenuEntry("Quit", 
                2, 4, 6, 1,  1, 6, 4, 2);

            restartMenuEntry.Selected += RestartMenuEntrySelected;
            quitMenuEntry.Selected += QuitMenuEntrySelected;

            MenuEntries.Add(restartMenuEntry);
            MenuEntries.Add(quitMenuEntry);
            MenuTexts.Add(messageMenuText);
        }

        void RestartMenuEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            // Restart hands control to the player who picked the entry, not to ControllingPlayer.
            LoadingScreen.Load(ScreenManager, true, e.PlayerIndex,
                   new GameplayScreen());
        }

        void QuitMenuEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            LoadingScreen.Load(ScreenManager, false, ControllingPlayer,
                new BackgroundScreen(), new MainMenuScreen());
        }

        protected override void OnCancel(PlayerIndex playerIndex)
        {
            // Cancelling behaves like Quit, so backing out does not return to the ended game.
            LoadingScreen.Load(ScreenManager, false, ControllingPlayer,
                new BackgroundScreen(), new MainMenuScreen());
        }

        #region Draw


        /// <summary>
        /// Draws the death message screen. This darkens down the gameplay screen
        /// that is underneath us, and then chains to the base MenuScreen.Draw.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {
            // Darken down any other screens that were drawn beneath the popup.
            ScreenManager.FadeBackBufferToBlack(TransitionAlpha * 2 / 3);

            // Draw the menu.
            base.Draw(gameTime);
        }

        #endregion

    }
}
