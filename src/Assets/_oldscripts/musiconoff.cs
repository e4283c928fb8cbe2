/*
 * Shows and toggles the static globalvalue.ISmusic flag. Start sets the sprite to "musicon" or
 * "musicoff" from the flag, and each OnClick flips the flag and swaps the sprite to match.
 */
using UnityEngine;


public class musiconoff : MonoBehaviour
{
    public UISprite UI_misic;
    // Use this for initialization
    void Start()
    {
        if (globalvalue.ISmusic)
        {
            UI_misic.spriteName = "musicon";
        }
        else
        {
            UI_misic.spriteName = "musicoff";
        }
    }

    // Update is called once per frame
    void Update()
    {
    }
    void OnClick()
    {
        //背景音乐
        globalvalue.ISmusic = !globalvalue.ISmusic;
        if (globalvalue.ISmusic == false)
        {
            UI_misic.spriteName = "musicoff";
        }
        else
        {
            UI_misic.spriteName = "musicon";
        }
    }
}
