/// <summary>
/// The hero's state, shared by the enemies, and the numbers they use.
/// </summary>
public static class HeroInfo {

    public static int Score;
    public static bool IsGameFinish;
    public static bool IsReadly;
    public static bool IsDie;

    public const int Number100 = 100;
    public const float Number0_3 = 0.3f;
    public const float Number4_0 = 4.0f;
}
