using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using TheHealthSquadApp.GameAnimation;
using TheHealthSquadApp.StateManagement;
using TheHealthSquadApp.GameItemStates;
using TheHealthSquadApp.Helpers;
using TheHealthSquadApp.GameTiles;

namespace TheHealthSquadApp.GameItems
{
    /// <summary>
    /// An object that the player can collect.
    /// </summary>
    class Oxygen : Item
    {
        #region Final fields
        /// <summary>
        /// Seconds during which a character cannot collect this oxygen after ResetTimeOut.
        /// </summary>
        const float pickUpTimeOut = 0.5f;
        #endregion

        #region properities
        float timeOut;
        public float TimeOut
        {
            get { return timeOut; }
            set { timeOut = value; }
        }
        #endregion

        #region CTOR & Cleanup


        public Oxygen(Vector2 position, int width, int height)
            : base(position, width, height)
        {
        }
        #endregion

        #region Loading Content
        /// <summary>
        /// Loads a Level of an object we need in the original configuration
        /// </summary>
        public override void LoadContent(ContentManager content)
        {
            //Load the Item framework
            base.LoadContent(content);

            IdleAnimation = new Animation(content.Load<Texture2D>("Items/Oxygen/idle"), 0.1f, true);
            FlyAnimation = new Animation(content.Load<Texture2D>("Items/Oxygen/fly"), 0.1f, true);
            NullAnimation = new Animation(content.Load<Texture2D>("Items/Oxygen/null"), 0.1f, true);

            //Assing the State
            State = new IdleItemState(this);

            //Assing a State Manager
            StateManager = new StateManager((State as ItemState).Self);
        }

        /// <summary>
        /// Red only takes oxygen whose TimeOut is at most zero, so this blocks pickup for half a
        /// second.
        /// </summary>
        public void ResetTimeOut()
        {
            TimeOut = pickUpTimeOut;
        }
        #endregion

        #region Collision Handling
        /// <summary>
        /// Handles collision between a Item and a Tile
        /// </summary>
        /// <param name="tile">
        /// The Tile thar we will perform the test against
        /// </param>
        protected override void HandleTileCollision(GameTime gameTime, Tile tile)
        {
            Rectangle bounds = BoundingRectangle;
            Rectangle tileBounds = tile.BoundingRectangle;
            Vector2 depth = RectangleExtensions.GetIntersectionDepth(bounds, tileBounds);

            if (depth == Vector2.Zero)
                return;

            if (tile is ExhaustedCell)
            { StateManager.AddState((int)ItemStatesEnum.NullItemState); }
        }
        #endregion

        #region Update and Draw
        public override void Update(GameTime gameTime)
        {
            // Counts down only while positive, so it can end slightly below zero. Example: 0.5 at
            // 0.04 s per frame reaches -0.02 after 13 frames.
            if (TimeOut > 0)
            {
                TimeOut -= (float)gameTime.ElapsedGameTime.TotalSeconds;
            }
            base.Update(gameTime);
        }
        #endregion
    }
}
