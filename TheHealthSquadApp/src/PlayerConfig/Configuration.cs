/*
 * Stores player settings: preferred control device, unlocked level, current level, and a level cap
 * fixed at 4. Serialize and Deserialize keep the settings in an isolated storage stream as plain
 * text, one integer per line. Only the control type and the unlocked level are stored, in that
 * order.
 */
using System.IO;
using System.IO.IsolatedStorage;
using System.Linq;
using TheHealthSquadApp.Screens;

namespace TheHealthSquadApp.PlayerConfig
{
    public class Configuration
    {
        #region Fields

        /// <summary>
        /// Saved as the enum's integer value, so changing the order of ControlDeviceType values
        /// changes what earlier saved files mean.
        /// </summary>
        private ControlDeviceType prefferedControl;
        private int unlockedLevel;
        private int currentLevel;
        private int maxLevel;

        #endregion

        #region Properties

        public ControlDeviceType PrefferedControl
        {
            get { return prefferedControl; }
            set { prefferedControl = value; }
        }

        public int UnlockedLevel
        {
            get { return unlockedLevel; }
            set { unlockedLevel = value; }
        }

        public int CurrentLevel
        {
            get { return currentLevel; }
            set { currentLevel = value; }
        }

        public int MaxLevel
        {
            get { return maxLevel; }
            set { maxLevel = value; }
        }

        #endregion

        #region Constructors

        public Configuration()
        {
            PrefferedControl = ControlDeviceType.buttons;
            UnlockedLevel = 0;
            CurrentLevel = 0;
            // Both constructors set the cap to 4, and it is never saved or loaded.
            MaxLevel = 4;
        }

        public Configuration(ControlDeviceType prefferedControl, int unlockedLevel, int currentLevel)
        {
            PrefferedControl = prefferedControl;
            UnlockedLevel = unlockedLevel;
            CurrentLevel = currentLevel;
            MaxLevel = 4;
        }

        #endregion

        #region Configuration Handling

        /// <summary>
        /// Serializes configuration object to the stream specified.
        /// </summary>
        /// <param name="stream">IsolatedStorageFileStream file stream.</param>
        public void Serialize(IsolatedStorageFileStream stream)
        {
            // Disposing the StreamWriter also closes the passed stream, so the caller cannot keep
            // using it after this call.
            using (StreamWriter writer = new StreamWriter(stream))
            {
                // Write data to the file
                writer.WriteLine(((int)PrefferedControl).ToString());
                // CurrentLevel is not written, so it returns to its constructor value after a
                // load.
                writer.WriteLine(UnlockedLevel.ToString());
            }
        }

        /// <summary>
        /// Deserializes configuration object from the stream.
        /// </summary>
        /// <param name="stream">IsolatedStorageFileStream file stream.</param>
        public void Deserialize(IsolatedStorageFileStream stream)
        {
            using (StreamReader reader = new StreamReader(stream))
            {
                // Read data from the file
                string line = reader.ReadLine();
                // The value is not checked against the enum's defined members. int.Parse throws if
                // the file is empty, too short or not numeric.
                PrefferedControl = (ControlDeviceType)int.Parse(line);
                line = reader.ReadLine();
                // Must stay second to match the write order in Serialize.
                UnlockedLevel = (int.Parse(line));
            }
        }
        #endregion
    }
}
