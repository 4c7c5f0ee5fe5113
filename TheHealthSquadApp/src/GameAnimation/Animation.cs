using Microsoft.Xna.Framework.Graphics;

namespace TheHealthSquadApp.GameAnimation
{
    /// <summary>
    /// A strip of square frames, each as tall as the texture, played by AnimationPlayer.
    /// </summary>
    public class Animation
    {
        public Texture2D Texture { get; private set; }

        /// <summary>
        /// Seconds each frame shows.
        /// </summary>
        public float FrameTime { get; private set; }

        public bool IsLooping { get; private set; }

        public int FrameWidth
        {
            get { return Texture.Height; }
        }

        public int FrameHeight
        {
            get { return Texture.Height; }
        }

        public int FrameCount
        {
            get { return Texture.Width / FrameWidth; }
        }

        public float Scale { get; set; }

        /// <summary>
        /// A paused animation keeps its current frame.
        /// </summary>
        public bool Paused { get; set; }

        public Animation(Texture2D texture, float frameTime, bool isLooping)
        {
            Texture = texture;
            FrameTime = frameTime;
            IsLooping = isLooping;
            Scale = 1f;
        }
    }
}
