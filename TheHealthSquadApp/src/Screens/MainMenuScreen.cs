/*
 * Top-level menu with two entries. "Play Game" pushes a SelectLevelScreen and "Options" pushes an
 * OptionsMenuScreen, each for the player who chose it, while this menu stays beneath. Cancelling
 * exits the game.
 */
using Microsoft.Xna.Framework;
using TheHealthSquadApp.Helpers;
using TheHealthSquadApp.ScreenManagement;

namespace TheHealthSquadApp.Screens
{
    class MainMenuScreen : MenuScreen
    {
        public MainMenuScreen()
            : base("Main Menu")
        {
            MenuEntry playGameMenuEntry = new MenuEntry("Play Game", 
                2, 2, 6, 1,  1, 2, 4, 2);
            MenuEntry optionsMenuEntry = new MenuEntry("Options", 
                2, 3, 6, 1,  1, 4, 4, 2);

            playGameMenuEntry.Selected += PlayGameMenuEntrySelected;
            optionsMenuEntry.Selected += OptionsMenuEntrySelected;

            MenuEntries.Add(playGameMenuEntry);
            MenuEntries.Add(optionsMenuEntry);
        }



        void PlayGameMenuEntrySelected(object sender,
            PlayerIndexEventArgs e)
        {
            // Added on top rather than replacing this screen, so backing out of level selection
            // returns here.
            ScreenManager.AddScreen(new SelectLevelScreen(), e.PlayerIndex);
        }
        void OptionsMenuEntrySelected(object sender,
            PlayerIndexEventArgs e)
        {
            ScreenManager.AddScreen(new OptionsMenuScreen(),
                e.PlayerIndex);
        }
        /// <summary>
        /// Cancelling at the root menu has nowhere to go back to, so it closes the whole game.
        /// </summary>
        protected override void OnCancel(PlayerIndex playerIndex)
        {
            ScreenManager.Game.Exit();
        }
        public override void Draw(GameTime gameTime)
        {
            // Dims the screens drawn underneath by two-thirds of the transition alpha before the
            // menu is drawn.
            ScreenManager.FadeBackBufferToBlack(TransitionAlpha * 2 / 3);
            base.Draw(gameTime);
        }
    }
}
