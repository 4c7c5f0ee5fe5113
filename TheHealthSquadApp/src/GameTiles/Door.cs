using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using TheHealthSquadApp.GameAnimation;
using TheHealthSquadApp.GameTileStates;

namespace TheHealthSquadApp.GameTiles
{
    /// <summary>
    /// Blocks the way while idle; once an exhausted cell that lists it is rejuvenated it opens and lets everything through.
    /// </summary>
    class Door : Tile
    {
        public Door(Vector2 position, int width, int height) : base(position, width, height) { }

        public override void LoadContent(ContentManager content)
        {
            base.LoadContent(content);
            IdleAnimation = new Animation(content.Load<Texture2D>("Tiles/Door/idle"), 0.1f, false);
            OpenAnimation = new Animation(content.Load<Texture2D>("Tiles/Door/open"), 0.1f, false);
            State = new IdleTileState(this);
            StateManager = new StateManagement.StateManager((State as TileState).Self);
        }
    }
}
