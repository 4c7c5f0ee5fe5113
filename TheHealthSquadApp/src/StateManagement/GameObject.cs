using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Audio;

using TheHealthSquadApp.GameAnimation;
using TheHealthSquadApp.GameCharacters;
using TheHealthSquadApp.GameItems;
using TheHealthSquadApp.GameEnemies;
using TheHealthSquadApp.GameTiles;
using TheHealthSquadApp.Helpers;
using TheHealthSquadApp.ScreenManagement;

namespace TheHealthSquadApp.StateManagement
{
    /// <summary>
    /// Provides features for displaying an animation, handling collisions,
    /// maintaining game state, etc.
    /// </summary>
    public abstract class GameObject
    {
        #region Fields

        /// <summary>
        /// Animated sprite to display for the game object.
        /// </summary>
        protected AnimationPlayer sprite;

        /// <summary>
        /// Object width
        /// </summary>
        protected int width;

        /// <summary>
        /// Object height
        /// </summary>
        protected int height;

        #endregion

        #region Properties

        /// <summary>
        /// The object's previous position in the world.
        /// </summary>
        Vector2 previousPosition;
        public Vector2 PreviousPosition
        {
            get
            {
                return previousPosition;
            }
            set
            {
                previousPosition = value;
            }
        }

        /// <summary>
        /// The position of the object in the world.
        /// </summary>
        Vector2 position;
        public Vector2 Position
        {
            get
            {
                return position;
            }
            set
            {
                position = value;
            }
        }

        public Rectangle BoundingRectangle
        {
            get
            {
                // Rounds to the nearest pixel; 10.6 becomes 11. Math.Round sends halves to the
                // even number, so 10.5 becomes 10 and 11.5 becomes 12.
                int left = (int)Math.Round(Position.X);
                int top = (int)Math.Round(Position.Y);

                return new Rectangle(left, top, width, height);
            }
        }

        GameObjectState state;
        public GameObjectState State
        {
            get
            {
                return state;
            }
            set
            {
                state = value;
            }
        }

        private StateManager stateManager;
        public StateManager StateManager
        {
            get
            {
                return stateManager;
            }
            set
            {
                stateManager = value;
            }
        }

        private SpriteEffects spriteEffect;
        public SpriteEffects SpriteEffect
        {
            get
            {
                return spriteEffect;
            }
            set
            {
                spriteEffect = value;
            }
        }

        private Color drawColor;
        public Color DrawColor
        {
            get
            {
                return drawColor;
            }
            set
            {
                drawColor = value;
            }
        }

        #endregion

        public GameObject(Vector2 position, int width, int height)
        {
            this.Position = position;
            // Starting with both positions equal means the first frame shows no apparent movement.
            this.PreviousPosition = position;
            // A white tint draws the sprite in its own colours.
            DrawColor= Color.White;

            this.width = width;
            this.height = height;
        }

        /// <summary>
        /// Load graphics content for the game object.
        /// </summary>
        public virtual void LoadContent(ContentManager content)
        {
        }
        public virtual void UnloadContent()
        {
        }

        /// <summary>
        /// Handle the collision with the other object.
        /// </summary>
        public virtual void HandleCollision(GameTime gameTime, GameObject collidedObject)
        {
            // Handle Tile object collision.
            if (collidedObject is Tile)
                HandleTileCollision(gameTime, collidedObject as Tile);
            // Handle Character object collision.
            if (collidedObject is Character)
                HandleCharacterCollision(gameTime, collidedObject as Character);
            // Handle Item object collision.
            if (collidedObject is Item)
                HandleItemCollision(gameTime, collidedObject as Item);
            // Handle Enemy object collision.
            if (collidedObject is Enemy)
                HandleEnemyCollision(gameTime, collidedObject as Enemy);

            // This runs for every collision, after the type-specific handlers. An object that
            // matches several of the types above gets each matching handler first. State must not
            // be null.
            State.HandleCollision(gameTime, collidedObject);
        }

        /// <summary>
        /// Handle the Tile collision.
        /// </summary>
        protected virtual void HandleTileCollision(GameTime gameTime, Tile tile)
        {
        }

        /// <summary>
        /// Handle the Character collision.
        /// </summary>
        protected virtual void HandleCharacterCollision(GameTime gameTime, Character character)
        {
        }

        /// <summary>
        /// Handle the Item collision.
        /// </summary>
        protected virtual void HandleItemCollision(GameTime gameTime, Item item)
        {
        }

        /// <summary>
        /// Handle the Enemy collision.
        /// </summary>
        protected virtual void HandleEnemyCollision(GameTime gameTime, Enemy enemy)
        {
        }

        /// <summary>
        /// Update the state of the game object.
        /// </summary>
        protected virtual void UpdateState(int newState)
        {
        }
        public virtual void UpdateState()
        {
            // StateManager must be set before this is called.
            UpdateState(this.StateManager.GetCurrentState());
        }

        /// <summary>
        /// Updates the game object.
        /// </summary>
        public virtual void Update(GameTime gameTime)
        {
            // This is captured before the state updates, so afterwards PreviousPosition holds the
            // position at the start of this frame.
            PreviousPosition = Position;
            State.Update(gameTime);       
        }

        /// <summary>
        /// Draws the game object based on the current animation.
        /// </summary>
        public virtual void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
            // This refreshes the state from StateManager before its animation is read, so the
            // frame drawn matches the current state. StateManager must be set by now.
            UpdateState();

            sprite.PlayAnimation(State.StateAnimation);

            // Centres the frame horizontally in the object's width and lines its bottom up with
            // the bottom of the bounding box. For example, with width 40, height 60, a 32x64 frame
            // and scale 1, adjust is (4, -4), so the frame is drawn 4 pixels above the top.
            Vector2 adjust = new Vector2((width - State.StateAnimation.FrameWidth * State.StateAnimation.Scale) * 0.5f, 
                height - State.StateAnimation.FrameHeight * State.StateAnimation.Scale);
            sprite.Draw(gameTime, spriteBatch, Position + adjust, DrawColor, SpriteEffect);
            State.Draw(gameTime, spriteBatch);
        }
    }
}
