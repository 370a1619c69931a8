using UnityEngine;

/// <summary>
/// The start screen: the selected skin, the menu music and the sound and music buttons.
/// </summary>
public class GUI_Start : MonoBehaviour
{
    public SpriteRenderer skinEzh;

    private static GUI_Start instance;

    public static GUI_Start GetInstance()
    {
        return instance;
    }

    void Awake()
    {
        instance = this;
    }

    public void InitGUIStart(bool _flag)
    {
        skinEzh.sprite = Core.GetInstance().listSkinEzh[Core.GetInstance().selectEzhSkin];
        SoundsController.GetInstance().PlayCycle(SoundsController.Track.MenuBack);
    }

    public void SoundBtn()
    {
        SoundsController.GetInstance().isMuteSound = !SoundsController.GetInstance().isMuteSound;
    }

    public void MusicBtn()
    {
        SoundsController.GetInstance().isMuteMusic = !SoundsController.GetInstance().isMuteMusic;
    }
}
