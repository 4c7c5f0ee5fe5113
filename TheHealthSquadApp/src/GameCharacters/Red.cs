/*
 * Defines the player character. Loading sets its animations, the arrow texture, an idle starting
 * state and a state manager built from that state's Self value. Item collisions do two things:
 * vitamins add to the collectibles counter, and oxygen is picked up once its pickup timer has run
 * out. The counter also sets the shot power ceiling.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using TheHealthSquadApp.GameAnimation;
using TheHealthSquadApp.StateManagement;
using TheHealthSquadApp.GameCharacterStates;
using TheHealthSquadApp.GameItems;
using TheHealthSquadApp.GameTiles;

namespace TheHealthSquadApp.GameCharacters
{
    /// <summary>
    /// Our fearless adventurer!
    /// </summary>
    class Red : Character
    {
        #region Extra Animations
        Texture2D arrowTexture;
        public Texture2D ArrowTexture
        {
            get { return arrowTexture; }
            private set { arrowTexture = value; }
        }
        #endregion
        
        public Oxygen Oxygen { get; set; }

        // Gets the max shot power based on the number of collectibles collected
        public float MaxShotPower
        {
            get
            {
                // Each collectible adds 50 over a base of 100, clamped to 300..500. For example, 0
                // to 4 collectibles give 300, 6 gives 400, and 8 or more give 500.
                float power = 100 + CollectiblesCounter * 50;
                return MathHelper.Clamp(power, 300, 500);
            }
        }

        #region CTOR & Cleanup


        public Red(Vector2 position, int width, int height)
            : base (position, width, height)
        {
        }
        #endregion

        #region Loading Content
        /// <summary>
        /// Loads a particular level from the game data
        /// </summary>
        public override void LoadContent(ContentManager content)
        {
            base.LoadContent(content);

            //animation
            IdleAnimation = new Animation(content.Load<Texture2D>("Characters/Red/idle"), 0.1f, true);
            IdleSpecialAnimation = new Animation(content.Load<Texture2D>("Characters/Red/idlespecial"), 0.1f, true);
            // Aiming reuses the idle sheet.
            AimAnimation = new Animation(content.Load<Texture2D>("Characters/Red/idle"), 0.1f, true);
            RunAnimation = new Animation(content.Load<Texture2D>("Characters/Red/run"), 0.1f, true);
            // Falling is the only animation here that does not loop.
            FallAnimation = new Animation(content.Load<Texture2D>("Characters/Red/fall"), 0.1f, false);
            ClimbAnimation = new Animation(content.Load<Texture2D>("Characters/Red/climb"), 0.1f, true);
            ArrowTexture = content.Load<Texture2D>("Controls/Arrow");

            //default state
            State = new IdleCharacterState(this);

            // The state manager starts from the idle state created just above, so State must be
            // set first.
            StateManager = new StateManagement.StateManager((State as CharacterState).Self);
        }
        #endregion

        #region Collision Handling
        /// <summary>
        /// When the Character collides with an Item we update the collectible couner
        /// </summary>
        /// <param name="item"> The item that we hit</param>
        protected override void HandleItemCollision(GameTime gameTime, Item item)
        {
            // An item counts only when its center lies inside Red's bounds and it is not already
            // in the null state, so a collected item cannot be counted twice.
            Rectangle bounds = BoundingRectangle;
            Rectangle itemBounds = item.BoundingRectangle;
            
            // to enhance performance.
            if (!bounds.Contains(itemBounds.Center) || 
                ((item.State as ItemState).Self == ItemStatesEnum.NullItemState)) return;

            if (item is Oxygen)
            {
                // Oxygen with time left on its pickup timer is ignored. Once the timer is at zero
                // or below, the oxygen is moved to the null state and kept in the Oxygen property.
                if ((item as Oxygen).TimeOut <= 0)
                {
                    item.StateManager.AddState((int)ItemStatesEnum.NullItemState);
                    Oxygen = item as Oxygen;
                }
            }
            if (item is Vitamin)
            {
                // A vitamin is taken on contact and adds one to the counter that MaxShotPower
                // reads.
                item.StateManager.AddState((int)ItemStatesEnum.NullItemState);
                CollectiblesCounter += 1;
            }
        }
        #endregion
    }
}
