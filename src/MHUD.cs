using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The menu: the start screen and the shop, the menu's fade, the shop's digit sprites and skins.
/// </summary>
public class MHUD : MonoBehaviour
{
    public enum SceneType
    {
        MENU,
        SHOP
    }

    public enum FadeProgress
    {
        SHOW,
        HIDE
    }

    /// <summary>
    /// HIDE while the fade dims the menu; GUI_Shop's buttons do nothing then.
    /// </summary>
    public static FadeProgress currentFadeProgress = FadeProgress.SHOW;

    public GameObject menu_start;
    public GameObject menu_shop;
    public SpriteRenderer fade;

    // Ten digit sprites each, 0 to 9.
    public List<Sprite> listNumbersGrey = new List<Sprite>();
    public List<Sprite> listNumbersRed = new List<Sprite>();
    public List<Sprite> listNumbersGreen = new List<Sprite>();
    public List<Sprite> listNumbersYellow = new List<Sprite>();
    public List<Sprite> listNumbersBlue = new List<Sprite>();
    public List<Sprite> listNumbersPurple = new List<Sprite>();

    /// <summary>
    /// The seven skins of the shop's pages 0 to 6: the first owned and selected, the others closed
    /// with prices that rise page by page.
    /// </summary>
    public List<EzhInfo> listEzhInfo = new List<EzhInfo>
    {
        new EzhInfo { skinStatus = EzhInfo.SkinStatus.SELECT, ezhSkin = 0 },
        new EzhInfo { skinStatus = EzhInfo.SkinStatus.CLOSE, ezhSkin = 1, green_price = 10, dictance_price = 20 },
        new EzhInfo { skinStatus = EzhInfo.SkinStatus.CLOSE, ezhSkin = 2, green_price = 30, yellow_price = 10, dictance_price = 50 },
        new EzhInfo { skinStatus = EzhInfo.SkinStatus.CLOSE, ezhSkin = 3, yellow_price = 30, red_price = 10, dictance_price = 100 },
        new EzhInfo { skinStatus = EzhInfo.SkinStatus.CLOSE, ezhSkin = 4, green_price = 60, red_price = 30, blue_price = 10, dictance_price = 200 },
        new EzhInfo { skinStatus = EzhInfo.SkinStatus.CLOSE, ezhSkin = 5, green_price = 100, yellow_price = 60, blue_price = 30, dictance_price = 350 },
        new EzhInfo { skinStatus = EzhInfo.SkinStatus.CLOSE, ezhSkin = 6, red_price = 60, blue_price = 60, purple_price = 30, dictance_price = 500 }
    };

    private static MHUD instance;

    public static MHUD GetInstance()
    {
        return instance;
    }

    void Awake()
    {
        instance = this;
        currentFadeProgress = FadeProgress.SHOW;
    }

    /// <summary>
    /// MENU shows the start screen; SHOP shows the shop, opened on the selected skin.
    /// </summary>
    public void ShowScene(SceneType _type)
    {
        menu_start.SetActive(_type == SceneType.MENU);
        menu_shop.SetActive(_type == SceneType.SHOP);
        if (_type == SceneType.SHOP)
        {
            GUI_Shop.GetInstance().InitGUIShop();
        }
    }

    public void MenuBtn()
    {
        ShowScene(SceneType.MENU);
    }

    public void Fade(float _alpha)
    {
        fade.color = new Color(0, 0, 0, _alpha);
        currentFadeProgress = FadeProgress.HIDE;
    }

    public void FadeAcross(float _alpha)
    {
        fade.color = new Color(0, 0, 0, _alpha);
        currentFadeProgress = FadeProgress.SHOW;
    }
}
