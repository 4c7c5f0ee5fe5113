/*
 * Turns a drag on the special-ability touch into a launch of the character's oxygen bubble. Each
 * Aim update records the first and latest drag points in world coordinates. On release it fires
 * the bubble with twice ShotPower and removes this state. Draw shows an arrow while a drag is in
 * progress.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using TheHealthSquadApp.GameCharacters;
using TheHealthSquadApp.GameItems;
using TheHealthSquadApp.Helpers;

namespace TheHealthSquadApp.GameCharacterStates
{
    class AimCharacterState : CharacterState
    {
        /// <summary>
        /// Null while no drag is in progress. ShotPower reads its Value, so ShotPower is only used
        /// after this is set.
        /// </summary>
        Vector2? startAimTouch;
        Vector2 lastAimTouch;

        Texture2D ArrowTexture;

        /// <summary>
        /// Get vector of the bubble's velocity
        /// </summary>
        public Vector2 ShotPower
        {
            get
            {
                // Start minus current point points away from the finger, so dragging left and down
                // aims right and up.
                Vector2 result = (startAimTouch.Value - lastAimTouch);
                return result.Cut((gameObject as Red).MaxShotPower);
            }
        }

        public AimCharacterState(Character character)
            : base(character)
        {
            StateAnimation = character.AimAnimation;
            Self = CharacterStatesEnum.AimCharacterState;
            ArrowTexture = (character as Red).ArrowTexture;
            startAimTouch = null;
        }

        protected override void Run(float elapsed)
        {
        }

        protected override void Aim(float elapsed)
        {
            Red red = gameObject as Red;
            red.PlayerInput.ControlsEnabled = false;

            if (red.PlayerInput.SpecialAbility.HasValue)
            {
                lastAimTouch = red.PlayerInput.SpecialAbility.Value 
                    + red.PlayerInput.GameworldOffset;
                if(!startAimTouch.HasValue)
                    startAimTouch = lastAimTouch;
            }
            else
            {
                if(startAimTouch.HasValue)
                {
                    // set oxygen velocity
                    red.Oxygen.Velocity = ShotPower * 2; 
                    red.Oxygen.Position = red.Position;
                    red.Oxygen.ResetTimeOut();
                    red.Oxygen.StateManager.RemoveState((int)ItemStatesEnum.NullItemState);
                    red.StateManager.RemoveState((int)Self);
                    // Clearing Oxygen and the drag means a fired bubble is launched only once, even
                    // though this state may keep running.
                    red.Oxygen = null;
                    startAimTouch = null;
                }
            }
        }

        protected override void Climb(float elapsed)
        {
        }

        public override void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
            base.Draw(gameTime, spriteBatch);

            if (startAimTouch.HasValue)
            {
                // The origin at the texture's right middle pins that edge to the drag start, so
                // the arrow extends back toward the finger.
                Vector2 rotationCenter = new Vector2(ArrowTexture.Width,
                    ArrowTexture.Height * 0.5f);
                // Equals the direction angle of ShotPower in screen space: (1,0) gives atan2(1,0)
                // - pi/2 = 0, and (0,1) gives pi - pi/2 = pi/2.
                float angle = (float)Math.Atan2(
                    ShotPower.X,
                    -ShotPower.Y)
                    - MathHelper.PiOver2;

                // The drawn length is scale times width, which is half the shot power: a 200-unit
                // ShotPower with a 100-pixel texture gives scale 1.
                float scale = ShotPower.Length() / (2 * ArrowTexture.Width);

                spriteBatch.Draw(
                    ArrowTexture,
                    startAimTouch.Value,
                    null,
                    Color.White,
                    angle,
                    rotationCenter,
                    scale,
                    SpriteEffects.None,
                    1f);
            }

        }
    }
}
