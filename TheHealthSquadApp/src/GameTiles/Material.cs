using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using TheHealthSquadApp.GameAnimation;
using TheHealthSquadApp.GameTileStates;

namespace TheHealthSquadApp.GameTiles
{
    /// <summary>
    /// Building material: it lies to be collected by Tally, is carried (null), placed (build), and
    /// once built it is a platform (idle).
    /// </summary>
    class Material : Tile
    {
        public Material(Vector2 position, int width, int height) : base(position, width, height) { }

        public override void LoadContent(ContentManager content)
        {
            base.LoadContent(content);
            CollectibleAnimation = new Animation(content.Load<Texture2D>("Tiles/Material/collectible"), 0.1f, false);
            NullAnimation = new Animation(content.Load<Texture2D>("Tiles/Material/null"), 0.1f, false);
            BuildAnimation = new Animation(content.Load<Texture2D>("Tiles/Material/build"), 0.1f, false);
            IdleAnimation = new Animation(content.Load<Texture2D>("Tiles/Material/idle"), 0.1f, false);
            State = new CollectibleTileState(this);
            StateManager = new StateManagement.StateManager((State as TileState).Self);
        }
    }
}
