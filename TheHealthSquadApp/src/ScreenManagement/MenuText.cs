using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using TheHealthSquadApp.Helpers;

namespace TheHealthSquadApp.ScreenManagement
{
    /// <summary>
    /// A line of text on a menu. Its place is given in grid cells of 80 pixels, once for landscape
    /// (10 x 6 cells) and once for portrait (6 x 10 cells).
    /// </summary>
    public class MenuText
    {
        public const int CellSize = 80;

        Rectangle landscapeBounds;
        Rectangle portraitBounds;

        public string Text { get; set; }

        public MenuText(string text, int x, int y, int width, int height,
            int portraitX, int portraitY, int portraitWidth, int portraitHeight)
        {
            Text = text;
            landscapeBounds = new Rectangle(x * CellSize, y * CellSize, width * CellSize, height * CellSize);
            portraitBounds = new Rectangle(portraitX * CellSize, portraitY * CellSize,
                portraitWidth * CellSize, portraitHeight * CellSize);
        }

        /// <summary>
        /// The area on screen, in pixels, for the orientation.
        /// </summary>
        public Rectangle GetBounds(bool portrait)
        {
            return portrait ? portraitBounds : landscapeBounds;
        }

        /// <summary>
        /// Draws the text centred in its area, shrunk when it is wider.
        /// </summary>
        public virtual void Draw(SpriteBatch spriteBatch, SpriteFont font, bool portrait, Color color)
        {
            Rectangle bounds = GetBounds(portrait);
            Vector2 size = font.MeasureString(Text);
            float scale = Math.Min(1f, bounds.Width / Math.Max(size.X, 1f));
            Vector2 position = new Vector2(bounds.Center.X, bounds.Center.Y) - size * scale / 2f;

            spriteBatch.DrawString(font, Text, position, color, 0f, Vector2.Zero, scale, SpriteEffects.None, 0f);
        }
    }

    /// <summary>
    /// A menu entry: a text that a touch selects.
    /// </summary>
    public class MenuEntry : MenuText
    {
        /// <summary>
        /// Raised when the entry is touched; the sender is the entry.
        /// </summary>
        internal event EventHandler<PlayerIndexEventArgs> Selected;

        public MenuEntry(string text, int x, int y, int width, int height,
            int portraitX, int portraitY, int portraitWidth, int portraitHeight)
            : base(text, x, y, width, height, portraitX, portraitY, portraitWidth, portraitHeight)
        {
        }

        protected internal virtual void OnSelectEntry(PlayerIndex playerIndex)
        {
            if (Selected != null)
                Selected(this, new PlayerIndexEventArgs(playerIndex));
        }
    }
}
