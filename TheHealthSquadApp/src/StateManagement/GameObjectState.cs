using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

using TheHealthSquadApp.GameTiles;
using TheHealthSquadApp.GameCharacters;
using TheHealthSquadApp.GameItems;
using TheHealthSquadApp.GameEnemies;

using TheHealthSquadApp.GameAnimation;

namespace TheHealthSquadApp.StateManagement
{
    /// <summary>
    /// A state of the respective game object
    /// </summary>
    public abstract class GameObjectState
    {
        /// <summary>
        /// The game object instance reference of the particular state
        /// </summary>
        protected GameObject gameObject;

        /// <summary>
        /// The Animation for this state
        /// </summary>
        public Animation StateAnimation { get; protected set; }

        /// <summary>
        /// Constructs the base GameObjectState
        /// </summary>
        /// <param name="gameObject">The instance reference of the game object</param>
        public GameObjectState(GameObject gameObject) { this.gameObject = gameObject; }

        /// <summary>
        /// Handles collision with other GameObjects
        /// </summary>
        /// <param name="gameTime">Game time relative to the game loop</param>
        /// <param name="collidedObject">The object that has caused the collision</param>
        public virtual void HandleCollision(GameTime gameTime, GameObject collidedObject)
        {
            // The checks are separate ifs, not else-if, so an object matching several of these
            // types gets every matching handler, in this order: tile, character, item, enemy.
            if (collidedObject is Tile) HandleTileCollision(gameTime, collidedObject as Tile);
            if (collidedObject is Character) HandleCharacterCollision(gameTime, collidedObject as Character);
            if (collidedObject is Item) HandleItemCollision(gameTime, collidedObject as Item);
            if (collidedObject is Enemy) HandleEnemyCollision(gameTime, collidedObject as Enemy);
        }

        /// <summary>
        /// Method to handle collision against a tile
        /// </summary>
        /// <param name="gameTime">Game time relative to the game loop</param>
        /// <param name="tile">The tile making up the terrain</param>
        protected virtual void HandleTileCollision(GameTime gameTime, Tile tile) { }

        /// <summary>
        /// Method to handle collision against a character
        /// </summary>
        /// <param name="gameTime">Game time relative to the game loop</param>
        /// <param name="character">The character in the game</param>
        protected virtual void HandleCharacterCollision(GameTime gameTime, Character character) { }

        /// <summary>
        /// Method to handle collision against an item
        /// </summary>
        /// <param name="gameTime">Game time relative to the game loop</param>
        /// <param name="item">The item in the game</param>
        protected virtual void HandleItemCollision(GameTime gameTime, Item item) { }

        /// <summary>
        /// Method to handle collision against an enemy
        /// </summary>
        /// <param name="gameTime">Game time relative to the game loop</param>
        /// <param name="enemy">The enemy in the game</param>
        protected virtual void HandleEnemyCollision(GameTime gameTime, Enemy enemy) { }

        /// <summary>
        /// Does nothing by default; a state overrides this only when it has per-frame work.
        /// </summary>
        public virtual void Update(GameTime gameTime) { }

        /// <summary>
        /// Draws nothing by default; a state that shows itself overrides this.
        /// </summary>
        public virtual void Draw(GameTime gameTime, SpriteBatch spriteBatch) { }
    }
}
