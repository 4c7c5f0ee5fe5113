using System;
using System.Collections.Generic;
using System.Linq;
using TheHealthSquadApp.GameTiles;
using TheHealthSquadApp.GameTileStates;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using TheHealthSquadApp.GameAnimation;
using TheHealthSquadApp.GameItems;
using TheHealthSquadApp.GameCharacterStates;
using TheHealthSquadApp.StateManagement;
using Microsoft.Xna.Framework.Content;

namespace TheHealthSquadApp.GameCharacters
{
    /// <summary>
    /// Tally carries materials to build bridges with and heals wounds. Only this character is
    /// allowed to climb ClimbWall tiles.
    /// </summary>
    class Tally : Character
    {
        #region Attributes

        /// <summary>
        /// List with bridge materials collected by Tally
        /// </summary>
        public List<Material> Materials;

        /// <summary>
        /// Wound healed by Tally
        /// </summary>
        public Wound HealingWound;

        #endregion

        #region Properties
        
        /// <summary>
        /// Property for the deciding if Tally can pick up more materials.
        /// </summary>
        public bool CanPickUpMaterial
        {
            // One material may be carried per 3 collectibles, plus one. For example, 0 to 2
            // collectibles allow 1 material, and 6 collectibles allow 3.
            get { if ((CollectiblesCounter / 3) + 1  > Materials.Count) return true; else return false; }
        }
        #endregion

        #region Initializer

        /// <summary>
        /// Makes a new instance of the Tally class.
        /// </summary>
        public Tally(Vector2 position, int width, int height)
            : base(position, width, height)
        {
        }
        #endregion

        #region Methods

        /// <summary>
        /// Loads the content for Tally.
        /// </summary>
        /// <param name="content"></param>
        public override void LoadContent(ContentManager content)
        {
            //Call the base LoadContent
            base.LoadContent(content);

            //Load the animations for Tally
            this.IdleAnimation = new Animation(content.Load<Texture2D>("Characters/Tally/idle"), 0.1f, true);
            // This animation does not loop, so it stops on its last frame.
            this.IdleSpecialAnimation = new Animation(content.Load<Texture2D>("Characters/Tally/idlespecial"), 0.15f, false);
            this.RunAnimation = new Animation(content.Load<Texture2D>("Characters/Tally/run"), 0.1f, true);
            this.FallAnimation = new Animation(content.Load<Texture2D>("Characters/Tally/fall"), 0.1f, false);
            this.ClimbAnimation = new Animation(content.Load<Texture2D>("Characters/Tally/climb"), 0.1f, true);
            // The build animation reuses the idle texture.
            this.BuildAnimation = new Animation(content.Load<Texture2D>("Characters/Tally/idle"), 0.1f, true);
            // Aim and jump animations are never assigned for Tally, so they stay null.
            this.HealAnimation = new Animation(content.Load<Texture2D>("Characters/Tally/heal"), 0.1f, true);
            
            //Set the start state to IdleCharacterState
            this.State = new IdleCharacterState(this);

            //Register the StateManager with the current (start) state.
            this.StateManager = new StateManager((this.State as CharacterState).Self);

            //Instantiate the list with materials
            Materials = new List<Material>();
        }

        /// <summary>
        /// Handles the collision with all tiles.
        /// </summary>
        /// <param name="gameTime">GameTime of the level</param>
        /// <param name="tile">Tile we collided with</param>
        protected override void HandleTileCollision(GameTime gameTime, Tile tile)
        {
            //If the center of Tally is in the tile
            if (this.BoundingRectangle.Contains(tile.BoundingRectangle.Center))
            {
                //If the tile is a material and can pick the material up
                if ((tile is Material) && ((tile as Material).State as TileState).Self == TileStatesEnum.CollectibleTileState && CanPickUpMaterial)
                {
                    //Add the tile to the material list
                    Materials.Add(tile as Material);

                    //Pick it up (see MaterialState in GameTileStates)
                    tile.StateManager.AddState((int)TileStatesEnum.NullTileState);

                    //Remove the idle state
                    tile.StateManager.RemoveState((int)TileStatesEnum.CollectibleTileState);
                }
            }
            // The shared solid, ladder and trigger collisions are handled in CharacterState, not
            // here.
            return;
        }

        /// <summary>
        /// Stores any live wound whose center lies inside Tally. The Heal step in CharacterState
        /// then uses it.
        /// </summary>
        protected override void HandleItemCollision(GameTime gameTime, Item item)
        {
            //If the center of the item is in Tally
            if (this.BoundingRectangle.Contains(item.BoundingRectangle.Center) && ((item.State as ItemState).Self != ItemStatesEnum.NullItemState))
            {
                //If the item is a wound
                if (item is Wound)
                {
                    //Set tally to heal
                    this.HealingWound = item as Wound;

                    // This only fires when the heal state is already active. On first contact the
                    // Heal timer in CharacterState starts healing instead.
                    if ((this.State as CharacterState).Self == CharacterStatesEnum.HealCharacterState)
                    {
                        //Start healing
                        this.StateManager.AddState((int)CharacterStatesEnum.HealCharacterState);

                        //Start healing the item
                        item.StateManager.AddState((int)ItemStatesEnum.HealItemState);
                    }
                }
            }
            // Wounds already in NullItemState are ignored by the check above.
            return;
        }
        #endregion
    }
}
