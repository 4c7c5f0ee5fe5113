/*
 * Defines a tile that shows a per-instance texture while it is triggered. It draws that texture
 * with an alpha that fades linearly to zero over TriggerTileState.maxShowTime. It holds the
 * TriggerData it was built with. Drawing updates the state, plays that state's animation centered
 * horizontally and aligned to the bottom of the tile, then lets the state draw.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using TheHealthSquadApp.GameTileStates;
using TheHealthSquadApp.StateManagement;
using Data;
using TheHealthSquadApp.GameAnimation;

namespace TheHealthSquadApp.GameTiles
{
    class TextTrigger : Tile
    {
        private TriggerData trigger;
        /// <summary>
        /// Names the trigger texture under Tiles/TextTrigger; only the five-argument constructor
        /// sets it.
        /// </summary>
        private string textureName;

        public TriggerData Trigger
        {
            get { return trigger; }
            set { trigger = value; }
        }

        public TextTrigger(Vector2 position, int width, int height)
            : base(position, width, height) { }
        public TextTrigger(Vector2 position, int width, int height, TriggerData trigger, string textureName)
            : base(position, width, height)
        {
            this.Trigger = trigger;
            this.textureName = textureName;
        }
        public override void LoadContent(ContentManager content)
        {
            base.LoadContent(content);

            IdleAnimation = new Animation(content.Load<Texture2D>
                ("Tiles/TextTrigger/idle"), 0.1f, false);

            TriggerAnimation = new Animation(content.Load<Texture2D>
                ("Tiles/TextTrigger/"+textureName), 0.1f, false);

            State = new IdleTileState(this);
            StateManager = new StateManager((State as TileState).Self);
        }
        public override void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
            float alpha = 1f;

            // Alpha is read before UpdateState, so a state change this frame affects the alpha
            // from the next frame on. For example, ShowTime at a quarter of maxShowTime gives an
            // alpha of 0.75.
            if ((State as TileState).Self == TileStatesEnum.TriggerTileState)
            {
                alpha = 1f - (State as TriggerTileState).ShowTime / TriggerTileState.maxShowTime;
            }

            UpdateState();
            // Passing the animation that is already playing does not restart it, so calling this
            // every frame is fine.
            sprite.PlayAnimation(State.StateAnimation);
            // For example, a tile 64 wide with a 32-wide frame at scale 1 gets an x offset of 16.
            Vector2 spriteOffset = new Vector2(
                (width - (State.StateAnimation.FrameWidth * State.StateAnimation.Scale)) * 0.5f,
                height - (State.StateAnimation.FrameHeight * State.StateAnimation.Scale));
            sprite.Draw(gameTime, spriteBatch, (Position + spriteOffset)
                , DrawColor * alpha, SpriteEffect);

            // Called after the sprite, so anything the state draws appears on top of the tile.
            State.Draw(gameTime, spriteBatch);
        }
    }
}
