/*
 * Enemy idle state: it shows the enemy's idle animation and zeroes the enemy's velocity, so the
 * enemy stays still while idle.
 */
using Microsoft.Xna.Framework;
using TheHealthSquadApp.GameEnemies;

namespace TheHealthSquadApp.GameEnemyStates
{
    /// <summary>
    /// Enemy's idle state.
    /// </summary>
    class IdleEnemyState : EnemyState
    {
        public IdleEnemyState(Enemy enemy)
            : base(enemy)
        {
            StateAnimation = enemy.IdleAnimation;
            Self = EnemyStatesEnum.IdleEnemyState;
            enemy.Velocity = Vector2.Zero;
        }
    }
}
