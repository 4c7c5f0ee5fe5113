/*
 * Pauses play with a popup menu of two entries. Resume only exits this screen, so the game beneath
 * is on top again. Quit passes every screen, this one and the game included, to
 * LoadingScreen.Load, which adds a fresh background and main menu once they have all gone.
 */
using Microsoft.Xna.Framework;
using TheHealthSquadApp.Helpers;
using TheHealthSquadApp.ScreenManagement;

namespace TheHealthSquadApp.Screens
{
    /// <summary>
    /// Popup over the game on Back: Resume goes on playing, Quit goes to the main menu.
    /// </summary>
    class GamePauseScreen : MenuScreen
    {
        public GamePauseScreen()
            : base("Paused")
        {
            IsPopup = true;

            MenuEntry resumeMenuEntry = new MenuEntry("Resume",
                2, 2, 6, 1, 1, 3, 4, 2);
            MenuEntry quitMenuEntry = new MenuEntry("Quit",
                2, 3, 6, 1, 1, 5, 4, 2);

            resumeMenuEntry.Selected += ResumeMenuEntrySelected;
            quitMenuEntry.Selected += QuitMenuEntrySelected;

            MenuEntries.Add(resumeMenuEntry);
            MenuEntries.Add(quitMenuEntry);
        }

        void ResumeMenuEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            ExitScreen();
        }

        void QuitMenuEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            // Passing false means no "Loading..." text appears during the switch.
            // ControllingPlayer is passed on so the new screens answer the same player.
            LoadingScreen.Load(ScreenManager, false, ControllingPlayer,
                new BackgroundScreen(), new MainMenuScreen());
        }

        public override void Draw(GameTime gameTime)
        {
            // Darken the game beneath the popup.
            ScreenManager.FadeBackBufferToBlack(TransitionAlpha * 2 / 3);
            // The fade uses two thirds of TransitionAlpha: fully on (1) it is 2/3, and halfway in
            // (0.5) it is 1/3. The menu is drawn after the fade, so the menu itself is not dimmed.
            base.Draw(gameTime);
        }
    }
}
