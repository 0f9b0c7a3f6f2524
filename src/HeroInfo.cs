/// <summary>
/// The hero's state, shared by the enemies, and the numbers they use.
/// </summary>
public static class HeroInfo {

    public static int Score;
    public static bool IsGameFinish;
    public static bool IsReadly;
    public static bool IsDie;

    public const int RunnerScore = 100;
    public const float WaterAnimationHeight = 0.3f;
    public const float DieFlySpeed = 4.0f;
}
