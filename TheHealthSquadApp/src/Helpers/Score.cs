/*
 * Holds the results of a level as three pairs of counters, each pairing a collected count with a
 * total: vitamins, enemies and wounds. The constructor takes all six values at once.
 */
namespace TheHealthSquadApp.Helpers
{
    /// <summary>
    /// A plain data holder with no logic. It computes no ratios and compares nothing.
    /// </summary>
    class Score
    {
        #region Fields

        private int vitaminesCollected;
        private int vitaminesTotal;
        private int enemiesCollected;
        private int enemiesTotal;
        private int woundsCollected;
        private int woundsTotal;

        #endregion

        #region Properties

        public int VitaminesCollected
        {
            get { return vitaminesCollected; }
            set { vitaminesCollected = value; }
        }

        public int VitaminesTotal
        {
            get { return vitaminesTotal; }
            set { vitaminesTotal = value; }
        }

        public int EnemiesCollected
        {
            get { return enemiesCollected; }
            set { enemiesCollected = value; }
        }

        public int EnemiesTotal
        {
            get { return enemiesTotal; }
            set { enemiesTotal = value; }
        }

        public int WoundsCollected
        {
            get { return woundsCollected; }
            set { woundsCollected = value; }
        }

        public int WoundsTotal
        {
            get { return woundsTotal; }
            set { woundsTotal = value; }
        }
        #endregion

        /// <summary>
        /// Arguments come in collected/total pairs, in the same order as the fields. Nothing is
        /// validated, so a collected count may exceed its total or be negative.
        /// </summary>
        public Score(int vitaminesCollected, int vitaminesTotal,
            int enemiesCollected, int enemiesTotal,
            int woundsCollected, int woundsTotal)
        {
            VitaminesCollected = vitaminesCollected;
            VitaminesTotal = vitaminesTotal;
            EnemiesCollected = enemiesCollected;
            EnemiesTotal = enemiesTotal;
            WoundsCollected = woundsCollected;
            WoundsTotal = woundsTotal;
        }


    }
}
