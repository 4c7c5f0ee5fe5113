using Microsoft.Xna.Framework;
using TheHealthSquadApp.GameEnemies;

namespace TheHealthSquadApp.GameEnemyStates
{
    /// <summary>
    /// The enemy walks at a steady speed; EnemyState turns it at walls and enemy stops.
    /// </summary>
    class PatrolEnemyState : EnemyState
    {
        public const float PatrolSpeed = 60f;

        public PatrolEnemyState(Enemy enemy)
            : base(enemy)
        {
            StateAnimation = enemy.PatrolAnimation;
            Self = EnemyStatesEnum.PatrolEnemyState;
        }

        protected override void Idle(float elapsed)
        {
            Enemy enemy = gameObject as Enemy;
            // Keeps the direction it was turned to, left when it has none.
            float direction = enemy.Velocity.X > 0 ? 1 : -1;
            enemy.Velocity = new Vector2(direction * PatrolSpeed, 0);
        }
    }
}
