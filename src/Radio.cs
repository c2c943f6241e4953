/*
 * Shows and toggles one on/off setting kept by GlobalManager. The setting value picks which one is
 * read and written. GetState reads it, and changeState stores its inverse. Show sets the mark's
 * sprite from the stored state, both on enable and after each change, so the switch always matches
 * what GlobalManager holds.
 */
using UnityEngine;

/// <summary>
/// An on/off switch of the settings: 0 sound, 1 music, 2 notification, kept by GlobalManager.
/// </summary>
public class Radio : MonoBehaviour
{
    public const int Sound = 0;
    public const int Music = 1;

    public int setting;
    public UISprite mark;
    public string onSprite = "radio_on";
    public string offSprite = "radio_off";

    void OnEnable()
    {
        Show();
    }

    public bool GetState()
    {
        if (setting == Sound)
        {
            return GlobalManager.getSettingSoundState();
        }
        if (setting == Music)
        {
            return GlobalManager.getSettingMusicState();
        }
        // Any setting other than 0 or 1 falls through to the notification state, not only 2.
        return GlobalManager.getSettingNotificationState();
    }

    public void changeState()
    {
        bool state = !GetState();
        if (setting == Sound)
        {
            GlobalManager.setSettingSoundState(state);
        }
        else if (setting == Music)
        {
            GlobalManager.setSettingMusicState(state);
        }
        else
        {
            GlobalManager.setSettingNotificationState(state);
        }
        Show();
    }

    void Show()
    {
        mark.spriteName = GetState() ? onSprite : offSprite;
    }
}
