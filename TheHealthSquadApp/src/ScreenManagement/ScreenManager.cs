using System;
using System.Collections.Generic;
using System.Diagnostics;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input.Touch;
using Microsoft.Xna.Framework.Media;
using System.IO.IsolatedStorage;
using System.IO;
using TheHealthSquadApp.Helpers;

namespace TheHealthSquadApp.ScreenManagement
{
    /// <summary>
    /// The screen manager is a component which manages one or more GameScreen
    /// instances. It maintains the stack of screens, calls their Update and Draw
    /// methods at the appropriate times, and automatically routes input to the
    /// topmost active screen.
    /// </summary>
    public class ScreenManager : DrawableGameComponent
    {
        #region Properties

        PlayerConfig.Configuration config;
        public PlayerConfig.Configuration Config
        {
            get { return config; }
            set { config = value; }
        }

        SpriteBatch spriteBatch;
        public SpriteBatch SpriteBatch
        {
            get { return spriteBatch; }
        }

        SpriteFont font;
        public SpriteFont Font
        {
            get { return font; }
        }

        // If true, the manager prints out a list of all the screens
        // each time it is updated. This can be useful for making sure
        // everything is being added and removed at the right times.
        bool traceEnabled;
        public bool TraceEnabled
        {
            get { return traceEnabled; }
            set { traceEnabled = value; }
        }
        #endregion

        #region Fields

        Song music;
        Texture2D blankTexture;
        bool isInitialized;

        //List of GameScreen
        List<GameScreen> screens = new List<GameScreen>();
        List<GameScreen> screensToUpdate = new List<GameScreen>();

        InputState input = new InputState();

        #endregion

        #region CTOR & Cleanup

        public ScreenManager(Game game)
            : base(game)
        {
            // Fixes a problem with the scale indicator in the MenuScreenGestures sample.
            TouchPanel.EnabledGestures = GestureType.None;
            // A default configuration exists from construction, before any screen reads it.
            Config = new PlayerConfig.Configuration();
        }

        #endregion

        #region Initialization

        /// <summary>
        /// Initializes the screen manager component.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            // From here on, AddScreen loads content at once. Screens added earlier get their
            // content in LoadContent below.
            isInitialized = true;
        }

        /// <summary>
        /// Load your graphics content.
        /// </summary>
        protected override void LoadContent()
        {
            // Load uncompressed content
            ContentManager content = Game.Content;

            spriteBatch = new SpriteBatch(GraphicsDevice);
            font = content.Load<SpriteFont>("menufont");
            music = content.Load<Song>("Sounds/music");
            blankTexture = content.Load<Texture2D>("blank");
            // The music plays under every screen, over and over.
            MediaPlayer.IsRepeating = true;
            MediaPlayer.Play(music);
            // Loads content for screens that were added before initialization.
            foreach (GameScreen screen in screens)
            {
                screen.LoadContent();
            }
        }

        /// <summary>
        /// Unload your graphics content.
        /// </summary>
        protected override void UnloadContent()
        {
            foreach (GameScreen screen in screens)
            {
                screen.UnloadContent();
            }
        }
        #endregion

        #region Update and Draw
        /// <summary>
        /// Allows each screen to run logic.
        /// </summary>
        public override void Update(GameTime gameTime)
        {
            // Read the keyboard and gamepad.
            input.Update();
           
            // Make a copy of the master screen list, to avoid confusion if
            // the process of updating one screen adds or removes others.
            screensToUpdate.Clear();

            foreach (GameScreen screen in screens)
                screensToUpdate.Add(screen);

            // While the game is inactive, every screen is treated as unfocused, so none handles
            // input.
            bool otherScreenHasFocus = !Game.IsActive;
            bool coveredByOtherScreen = false;

            while (screensToUpdate.Count > 0)
            {
                // The copy is walked from the top of the stack down. The first screen that is
                // transitioning on or active takes the input, and every screen below it sees
                // otherScreenHasFocus.
                GameScreen screen = screensToUpdate[screensToUpdate.Count - 1];
                
                // The screen is taken off the copy before it updates. RemoveScreen also removes
                // from the copy, so a screen removed during this frame is not updated again.
                screensToUpdate.RemoveAt(screensToUpdate.Count - 1);

                screen.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);
                if ((screen.ScreenState == ScreenState.TransitionOn) || (screen.ScreenState == ScreenState.Active))
                {
                    if (!otherScreenHasFocus)
                    {
                        screen.HandleInput(input);
                        otherScreenHasFocus = true;
                    }

                    // A non-popup screen marks everything below it as covered. A popup leaves the
                    // screens below uncovered.
                    if (!screen.IsPopup)
                        coveredByOtherScreen = true;
                }
            }

            if (traceEnabled)
                TraceScreens();
        }

        /// <summary>
        /// Prints a list of all the screens, for debugging.
        /// </summary>
        void TraceScreens()
        {
            List<string> screenNames = new List<string>();

            foreach (GameScreen screen in screens)
                screenNames.Add(screen.GetType().Name);

            Debug.WriteLine(string.Join(", ", screenNames.ToArray()));
        }
        /// <summary>
        /// Tells each screen to draw itself.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {
            // Drawing runs bottom to top, so the top screen paints last. Hidden screens are
            // skipped.
            foreach (GameScreen screen in screens)
            {
                if (screen.ScreenState == ScreenState.Hidden)
                    continue;

                screen.Draw(gameTime);
            }
        }
        #endregion

        #region Manipulation methods
        /// <summary>
        /// Adds a new screen to the screen manager.
        /// </summary>
        /// <param name="screen">
        /// Screen to be added.
        /// </param>
        /// <param name="controllingPlayer">
        /// Check who is in Control at the moment.
        /// </param>
        public void AddScreen(GameScreen screen, PlayerIndex? controllingPlayer)
        {
            // Manager and player are set before LoadContent, so a screen can use ScreenManager
            // while loading.
            screen.ControllingPlayer = controllingPlayer;
            screen.ScreenManager = this;
            screen.IsExiting = false;

            // If we have a graphics device, tell the screen to load content.
            if (isInitialized)
            {
                screen.LoadContent();
            }

            screens.Add(screen);
            // Touch gestures follow the screen that is now on top.
            TouchPanel.EnabledGestures = screen.EnabledGestures;
        }

        /// <summary>
        /// Adds a new screen to the to the bottom of the GameScreen cola.
        /// </summary>
        /// <param name="screen">
        /// Screen to be added.
        /// </param>
        /// <param name="controllingPlayer">
        /// Check who is in Control at the moment.
        /// </param>
        public void AddScreenToBottom(GameScreen screen, PlayerIndex? controllingPlayer)
        {
            screen.ControllingPlayer = controllingPlayer;
            screen.ScreenManager = this;
            screen.IsExiting = false;

            // If we have a graphics device, tell the screen to load content.
            if (isInitialized)
            {
                screen.LoadContent();
            }

            // Gestures are left unchanged because the top screen stays the same. This also holds
            // when the list was empty.
            screens.Insert(0, screen);
        }


        /// <summary>
        /// Removes a screen from the screen manager. You should normally
        /// use GameScreen.ExitScreen instead of calling this directly, so
        /// the screen can gradually transition off rather than just being
        /// instantly removed.
        /// </summary>
        public void RemoveScreen(GameScreen screen)
        {
            // If we have a graphics device, tell the screen to unload content.
            if (isInitialized)
            {
                screen.UnloadContent();
            }

            screens.Remove(screen);
            // Removing from the copy as well keeps a screen removed mid-update from being updated
            // later in the same frame.
            screensToUpdate.Remove(screen);

            //unless the removed screen was the last in the list of screen
            //which means cannot get another screen to set in the touch panel
            if (screens.Count > 0)
            {
                // The gestures of the new top screen are restored. When the list is now empty, the
                // removed screen's gestures stay in effect.
                TouchPanel.EnabledGestures = screens[screens.Count-1].EnabledGestures;
            }
        }

        /// <summary>
        /// Expose an array holding all the screens. We return a copy rather
        /// than the real master list, because screens should only ever be added
        /// or removed using the AddScreen and RemoveScreen methods.
        /// </summary>
        public GameScreen[] GetScreens()
        {
            // A copy, so callers cannot change the stack directly.
            return screens.ToArray();
        }

        /// <summary>
        /// Darken the background
        /// </summary>
        public void FadeBackBufferToBlack(float alpha)
        {
            //Viewport represents the portion of the Window in which the game will be drawn
            Viewport viewport = GraphicsDevice.Viewport;
            // This opens its own Begin/End on the shared batch, so it must not be called between
            // another Begin and End on it.
            spriteBatch.Begin();
            spriteBatch.Draw(blankTexture, new Rectangle(0, 0, viewport.Width, viewport.Height),
                                                                                        Color.Black*alpha);
            spriteBatch.End();
            
        }
        #endregion

        #region serializers and deserializers
        /// <summary>
        /// to get the Global and local information stored locally in the User device
        /// </summary>
        public void SerializeState()
        {
            using IsolatedStorageFile storage = IsolatedStorageFile.GetUserStoreForApplication();

            //clean the enviroment from a previous save
            if (storage.DirectoryExists("ScreenManager"))
            {
                // Only files are deleted; the directory is kept and reused.
                DeleteState(storage);
            }
            else
            {
                // Create a directory for our ScreenManager data.
                storage.CreateDirectory("ScreenManager");
            }

            // Create a file to store the list of screens.
            using (IsolatedStorageFileStream stream = storage.CreateFile("ScreenManager/ScreenList.dat"))
            using (BinaryWriter writer = new BinaryWriter(stream))
            {
                // Write out the full name of every screen
                foreach (GameScreen screen in screens)
                {
                    if (screen.IsSerializable)
                    {
                        // The assembly-qualified name lets Type.GetType resolve the type on
                        // restore. The string is length-prefixed, matching ReadString.
                        writer.Write(screen.GetType().AssemblyQualifiedName);
                    }
                }
            }

            // Write out each of the serializable screens.
            int screenNumber = 0;

            foreach (GameScreen screen in screens)
            {
                if (screen.IsSerializable)
                {
                    string fileName = string.Format("ScreenManager/Screen{0}.dat", screenNumber);
                    using (IsolatedStorageFileStream stream = storage.CreateFile(fileName))
                    {
                        screen.Serialize(stream);
                    }

                    // Only serializable screens are counted, so ScreenN.dat matches the Nth name
                    // in the list file, not the screen's position in the stack.
                    screenNumber++;
                }
            }

            // The configuration is saved with the screens, outside the folder that DeleteState
            // empties.
            using (IsolatedStorageFileStream stream = storage.CreateFile("Configuration.dat"))
            {
                Config.Serialize(stream);
            }
        }


        /// <summary>
        /// Reads previously serialized state from isolated storage and
        /// recreates the saved screens.
        /// </summary>
        public bool DeserializeState()
        {
            using (IsolatedStorageFile storage = IsolatedStorageFile.GetUserStoreForApplication())
            {
                if (storage.DirectoryExists("ScreenManager"))
                {
                    try
                    {
                        // The configuration comes back first, as the restored screens read it.
                        if (storage.FileExists("Configuration.dat"))
                        {
                            using (IsolatedStorageFileStream stream = storage.OpenFile("Configuration.dat",
                                                                                            FileMode.Open, FileAccess.Read))
                            {
                                Config.Deserialize(stream);
                            }
                        }

                        if (storage.FileExists("ScreenManager/ScreenList.dat"))
                        {
                            // Read the list of screens.
                            using (IsolatedStorageFileStream stream = storage.OpenFile("ScreenManager/ScreenList.dat",
                                                                                            FileMode.Open, FileAccess.Read))
                            using (BinaryReader reader = new BinaryReader(stream))
                            {
                                // Names are read until the end of the stream. An empty name is
                                // skipped.
                                while (reader.BaseStream.Position < reader.BaseStream.Length)
                                {
                                    // For each entry in the list, first read the .NET type name,
                                    // the use Activator.CreateInstance to instantiate that type.
                                    string typeName = reader.ReadString();

                                    if (!string.IsNullOrEmpty(typeName))
                                    {
                                        Type screenType = Type.GetType(typeName);
                                        GameScreen screen = Activator.CreateInstance(screenType) as GameScreen;
                                        // Restored screens are appended on top of any screens
                                        // already present, with player one in control.
                                        AddScreen(screen, PlayerIndex.One);
                                    }
                                }
                            }
                        }

                        // Read serialized state for each screen.
                        for (int i = 0; i < screens.Count; i++)
                        {
                            // File i is read into screens[i]. This pairing holds when the stack
                            // was empty before restoring.
                            string fileName = string.Format("ScreenManager/Screen{0}.dat", i);

                            using (IsolatedStorageFileStream stream = storage.OpenFile(fileName,
                                                                            FileMode.Open, FileAccess.Read))
                            {
                                screens[i].Deserialize(stream);
                            }
                        }
                        return true;
                    }
                    catch (Exception)
                    {
                        // Any failure discards the saved files and returns false. This includes an
                        // unresolvable type, a missing screen file or bad data. Screens already
                        // added stay on the stack.
                        DeleteState(storage);
                    }
                }
            }
            return false;
        }

        private void DeleteState(IsolatedStorageFile storage)
        {
            // Only files directly inside ScreenManager are listed.
            string[] files = storage.GetFileNames("ScreenManager/*");

            foreach (string file in files)
            {
                storage.DeleteFile(Path.Combine("ScreenManager", file));
            }
        }
        #endregion
    }
}
