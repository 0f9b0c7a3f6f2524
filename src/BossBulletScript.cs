/// <summary>
/// The boss's bullet.
/// </summary>
public class BossBulletScript : EnemyBulletScript {
}
