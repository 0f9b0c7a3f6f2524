using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Screen, sound, rating, sharing and ads shared by the menus and the level.
/// </summary>
public static class Common {

    public static bool IsSoundOn = true;
    public static bool IsRated;
    public static bool IsBoss;

    const string StoreUrl = "https://play.google.com/store/apps/details?id=com.game.shooter";

    static Dictionary<string, int> adsCalls = new Dictionary<string, int>();

    /// <summary>
    /// The main camera's half extents.
    /// </summary>
    public static Vector2 ScreenSize() {
        Camera camera = Camera.main;
        return new Vector2(camera.orthographicSize * camera.aspect, camera.orthographicSize);
    }

    /// <summary>
    /// Turns v anticlockwise, so 90 sends (-3,0) down and 270 up.
    /// </summary>
    public static Vector2 RotateDegrees(Vector2 v, float degrees) {
        float radians = degrees * Mathf.Deg2Rad;
        float sin = Mathf.Sin(radians);
        float cos = Mathf.Cos(radians);
        return new Vector2(v.x * cos - v.y * sin, v.x * sin + v.y * cos);
    }

    public static void ChangeAudioVolume() {
        AudioListener.volume = IsSoundOn ? 1 : 0;
    }

    public static void OpenRate() {
        Application.OpenURL(StoreUrl);
    }

    public static void OpenShare(string text) {
        Application.OpenURL("https://www.facebook.com/sharer/sharer.php?u=" + System.Uri.EscapeDataString(StoreUrl)
            + "&quote=" + System.Uri.EscapeDataString(text));
    }

    /// <summary>
    /// Shows an interstitial at the location on every n-th call for that location.
    /// </summary>
    public static void ShowCBAds(string location, int n) {
        int calls;
        adsCalls.TryGetValue(location, out calls);
        adsCalls[location] = ++calls;

        if (calls % n == 0) {
            Ads.Interstitial.Show(location);
        }
    }
}
