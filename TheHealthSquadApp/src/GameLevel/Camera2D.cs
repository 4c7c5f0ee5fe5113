using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace TheHealthSquadApp.GameLevel
{
    /// <summary>
    /// The view of the level: Position is shown at the centre of the screen.
    /// </summary>
    public class Camera2D
    {
        public Vector2 Position { get; set; }
        public float Zoom { get; set; }
        public float Rotation { get; set; }

        public Camera2D()
        {
            Zoom = 1f;
        }

        public void Update(Vector2 position, float zoom, float rotation)
        {
            Position = position;
            Zoom = zoom;
            Rotation = rotation;
        }

        public Matrix GetTransformation(GraphicsDevice graphicsDevice)
        {
            Viewport viewport = graphicsDevice.Viewport;
            return Matrix.CreateTranslation(-Position.X, -Position.Y, 0) *
                   Matrix.CreateRotationZ(Rotation) *
                   Matrix.CreateScale(Zoom, Zoom, 1) *
                   Matrix.CreateTranslation(viewport.Width * 0.5f, viewport.Height * 0.5f, 0);
        }

        /// <summary>
        /// The world point at the screen's top-left, so a touch plus it is the world point.
        /// </summary>
        public Vector2 GetGameworldPosition(GraphicsDevice graphicsDevice)
        {
            Viewport viewport = graphicsDevice.Viewport;
            return Position - new Vector2(viewport.Width, viewport.Height) * 0.5f / Zoom;
        }
    }
}
