/// <summary>
/// Members take integer values 0 to 5 in declaration order, so reordering changes them.
/// </summary>
public enum HeroBulletType
{
    N,//NORMAL
    M,//MEDIUM
    F,//FAST
    S,//STAR
    L,//LASER
    R//KAMIKAZE
}
