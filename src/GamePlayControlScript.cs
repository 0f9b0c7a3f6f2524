using UnityEngine;

/// <summary>
/// The level's on-screen controls and its pause button.
/// </summary>
public class GamePlayControlScript : MonoBehaviour {

    public static GamePlayControlScript Instance;

    public GameObject controlGO;
    public GameObject pauseBannerGO;

    void Awake() {
        Instance = this;
    }

    /// <summary>
    /// Stops time and shows the pause banner, whose Resume undoes it.
    /// </summary>
    public void ButtonPauseClicked() {
        Time.timeScale = 0;
        pauseBannerGO.SetActive(true);
        ShowControl(false);
    }

    public void ShowControl(bool isShow) {
        controlGO.SetActive(isShow);
    }
}
