/*
 * Loads the enemy stop's single idle strip and starts it in IdleTileState, with a StateManager
 * seeded from that state's Self.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using TheHealthSquadApp.GameAnimation;
using TheHealthSquadApp.GameTileStates;

namespace TheHealthSquadApp.GameTiles
{
    /// <summary>
    /// Turns patrolling enemies back; characters and items pass it unseen.
    /// </summary>
    class EnemyStop : Tile
    {
        public EnemyStop(Vector2 position, int width, int height) : base(position, width, height) { }

        public override void LoadContent(ContentManager content)
        {
            base.LoadContent(content);
            // Looping is off, so the strip stops on its last frame.
            IdleAnimation = new Animation(content.Load<Texture2D>("Tiles/EnemyStop/idle"), 0.1f, false);
            State = new IdleTileState(this);
            // Seeded from State, so State must be set on the line before.
            StateManager = new StateManagement.StateManager((State as TileState).Self);
        }
    }
}
