/*
 * Loads a green enemy's art, picked by its size, and starts it patrolling: the three animations
 * are loaded first, then the patrol state, then a StateManager seeded with that state's Self.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using TheHealthSquadApp.GameAnimation;
using TheHealthSquadApp.GameEnemyStates;
using TheHealthSquadApp.StateManagement;

namespace TheHealthSquadApp.GameEnemies
{
    /// <summary>
    /// The level's enemies: a larva (size 1) or a wasp (size 0). It starts patrolling.
    /// </summary>
    class Green : Enemy
    {
        public Green(Vector2 position, int width, int height, int size)
            : base(position, width, height, size) { }

        public override void LoadContent(ContentManager content)
        {
            base.LoadContent(content);
            // Size 0 picks the wasp folder; any other size, not only 1, picks the larva folder.
            string kind = Size == 0 ? "Enemies/Wasp/" : "Enemies/Larva/";
            IdleAnimation = new Animation(content.Load<Texture2D>(kind + "idle"), 0.1f, true);
            PatrolAnimation = new Animation(content.Load<Texture2D>(kind + "patrol"), 0.1f, true);
            DeathAnimation = new Animation(content.Load<Texture2D>(kind + "death"), 0.1f, false);
            // Must follow the loads above, since PatrolEnemyState takes enemy.PatrolAnimation in
            // its constructor.
            State = new PatrolEnemyState(this);
            StateManager = new StateManager((State as EnemyState).Self);
        }
    }
}
