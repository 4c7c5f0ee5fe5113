using System.Collections.Generic;
using Data;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using TheHealthSquadApp.GameAnimation;
using TheHealthSquadApp.GameCharacters;
using TheHealthSquadApp.GameEnemies;
using TheHealthSquadApp.GameItems;
using TheHealthSquadApp.GameTileStates;
using TheHealthSquadApp.Helpers;

namespace TheHealthSquadApp.GameTiles
{
    /// <summary>
    /// Represents an exhausted cell that is rejuvenated by oxygen.
    /// </summary>
    class ExhaustedCell : Tile
    {
        #region Fields

        /// <summary>
        /// Doors opened together when oxygen reaches this cell; the list may be empty.
        /// </summary>
        public List<Door> Doors;
        private TriggerData trigger;


        #endregion

        #region Properties

        public TriggerData Trigger
        {
            get { return trigger; }
            set { trigger = value; }
        }

        #endregion

        /// <summary>
        /// Constructs a new tile.
        /// </summary>
        /// <param name="position">Specifies the tile's position.</param>
        /// <param name="width">The width of the tile.</param>
        /// <param name="height">The height of the tile.</param>
        public ExhaustedCell(Vector2 position, int width, int height)
            : base(position, width, height)
        {
            Doors = new List<Door>();
        }

        public ExhaustedCell(Vector2 position, int width, int height, TriggerData trigger)
            : base(position, width, height)
        {
            Doors = new List<Door>();
            Trigger = trigger;
        }

        public override void LoadContent(ContentManager content)
        {
            // Load animations.
            base.LoadContent(content);
            IdleAnimation = new Animation(content.Load<Texture2D>("Tiles/ExhaustedCell/idle"), 0.1f, false);
            RejuveAnimation = new Animation(content.Load<Texture2D>("Tiles/ExhaustedCell/rejuve"), 0.1f, false);
            // The state is created only after both animations are loaded, because tile states copy
            // their animation from the tile when they are constructed.
            State = new IdleTileState(this);
            StateManager = new StateManagement.StateManager((State as TileState).Self);
        }

        /// <summary>
        /// Handle on collision with the item
        /// </summary>
        /// <param name="gameTime">Game time.</param>
        /// <param name="item">Game item.</param>
        protected override void HandleItemCollision(GameTime gameTime, Item item)
        {
            Rectangle bounds = BoundingRectangle;
            Rectangle itemBounds = item.BoundingRectangle;

            // Get the depth of collision
            Vector2 intersection = bounds.GetIntersectionDepth(itemBounds);

            // If we are not colliding the bounding rectangles
            // or an item with null item state
            if (intersection == Vector2.Zero ||
                (item.State as ItemState).Self == ItemStatesEnum.NullItemState)
                return;

            // Only the first oxygen contact counts. Once the cell has left the idle state, further
            // oxygen neither re-triggers it nor reopens the doors.
            if (item is Oxygen && (State as TileState).Self == TileStatesEnum.IdleTileState)
            {
                // Set the exhausted cell state to rejuvenation
                StateManager.AddState((int)TileStatesEnum.RejuveTileState);

                foreach (var door in Doors)
                {
                    // Door opening is queued through each door's state manager rather than being
                    // set directly.
                    door.StateManager.AddState((int)TileStatesEnum.OpenTileState);
                }
            }
        }
    }
}
