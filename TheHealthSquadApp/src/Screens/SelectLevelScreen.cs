/*
 * Level picker that builds one numbered entry for each level from the first through
 * ScreenManager.Config.UnlockedLevel. Choosing an entry stores the level in Config.CurrentLevel
 * and opens a briefing screen leading to gameplay.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using TheHealthSquadApp.Helpers;
using TheHealthSquadApp.ScreenManagement;

namespace TheHealthSquadApp.Screens
{
    class SelectLevelScreen : MenuScreen
    {
        public SelectLevelScreen()
            : base("Select Level")
        { }


        public override void LoadContent()
        {
            base.LoadContent();
            // The bound is inclusive, so an UnlockedLevel of 0 still shows a single entry labelled
            // "1".
            for (int i = 0; i <= ScreenManager.Config.UnlockedLevel; i ++)
            {
                // The first set of numbers places five entries per row, the second three per row.
                // For example, i = 6 gives (2, 4) and (0, 6).
                var menu = new MenuEntry((i + 1).ToString(), (i % 5) * 2, (i / 5 + 1) * 2, 2, 2,
                    (i % 3) * 2, (i / 3 + 1) * 2, 2, 2);
                menu.Selected += LevelSelected;
                MenuEntries.Add(menu);
            }
        }
        
        void LevelSelected(object sender, PlayerIndexEventArgs e)
        {
            // The level comes back from the entry's label, so "3" sets CurrentLevel to 2. This
            // relies on the labels staying purely numeric.
            ScreenManager.Config.CurrentLevel = int.Parse((sender as MenuEntry).Text) - 1;
            BriefingScreen.Load(ScreenManager, e.PlayerIndex,
                new GameplayScreen());
        }


        public override void Draw(GameTime gameTime)
        {
            ScreenManager.FadeBackBufferToBlack(TransitionAlpha * 2 / 3);
            base.Draw(gameTime);
        }
    }
}
