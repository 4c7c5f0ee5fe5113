// STAND-IN for the phone's touch screen. A desktop has no touch panel, so the left mouse button
// is one finger: each frame, before the screens read TouchPanel, the mouse is fed into it as a
// touch that is pressed, moved while held, and released.
using System.Reflection;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;

namespace TheHealthSquadApp.Stubs
{
    public class MouseTouchScreen : GameComponent
    {
        // MonoGame's own entry for touch events, which its phone platforms call.
        static readonly MethodInfo addEvent = typeof(TouchPanel).GetMethod("AddEvent",
            BindingFlags.NonPublic | BindingFlags.Static, null,
            new[] { typeof(int), typeof(TouchLocationState), typeof(Vector2), typeof(bool) }, null);

        bool wasDown;
        int touchId = 1;

        public MouseTouchScreen(Game game)
            : base(game)
        {
            // Before the ScreenManager, which reads the touches.
            UpdateOrder = -1;
        }

        public override void Update(GameTime gameTime)
        {
            MouseState mouse = Mouse.GetState();
            bool down = mouse.LeftButton == ButtonState.Pressed;
            Vector2 position = new Vector2(mouse.X, mouse.Y);

            if (down && !wasDown)
                Touch(++touchId, TouchLocationState.Pressed, position);
            else if (down)
                Touch(touchId, TouchLocationState.Moved, position);
            else if (wasDown)
                Touch(touchId, TouchLocationState.Released, position);

            wasDown = down;
        }

        public static void Touch(int id, TouchLocationState state, Vector2 position)
        {
            addEvent.Invoke(null, new object[] { id, state, position, false });
        }
    }
}
