/*
 * Plays a level's briefing before the level itself. Load exits every screen on the stack and adds
 * a BriefingScreen holding the screens to load. LoadContent reads the level list and the current
 * level's slides. Each released touch moves to the next slide, and passing the last one hands the
 * held screens to LoadingScreen. Draw shows the current slide word-wrapped, with a page counter.
 */
using System;
using System.Text;
using Data;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input.Touch;
using TheHealthSquadApp.ScreenManagement;

namespace TheHealthSquadApp.Screens
{
    /// <summary>
    /// Shows the briefing of the chosen level (Config.CurrentLevel), one slide a tap; after the
    /// last slide the given screens are loaded, as LoadingScreen does.
    /// </summary>
    class BriefingScreen : GameScreen
    {
        ContentManager content;
        BriefingScreenData[] slides;
        int slideIndex;
        GameScreen[] screensToLoad;

        /// <summary>
        /// Private, so the screen is only made through Load.
        /// </summary>
        private BriefingScreen(GameScreen[] screensToLoad)
        {
            this.screensToLoad = screensToLoad;

            TransitionOnTime = TimeSpan.FromSeconds(0.5);
            TransitionOffTime = TimeSpan.FromSeconds(0.5);
            // It holds the screens to load, which are not saved.
            IsSerializable = false;
        }

        public static void Load(ScreenManager screenManager, PlayerIndex? controllingPlayer,
            params GameScreen[] screensToLoad)
        {
            // Every screen already shown is asked to leave before the briefing is added.
            foreach (GameScreen screen in screenManager.GetScreens())
                screen.ExitScreen();

            screenManager.AddScreen(new BriefingScreen(screensToLoad), controllingPlayer);
        }

        public override void LoadContent()
        {
            // Made once; a second LoadContent reuses the same manager.
            if (content == null)
                content = new ContentManager(ScreenManager.Game.Services, "Content");

            LevelsListData[] levels = content.Load<LevelsListData[]>("Levels/LevelsList");
            // The level's folder is the Name at index Config.CurrentLevel in the level list.
            slides = content.Load<BriefingScreenData[]>(
                "Levels/" + levels[ScreenManager.Config.CurrentLevel].Name + "/briefing");
        }

        public override void UnloadContent()
        {
            // Frees all that this screen's own content manager loaded, leaving the game's shared
            // content alone.
            content.Unload();
        }

        /// <summary>
        /// A tap shows the next slide; a tap on the last one starts the level.
        /// </summary>
        public override void HandleInput(InputState input)
        {
            foreach (TouchLocation touch in input.TouchState)
            {
                if (touch.State != TouchLocationState.Released)
                    continue;

                // Each release moves one slide on; with 3 slides the third tap makes slideIndex 3
                // and starts loading. The return keeps several touches in one frame to one step.
                if (++slideIndex >= slides.Length)
                    LoadingScreen.Load(ScreenManager, true, ControllingPlayer, screensToLoad);
                return;
            }
        }

        public override void Draw(GameTime gameTime)
        {
            // Past the last slide nothing is drawn while the screen fades out, since
            // slides[slideIndex] would be out of range.
            if (slideIndex >= slides.Length)
                return;

            SpriteBatch spriteBatch = ScreenManager.SpriteBatch;
            SpriteFont font = ScreenManager.Font;
            Viewport viewport = ScreenManager.GraphicsDevice.Viewport;
            // The wrap width leaves a 40-pixel margin on each side, matching the text's left
            // inset.
            string text = Wrap(slides[slideIndex].slide, font, viewport.Width - 80);
            // Shown one-based, so the first of 3 slides reads "1 / 3".
            string page = (slideIndex + 1) + " / " + slides.Length;

            spriteBatch.Begin();
            spriteBatch.DrawString(font, text, new Vector2(40, 40), Color.White * TransitionAlpha);
            // The counter's bottom-right corner sits 20 pixels in from the screen's.
            spriteBatch.DrawString(font, page, new Vector2(viewport.Width, viewport.Height) - font.MeasureString(page) - new Vector2(20, 20),
                Color.Gray * TransitionAlpha);
            spriteBatch.End();
        }

        /// <summary>
        /// Breaks the text into lines no wider than width.
        /// </summary>
        static string Wrap(string text, SpriteFont font, float width)
        {
            StringBuilder result = new StringBuilder();
            string line = "";

            // Splits on single spaces; null text is wrapped as empty.
            foreach (string word in (text ?? "").Split(' '))
            {
                string candidate = line.Length == 0 ? word : line + " " + word;
                // The first word of a line is never moved on, so a word wider than width stays
                // whole on its own line.
                if (line.Length > 0 && font.MeasureString(candidate).X > width)
                {
                    result.AppendLine(line);
                    candidate = word;
                }
                line = candidate;
            }
            // The last line is appended without a trailing line break; if "a b" fits and "a b c"
            // does not, the result is "a b", a line break, then "c".
            return result.Append(line).ToString();
        }
    }
}
