/*
 * Runs the pause panel. Resume and main menu both reset the time scale to 1, and the sound toggle
 * flips the shared setting and updates the label.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class PauseBannerScript : MonoBehaviour
{
    public Text textSound;

    private void Start()
    {
        LoadSound();
    }
    public void ButtonResumeClicked()
    {
        Time.timeScale = 1;
        this.gameObject.SetActive(false);
        GamePlayControlScript.Instance.ShowControl(true);
    }
    public void ButtonMainMenuClicked()
    {
        // Time scale carries over when a scene loads, so it is reset here before the load.
        Time.timeScale = 1;
        SceneManager.LoadScene("MainMenuScene");
        GamePlayControlScript.Instance.ShowControl(true);

    }
    public void ButtonSoundClicked()
    {
        Common.IsSoundOn = !Common.IsSoundOn;
        LoadSound();
    }
    private void LoadSound()
    {
        Common.ChangeAudioVolume(); ;
        textSound.text = Common.IsSoundOn ? "Sound:On" : "Sound:Off";
    }
}
