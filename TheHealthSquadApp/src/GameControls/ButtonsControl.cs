#region Using Statements
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input.Touch;
using System;
using System.Collections.Generic;
using TheHealthSquadApp.Helpers;
using TheHealthSquadApp.ScreenManagement;

#endregion

namespace TheHealthSquadApp.GameControls
{
    /// <summary>
    /// A class with buttons control
    /// </summary>
    public class ButtonsControl : ControlDevice
    {
        // Store the on-screen controls for the gameplay
        private List<GameButton> buttonControls;
        /// <summary>
        /// Per-slot touches from the previous frame, indexed like PlayerInput.Input: slots 0-4
        /// match the buttons in the order they are added, and slot 5 is the free touch used for the
        /// special ability.
        /// </summary>
        private TouchLocation?[] previousTouchInput;

        /// <summary>
        /// Constructor
        /// </summary>
        public ButtonsControl(ScreenManager screenManager)
            : base(screenManager)
        {
            // The order buttons are added matters: HandleInput pairs buttonControls[i] with
            // previousTouchInput[i], so the first five entries must line up with slots 0-4.
            buttonControls = new List<GameButton>();
        }

        /// <summary>
        /// Load the buttons and initialize the controls
        /// </summary>
        public override void LoadContent()
        {
            base.LoadContent();

            // Load and add the buttons that will be used for movement control
            Rectangle buttonArea = new Rectangle(0, 480 - 80, 160, 80);  // bottom left
            Rectangle buttonRegion = new Rectangle(0, 800 - 160, 120, 160);
            Texture2D buttonTexture = content.Load<Texture2D>("Controls/LeftArrow");
            // Arrows fire on Moved so that holding a finger keeps steering, while the switch fires
            // only on Released, once per tap.
            GameButton buttonControl = new GameButton(buttonArea, buttonRegion, buttonTexture, TouchLocationState.Moved);
            buttonControl.Tapped += new EventHandler<TouchLocationEventArgs>(LeftArrowTap);
            buttonControls.Add(buttonControl);

            buttonArea = new Rectangle(160, 480 - 80, 160, 80);
            buttonRegion = new Rectangle(120, 800 - 160, 120, 160);
            buttonTexture = content.Load<Texture2D>("Controls/UpArrow");
            buttonControl = new GameButton(buttonArea, buttonRegion, buttonTexture, TouchLocationState.Moved);
            buttonControl.Tapped += new EventHandler<TouchLocationEventArgs>(UpArrowTap);
            buttonControls.Add(buttonControl);

            // The right arrow goes in the fifth cell (x = 640) and the down arrow in the fourth,
            // so left and up sit at the left edge and down and right at the right edge.
            buttonArea = new Rectangle(4*160, 480 - 80, 160, 80); // bottom rigth
            buttonRegion = new Rectangle(3*120, 800 - 160, 120, 160);
            buttonTexture = content.Load<Texture2D>("Controls/RightArrow");
            buttonControl = new GameButton(buttonArea, buttonRegion, buttonTexture, TouchLocationState.Moved);
            buttonControl.Tapped += new EventHandler<TouchLocationEventArgs>(RightArrowTap);
            buttonControls.Add(buttonControl);

            buttonArea = new Rectangle(3 * 160, 480 - 80, 160, 80);
            buttonRegion = new Rectangle(2*120, 800 - 160, 120, 160);
            buttonTexture = content.Load<Texture2D>("Controls/DownArrow");
            buttonControl = new GameButton(buttonArea, buttonRegion, buttonTexture, TouchLocationState.Moved);
            buttonControl.Tapped += new EventHandler<TouchLocationEventArgs>(DownArrowTap);
            buttonControls.Add(buttonControl);

            buttonArea = new Rectangle(2 * 160, 480 - 80, 160, 80); // in middle
            // This one is centred at the top instead: (480 - 120) / 2 = 180.
            buttonRegion = new Rectangle((480-120)/2, 0, 120, 160);
            buttonTexture = content.Load<Texture2D>("Controls/Switch");
            buttonControl = new GameButton(buttonArea, buttonRegion, buttonTexture, TouchLocationState.Released);
            buttonControl.Tapped += new EventHandler<TouchLocationEventArgs>(SwitchTap);
            buttonControls.Add(buttonControl);
        }

        /// <summary>
        /// Process in input state
        /// first to set player input
        /// then handle input to buttons
        /// at last state some SpecialAction if tapped
        /// </summary>
        /// <param name="input">Current input state</param>
        /// <param name="playerInput">Input of the active character</param>
        public override void HandleInput(InputState input, GameplayInput playerInput)
        {
            // Reads the slots before the base call, which may clear PlayerInput for the new frame;
            // this keeps last frame's touches available for tracking.
            previousTouchInput = playerInput.Input;

            base.HandleInput(input, playerInput);

            // Enabled is copied onto each button every frame, so disabling this control (for
            // example while aiming) also stops new touches from landing on a button.
            foreach (var g in buttonControls)
                g.Enabled = Enabled;

            foreach (TouchLocation t in input.TouchState)
            {
                bool isHandled = false;
                // A finger that held button i last frame stays with that button by touch Id, even
                // if it has slid outside the button's rectangle.
                for (int i = 0; i< buttonControls.Count; ++i)
                {
                    // Only indexes below buttonControls.Count (five) are checked here, so slot 5
                    // is never treated as a button.
                    if (previousTouchInput[i].HasValue &&
                        previousTouchInput[i].Value.Id == t.Id)
                    {
                        isHandled = true;
                        buttonControls[i].OnTappedButton(t);
                        break;
                    }
                }
                if (isHandled) continue;

                Point point = new Point((int)(t.Position.X),
                    (int)(t.Position.Y));

                foreach (GameButton button in buttonControls)
                {
                    // A new touch goes to the first enabled button whose current rectangle
                    // contains it.
                    if (button.BoundingRectangle.Contains(point) && button.Enabled)
                    {
                        isHandled = true;
                        button.OnTappedButton(t);
                        break;
                    }
                }
                if (isHandled) continue;

                // A touch not claimed by any button becomes the special-ability touch if the slot
                // was free, or if it is the same finger that held it last frame; any other finger
                // is ignored.
                if (!previousTouchInput[5].HasValue)
                {
                    PlayerInput.Input[5] = t;
                }
                else if (previousTouchInput[5].Value.Id == t.Id)
                {
                    PlayerInput.Input[5] = t;
                }
            }
        }

        /// <summary>
        /// Event handler for when the user tap left arrow.
        /// Redirect the touch to PlayerInput
        /// </summary>
        void LeftArrowTap(object sender, EventArgs e)
        {
            // The cast needs e to be a TouchLocationEventArgs, which is true for every
            // GameButton.Tapped subscription above.
            PlayerInput.Input[0] = ((TouchLocationEventArgs)e).TouchLocation;
        }

        /// <summary>
        /// Event handler for when the user tap up arrow.
        /// Redirect the touch to PlayerInput
        /// </summary>
        void UpArrowTap(object sender, EventArgs e)
        {
            PlayerInput.Input[1] = ((TouchLocationEventArgs)e).TouchLocation;
        }

        /// <summary>
        /// Event handler for when the user tap right arrow.
        /// Redirect the touch to PlayerInput
        /// </summary>
        void RightArrowTap(object sender, EventArgs e)
        {
            PlayerInput.Input[2] = ((TouchLocationEventArgs)e).TouchLocation;
        }

        /// <summary>
        /// Event handler for when the user tap down arrow.
        /// Redirect the touch to PlayerInput
        /// </summary>
        void DownArrowTap(object sender, EventArgs e)
        {
            PlayerInput.Input[3] = ((TouchLocationEventArgs)e).TouchLocation;
        }

        /// <summary>
        /// Event handler for when the user tap switch button.
        /// Redirect the touch to PlayerInput
        /// </summary>
        void SwitchTap(object sender, EventArgs e)
        {
            PlayerInput.Input[4] = ((TouchLocationEventArgs)e).TouchLocation;
        }

        /// <summary>
        /// Update the positions and state of the buttons
        /// </summary>
        public override void Update(GameTime gameTime)
        {
            base.Update(gameTime);

            GraphicsDevice graphics = ScreenManager.GraphicsDevice;

            foreach (GameButton g in buttonControls)
            {
                // Buttons are given the current orientation so they can choose which of their two
                // rectangles to use.
                g.Update(gameTime, graphics.PresentationParameters.DisplayOrientation);
            }
        }

        /// <summary>
        /// Draw the control
        /// </summary>
        public override void Draw(GameTime gameTime)
        {
            base.Draw(gameTime);

            SpriteBatch spriteBatch = ScreenManager.SpriteBatch;

            spriteBatch.Begin();

            foreach (GameButton g in buttonControls)
            {
                g.Draw(gameTime, spriteBatch);
            }

            spriteBatch.End();
        }
    }
}
