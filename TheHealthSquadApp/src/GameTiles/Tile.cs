/*
 * Base for all tiles: it holds the animations that tile states read and changes state by
 * reflection, turning a TileStatesEnum value into the same-named class in the GameTileStates
 * namespace.
 */
using System;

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
    public abstract class Tile : GameObject
    {
        public const int TileSize = 60;

        #region object animations
        public Animation IdleAnimation { get; protected set; }
        public Animation RejuveAnimation { get; protected set; }
        public Animation OpenAnimation { get; protected set; }
        public Animation BuildAnimation { get; protected set; }
        public Animation CollectibleAnimation { get; protected set; }
        public Animation TriggerAnimation { get; protected set; }
        public Animation NullAnimation { get; protected set; }
        #endregion

        public Tile(Vector2 position, int width, int height) : base(position, width, height) { }

        protected override void UpdateState(int newState)
        {
            // A request for the state already held does not rebuild it, so the current state
            // object and its animation stay in place.
            if (((State as TileState).Self != (TileStatesEnum)newState))
            {
                // For example, TileStatesEnum.OpenTileState yields
                // TheHealthSquadApp.GameTileStates.OpenTileState, built as new
                // OpenTileState(this); if no class matches the name, GetType returns null and
                // CreateInstance throws, and each state class needs a constructor taking a Tile.
                Type t = Type.GetType("TheHealthSquadApp.GameTileStates." + ((TileStatesEnum)newState).ToString());
                State = (GameObjectState)Activator.CreateInstance(t, this);
            }
        }
    }
}
