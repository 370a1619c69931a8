/*
 * Central singleton that switches between the menu and game cameras and holds the apple counts,
 * best score, boots and basket values and skin selection. Start creates the plus button, loads
 * saved values from PlayerPrefs, starts a half-second coroutine that hides the banner in the menu
 * and hides the plus button in game or shop, and then shows the menu. Update maps the escape key
 * to back, pause or quit depending on which screen is open. UpdateSaveGame writes everything back
 * to PlayerPrefs and sends a JSON copy to GoogleGameSaveManager.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Core : MonoBehaviour
{
    public GameObject GameCamera;
    public GameObject MenuCamera;

    //Save Game pattern
    public bool isSaveLoadSuccess = false;
    public static string userId;
    public SaveGameData saveGameData;

    public List<Sprite> listSkinEzh = new List<Sprite>();

    [HideInInspector]
    public int selectEzhSkin = 0;

    [HideInInspector]
    public int bestScore = 0;
    public int bootsClick = 0;

    public int basketClick = 5000;

	private int greenapple = 0;
	private int yellowapple = 0;
	private int redapple = 0;
	private int blueapple = 0;
	private int purpleapple = 0;

	/// <summary>
	/// The setter adds value instead of assigning it, so greenApple = 3 on a count of 5 gives 8; it
	/// then pushes the new total to the top HUD when a run HUD exists. The other four colours work
	/// the same way.
	/// </summary>
	[HideInInspector]
	public int greenApple
    {
        get
        {
			return greenapple;
        }
        set
        {
			greenapple += value;
			if (Runner.RHUD.GetInstance() != null)
            {
			    Runner.RHUD.GetInstance().mc_GUI_Top.SetAppleCount(greenapple, GUI_Top.AppleColor.GREEN);
            }
        }
    }
	[HideInInspector]
	public int yellowApple
	{
		get
		{
			return yellowapple;
		}
		set
		{
			yellowapple += value;
			if (Runner.RHUD.GetInstance() != null)
			{
				Runner.RHUD.GetInstance().mc_GUI_Top.SetAppleCount(yellowapple, GUI_Top.AppleColor.YELLOW);
			}
		}
	}
	[HideInInspector]
	public int redApple
	{
		get
		{
			return redapple;
		}
		set
		{
			redapple += value;
			if (Runner.RHUD.GetInstance() != null)
			{
				Runner.RHUD.GetInstance().mc_GUI_Top.SetAppleCount(redapple, GUI_Top.AppleColor.RED);
			}
		}
	}
	[HideInInspector]
	public int blueApple
	{
		get
		{
			return blueapple;
		}
		set
		{
			blueapple += value;
			if (Runner.RHUD.GetInstance() != null)
			{
				Runner.RHUD.GetInstance().mc_GUI_Top.SetAppleCount(blueapple, GUI_Top.AppleColor.BLUE);
			}
		}
	}
	[HideInInspector]
	public int purpleApple
	{
		get
		{
			return purpleapple;
		}
		set
		{
			purpleapple += value;
			if (Runner.RHUD.GetInstance() != null)
			{
				Runner.RHUD.GetInstance().mc_GUI_Top.SetAppleCount(purpleapple, GUI_Top.AppleColor.PURPLE);
			}
		}
	}

    public AN_PlusButton PlusButton;
    private string PlusUrl = "https://play.google.com/store/apps/details?id=com.AldaNex.UrchinRun";
    #region singleton

    private static Core instance;

    public static Core GetInstance()
    {
        return instance;
    }

    #endregion

    void Awake ()
    {
        // Set in Awake so GetInstance already returns this object when Start methods run.
        instance = this;
    }

	void Start ()
    {
        // 4% of screen width, e.g. a width of 1080 gives 4320 / 100 = 43.2, passed on as 43.
        float xPos = Screen.width * 4 / 100f;
        PlusButton = new AN_PlusButton(PlusUrl, AN_PlusBtnSize.SIZE_STANDARD, AN_PlusBtnAnnotation.ANNOTATION_BUBBLE);
        PlusButton.SetPosition((int)xPos, 20);
        // PlusButton must exist before AdMonitor starts, since the coroutine reads it on its first
        // pass.
        LoadSaveGame();
        StartCoroutine(AdMonitor());
        LoadMenuCamera();
    }

    /// <summary>
    /// Reads back what UpdateSaveGame wrote to PlayerPrefs and applies it. The apple setters add
    /// what they are given, so at launch they are given the saved counts.
    /// </summary>
    void LoadSaveGame()
    {
        saveGameData = new SaveGameData();
        saveGameData.version = PlayerPrefs.GetInt("version", 0);
        saveGameData.green_apple = PlayerPrefs.GetInt("green_apple", 0);
        saveGameData.yellow_apple = PlayerPrefs.GetInt("yellow_apple", 0);
        saveGameData.red_apple = PlayerPrefs.GetInt("red_apple", 0);
        saveGameData.blue_apple = PlayerPrefs.GetInt("blue_apple", 0);
        saveGameData.purple_apple = PlayerPrefs.GetInt("purple_apple", 0);
        // Missing keys fall back to the inspector values of bestScore, bootsClick and basketClick,
        // not to zero.
        saveGameData.best_distance = PlayerPrefs.GetInt("best_distance", bestScore);
        saveGameData.boots_click = PlayerPrefs.GetInt("boots_click", bootsClick);
        saveGameData.basket_click = PlayerPrefs.GetInt("basket_click", basketClick);
        saveGameData.skin_info = PlayerPrefs.GetString("skin_info", string.Empty);
        isSaveLoadSuccess = true;

        greenApple = saveGameData.green_apple;
        yellowApple = saveGameData.yellow_apple;
        redApple = saveGameData.red_apple;
        blueApple = saveGameData.blue_apple;
        purpleApple = saveGameData.purple_apple;
        bestScore = saveGameData.best_distance;
        bootsClick = saveGameData.boots_click;
        basketClick = saveGameData.basket_click;
        // skin_info holds one integer status per skin, comma separated, e.g. "0,1,1"; entries
        // beyond listEzhInfo are skipped, a later SELECT entry wins, and a non-numeric entry makes
        // int.Parse throw.
        if (saveGameData.skin_info != string.Empty)
        {
            string[] info = saveGameData.skin_info.Split(',');
            for (int i = 0; i < info.Length && i < MHUD.GetInstance().listEzhInfo.Count; i++)
            {
                MHUD.GetInstance().listEzhInfo[i].skinStatus = (EzhInfo.SkinStatus)int.Parse(info[i]);
                if (MHUD.GetInstance().listEzhInfo[i].skinStatus == EzhInfo.SkinStatus.SELECT)
                {
                    selectEzhSkin = i;
                }
            }
        }
    }
    /// <summary>
    /// GetKey stays true while the key is held, so the one-second cooldown lets escape act at most
    /// once per second.
    /// </summary>
    float timeEscapeCooldown = 0;
	void Update ()
    {
        timeEscapeCooldown += Time.deltaTime;
        if (Input.GetKey("escape") && timeEscapeCooldown > 1F)
        {
            timeEscapeCooldown = 0;
            // In the menu, escape closes the shop back to the menu or quits from the start screen;
            // in game, it pauses when neither the buy nor the pause panel is open, and otherwise
            // goes home.
            if (MenuCamera.activeSelf)
            {
                if (MHUD.GetInstance().menu_shop.activeSelf)
                {
                    MHUD.GetInstance().MenuBtn();
                }
                else
                {
                    if (MHUD.GetInstance().menu_start.activeSelf)
                    {
                        Application.Quit();
                    }
                }
            }
            else
            {
                if (GameCamera.activeSelf)
                {
                    if (!Runner.RHUD.GetInstance().gui_bay.activeSelf && !Runner.RHUD.GetInstance().gui_pause.activeSelf)
                    {
                        Runner.RHUD.GetInstance().PauseGame();
                    }
                    else
                    {
                        Runner.RHUD.GetInstance().ToHomeBtnClick();
                    }
                }
            }
        }
    }
    IEnumerator AdMonitor()
    {
        // The banner may not exist yet, so it is looked up again on each pass until found.
        GoogleMobileAdBanner banner = GoogleAdMobManager.GetInstance().banner1;
        while (true)
        {
            if (banner == null)
            {
                banner = GoogleAdMobManager.GetInstance().banner1;
            }
            // This loop only hides the banner and plus button and never shows them.
            if (banner != null && banner.IsOnScreen && MenuCamera.activeSelf)
            {
                banner.Hide();
            }
            if (PlusButton.IsShowed)
            {
                if (GameCamera.activeSelf || MHUD.GetInstance().menu_shop.activeSelf)
                {
                    PlusButton.Hide();
                }
            }
            yield return new WaitForSeconds(0.5F);
        }
    }

    public void LoadGameCamera()
    {
        // The game camera is turned on first, then the run HUD is reset through FadeRemove(0) and
        // InitHUD.
        GameCamera.SetActive(true);
        MenuCamera.SetActive(false);
        Runner.RHUD.GetInstance().FadeRemove(0);
        Runner.RHUD.GetInstance().InitHUD();
    }
    
    public void LoadMenuCamera()
    {
        GameCamera.SetActive(false);
        MenuCamera.SetActive(true);
		GUI_Start.GetInstance().InitGUIStart(false);
    	MHUD.GetInstance().ShowScene(MHUD.SceneType.MENU);
    }

    public void UpdateSaveGame()
    {
        // The version goes up on each save, e.g. a stored 4 becomes 5, and the same number is
        // written into the JSON.
        int localVersion = PlayerPrefs.GetInt("version", 0);
        localVersion++;
        PlayerPrefs.SetInt("version", localVersion);
        PlayerPrefs.SetInt("green_apple", greenApple);
        PlayerPrefs.SetInt("yellow_apple", yellowApple);
        PlayerPrefs.SetInt("red_apple", redApple);
        PlayerPrefs.SetInt("blue_apple", blueApple);
        PlayerPrefs.SetInt("purple_apple", purpleApple);
        PlayerPrefs.SetInt("best_distance", bestScore);
        PlayerPrefs.SetInt("boots_click", bootsClick);
        PlayerPrefs.SetInt("basket_click", basketClick);
        
        // Statuses are joined in list order without a trailing comma, e.g. three skins give
        // "0,1,1", so LoadSaveGame's index i maps back to the same skin.
        string info = string.Empty;
        for (int i = 0; i < MHUD.GetInstance().listEzhInfo.Count; i++)
        {
            info += string.Empty + (int)MHUD.GetInstance().listEzhInfo[i].skinStatus;
            if (i + 1 < MHUD.GetInstance().listEzhInfo.Count)
            {
                info += ",";
            }
        }
        PlayerPrefs.SetString("skin_info", info);
        //-----------cloud save-------------
        string Data = "{\"version\":" + localVersion + ",\"green_apple\":" + greenApple + ",\"yellow_apple\":" + yellowApple + ",\"red_apple\":" + redApple + ",\"blue_apple\":" + blueApple + ",\"purple_apple\":" + purpleApple + ",\"best_distance\":" + bestScore + ",\"boots_click\":" + bootsClick + ",\"basket_click\":" + basketClick + ",\"skin_info\":\"" + info + "\"}";
        GoogleGameSaveManager.SaveGameData(Data);
    }
}
