using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using TheHealthSquadApp.GameAnimation;
using TheHealthSquadApp.GameTileStates;

namespace TheHealthSquadApp.GameTiles
{
    /// <summary>
    /// Represents the ladder tile.
    /// </summary>
    class Ladder : Tile
    {
        #region Constructors

        /// <summary>
        /// Constructs a new ladder tile.
        /// </summary>
        /// <param name="position">Specifies the tile's position.</param>
        /// <param name="width">The width of the tile.</param>
        /// <param name="height">The height of the tile.</param>
        public Ladder(Vector2 position, int width, int height)
            : base(position, width, height)
        {
        }
        #endregion

        /// <summary>
        /// Ladders have only an idle animation. The idle state must be created after it is loaded,
        /// since the state copies the tile's animation.
        /// </summary>
        public override void LoadContent(ContentManager content)
        {
            // Load animations.
            base.LoadContent(content);
            IdleAnimation = new Animation(content.Load<Texture2D>("Tiles/Ladder/idle"), 0.1f, false);
            State = new IdleTileState(this);
            StateManager = new StateManagement.StateManager((State as TileState).Self);
        }
    }
}
