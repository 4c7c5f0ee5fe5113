using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace TheHealthSquadApp.GameAnimation
{
    /// <summary>
    /// Controls playback of an Animation.
    /// </summary>
    public struct AnimationPlayer
    {
        /// <summary>
        /// The amount of time in seconds that the current animation has been playing.
        /// </summary>
        private float time;

        private int frameIndex;

        private Animation animation;

        #region property

        public Animation Animation
        {
            get { return animation; }
        }

        public int FrameIndex
        {
            get { return frameIndex; }
        }

        #endregion


        #region Public Methods

        /// <summary>
        /// Begins or continues playback of an animation.
        /// </summary>
        public void PlayAnimation(Animation animation)
        {
            // If this animation is already running, do not restart it.
            if (Animation == animation)
                return;

            // Start the new animation.
            this.animation = animation;

            frameIndex = 0;
            time = 0.0f;
        }


        /// <summary>
        /// Advances the time position and draws the current frame of the animation.
        /// </summary>
        public void Draw(GameTime gameTime, SpriteBatch spriteBatch, Vector2 position,
            Color color, SpriteEffects spriteEffects)
        {
            if (Animation == null)
                throw new NotSupportedException("No animation is currently playing.");

            // Process passing time.
            if (!Animation.Paused)
            {
                time += (float)gameTime.ElapsedGameTime.TotalSeconds;
                while (time > Animation.FrameTime)
                {
                    time -= Animation.FrameTime;

                    // Advance the frame index; looping or clamping as appropriate.
                    if (Animation.IsLooping)
                    {
                        frameIndex = (FrameIndex + 1) % Animation.FrameCount;
                    }
                    else
                    {
                        frameIndex = MathHelper.Min(FrameIndex + 1,
                            Animation.FrameCount - 1);
                    }
                }
            }

            Rectangle sourceRectangle = new Rectangle
                (FrameIndex * Animation.Texture.Height, 0,
                Animation.Texture.Height, Animation.Texture.Height);

            // Draw the current frame.
            spriteBatch.Draw(Animation.Texture, position,
                sourceRectangle, color,
            0.0f, new Vector2(0, 0), Animation.Scale,
            spriteEffects, 0.0f);
        }
        #endregion
    }
}
