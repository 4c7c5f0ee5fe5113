/*
 * Lays out and runs a touch menu. Subclasses fill MenuEntries and MenuTexts. Draw renders the gold
 * title, the texts and each entry over a steel-blue box, all faded by the transition. HandleInput
 * turns Back into OnCancel, and a released touch inside an entry's bounds into that entry's
 * Selected event. Draw and HandleInput both take bounds from the current orientation, so what is
 * drawn and what is hit agree.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;

namespace TheHealthSquadApp.ScreenManagement
{
    /// <summary>
    /// Base class for screens that hold a title, texts and entries to touch.
    /// </summary>
    public abstract class MenuScreen : GameScreen
    {
        List<MenuEntry> menuEntries = new List<MenuEntry>();
        List<MenuText> menuTexts = new List<MenuText>();
        MenuText title;
        Texture2D blankTexture;

        protected IList<MenuEntry> MenuEntries
        {
            get { return menuEntries; }
        }

        protected IList<MenuText> MenuTexts
        {
            get { return menuTexts; }
        }

        public MenuScreen(string menuTitle)
        {
            // The title spans the top row: 10 x 1 cells (800 x 80 pixels) in landscape and 6 x 1
            // cells (480 x 80) in portrait.
            title = new MenuText(menuTitle, 0, 0, 10, 1, 0, 0, 6, 1);

            TransitionOnTime = System.TimeSpan.FromSeconds(0.5);
            TransitionOffTime = System.TimeSpan.FromSeconds(0.5);
        }

        public override void LoadContent()
        {
            // Called only once ScreenManager is set, since the texture comes from its Game's
            // content.
            blankTexture = ScreenManager.Game.Content.Load<Texture2D>("blank");
        }

        bool IsPortrait
        {
            get
            {
                Viewport viewport = ScreenManager.GraphicsDevice.Viewport;
                // A square viewport counts as landscape.
                return viewport.Height > viewport.Width;
            }
        }

        /// <summary>
        /// Back cancels the menu; a touch released on an entry selects it.
        /// </summary>
        public override void HandleInput(InputState input)
        {
            PlayerIndex playerIndex;

            // Back is checked first and returns, so any touch in the same frame is ignored.
            if (input.IsNewButtonPress(Buttons.Back, ControllingPlayer, out playerIndex))
            {
                OnCancel(playerIndex);
                return;
            }

            foreach (TouchLocation touch in input.TouchState)
            {
                // An entry is chosen when the finger lifts, not when it lands.
                if (touch.State != TouchLocationState.Released)
                    continue;

                Point point = new Point((int)touch.Position.X, (int)touch.Position.Y);

                // Iterating a copy keeps the loop valid if a Selected handler changes MenuEntries.
                foreach (MenuEntry entry in menuEntries.ToArray())
                {
                    if (entry.GetBounds(IsPortrait).Contains(point))
                    {
                        // With no controlling player the event reports PlayerIndex.One. Returning
                        // here means at most one entry is selected a frame.
                        entry.OnSelectEntry(ControllingPlayer ?? PlayerIndex.One);
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Back leaves the menu by default.
        /// </summary>
        protected virtual void OnCancel(PlayerIndex playerIndex)
        {
            ExitScreen();
        }

        public override void Draw(GameTime gameTime)
        {
            SpriteBatch spriteBatch = ScreenManager.SpriteBatch;
            SpriteFont font = ScreenManager.Font;
            bool portrait = IsPortrait;
            // One alpha fades the title, texts, boxes and entries together.
            float alpha = TransitionAlpha;

            spriteBatch.Begin();

            title.Draw(spriteBatch, font, portrait, Color.Gold * alpha);

            foreach (MenuText text in menuTexts)
                text.Draw(spriteBatch, font, portrait, Color.White * alpha);

            foreach (MenuEntry entry in menuEntries)
            {
                Rectangle bounds = entry.GetBounds(portrait);
                // Shrinks the box by 4 pixels a side, so an 80 x 80 cell gets a 72 x 72 box and
                // neighbouring entries show a gap.
                bounds.Inflate(-4, -4);
                // The box is at 60% opacity before the transition fade; at alpha 0.5 it is at 30%.
                spriteBatch.Draw(blankTexture, bounds, Color.SteelBlue * (0.6f * alpha));
                entry.Draw(spriteBatch, font, portrait, Color.White * alpha);
            }

            spriteBatch.End();
        }
    }
}
