using System;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

using TheHealthSquadApp.StateManagement;
using TheHealthSquadApp.GameAnimation;
using TheHealthSquadApp.GameControls;
using TheHealthSquadApp.GameTiles;
using TheHealthSquadApp.GameCharacterStates;
using TheHealthSquadApp.GameEnemies;
using TheHealthSquadApp.GameItems;

namespace TheHealthSquadApp.GameCharacters
{
    /// <summary>
    /// Base class for the characters
    /// </summary>
    public abstract class Character : GameObject
    {
        #region Attributes

        /// <summary>
        /// Remaining highlight time in seconds; above zero the character blinks, and Update counts
        /// it down.
        /// </summary>
        private float selected; //Used to render the characters
        private GameplayInput playerInput; //Used to store the users input
        /// <summary>
        /// Last exit or text trigger touched; set by the collision code in CharacterState and only
        /// read elsewhere.
        /// </summary>
        private Tile trigger; //Tile triggered by the character
        /// <summary>
        /// Set to false only by enemy contact in CharacterState; nothing shown here sets it back to
        /// true.
        /// </summary>
        private bool alive;
        private Vector2 velocity;
        /// <summary>
        /// Velocity after the dead-zone snap at the start of this frame's Update, before the state
        /// changes it; Fall reads it to tell whether the character was moving vertically.
        /// </summary>
        private Vector2 previousVelocity;
        /// <summary>
        /// Tally's CanPickUpMaterial divides this by 3 to decide how many materials may be carried.
        /// </summary>
        private int collectiblesCounter; //Amount of collectibles collected in this level
        
        #region Animations

        private Animation idleAnimation;
        private Animation idleSpecialAnimation;
        private Animation aimAnimation;
        private Animation healAnimation;
        private Animation buildAnimation;
        private Animation runAnimation;
        private Animation fallAnimation;
        private Animation climbAnimation;
        private Animation jumpAnimation;

        #endregion

        #endregion

        #region Properties

        /// <summary>
        /// Property for the user input.
        /// </summary>
        public GameplayInput PlayerInput
        {
            // Created in the constructor, so it is never null unless a caller replaces it.
            get { return playerInput; }
            set { playerInput = value; }
        }
            
        /// <summary>
        /// Property for the trigger.
        /// </summary>
        public Tile Trigger
        {
            get { return trigger; }
            set {trigger = value; }
        }
        
        /// <summary>
        /// Property for the alive.
        /// </summary>
        public bool Alive
        {
            get { return alive; }
            set { alive = value; }
        }
        
        /// <summary>
        /// Property for the velocity.
        /// </summary>
        public Vector2 Velocity
        {
            get { return velocity; }
            set { velocity = value; }
        }
        
        /// <summary>
        /// Property for the previous velocity.
        /// </summary>
        public Vector2 PreviousVelocity
        {
            get { return previousVelocity; }
            set { previousVelocity = value; }
        }

        /// <summary>
        /// Property for the collectibles counter.
        /// </summary>
        public int CollectiblesCounter
        {
            get { return collectiblesCounter; }
            set { collectiblesCounter = value; }
        }

        /// <summary>
        /// Property for the selected.
        /// </summary>
        public float Selected
        {
            get { return selected; }
            set
            {
                // Each assignment flips DrawColor between White and Transparent, so the character
                // blinks once per frame while Update keeps decreasing this value.
                selected = value;

                // Toggle between visible and transparent (blinking).
                DrawColor = (DrawColor == Color.White ? Color.Transparent : Color.White);

                // If the selection time is over, make the character visible again.
                if (selected < 0)
                    DrawColor = Color.White;
            }
        }
        
        /// <summary>
        /// Property for the idle animation.
        /// </summary>
        public Animation IdleAnimation
        {
            get { return idleAnimation; }
            // Animations have protected setters because each concrete character loads its own
            // textures in LoadContent.
            protected set { idleAnimation = value; }
        }
        
        /// <summary>
        /// Property for the idle special animation.
        /// </summary>
        public Animation IdleSpecialAnimation
        {
            get { return idleSpecialAnimation; }
            protected set { idleSpecialAnimation = value; }
        }
        
        /// <summary>
        /// Property for the aim animation.
        /// </summary>
        public Animation AimAnimation
        {
            get { return aimAnimation; }
            protected set { aimAnimation = value; }
        }
        
        /// <summary>
        /// Property for the heal animation.
        /// </summary>
        public Animation HealAnimation
        {
            get { return healAnimation; }
            protected set { healAnimation = value; }
        }
        
        /// <summary>
        /// Property for the build animation.
        /// </summary>
        public Animation BuildAnimation
        {
            get { return buildAnimation; }
            protected set { buildAnimation = value; }
        }
        
        /// <summary>
        /// Property for the run animation.
        /// </summary>
        public Animation RunAnimation
        {
            get { return runAnimation; }
            protected set { runAnimation = value; }
        }
        
        /// <summary>
        /// Property for the fall animation.
        /// </summary>
        public Animation FallAnimation
        {
            get { return fallAnimation; }
            protected set { fallAnimation = value; }
        }
        
        /// <summary>
        /// Property for the climb animation.
        /// </summary>
        public Animation ClimbAnimation
        {
            get { return climbAnimation; }
            protected set { climbAnimation = value; }
        }

        /// <summary>
        /// Property for the jump animation.
        /// </summary>
        public Animation JumpAnimation
        {
            get { return jumpAnimation; }
            protected set { jumpAnimation = value; }
        }
        #endregion

        #region Initializer

        /// <summary>
        /// Makes new instance of the Character class, inherits from the GameObject class.
        /// </summary>
        /// <param name="position">Position of the character</param>
        /// <param name="width">Width of the character</param>
        /// <param name="height">Height of the character</param>
        public Character(Vector2 position, int width, int height)
            :base(position, width, height)
        {
            // Create a new PlayerInput
            this.PlayerInput = new GameplayInput();

            //Set the character to alive
            this.Alive = true;
        }
        #endregion

        #region Methods

        /// <summary>
        /// Method for updating the velocity. Small velocities are set to zero.
        /// </summary>
        private void UpdateVelocity()
        {
            //Vector 2 (x, y) velocity
            Vector2 v = this.Velocity;

            //If velocity is less than 1 for the x-position set it to zero
            if (Math.Abs(v.X) < 1)
                v.X = 0;

            //If velocity is less than 1 for the y-position set it to zero
            if (Math.Abs(v.Y) < 1)
                v.Y = 0;

            //Save the velocity
            this.Velocity = v;
        }

        /// <summary>
        ///  Switches the character state.
        /// </summary>
        /// <param name="newState">New character state</param>
        protected override void UpdateState(int newState)
        {
            // If the new state is not equal to the current state.
            if ((int)(this.State as CharacterState).Self != newState)
            {
                // Reflect on the CharacterStates EnumType.
                Type stateType = Type.GetType("TheHealthSquadApp.GameCharacterStates." + ((CharacterStatesEnum)newState).ToString());

                // Save the new state.
                this.State = (GameObjectState)Activator.CreateInstance(stateType, this);
            }
        }
        
        /// <summary>
        /// Updates the character.
        /// </summary>
        /// <param name="gameTime">GameTime of the level.</param>
        public override void Update(GameTime gameTime)
        {
            //Update velocity
            UpdateVelocity();

            //Save previous velocity
            PreviousVelocity = Velocity;
            
            //Call GameObject update method
            base.Update(gameTime);

            //If the selected is greater than 0
            if (this.Selected > 0)
            {
                //Decrease the selected float
                this.Selected -= (float)gameTime.ElapsedGameTime.TotalSeconds;
            }
        }

        /// <summary>
        /// Draws the character with additional effects.
        /// </summary>
        /// <param name="spriteBatch">SpriteBatch for GameComponent</param>
        public override void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
            // Positive X draws the sprite flipped, so the textures must face left. At zero X the
            // last facing is kept.
            if (Velocity.X > 0)
                this.SpriteEffect = SpriteEffects.FlipHorizontally;
            else if (Velocity.X < 0)
                this.SpriteEffect = SpriteEffects.None;
                                
            //Call the draw method of the GameObject
            base.Draw(gameTime, spriteBatch);
        }

        #endregion
    }
}
