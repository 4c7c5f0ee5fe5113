using Microsoft.Xna.Framework;
using TheHealthSquadApp.Helpers;
using TheHealthSquadApp.ScreenManagement;

namespace TheHealthSquadApp.Screens
{
    /// <summary>
    /// Shows what was collected of each kind in the level won; its entry leads to the main menu.
    /// </summary>
    class ScoreScreen : MenuScreen
    {
        public ScoreScreen(Score score)
            : base("Score")
        {
            MenuTexts.Add(new MenuText("Vitamins: " + score.VitaminesCollected + " / " + score.VitaminesTotal,
                1, 1, 8, 1, 0, 1, 6, 1));
            MenuTexts.Add(new MenuText("Enemies: " + score.EnemiesCollected + " / " + score.EnemiesTotal,
                1, 2, 8, 1, 0, 2, 6, 1));
            MenuTexts.Add(new MenuText("Wounds: " + score.WoundsCollected + " / " + score.WoundsTotal,
                1, 3, 8, 1, 0, 3, 6, 1));

            MenuEntry mainMenuEntry = new MenuEntry("Main Menu",
                2, 4, 6, 1, 1, 5, 4, 2);
            mainMenuEntry.Selected += MainMenuEntrySelected;
            MenuEntries.Add(mainMenuEntry);
        }

        void MainMenuEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            OnCancel(e.PlayerIndex);
        }

        /// <summary>
        /// The background stays; the main menu takes this screen's place.
        /// </summary>
        protected override void OnCancel(PlayerIndex playerIndex)
        {
            ScreenManager.AddScreen(new MainMenuScreen(), playerIndex);
            ExitScreen();
        }

        public override void Draw(GameTime gameTime)
        {
            ScreenManager.FadeBackBufferToBlack(TransitionAlpha * 2 / 3);
            base.Draw(gameTime);
        }
    }
}
