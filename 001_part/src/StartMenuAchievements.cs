/*
 * Shows an achievements panel from the start menu. A click on this object hides the other menu
 * textures, then lays out the pictures for ten achievements in rows, unlocked ones first and
 * locked ones after. The flags are read from PlayerPrefs only once, at Start, so anything unlocked
 * later in the same session shows only after the object starts again. An OnGUI Back button
 * restores the menu, and Update moves the content with the scrollbar.
 */
using UnityEngine;
using UnityEngine.UI;

public class StartMenuAchievements : MonoBehaviour {
    public Rect newInset;
    public bool isAchievements = false;
    public GameObject play, options, controls, exit, whole, credits;
    public RectTransform scroll;
    public Scrollbar scrollbar;
    public GameObject bar;
    public GUITexture[] pic = new GUITexture[10], lockedPic = new GUITexture[10];
    public int[] done = new int[10];
    
    /// <summary>
    /// Row counter for Placement; each placed picture takes the next row down.
    /// </summary>
    int g = 0;
    
    /// <summary>
    /// A flag counts as unlocked only when its stored value is exactly 1, and a key that was never
    /// saved reads as 0.
    /// </summary>
    void Start () {
        done[0] = PlayerPrefs.GetInt("expert");
        done[1] = PlayerPrefs.GetInt("backtoreality");
        done[2] = PlayerPrefs.GetInt("speedrun");
        done[3] = PlayerPrefs.GetInt("blind");
        done[4] = PlayerPrefs.GetInt("deliverance");
        done[5] = PlayerPrefs.GetInt("detective");
        done[6] = PlayerPrefs.GetInt("theridgechronicle");
        done[7] = PlayerPrefs.GetInt("victimnumber1");
        done[8] = PlayerPrefs.GetInt("victimnumber2");
        done[9] = PlayerPrefs.GetInt("securityguard");
        scroll.localPosition = new Vector3(Screen.width / 1.5f/2,0,0);
        scroll.sizeDelta = new Vector2(15f, Screen.height / 1.05f);
        GetComponent<GUITexture>().pixelInset = new Rect(40f, Screen.height / 15 * 12.75f, Screen.width / 8, Screen.width / 8 / 2);
    }

    void OnMouseDown()
    {
        // Reset the row counter so that each opening starts again at the top row.
        g = 0;
        isAchievements = true;
        bar.SetActive(true);
        play.GetComponent<GUITexture>().enabled = false;
        options.GetComponent<GUITexture>().enabled = false;
        controls.GetComponent<GUITexture>().enabled = false;
        credits.GetComponent<GUITexture>().enabled = false;
        exit.GetComponent<GUITexture>().enabled = false;
        GetComponent<GUITexture>().enabled = false;
        GetAchievements();
    }

    void OnGUI()
    {
        if (isAchievements)
        {
            if (GUI.Button(new Rect(Screen.width / 2 - 50, Screen.height/2 + Screen.height/2.5f, 100, 30), "Back"))
            {
                bar.SetActive(false);
                play.GetComponent<GUITexture>().enabled = true;
                options.GetComponent<GUITexture>().enabled = true;
                exit.GetComponent<GUITexture>().enabled = true;
                controls.GetComponent<GUITexture>().enabled = true;
                credits.GetComponent<GUITexture>().enabled = true;
                gameObject.GetComponent<GUITexture>().enabled = true;
                GetComponent<GUITexture>().enabled = true;
                for (int i = 0; i < done.Length; i++)
                {
                    pic[i].enabled = false;
                }
                isAchievements = false;
            }
        }
    }

    void GetAchievements()
    {
        // Unlocked entries get rows first, while locked ones switch to their locked texture and
        // wait for the second loop.
        for (int i = 0; i < done.Length; i++)
        {
            if (done[i] == 1)
                Placement(i);
            else
                pic[i].texture = lockedPic[i].texture;
        }
        for (int i = 0; i < done.Length; i++)
        {
            if (pic[i].texture == lockedPic[i].texture)
                Placement(i);
        }
    }

    void Placement(int i)
    {
        // With a screen height of 1080 pixels, row g sits at 864 - 147.9 * g, so the fourth row (g
        // = 3) is at about 420.
        newInset = new Rect(Screen.width / 6.4f, Screen.height / 1.25f - Screen.height / 7.3f * g, Screen.width / 4.8f * 3, Screen.height / 9.5f);
        pic[i].enabled = true;
        pic[i].pixelInset = newInset;
        g++;
    }

    void Update()
    {
        // With the scrollbar at 1 the content stays at 0, and at 0 it rises by 1/1.5, about 0.67
        // in local units.
        whole.transform.localPosition = new Vector3(0, (1 - scrollbar.value) / 1.5f, 0);
    }
}
