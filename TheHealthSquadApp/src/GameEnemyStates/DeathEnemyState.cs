using Microsoft.Xna.Framework;
using TheHealthSquadApp.GameEnemies;

namespace TheHealthSquadApp.GameEnemyStates
{
    /// <summary>
    /// A dead enemy stands still; characters ignore it.
    /// </summary>
    class DeathEnemyState : EnemyState
    {
        public DeathEnemyState(Enemy enemy)
            : base(enemy)
        {
            StateAnimation = enemy.DeathAnimation;
            Self = EnemyStatesEnum.DeathEnemyState;
            enemy.Velocity = Vector2.Zero;
        }
    }
}
