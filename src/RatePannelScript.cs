using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class RatePannelScript : MonoBehaviour
{
    void Start()
    {
       
    }

    /// <summary>
    /// Either button marks the game as rated, but only openRate true opens the rate page. The panel
    /// then destroys itself.
    /// </summary>
    public void ButtonClicked(bool openRate)
    {
        if(openRate)
            Common.OpenRate();
        Common.IsRated = true;
        Destroy(gameObject);
    }
}
