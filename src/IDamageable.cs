/// <summary>
/// Anything a weapon's ray can hurt. PistolScript, BurstPistol, ShotgunScript and ShotgunTest look
/// it up on the transform they hit.
/// </summary>
public interface IDamageable
{
    void TakeDamage(float amount);
}
