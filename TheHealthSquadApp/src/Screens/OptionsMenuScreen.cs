/*
 * Shows an options menu with one entry that displays and changes the preferred control from the
 * screen manager's shared configuration; selecting the entry advances the setting and refreshes
 * the label.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input.Touch;
using TheHealthSquadApp.ScreenManagement;
using TheHealthSquadApp.Helpers;

namespace TheHealthSquadApp.Screens
{
    class OptionsMenuScreen : MenuScreen
    {
        #region Private Fields
        private MenuEntry inputControlMenuEntry;
        #endregion

        public OptionsMenuScreen()
            : base("Options")
        {
            // Create our menu entries.
            inputControlMenuEntry = new MenuEntry(string.Empty, 2, 2, 6, 1, 1, 2, 4, 2);
            inputControlMenuEntry.Selected += InputControlMenuEntrySelected;

            //Add entries to the menu
            MenuEntries.Add(inputControlMenuEntry);
        }

        public override void LoadContent()
        {
            // The label is built before base loading, from the configuration the screen manager
            // already holds.
            SetMenuEntryText();
            base.LoadContent();
        }
        private void SetMenuEntryText()
        {
            string controlText = "";
            // The enum name is split on underscores and each piece gets a leading space, so a
            // value named a_b reads "Preferred control: a b".
            foreach (string word in ScreenManager.Config.PrefferedControl.ToString().Split('_'))
            {
                controlText += " " + word;
            }

            inputControlMenuEntry.Text = "Preferred control:" + controlText;
        }
        void InputControlMenuEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            // Adds one to the setting; any result above zero is replaced with buttons.
            ControlDeviceType nextControl = ScreenManager.Config.PrefferedControl + 1;
            ScreenManager.Config.PrefferedControl = nextControl;

            if ((int)nextControl > 0)
                ScreenManager.Config.PrefferedControl = ControlDeviceType.buttons;

            SetMenuEntryText();

        }
        /// <summary>
        /// The fade uses two thirds of the transition alpha, so a fully shown menu darkens the
        /// background by about 0.67.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {
            // darken the screens behind the options menu
            ScreenManager.FadeBackBufferToBlack(TransitionAlpha * 2 / 3);

            // Draw each menu entry in turn.
            base.Draw(gameTime);
        }
    }
}
