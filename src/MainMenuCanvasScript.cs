/*
 * Runs the main menu: it fades the press icon between random colors, toggles the shared sound
 * setting and its icon, and passes the share, rate and play buttons on to Common or the scene
 * loader. Start records the icon's color, picks a first target color and applies the saved sound
 * state. FixedUpdate then moves the fade forward.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MainMenuCanvasScript : MonoBehaviour
{
    private Color fromColor;
    private Color toColor;
    private float timeCount;

    public Image iconPress;
    public Image iconSound;

    private void Start()
    {
        fromColor = iconPress.color;
        toColor = RandomColor();

        LoadSound();

        Common.ShowCBAds("home_ss", 2);       
    }
    private void FixedUpdate()
    {
        // timeCount grows by half of each step's time, so one fade lasts about two seconds. Once
        // it passes 1, it resets and a new fade starts from the icon's current color.
        timeCount += Time.deltaTime /2;
        if(timeCount >1)
        {          
            timeCount = 0;
            fromColor = iconPress.color;
            toColor = RandomColor();
        }
        iconPress.color = Color.Lerp(fromColor, toColor, timeCount);
    }
    private Color RandomColor()
    {
        Color newColor;
        newColor.r = Random.Range(0, 1.0f);
        newColor.g = Random.Range(0, 1.0f);
        newColor.b = Random.Range(0, 1.0f);
        // The alpha switches between 0.5 and 1 with each new target. toColor starts with alpha 0,
        // so the first target gets 0.5 and the next one gets 1.
        newColor.a = toColor.a == 0.5f? 1.0f: 0.5f;
        return newColor;
    }
    public void ButtonFacebookClicked()
    {
        Common.OpenShare("I'm Play C0tra. Play with me!!");
    }
   
    public void ButtonRateClicked()
    {
        Common.OpenRate();
        // The game counts as rated once the rate page has been opened, whether or not the player
        // actually rates it.
        Common.IsRated = true;
    }
    public void ButtonPlayClicked()
    {

        SceneManager.LoadScene("GamePlayScene");
    }
    public void ButtonSoundClicked()
    {
        Common.IsSoundOn = !Common.IsSoundOn;
        LoadSound();
    }
    private void LoadSound()
    {
        Common.ChangeAudioVolume();
        string fileName = Common.IsSoundOn ? "icon_sound_on" : "icon_sound_off";
        // The sprite is loaded from Resources at Image/Scene/icon_sound_on or
        // Image/Scene/icon_sound_off.
        iconSound.GetComponent<Image>().sprite = Resources.Load<Sprite>("Image/Scene/" + fileName);
    }

}
