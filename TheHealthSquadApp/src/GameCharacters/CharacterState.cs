using System;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

using TheHealthSquadApp.StateManagement;
using TheHealthSquadApp.Helpers;
using TheHealthSquadApp.GameTiles;
using TheHealthSquadApp.GameTileStates;
using TheHealthSquadApp.GameEnemies;
using TheHealthSquadApp.GameItems;

namespace TheHealthSquadApp.GameCharacters
{
    /// <summary>
    /// Shared physics and collision handling for every character state. Subclasses override the
    /// per-action steps.
    /// </summary>
    abstract class CharacterState : GameObjectState
    {

        #region Constants

        // Constants for controling horizontal movement
        protected const float MoveAcceleration = 7000.0f;
        /// <summary>
        /// Velocities are in pixels per second; elapsed is in seconds.
        /// </summary>
        protected const float MaxMoveSpeed = 900.0f;
        /// <summary>
        /// Drag is applied once per frame, not scaled by elapsed, so the speed reached depends on
        /// the frame rate.
        /// </summary>
        protected const float DragFactor = 0.58f;

        // Constants for controlling vertical movement
        protected const float MaxJumpTime = 0.35f;
        /// <summary>
        /// These jump constants are not used in this class.
        /// </summary>
        protected const float JumpLaunchVelocity = -4000.0f;
        protected const float GravityAcceleration = 3500.0f;
        /// <summary>
        /// Fall speed is clamped on both sides, so upward speed is also capped at 600.
        /// </summary>
        protected const float MaxFallSpeed = 600.0f;
        protected const float JumpControlPower = 0.18f;

        // Constants for controlling certain collision controls
        protected const float CollisionDragFactor = 0.49f;

        // Input configuration
        protected const float MoveStickScale = 1.0f;
        protected const Buttons JumpButton = Buttons.A;
        /// <summary>
        /// Seconds a wound has been in contact. It is reset to 0 only when no wound is set.
        /// </summary>
        private float beforeHeal;
        private const float maxBeforeHeal = 0.5F; //Time needed before heal

        #endregion

        #region Attributes

        /// <summary>
        /// The enum value of this state. UpdateState compares it and StateManager uses it.
        /// </summary>
        private CharacterStatesEnum self;

        #endregion

        #region Properties

        /// <summary>
        /// Property for the self.
        /// </summary>
        public CharacterStatesEnum Self
        {
            get { return self; }
            protected set { self = value; }
        }

        #endregion

        #region Initializer

        /// <summary>
        /// Makes a new instance of the CharacterState class.
        /// </summary>
        /// <param name="character">Character </param>
        public CharacterState(Character character)
            : base(character)
        {
        }
        #endregion

        #region Methods

        /// <summary>
        /// Handler for the solid collision in all character states.
        /// </summary>
        /// <param name="character">Character the tile collided with.</param>
        /// <param name="collision">Vector direction of the collision.</param>
        /// <param name="elapsed">Elapsed game time.</param>
        private void HandleSolidCollision(Character character, Vector2 collision, float elapsed)
        {
            //Vector with the round velocity
            Vector2 velocity = Vector2Extensions.Round(character.Velocity * elapsed);

            //Get the distance to the x and y wall
            float distXWall = (velocity.X == 0) ? 61 : -collision.X / velocity.X;
            // 61 stands in for "far" when the per-frame movement on an axis rounds to 0. It is one
            // more than the 60-pixel tile size.
            float distYWall = (velocity.Y == 0) ? 61 : -collision.Y / velocity.Y;

            //Check if x is closer then y
            if ((distXWall < distYWall || distYWall <= 0) && distXWall >= 0)
            {
                //Fix the position
                character.Position += new Vector2(collision.X, 0);

                //Stop the velocity
                character.Velocity = new Vector2(0, character.Velocity.Y);
            }
            else
            {
                //Fix the position
                character.Position += new Vector2(0, collision.Y);

                //Stop the velocity
                character.Velocity = new Vector2(character.Velocity.X, 0);
            }
        }

        /// <summary>
        /// Handler for the platform collision in all character states.
        /// </summary>
        /// <param name="character">Character the tile collided with.</param>
        /// <param name="collision">Vector direction of the collision.</param>
        /// <param name="elapsed">Elapsed game time.</param>
        private void HandlePlatformCollision(Character character, Vector2 collision, float elapsed)
        {
            //Vector with the round velocity
            Vector2 velocity = Vector2Extensions.Round(character.Velocity * elapsed);

            //Get the distance to the x and y wall
            float distXWall = (velocity.X == 0) ? 61 : -collision.X / velocity.X;
            float distYWall = (velocity.Y == 0) ? 61 : -collision.Y / velocity.Y;

            // The same axis test as for solid tiles, but only pushing up, so platforms hold the
            // character from above and can be entered from below or from the side.
            if (!((distXWall < distYWall || distYWall <= 0) && distXWall >= 0) && collision.Y < 0)
            {
                //Fix the position
                character.Position += new Vector2(0, collision.Y);

                //Stop the velocity
                character.Velocity = new Vector2(character.Velocity.X, 0);
            }
        }

        /// <summary>
        /// Handler for the tile collision in all character states.
        /// </summary>
        /// <param name="gameTime">Elapsed game time.</param>
        /// <param name="tile">Tile we collided with.</param>

        protected override void HandleTileCollision(GameTime gameTime, Tile tile)
        {
            //Elapsed game time.
            float elapsed = (float)gameTime.ElapsedGameTime.TotalSeconds;

            //Get the character
            Character character = this.gameObject as Character;

            //Get the collision depth
            Vector2 collision = character.BoundingRectangle.GetIntersectionDepth(tile.BoundingRectangle);

            //If the collision != nothing
            if (collision == Vector2.Zero)
                return;

            //Solid walls are the exhausted cell, the solid wall and the idle door
            if (tile is SolidWall || tile is ExhaustedCell || ((tile is Door) && ((tile as Door).State as TileState).Self == TileStatesEnum.IdleTileState))
            {
                // A Door only blocks while it is idle; in other states it can be walked through.
                HandleSolidCollision(character, collision, elapsed);
            }

            // If the tile is a ladder, or a climbwall and the character = Tally
            if (tile is Ladder || (tile is ClimbWall && character is Tally))
                HandleLadderCollision(gameTime, tile);

            //If the tile is an idle material (platform)
            if (tile is Material && ((tile as Material).State as TileState).Self == TileStatesEnum.IdleTileState)
            {

                //Handle the platform collision
                HandlePlatformCollision(character, collision, elapsed);
            }

            //If the tile is the exit
            if (tile is Exit)
            {
                //Set the trigger to the exit to show it that the character wants to exit
                character.Trigger = tile;
            }

            // Starts the text trigger on the first contact while it is idle.
            if (tile is TextTrigger && (tile.State as TileState).Self == TileStatesEnum.IdleTileState)
            {
                //Set the trigger to the text trigger
                character.Trigger = tile;

                //Handle the trigger
                tile.StateManager.AddState((int)TileStatesEnum.TriggerTileState);
            }

            // Keeps ShowTime at 0 while the character stays in the trigger. Since an idle trigger
            // is switched by the block above, this can also run in the same frame.
            if (tile is TextTrigger && (tile.State as TileState).Self == TileStatesEnum.TriggerTileState)
            {
                (tile.State as TriggerTileState).ShowTime = 0;
            }
        }

        protected virtual void HandleLadderCollision(GameTime gameTime, Tile tile)
        {
            //Elapsed game time.
            float elapsed = (float)gameTime.ElapsedGameTime.TotalSeconds;

            //Get the character
            Character character = this.gameObject as Character;

            //Get the collision depth
            Vector2 collision = character.BoundingRectangle.GetIntersectionDepth(tile.BoundingRectangle);

            //If the collision != nothing
            if (collision == Vector2.Zero)
                return;

            // Ladders act as platforms from above, so the character can stand on top of them.
            HandlePlatformCollision(character, collision, elapsed);

            //If the character is moving upwards and not at de bottom of the tile: start climbing
            if (character.PlayerInput.Movement.Y > 0 || (character.PlayerInput.Movement.Y < 0 && collision.Y > 0))
            {
                character.StateManager.AddState((int)CharacterStatesEnum.ClimbCharacterState);
                character.Velocity = new Vector2(0, character.Velocity.Y);
                // Snaps the character onto the ladder's position and clears X speed so that it
                // stays aligned while climbing.
                character.Position = tile.Position;
            }
        }

        protected override void HandleEnemyCollision(GameTime gameTime, Enemy enemy)
        {
            //Get the character
            Character character = this.gameObject as Character;

             //If the center of the enemy is in the character and the enemy is not dead
            if (character.BoundingRectangle.Contains(enemy.BoundingRectangle.Center) && (enemy.State as EnemyState).Self != EnemyStatesEnum.DeathEnemyState)
            {
                // Only marks the character as dead; the caller must react to Alive becoming false.
                character.Alive = false;
            } 

        }

        /// <summary>
        /// Updates the character state.
        /// </summary>
        /// <param name="gameTime">Elapsed game time.</param>
        public override void Update(GameTime gameTime)
        {
            //Call the GameObjectState update method
            base.Update(gameTime);

            //Get the elapsed for calculating the next frame
            float elapsed = (float)gameTime.ElapsedGameTime.TotalSeconds;

            //Update the physics
            Idle(elapsed);
            // The order matters: Run and Fall change velocity before the position step below, and
            // each later step can add states based on the earlier ones.
            Run(elapsed);
            Fall(elapsed);
            Climb(elapsed);
            Aim(elapsed);
            Jump(elapsed);
            Heal(elapsed);
            Build(elapsed);

            //Get the character
            Character character = this.gameObject as Character;

            //Apply new position to character
            character.Position += character.Velocity * elapsed;


            //Round it
            character.Position = Vector2Extensions.Round(character.Position);



        }

        /// <summary>
        /// Updates the idle state of the character.
        /// </summary>
        /// <param name="elapsed">Elapsed game time.</param>
        protected virtual void Idle(float elapsed)
        {
        }

        /// <summary>
        /// Updates the running state of the character.
        /// </summary>
        /// <param name="elapsed">Elapsed game time.</param>
        protected virtual void Run(float elapsed)
        {
            //Get the character
            Character character = this.gameObject as Character;

            //Check if the character is running
            Vector2 velocity = character.Velocity;

            //Update the walking throw the arrows
            velocity.X += character.PlayerInput.Movement.X * CharacterState.MoveAcceleration * elapsed;

            //Draggit
            velocity.X *= CharacterState.DragFactor;

            // Clamps to ±900. With drag 0.58 applied every frame, this limit is rarely reached.
            velocity.X = MathHelper.Clamp(velocity.X, -CharacterState.MaxMoveSpeed, CharacterState.MaxMoveSpeed);

            //Save the new velocity
            character.Velocity = velocity;

            //If the velocity is greater than the minimal needed for the animation -> add running state
            if (Math.Abs(character.Velocity.X) > 1/elapsed)
                character.StateManager.AddState((int)CharacterStatesEnum.RunCharacterState);
        }

        /// <summary>
        /// Updates the falling state of the character.
        /// </summary>
        /// <param name="elapsed">Elapsed game time.</param>
        protected virtual void Fall(float elapsed)
        {
            //Get the character
            Character character = this.gameObject as Character;

            //Character is falling if velocity in Y direction is not zero
            if (Math.Abs(character.PreviousVelocity.Y) > 0)
                character.StateManager.AddState((int)CharacterStatesEnum.FallCharacterState);

            //Set velocity to clamped velocity
            Vector2 velocity = character.Velocity;
            // Gravity is added every frame. Solid and platform collisions set Y back to 0 to stop
            // it.
            velocity.Y = MathHelper.Clamp(velocity.Y + GravityAcceleration * elapsed, -MaxFallSpeed, MaxFallSpeed);

            character.Velocity = velocity;
        }

        /// <summary>
        /// Updates the climbing state of the character.
        /// </summary>
        /// <param name="elapsed">Elapsed game time.</param>
        protected virtual void Climb(float elapsed)
        {
        }

        /// <summary>
        /// Updates the aiming state of the character.
        /// </summary>
        /// <param name="elapsed">Elapsed game time.</param>
        protected virtual void Aim(float elapsed)
        {
            //Get the character
            Character character = this.gameObject as Character;

            //Character is aiming if the user is aiming with red
            if (character is Red && character.PlayerInput.SpecialAbility != null && (character as Red).Oxygen != null)
                character.StateManager.AddState((int)CharacterStatesEnum.AimCharacterState);
        }

        /// <summary>
        /// Gluto's special ability enters both the bloat and jump states.
        /// </summary>
        protected virtual void Jump(float elapsed)
        {
            //Get the character
            Character character = this.gameObject as Character;

            //Character is jumping if the user is aiming with gluto
            if (character is Gluto && character.PlayerInput.SpecialAbility != null)
            {
                character.StateManager.AddState((int)CharacterStatesEnum.BloatCharacterState);
                character.StateManager.AddState((int)CharacterStatesEnum.JumpCharacterState);
            }
        }

        protected virtual void Heal(float elapsed)
        {
            if (this.gameObject is Tally)
            {
                //Get the character
                Tally character = this.gameObject as Tally;

                // While a wound is set, beforeHeal builds up. The wound is dropped if 0.5 s has
                // not yet passed, so a wound must stay set across frames for the heal to start.
                if (character.HealingWound != null)
                {
                    //Keep track if the time is more than half a second
                    beforeHeal = beforeHeal + elapsed;

                    if (beforeHeal > maxBeforeHeal)
                    {
                        character.StateManager.AddState((int)CharacterStatesEnum.HealCharacterState);
                        character.HealingWound.StateManager.AddState((int)ItemStatesEnum.HealItemState);
                    }
                    else
                    {
                        character.StateManager.RemoveState((int)CharacterStatesEnum.HealCharacterState);
                        character.HealingWound.StateManager.RemoveState((int)ItemStatesEnum.HealItemState);
                        // Clearing the wound here makes the next frame reset beforeHeal, unless
                        // the item collision sets it again.
                        character.HealingWound = null;
                    }
                }
                else
                {
                    beforeHeal = 0;
                }
            }
        }

        /// <summary>
        /// Updates the building state of the character.
        /// </summary>
        /// <param name="elapsed">Elapsed game time.</param>
        protected virtual void Build(float elapsed)
        {
            //Build is a special ability for Tally
            //Only in the Tally character there is a special ability
            //So if the character is Tally, the character can build
            //Tally can build when he is collecting material
            //Tally can only build if it is the special ability

            //Get the character
            Character character = this.gameObject as Character;

            Vector2 center = new Vector2(character.BoundingRectangle.Center.X, character.BoundingRectangle.Center.Y);
            // The build radius is the length of (90, 90), about 127 pixels, measured from Tally's
            // center.
            Vector2 possibleLocation = new Vector2(90, 90);

            // Builds only when there is a tap, at least one material is carried, and the tap in
            // world coordinates (tap plus GameworldOffset) is inside the radius.
            if ((character is Tally) && (!(character.PlayerInput.SpecialAbility == null)) && ((character as Tally).Materials.Count > 0) && !((character.PlayerInput.SpecialAbility.Value + character.PlayerInput.GameworldOffset - center).LengthSquared() >= possibleLocation.LengthSquared()))
            {
                Tally tally = this.gameObject as Tally;
                 character.StateManager.AddState((int)CharacterStatesEnum.BuildCharacterState);
                 // Always uses the first collected material. BuildCharacterState removes it from
                 // the list once it is built or abandoned.
                 tally.Materials[0].StateManager.RemoveState((int)TileStatesEnum.NullTileState);
                 tally.Materials[0].StateManager.AddState((int)TileStatesEnum.BuildTileState);

                //Determine where the tally built the bridge
                Vector2 location = character.PlayerInput.SpecialAbility.Value + character.PlayerInput.GameworldOffset;
                // Snaps to the 60-pixel grid by rounding down. For example, x = 130 becomes 120,
                // and x = -10 becomes -60.
                location.X = (int)Math.Floor(location.X / Tile.TileSize) * Tile.TileSize;
                location.Y = (int)Math.Floor(location.Y / Tile.TileSize) * Tile.TileSize;

                tally.Materials[0].Position = location;
            }
        }
        #endregion
    }
}
