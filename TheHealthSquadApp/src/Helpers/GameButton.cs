using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input.Touch;
using TheHealthSquadApp.Helpers;

namespace TheHealthSquadApp.Helpers {
    /// <summary>
    /// A button that responds to touch.
    /// </summary>
    class GameButton {
        /// <summary>
        /// Opacity multiplier for Draw, kept in step with Enabled: 1.0 when enabled, 0.3 when
        /// disabled.
        /// </summary>
        float alpha;
        Rectangle landscapeBoundingRectangle;
        Rectangle portraitBoundingRectangle;

        /// <summary>
        /// Gets or sets whether the player has pressed the button down and released it.
        /// </summary>
        public bool Pressed { get; set; }

        bool enabled;
        /// <summary>
        /// Gets or sets whether the button should respond to touch.
        /// </summary>
        public bool Enabled {
            get { return enabled; }
            set {
                // Alpha is only ever changed here, so set Enabled rather than the field to keep
                // the dimming in sync.
                if (value)
                    alpha = 1.0f;
                else
                    alpha = 0.3f;
                enabled = value;
            }
        }
        /// <summary>
        /// Gets or sets when the button should respond to touch.
        /// </summary>
        public TouchLocationState RespondWhen { get; set; }

        /// <summary>
        /// Gets or sets the area covered by the button, in screen space.
        /// </summary>
        public Rectangle BoundingRectangle { get; set; }

        /// <summary>
        /// Gets or sets the texture used to draw the button.
        /// </summary>
        public Texture2D Texture { get; set; }

        /// <summary>
        /// Triggers when the button has been tapped.
        /// </summary>
        public event EventHandler<TouchLocationEventArgs> Tapped;
        /// <summary>
        /// Pressed is set for every touch state, but Tapped fires only when the touch state equals
        /// RespondWhen.
        /// </summary>
        protected internal virtual void OnTappedButton(TouchLocation touchLocation) {
            Pressed = true;
            if (Tapped != null && RespondWhen == touchLocation.State)
                Tapped(this, new TouchLocationEventArgs(touchLocation));
        }

        /// <summary>
        /// Constructs a new GameButton.
        /// </summary>
        /// <param name="landscapeBoundingRectangle">Area covered by the button in landscape orientation, in screen space.</param>
        /// <param name="portraitBoundingRectangle">Area covered by the button in portrait orientation, in screen space.</param>
        public GameButton(Rectangle landscapeBoundingRectangle, Rectangle portraitBoundingRectangle,
            TouchLocationState respondWhen) {
            Pressed = false;
            // Goes through the property so alpha starts at 1.0; assigning the field would leave
            // alpha at 0 and the button invisible.
            Enabled = true;
            this.landscapeBoundingRectangle = landscapeBoundingRectangle;
            this.portraitBoundingRectangle = portraitBoundingRectangle;
            RespondWhen = respondWhen;
        }

        /// <summary>
        /// Constructs a new GameButton.
        /// </summary>
        /// <param name="landscapeBoundingRectangle">Area covered by the button in landscape orientation, in screen space.</param>
        /// <param name="portraitBoundingRectangle">Area covered by the button in portrait orientation, in screen space.</param>
        /// <param name="texture">Texture used to draw the button.</param>
        public GameButton(Rectangle landscapeBoundingRectangle,Rectangle portraitBoundingRectangle, 
            Texture2D texture, TouchLocationState respondWhen)
            : this(landscapeBoundingRectangle,portraitBoundingRectangle,respondWhen) {
            // Draw reads Texture.Width and Texture.Height, so a button built with the other
            // constructor needs Texture set before its first Draw.
            Texture = texture;
        }

        /// <summary>
        /// Updates the button's area for the current orientation.
        /// </summary>
        /// <param name="gameTime">GameTime object.</param>
        public virtual void Update(GameTime gameTime, DisplayOrientation orientation) {
            // Every orientation other than Portrait uses the landscape area. Until the first
            // Update, BoundingRectangle is an empty rectangle.
            BoundingRectangle = orientation == DisplayOrientation.Portrait 
                ? portraitBoundingRectangle 
                : landscapeBoundingRectangle;
        }

        /// <summary>
        /// Draws the button.
        /// </summary>
        /// <param name="gameTime">GameTime object.</param>
        /// <param name="spriteBatch">SpriteBatch object.</param>
        public virtual void Draw(GameTime gameTime, SpriteBatch spriteBatch) {
            var color = Pressed ? Color.Yellow : Color.White;
            // The texture is centred on the area and drawn at half size whatever the area's size,
            // e.g. a 200x100 texture covers 100x50.
            spriteBatch.Draw(Texture, new Vector2(BoundingRectangle.Center.X, BoundingRectangle.Center.Y),
                null, color * alpha, 0.0f,
                new Vector2(Texture.Width * 0.5f, Texture.Height * 0.5f), 0.5f, SpriteEffects.None, 0);
            // Clearing here limits the yellow highlight to the frame after a touch.
            Pressed = false;
        }
        
    }
}
