using System;
using System.IO;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input.Touch;

namespace TheHealthSquadApp.ScreenManagement
{
    /// <summary>
    /// Describes the screen transition state.
    /// </summary>
    public enum ScreenState
    {
        TransitionOn,
        Active,
        TransitionOff,
        Hidden,
    }

    /// <summary>
    /// A screen is a single layer that has update and draw logic, and which can be combined with
    /// other layers to build up a menu system. The ScreenManager holds the stack of screens.
    /// </summary>
    public abstract class GameScreen
    {
        bool otherScreenHasFocus;

        /// <summary>
        /// A popup leaves the screens beneath it uncovered.
        /// </summary>
        public bool IsPopup { get; protected set; }

        public TimeSpan TransitionOnTime { get; protected set; }

        public TimeSpan TransitionOffTime { get; protected set; }

        /// <summary>
        /// From zero (fully on screen) to one (fully off).
        /// </summary>
        public float TransitionPosition { get; protected set; }

        public float TransitionAlpha
        {
            get { return 1f - TransitionPosition; }
        }

        public ScreenState ScreenState { get; protected set; }

        /// <summary>
        /// Set by ExitScreen: the screen transitions off, then removes itself.
        /// </summary>
        public bool IsExiting { get; protected internal set; }

        /// <summary>
        /// Whether the screen is on and has the focus, so it takes input.
        /// </summary>
        public bool IsActive
        {
            get
            {
                return !otherScreenHasFocus &&
                       (ScreenState == ScreenState.TransitionOn || ScreenState == ScreenState.Active);
            }
        }

        public ScreenManager ScreenManager { get; internal set; }

        public PlayerIndex? ControllingPlayer { get; internal set; }

        public GestureType EnabledGestures { get; protected set; }

        /// <summary>
        /// Whether the ScreenManager saves this screen when the game ends.
        /// </summary>
        public bool IsSerializable { get; protected set; }

        protected GameScreen()
        {
            TransitionPosition = 1f;
            ScreenState = ScreenState.TransitionOn;
            EnabledGestures = GestureType.None;
            IsSerializable = true;
        }

        public virtual void LoadContent() { }

        public virtual void UnloadContent() { }

        /// <summary>
        /// Runs the transitions; called whatever the screen's state.
        /// </summary>
        public virtual void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
        {
            this.otherScreenHasFocus = otherScreenHasFocus;

            if (IsExiting)
            {
                ScreenState = ScreenState.TransitionOff;

                if (!UpdateTransition(gameTime, TransitionOffTime, 1))
                    ScreenManager.RemoveScreen(this);
            }
            else if (coveredByOtherScreen)
            {
                ScreenState = UpdateTransition(gameTime, TransitionOffTime, 1)
                    ? ScreenState.TransitionOff
                    : ScreenState.Hidden;
            }
            else
            {
                ScreenState = UpdateTransition(gameTime, TransitionOnTime, -1)
                    ? ScreenState.TransitionOn
                    : ScreenState.Active;
            }
        }

        /// <summary>
        /// Moves the transition position; false once it has reached its end.
        /// </summary>
        bool UpdateTransition(GameTime gameTime, TimeSpan time, int direction)
        {
            float delta = time == TimeSpan.Zero
                ? 1f
                : (float)(gameTime.ElapsedGameTime.TotalMilliseconds / time.TotalMilliseconds);

            TransitionPosition += delta * direction;

            if ((direction < 0 && TransitionPosition <= 0) || (direction > 0 && TransitionPosition >= 1))
            {
                TransitionPosition = MathHelper.Clamp(TransitionPosition, 0, 1);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Only called when the screen is active, unlike Update.
        /// </summary>
        public virtual void HandleInput(InputState input) { }

        public virtual void Draw(GameTime gameTime) { }

        /// <summary>
        /// Tells the screen to go away; it transitions off first unless it has no off time.
        /// </summary>
        public void ExitScreen()
        {
            if (TransitionOffTime == TimeSpan.Zero)
                ScreenManager.RemoveScreen(this);
            else
                IsExiting = true;
        }

        public virtual void Serialize(Stream stream) { }

        public virtual void Deserialize(Stream stream) { }
    }
}
