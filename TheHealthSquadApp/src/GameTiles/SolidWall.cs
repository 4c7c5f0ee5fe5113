/*
 * A solid wall tile whose content load sets its idle animation, starts it in IdleTileState and
 * seeds its StateManager with that state's identifier.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using TheHealthSquadApp.StateManagement;
using TheHealthSquadApp.GameTileStates;
using TheHealthSquadApp.GameAnimation;

namespace TheHealthSquadApp.GameTiles
{
    class SolidWall : Tile
    {
        public SolidWall(Vector2 position, int width, int height) : base(position, width, height) { }

        public override void LoadContent(ContentManager content)
        {
            base.LoadContent(content);
            IdleAnimation = new Animation(content.Load<Texture2D>("Tiles/SolidWall/idle"), 0.1F, false);
            // Created after IdleAnimation is assigned, because the IdleTileState constructor
            // copies that property at once.
            State = new IdleTileState(this);
            StateManager = new StateManager((State as TileState).Self);
        }
    }
}
