/*
 * Drives a skin shop screen that pages through MHUD's listEzhInfo entries, one entry per page, and
 * redraws the panel for the entry at currentPage according to its skinStatus. InitGUIShop opens on
 * the skin saved in Core.selectEzhSkin, and the arrow handlers move currentPage and call
 * LoadShopPage. For a locked skin, LoadShopPage stacks the per-colour price rows and draws digit
 * sprites through the Set* helpers, then shows either a buy or a blocked button. Selecting or
 * buying moves the single SELECT status to the current entry, writes the choice into Core and
 * saves; pressing the blocked button shows one error sprite that explains the refusal. Every
 * button handler returns at once while MHUD.currentFadeProgress is HIDE.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using UnityEngine;

public class GUI_Shop : MonoBehaviour {
	
	/// <summary>
	/// Highlighted backdrop, on for OPEN and SELECT pages and off for CLOSE pages; leftTable and
	/// rightTable are the price panels shown only on CLOSE pages.
	/// </summary>
	public GameObject bg_active;
	public SpriteRenderer skinEzh;
	public GameObject leftTable;
	public GameObject rightTable;
	public GameObject bayBtn;
	public GameObject selectBtn;
	/// <summary>
	/// Shown instead of bayBtn on a locked page whose purchase conditions fail; its handler is
	/// BlockSkin.
	/// </summary>
	public GameObject blockBtnEl;
	
	/// <summary>
	/// Error window opened by BlockSkin, with error_message swapped to one of the three error
	/// sprites below, and closed by CloseErrorGui.
	/// </summary>
	public GameObject error_gui;
	public SpriteRenderer error_message;
	
	public Sprite error_ezh;
	public Sprite error_dictance;
	public Sprite error_apple;
	
	/// <summary>
	/// Price row groups inside the left table, one per apple colour; LoadShopPage hides them all
	/// and then shows and places only those whose price is above zero.
	/// </summary>
	public GameObject left_table_green_group;
	public GameObject left_table_yellow_group;
	public GameObject left_table_red_group;
	public GameObject left_table_blue_group;
	public GameObject left_table_purple_group;
	
	/// <summary>
	/// Digit slots for the distance price, filled by SetDistance. Slot 1 is always in use; slots 2
	/// to 4 are switched on only when the number has that many digits.
	/// </summary>
	public SpriteRenderer dist_price_1;
	public SpriteRenderer dist_price_2;
	public SpriteRenderer dist_price_3;
	public SpriteRenderer dist_price_4;
	
	/// <summary>
	/// Digit slots for the player's bestScore. They are filled in reverse order from the price
	/// slots: slot 1 receives the last digit.
	/// </summary>
	public SpriteRenderer dist_my_1;
	public SpriteRenderer dist_my_2;
	public SpriteRenderer dist_my_3;
	public SpriteRenderer dist_my_4;
	
	public SpriteRenderer red_price_1;
	public SpriteRenderer red_price_2;
	public SpriteRenderer red_price_3;
	public SpriteRenderer red_price_4;
	
	public SpriteRenderer red_my_1;
	public SpriteRenderer red_my_2;
	public SpriteRenderer red_my_3;
	public SpriteRenderer red_my_4;
	
	public SpriteRenderer green_price_1;
	public SpriteRenderer green_price_2;
	public SpriteRenderer green_price_3;
	public SpriteRenderer green_price_4;
	
	public SpriteRenderer green_my_1;
	public SpriteRenderer green_my_2;
	public SpriteRenderer green_my_3;
	public SpriteRenderer green_my_4;
	
	public SpriteRenderer yellow_price_1;
	public SpriteRenderer yellow_price_2;
	public SpriteRenderer yellow_price_3;
	public SpriteRenderer yellow_price_4;
	
	public SpriteRenderer yellow_my_1;
	public SpriteRenderer yellow_my_2;
	public SpriteRenderer yellow_my_3;
	public SpriteRenderer yellow_my_4;
	
	public SpriteRenderer blue_price_1;
	public SpriteRenderer blue_price_2;
	public SpriteRenderer blue_price_3;
	public SpriteRenderer blue_price_4;
	
	public SpriteRenderer blue_my_1;
	public SpriteRenderer blue_my_2;
	public SpriteRenderer blue_my_3;
	public SpriteRenderer blue_my_4;
	
	public SpriteRenderer purple_price_1;
	public SpriteRenderer purple_price_2;
	public SpriteRenderer purple_price_3;
	public SpriteRenderer purple_price_4;
	
	public SpriteRenderer purple_my_1;
	public SpriteRenderer purple_my_2;
	public SpriteRenderer purple_my_3;
	public SpriteRenderer purple_my_4;
	
	/// <summary>
	/// Silhouette sprites for locked skins, indexed by ezhSkin minus one, so skin 1 uses entry 0.
	/// </summary>
	public List<Sprite> listShadowEzh = new List<Sprite>();

	/// <summary>
	/// Index into MHUD listEzhInfo of the page on screen. It is set by InitGUIShop and kept between
	/// 0 and 6 by the arrow handlers.
	/// </summary>
	int currentPage;

	/// <summary>
	/// Set in Awake, so GetInstance returns null until this component has woken; if several
	/// instances wake, the last one wins.
	/// </summary>
	static GUI_Shop instance;
	public static GUI_Shop GetInstance()
	{
		return GUI_Shop.instance;
	}

	void Awake()
	{
		GUI_Shop.instance = this;
	}

	/// <summary>
	/// Must run before the arrow, select or buy handlers, since they all index listEzhInfo with
	/// currentPage.
	/// </summary>
	public void InitGUIShop()
	{
		currentPage = Core.GetInstance().selectEzhSkin;
		LoadShopPage ( MHUD.GetInstance ().listEzhInfo [currentPage] );
	}
	
	/// <summary>
	/// Rebuilds the whole panel for one entry. Each branch sets the active state of every button it
	/// uses, so earlier page state never leaks into the new page. A status other than OPEN, CLOSE
	/// or SELECT changes nothing.
	/// </summary>
	public void LoadShopPage(EzhInfo _ezhInfo)
	{
		// Unlocked but not equipped: only selectBtn is offered, and it leads to SelectSkin.
		if(_ezhInfo.skinStatus == EzhInfo.SkinStatus.OPEN)
		{
			//кнопка кажется если открыт и выбран не он
			bg_active.SetActive(true);
			leftTable.SetActive(false);
			rightTable.SetActive(false);
			bayBtn.SetActive(false);
			blockBtnEl.SetActive(false);
			selectBtn.SetActive(true);
			
			//ставим иконку
			skinEzh.sprite = Core.GetInstance().listSkinEzh[_ezhInfo.ezhSkin];
		}else if(_ezhInfo.skinStatus == EzhInfo.SkinStatus.CLOSE)
		{
			//смотрим сколько яблок установленно
			
			//ставим не активную иконку
			bg_active.SetActive(false);
			leftTable.SetActive(true);
			rightTable.SetActive(true);
			selectBtn.SetActive(false);
			
			//Ставим лого
			skinEzh.sprite = listShadowEzh[_ezhInfo.ezhSkin-1];
			
			//Перебираем вывод яблочек
			left_table_green_group.SetActive(false);
			left_table_yellow_group.SetActive(false);
			left_table_red_group.SetActive(false);
			left_table_blue_group.SetActive(false);
			left_table_purple_group.SetActive(false);

			// Counts rows placed so far. It picks the next vertical slot: 0 is y 1.5, 1 is y 0.45,
			// 2 is y -0.6.
			int allTables = 0;

			// Green is never moved, so it keeps the position set in the scene, and when shown it
			// takes the first slot.
			if(_ezhInfo.green_price > 0)
			{
				//выставляем зеленый ценник
				left_table_green_group.SetActive(true);
				SetGreenApple(_ezhInfo.green_price , Core.GetInstance().greenApple);
				allTables++;
			}
			
			// Yellow can only be first or second. Example: with no green price, yellow moves to y
			// 1.5; with green shown, it moves to y 0.45.
			if(_ezhInfo.yellow_price > 0)
			{
				//выставляем желььный ценник
				if(allTables == 0)
					left_table_yellow_group.transform.localPosition = new Vector3(1,1.5f,0);
				if(allTables == 1)
					left_table_yellow_group.transform.localPosition = new Vector3(1,0.45f,0);

				left_table_yellow_group.SetActive(true);
				SetYellowApple(_ezhInfo.yellow_price , Core.GetInstance().yellowApple);
				allTables++;
			}
			
			// Example: green absent, yellow and red priced: yellow goes to y 1.5, red sees
			// allTables 1 and goes to y 0.45.
			if(_ezhInfo.red_price > 0)
			{
				//выставляем красный ценник

				if(allTables == 0)
					left_table_red_group.transform.localPosition = new Vector3(1,1.5f,0);
				if(allTables == 1)
					left_table_red_group.transform.localPosition = new Vector3(1,0.45f,0);
				if(allTables == 2)
					left_table_red_group.transform.localPosition = new Vector3(1,-0.6f,0);

				left_table_red_group.SetActive(true);
				SetRedApple(_ezhInfo.red_price , Core.GetInstance().redApple);
				allTables++;
			}
			
			// Blue arriving with allTables at 3 matches no case and keeps whatever localPosition
			// it had from an earlier page.
			if(_ezhInfo.blue_price > 0)
			{
				//выцтавляем синий ценник

				if(allTables == 0)
					left_table_blue_group.transform.localPosition = new Vector3(1,1.5f,0);
				if(allTables == 1)
					left_table_blue_group.transform.localPosition = new Vector3(1,0.45f,0);
				if(allTables == 2)
					left_table_blue_group.transform.localPosition = new Vector3(1,-0.6f,0);
				
				left_table_blue_group.SetActive(true);
				SetBlueApple(_ezhInfo.blue_price ,Core.GetInstance().blueApple);
				allTables++;
			}
			
			// Purple is neither moved nor counted in allTables, so it stays at its scene position
			// whatever rows come before it.
			if(_ezhInfo.purple_price > 0)
			{
				//выставляем фиолетовый ценник
				left_table_purple_group.SetActive(true);
				SetPurpleApple(_ezhInfo.purple_price , Core.GetInstance().purpleApple);
			}
			
			//Проверяем кокченна ли нужная дистанция
			
			//выводим ценник
			SetDistance(_ezhInfo.dictance_price  ,Core.GetInstance().bestScore);
			
			Core gameSettings = Core.GetInstance();
			
			// Highest unlocked index; only the entry right after it may be bought. Example:
			// entries 0 to 2 open or selected gives lastOpenSkin 2, so page 3 can get bayBtn and
			// page 4 cannot.
			int lastOpenSkin = GetLastOpenSkin();
			// The first test keeps the next index inside the list. The rest require every apple
			// count and bestScore to reach this entry's prices; a price of 0 always passes.
			if(lastOpenSkin+1 < MHUD.GetInstance().listEzhInfo.Count && lastOpenSkin+1 == currentPage && 
			   gameSettings.greenApple >= _ezhInfo.green_price &&
			   gameSettings.yellowApple >= _ezhInfo.yellow_price &&
			   gameSettings.redApple >= _ezhInfo.red_price &&
			   gameSettings.blueApple >= _ezhInfo.blue_price &&
			   gameSettings.purpleApple >= _ezhInfo.purple_price &&
			   gameSettings.bestScore >= _ezhInfo.dictance_price)
			{
				//кнопка покупкт
				bayBtn.SetActive(true);
				blockBtnEl.SetActive(false);
			}else 
			{
				//Кнопка заблочена
				blockBtnEl.SetActive(true);
				bayBtn.SetActive(false);
			}
		}else if(_ezhInfo.skinStatus == EzhInfo.SkinStatus.SELECT)
		{
			//кнопка реагировать не должна
			bg_active.SetActive(true);
			leftTable.SetActive(false);
			rightTable.SetActive(false);
			bayBtn.SetActive(false);
			selectBtn.SetActive(false);
			blockBtnEl.SetActive(false);

			//ставим иконку
			skinEzh.sprite = Core.GetInstance().listSkinEzh[_ezhInfo.ezhSkin];
		}
	}
	
	/// <summary>
	/// Clamps at page 6 regardless of listEzhInfo.Count, so the list needs at least seven entries.
	/// </summary>
	public void RightMoveBtn()
	{
		// Same guard as the other handlers: nothing happens while the fade state is HIDE.
		if(MHUD.currentFadeProgress == MHUD.FadeProgress.HIDE)
			return;
		if(currentPage+1 <= 6)
		{
			currentPage++;
			LoadShopPage(MHUD.GetInstance().listEzhInfo[currentPage]);
		}
	}

	public void LeftMoveBtn ()
	{
		if(MHUD.currentFadeProgress == MHUD.FadeProgress.HIDE)
			return;
		// Stops at page 0, so currentPage never goes negative.
		if(currentPage-1 >= 0)
		{
			currentPage--;
			LoadShopPage(MHUD.GetInstance().listEzhInfo[currentPage]);
		}
	}

	/// <summary>
	/// Does not check the page's own status. It relies on LoadShopPage showing selectBtn only for
	/// OPEN entries.
	/// </summary>
	public void SelectSkin()
	{
		if(MHUD.currentFadeProgress == MHUD.FadeProgress.HIDE)
			return;
		// Every SELECT entry is turned back to OPEN first, so after the next assignment exactly
		// one entry holds SELECT.
		foreach(EzhInfo ezhInfo in MHUD.GetInstance().listEzhInfo)
		{
			if(ezhInfo.skinStatus == EzhInfo.SkinStatus.SELECT)
			{
				ezhInfo.skinStatus = EzhInfo.SkinStatus.OPEN;
			}
		}
		
		MHUD.GetInstance().listEzhInfo[currentPage].skinStatus = 
			EzhInfo.SkinStatus.SELECT;
		// Redraw after the status change, so the page switches to the SELECT layout with all
		// buttons hidden.
		LoadShopPage(MHUD.GetInstance().listEzhInfo[currentPage]);

		// Persists the chosen index, which is the same value InitGUIShop reads to choose the
		// opening page.
		Core.GetInstance().selectEzhSkin = currentPage;
		Core.GetInstance().UpdateSaveGame();
	}
	
	/// <summary>
	/// Rechecks neither order nor cost. It relies on LoadShopPage enabling bayBtn only when the
	/// entry is next in line and fully affordable.
	/// </summary>
	public void BaySkin()
	{
		if(MHUD.currentFadeProgress == MHUD.FadeProgress.HIDE)
			return;
		// Demotes the previously equipped skin so the bought one becomes the only SELECT entry;
		// buying also equips the skin.
		foreach(EzhInfo ezhInfo in MHUD.GetInstance().listEzhInfo)
		{
			if(ezhInfo.skinStatus == EzhInfo.SkinStatus.SELECT)
			{
				ezhInfo.skinStatus = EzhInfo.SkinStatus.OPEN;
			}
		}

		EzhInfo ezhInfp = MHUD.GetInstance().listEzhInfo[currentPage];

		ezhInfp.skinStatus = 
			EzhInfo.SkinStatus.SELECT;
		
		// Redrawn before the Core values change, so this layout uses the apple counts from before
		// the purchase.
		LoadShopPage(ezhInfp);

		Core.GetInstance().selectEzhSkin = currentPage;
		Core gameSettings = Core.GetInstance();
		// Each apple field of Core receives the negated price of its colour; bestScore is left
		// unchanged.
		gameSettings.greenApple = -ezhInfp.green_price;
		gameSettings.yellowApple = -ezhInfp.yellow_price;
		gameSettings.redApple = -ezhInfp.red_price;
		gameSettings.blueApple = -ezhInfp.blue_price;
		gameSettings.purpleApple = -ezhInfp.purple_price;
		
		SoundsController.GetInstance().PlaySingle(SoundsController.Track.RunWin);
		// Saved last, after the status, the selected index and the apple values have all been
		// written.
		gameSettings.UpdateSaveGame();
	}
	
	/// <summary>
	/// Explains why a locked skin cannot be bought. The fade starts before any check, and the first
	/// matching reason wins: out of order, then apples, then distance.
	/// </summary>
	public void BlockSkin()
	{
		if(MHUD.currentFadeProgress == MHUD.FadeProgress.HIDE)
			return;
		
		MHUD.GetInstance().Fade(0.5f);

		Core gameSettings = Core.GetInstance();
		
		EzhInfo nezhInfo = MHUD.GetInstance().listEzhInfo[currentPage];
		
		int lastOpenSkin = GetLastOpenSkin();
		// Out of order means a page beyond the next buyable one. Example: lastOpenSkin 2 and
		// currentPage 5 gives 3 < 5, so error_ezh is shown even if the player could afford it.
		if(lastOpenSkin+1 < MHUD.GetInstance().listEzhInfo.Count && lastOpenSkin+1 < currentPage)
		{
			SoundsController.GetInstance().PlaySingle(SoundsController.Track.OpenWindow);
			error_message.sprite = error_ezh;
			error_gui.SetActive(true);
		}else if(gameSettings.greenApple < nezhInfo.green_price ||
		         gameSettings.yellowApple < nezhInfo.yellow_price ||
		         gameSettings.redApple < nezhInfo.red_price ||
		         gameSettings.blueApple < nezhInfo.blue_price ||
		         gameSettings.purpleApple < nezhInfo.purple_price)
		{
			SoundsController.GetInstance().PlaySingle(SoundsController.Track.OpenWindow);
			error_message.sprite = error_apple;
			error_gui.SetActive(true);
		}else if(gameSettings.bestScore < nezhInfo.dictance_price)
		{
			SoundsController.GetInstance().PlaySingle(SoundsController.Track.OpenWindow);
			error_message.sprite = error_dictance;
			error_gui.SetActive(true);
		}
	}
	
	/// <summary>
	/// Clears the error window opened by BlockSkin, and calls FadeAcross with 0 on MHUD.
	/// </summary>
	public void CloseErrorGui()
	{
		MHUD.GetInstance().FadeAcross(0f);
		error_gui.SetActive(false);
	}
	
	/// <summary>
	/// Scans from the end and returns the highest index that is OPEN or SELECT. If none qualifies
	/// it returns 0, the same value as when only entry 0 is unlocked.
	/// </summary>
	private int GetLastOpenSkin()
	{
		for(int i=MHUD.GetInstance().listEzhInfo.Count-1;i>=0;i--)
		{
			if(MHUD.GetInstance().listEzhInfo[i].skinStatus == EzhInfo.SkinStatus.OPEN || MHUD.GetInstance().listEzhInfo[i].skinStatus == EzhInfo.SkinStatus.SELECT)
				return i;
		}
		return 0;
	}
	
	/// <summary>
	/// Draws _price and _my with listNumbersGrey, one sprite per decimal digit, for numbers of one
	/// to four digits. A digit value is used directly as a list index, so the list needs sprites
	/// for 0 to 9.
	/// </summary>
	private void SetDistance(int _price , int _my)
	{
		// Concatenation with an empty string yields the decimal text of the number, whose Length
		// picks the branch below.
		string strPrice = string.Empty+_price;
		string strMy = string.Empty+_my;

		// Slots 2 to 4 are hidden first and re-enabled by the matching branch. A value of five or
		// more digits matches no branch: slot 1 keeps its old sprite and slots 2 to 4 stay hidden.
		dist_price_2.gameObject.SetActive(false);
		dist_price_3.gameObject.SetActive(false);
		dist_price_4.gameObject.SetActive(false);

		dist_my_2.gameObject.SetActive(false);
		dist_my_3.gameObject.SetActive(false);
		dist_my_4.gameObject.SetActive(false);
		
		// A single digit indexes the sprite list with the number itself. A negative value has a
		// '-' character as its first text character, which int.Parse cannot read, so both numbers
		// must be non-negative.
		if(strPrice.Length == 1)
		{
			dist_price_1.sprite = MHUD.GetInstance().listNumbersGrey[_price];
		}else if(strPrice.Length == 2)
		{
			dist_price_2.gameObject.SetActive(true);
			
			// Price digits fill the slots left to right: 250 puts 2 in slot 1, 5 in slot 2 and 0
			// in slot 3.
			dist_price_1.sprite = MHUD.GetInstance().listNumbersGrey[int.Parse(strPrice.Substring(0,1))];
			dist_price_2.sprite = MHUD.GetInstance().listNumbersGrey[int.Parse(strPrice.Substring(1,1))];
		}else if(strPrice.Length == 3)
		{
			dist_price_2.gameObject.SetActive(true);
			dist_price_3.gameObject.SetActive(true);
			
			dist_price_1.sprite = MHUD.GetInstance().listNumbersGrey[int.Parse(strPrice.Substring(0,1))];
			dist_price_2.sprite = MHUD.GetInstance().listNumbersGrey[int.Parse(strPrice.Substring(1,1))];
			dist_price_3.sprite = MHUD.GetInstance().listNumbersGrey[int.Parse(strPrice.Substring(2,1))];
		}else if(strPrice.Length == 4)
		{
			dist_price_2.gameObject.SetActive(true);
			dist_price_3.gameObject.SetActive(true);
			dist_price_4.gameObject.SetActive(true);
			
			dist_price_1.sprite = MHUD.GetInstance().listNumbersGrey[int.Parse(strPrice.Substring(0,1))];
			dist_price_2.sprite = MHUD.GetInstance().listNumbersGrey[int.Parse(strPrice.Substring(1,1))];
			dist_price_3.sprite = MHUD.GetInstance().listNumbersGrey[int.Parse(strPrice.Substring(2,1))];
			dist_price_4.sprite = MHUD.GetInstance().listNumbersGrey[int.Parse(strPrice.Substring(3,1))];
		}
		
		// The player's value fills its slots from the last digit backwards: 37 puts 7 in slot 1
		// and 3 in slot 2, so slot 1 always holds the units.
		if(strMy.Length == 1)
		{
			dist_my_1.sprite = MHUD.GetInstance().listNumbersGrey[_my];
		}else if(strMy.Length == 2)
		{
			dist_my_2.gameObject.SetActive(true);
			
			dist_my_1.sprite = MHUD.GetInstance().listNumbersGrey[int.Parse(strMy.Substring(1,1))];
			dist_my_2.sprite = MHUD.GetInstance().listNumbersGrey[int.Parse(strMy.Substring(0,1))];
		}else if(strMy.Length == 3)
		{
			dist_my_2.gameObject.SetActive(true);
			dist_my_3.gameObject.SetActive(true);
			
			dist_my_1.sprite = MHUD.GetInstance().listNumbersGrey[int.Parse(strMy.Substring(2,1))];
			dist_my_2.sprite = MHUD.GetInstance().listNumbersGrey[int.Parse(strMy.Substring(1,1))];
			dist_my_3.sprite = MHUD.GetInstance().listNumbersGrey[int.Parse(strMy.Substring(0,1))];
		}else if(strMy.Length == 4)
		{
			dist_my_2.gameObject.SetActive(true);
			dist_my_3.gameObject.SetActive(true);
			dist_my_4.gameObject.SetActive(true);
			
			dist_my_1.sprite = MHUD.GetInstance().listNumbersGrey[int.Parse(strMy.Substring(3,1))];
			dist_my_2.sprite = MHUD.GetInstance().listNumbersGrey[int.Parse(strMy.Substring(2,1))];
			dist_my_3.sprite = MHUD.GetInstance().listNumbersGrey[int.Parse(strMy.Substring(1,1))];
			dist_my_4.sprite = MHUD.GetInstance().listNumbersGrey[int.Parse(strMy.Substring(0,1))];
		}
	}
	
	/// <summary>
	/// Same digit layout as SetDistance, drawn from listNumbersRed: price slots left to right,
	/// owned-count slots from the units digit upward, and only one to four digits.
	/// </summary>
	private void SetRedApple(int _price , int _my)
	{
		string strPrice = string.Empty+_price;
		string strMy = string.Empty+_my;

		red_price_2.gameObject.SetActive(false);
		red_price_3.gameObject.SetActive(false);
		red_price_4.gameObject.SetActive(false);
		
		red_my_2.gameObject.SetActive(false);
		red_my_3.gameObject.SetActive(false);
		red_my_4.gameObject.SetActive(false);
		
		if(strPrice.Length == 1)
		{
			red_price_1.sprite = MHUD.GetInstance().listNumbersRed[_price];
		}else if(strPrice.Length == 2)
		{
			red_price_2.gameObject.SetActive(true);
			
			red_price_1.sprite = MHUD.GetInstance().listNumbersRed[int.Parse(strPrice.Substring(0,1))];
			red_price_2.sprite = MHUD.GetInstance().listNumbersRed[int.Parse(strPrice.Substring(1,1))];
		}else if(strPrice.Length == 3)
		{
			red_price_2.gameObject.SetActive(true);
			red_price_3.gameObject.SetActive(true);
			
			red_price_1.sprite = MHUD.GetInstance().listNumbersRed[int.Parse(strPrice.Substring(0,1))];
			red_price_2.sprite = MHUD.GetInstance().listNumbersRed[int.Parse(strPrice.Substring(1,1))];
			red_price_3.sprite = MHUD.GetInstance().listNumbersRed[int.Parse(strPrice.Substring(2,1))];
		}else if(strPrice.Length == 4)
		{
			red_price_2.gameObject.SetActive(true);
			red_price_3.gameObject.SetActive(true);
			red_price_4.gameObject.SetActive(true);
			
			red_price_1.sprite = MHUD.GetInstance().listNumbersRed[int.Parse(strPrice.Substring(0,1))];
			red_price_2.sprite = MHUD.GetInstance().listNumbersRed[int.Parse(strPrice.Substring(1,1))];
			red_price_3.sprite = MHUD.GetInstance().listNumbersRed[int.Parse(strPrice.Substring(2,1))];
			red_price_4.sprite = MHUD.GetInstance().listNumbersRed[int.Parse(strPrice.Substring(3,1))];
		}
		
		if(strMy.Length == 1)
		{
			red_my_1.sprite = MHUD.GetInstance().listNumbersRed[_my];
		}else if(strMy.Length == 2)
		{
			red_my_2.gameObject.SetActive(true);
			
			// Reversed order: the last character goes into slot 1. Example: 12 red apples puts 2
			// in red_my_1 and 1 in red_my_2.
			red_my_1.sprite = MHUD.GetInstance().listNumbersRed[int.Parse(strMy.Substring(1,1))];
			red_my_2.sprite = MHUD.GetInstance().listNumbersRed[int.Parse(strMy.Substring(0,1))];
		}else if(strMy.Length == 3)
		{
			red_my_2.gameObject.SetActive(true);
			red_my_3.gameObject.SetActive(true);
			
			red_my_1.sprite = MHUD.GetInstance().listNumbersRed[int.Parse(strMy.Substring(2,1))];
			red_my_2.sprite = MHUD.GetInstance().listNumbersRed[int.Parse(strMy.Substring(1,1))];
			red_my_3.sprite = MHUD.GetInstance().listNumbersRed[int.Parse(strMy.Substring(0,1))];
		}else if(strMy.Length == 4)
		{
			red_my_2.gameObject.SetActive(true);
			red_my_3.gameObject.SetActive(true);
			red_my_4.gameObject.SetActive(true);
			
			red_my_1.sprite = MHUD.GetInstance().listNumbersRed[int.Parse(strMy.Substring(3,1))];
			red_my_2.sprite = MHUD.GetInstance().listNumbersRed[int.Parse(strMy.Substring(2,1))];
			red_my_3.sprite = MHUD.GetInstance().listNumbersRed[int.Parse(strMy.Substring(1,1))];
			red_my_4.sprite = MHUD.GetInstance().listNumbersRed[int.Parse(strMy.Substring(0,1))];
		}
	}
	
	/// <summary>
	/// Green counterpart of SetRedApple, drawing both numbers from listNumbersGreen with the same
	/// slot order and digit limits.
	/// </summary>
	private void SetGreenApple(int _price , int _my)
	{
		string strPrice = string.Empty+_price;
		string strMy = string.Empty+_my;
		
		green_price_2.gameObject.SetActive(false);
		green_price_3.gameObject.SetActive(false);
		green_price_4.gameObject.SetActive(false);
		
		green_my_2.gameObject.SetActive(false);
		green_my_3.gameObject.SetActive(false);
		green_my_4.gameObject.SetActive(false);
		
		if(strPrice.Length == 1)
		{
			green_price_1.sprite = MHUD.GetInstance().listNumbersGreen[_price];
		}else if(strPrice.Length == 2)
		{
			green_price_2.gameObject.SetActive(true);
			
			green_price_1.sprite = MHUD.GetInstance().listNumbersGreen[int.Parse(strPrice.Substring(0,1))];
			green_price_2.sprite = MHUD.GetInstance().listNumbersGreen[int.Parse(strPrice.Substring(1,1))];
		}else if(strPrice.Length == 3)
		{
			green_price_2.gameObject.SetActive(true);
			green_price_3.gameObject.SetActive(true);
			
			green_price_1.sprite = MHUD.GetInstance().listNumbersGreen[int.Parse(strPrice.Substring(0,1))];
			green_price_2.sprite = MHUD.GetInstance().listNumbersGreen[int.Parse(strPrice.Substring(1,1))];
			green_price_3.sprite = MHUD.GetInstance().listNumbersGreen[int.Parse(strPrice.Substring(2,1))];
		}else if(strPrice.Length == 4)
		{
			green_price_2.gameObject.SetActive(true);
			green_price_3.gameObject.SetActive(true);
			green_price_4.gameObject.SetActive(true);
			
			green_price_1.sprite = MHUD.GetInstance().listNumbersGreen[int.Parse(strPrice.Substring(0,1))];
			green_price_2.sprite = MHUD.GetInstance().listNumbersGreen[int.Parse(strPrice.Substring(1,1))];
			green_price_3.sprite = MHUD.GetInstance().listNumbersGreen[int.Parse(strPrice.Substring(2,1))];
			green_price_4.sprite = MHUD.GetInstance().listNumbersGreen[int.Parse(strPrice.Substring(3,1))];
		}
		
		// The owned count comes from Core.greenApple, passed by LoadShopPage; five or more digits
		// leaves slots 2 to 4 hidden and slot 1 unchanged.
		if(strMy.Length == 1)
		{
			green_my_1.sprite = MHUD.GetInstance().listNumbersGreen[_my];
		}else if(strMy.Length == 2)
		{
			green_my_2.gameObject.SetActive(true);
			
			green_my_1.sprite = MHUD.GetInstance().listNumbersGreen[int.Parse(strMy.Substring(1,1))];
			green_my_2.sprite = MHUD.GetInstance().listNumbersGreen[int.Parse(strMy.Substring(0,1))];
		}else if(strMy.Length == 3)
		{
			green_my_2.gameObject.SetActive(true);
			green_my_3.gameObject.SetActive(true);
			
			green_my_1.sprite = MHUD.GetInstance().listNumbersGreen[int.Parse(strMy.Substring(2,1))];
			green_my_2.sprite = MHUD.GetInstance().listNumbersGreen[int.Parse(strMy.Substring(1,1))];
			green_my_3.sprite = MHUD.GetInstance().listNumbersGreen[int.Parse(strMy.Substring(0,1))];
		}else if(strMy.Length == 4)
		{
			green_my_2.gameObject.SetActive(true);
			green_my_3.gameObject.SetActive(true);
			green_my_4.gameObject.SetActive(true);
			
			green_my_1.sprite = MHUD.GetInstance().listNumbersGreen[int.Parse(strMy.Substring(3,1))];
			green_my_2.sprite = MHUD.GetInstance().listNumbersGreen[int.Parse(strMy.Substring(2,1))];
			green_my_3.sprite = MHUD.GetInstance().listNumbersGreen[int.Parse(strMy.Substring(1,1))];
			green_my_4.sprite = MHUD.GetInstance().listNumbersGreen[int.Parse(strMy.Substring(0,1))];
		}
	}
	
	/// <summary>
	/// Yellow counterpart of SetRedApple, using listNumbersYellow with the same slot order and
	/// digit limits.
	/// </summary>
	private void SetYellowApple(int _price , int _my)
	{
		string strPrice = string.Empty+_price;
		string strMy = string.Empty+_my;
		
		yellow_price_2.gameObject.SetActive(false);
		yellow_price_3.gameObject.SetActive(false);
		yellow_price_4.gameObject.SetActive(false);
		
		yellow_my_2.gameObject.SetActive(false);
		yellow_my_3.gameObject.SetActive(false);
		yellow_my_4.gameObject.SetActive(false);
		
		if(strPrice.Length == 1)
		{
			yellow_price_1.sprite = MHUD.GetInstance().listNumbersYellow[_price];
		}else if(strPrice.Length == 2)
		{
			yellow_price_2.gameObject.SetActive(true);
			
			yellow_price_1.sprite = MHUD.GetInstance().listNumbersYellow[int.Parse(strPrice.Substring(0,1))];
			yellow_price_2.sprite = MHUD.GetInstance().listNumbersYellow[int.Parse(strPrice.Substring(1,1))];
		}else if(strPrice.Length == 3)
		{
			yellow_price_2.gameObject.SetActive(true);
			yellow_price_3.gameObject.SetActive(true);
			
			yellow_price_1.sprite = MHUD.GetInstance().listNumbersYellow[int.Parse(strPrice.Substring(0,1))];
			yellow_price_2.sprite = MHUD.GetInstance().listNumbersYellow[int.Parse(strPrice.Substring(1,1))];
			yellow_price_3.sprite = MHUD.GetInstance().listNumbersYellow[int.Parse(strPrice.Substring(2,1))];
		}else if(strPrice.Length == 4)
		{
			yellow_price_2.gameObject.SetActive(true);
			yellow_price_3.gameObject.SetActive(true);
			yellow_price_4.gameObject.SetActive(true);
			
			yellow_price_1.sprite = MHUD.GetInstance().listNumbersYellow[int.Parse(strPrice.Substring(0,1))];
			yellow_price_2.sprite = MHUD.GetInstance().listNumbersYellow[int.Parse(strPrice.Substring(1,1))];
			yellow_price_3.sprite = MHUD.GetInstance().listNumbersYellow[int.Parse(strPrice.Substring(2,1))];
			yellow_price_4.sprite = MHUD.GetInstance().listNumbersYellow[int.Parse(strPrice.Substring(3,1))];
		}
		
		// Owned count is drawn reversed, as in the other helpers: 405 gives 5, 0, 4 in slots 1, 2,
		// 3.
		if(strMy.Length == 1)
		{
			yellow_my_1.sprite = MHUD.GetInstance().listNumbersYellow[_my];
		}else if(strMy.Length == 2)
		{
			yellow_my_2.gameObject.SetActive(true);
			
			yellow_my_1.sprite = MHUD.GetInstance().listNumbersYellow[int.Parse(strMy.Substring(1,1))];
			yellow_my_2.sprite = MHUD.GetInstance().listNumbersYellow[int.Parse(strMy.Substring(0,1))];
		}else if(strMy.Length == 3)
		{
			yellow_my_2.gameObject.SetActive(true);
			yellow_my_3.gameObject.SetActive(true);
			
			yellow_my_1.sprite = MHUD.GetInstance().listNumbersYellow[int.Parse(strMy.Substring(2,1))];
			yellow_my_2.sprite = MHUD.GetInstance().listNumbersYellow[int.Parse(strMy.Substring(1,1))];
			yellow_my_3.sprite = MHUD.GetInstance().listNumbersYellow[int.Parse(strMy.Substring(0,1))];
		}else if(strMy.Length == 4)
		{
			yellow_my_2.gameObject.SetActive(true);
			yellow_my_3.gameObject.SetActive(true);
			yellow_my_4.gameObject.SetActive(true);
			
			yellow_my_1.sprite = MHUD.GetInstance().listNumbersYellow[int.Parse(strMy.Substring(3,1))];
			yellow_my_2.sprite = MHUD.GetInstance().listNumbersYellow[int.Parse(strMy.Substring(2,1))];
			yellow_my_3.sprite = MHUD.GetInstance().listNumbersYellow[int.Parse(strMy.Substring(1,1))];
			yellow_my_4.sprite = MHUD.GetInstance().listNumbersYellow[int.Parse(strMy.Substring(0,1))];
		}
	}
	
	/// <summary>
	/// Blue counterpart of SetRedApple, using listNumbersBlue with the same slot order and digit
	/// limits.
	/// </summary>
	private void SetBlueApple(int _price , int _my)
	{
		string strPrice = string.Empty+_price;
		string strMy = string.Empty+_my;

		blue_price_2.gameObject.SetActive(false);
		blue_price_3.gameObject.SetActive(false);
		blue_price_4.gameObject.SetActive(false);

		blue_my_2.gameObject.SetActive(false);
		blue_my_3.gameObject.SetActive(false);
		blue_my_4.gameObject.SetActive(false);
		
		if(strPrice.Length == 1)
		{
			blue_price_1.sprite = MHUD.GetInstance().listNumbersBlue[_price];
		}else if(strPrice.Length == 2)
		{
			blue_price_2.gameObject.SetActive(true);
			
			blue_price_1.sprite = MHUD.GetInstance().listNumbersBlue[int.Parse(strPrice.Substring(0,1))];
			blue_price_2.sprite = MHUD.GetInstance().listNumbersBlue[int.Parse(strPrice.Substring(1,1))];
		}else if(strPrice.Length == 3)
		{
			blue_price_2.gameObject.SetActive(true);
			blue_price_3.gameObject.SetActive(true);
			
			blue_price_1.sprite = MHUD.GetInstance().listNumbersBlue[int.Parse(strPrice.Substring(0,1))];
			blue_price_2.sprite = MHUD.GetInstance().listNumbersBlue[int.Parse(strPrice.Substring(1,1))];
			blue_price_3.sprite = MHUD.GetInstance().listNumbersBlue[int.Parse(strPrice.Substring(2,1))];
		}else if(strPrice.Length == 4)
		{
			blue_price_2.gameObject.SetActive(true);
			blue_price_3.gameObject.SetActive(true);
			blue_price_4.gameObject.SetActive(true);
			
			blue_price_1.sprite = MHUD.GetInstance().listNumbersBlue[int.Parse(strPrice.Substring(0,1))];
			blue_price_2.sprite = MHUD.GetInstance().listNumbersBlue[int.Parse(strPrice.Substring(1,1))];
			blue_price_3.sprite = MHUD.GetInstance().listNumbersBlue[int.Parse(strPrice.Substring(2,1))];
			blue_price_4.sprite = MHUD.GetInstance().listNumbersBlue[int.Parse(strPrice.Substring(3,1))];
		}
		
		// Slot 1 always receives the units digit of the owned blue count.
		if(strMy.Length == 1)
		{
			blue_my_1.sprite = MHUD.GetInstance().listNumbersBlue[_my];
		}else if(strMy.Length == 2)
		{
			blue_my_2.gameObject.SetActive(true);
			
			blue_my_1.sprite = MHUD.GetInstance().listNumbersBlue[int.Parse(strMy.Substring(1,1))];
			blue_my_2.sprite = MHUD.GetInstance().listNumbersBlue[int.Parse(strMy.Substring(0,1))];
		}else if(strMy.Length == 3)
		{
			blue_my_2.gameObject.SetActive(true);
			blue_my_3.gameObject.SetActive(true);
			
			blue_my_1.sprite = MHUD.GetInstance().listNumbersBlue[int.Parse(strMy.Substring(2,1))];
			blue_my_2.sprite = MHUD.GetInstance().listNumbersBlue[int.Parse(strMy.Substring(1,1))];
			blue_my_3.sprite = MHUD.GetInstance().listNumbersBlue[int.Parse(strMy.Substring(0,1))];
		}else if(strMy.Length == 4)
		{
			blue_my_2.gameObject.SetActive(true);
			blue_my_3.gameObject.SetActive(true);
			blue_my_4.gameObject.SetActive(true);
			
			blue_my_1.sprite = MHUD.GetInstance().listNumbersBlue[int.Parse(strMy.Substring(3,1))];
			blue_my_2.sprite = MHUD.GetInstance().listNumbersBlue[int.Parse(strMy.Substring(2,1))];
			blue_my_3.sprite = MHUD.GetInstance().listNumbersBlue[int.Parse(strMy.Substring(1,1))];
			blue_my_4.sprite = MHUD.GetInstance().listNumbersBlue[int.Parse(strMy.Substring(0,1))];
		}
	}
	
	/// <summary>
	/// Purple counterpart of SetRedApple, using listNumbersPurple. LoadShopPage calls it only when
	/// purple_price is above zero.
	/// </summary>
	private void SetPurpleApple(int _price , int _my)
	{
		string strPrice = string.Empty+_price;
		string strMy = string.Empty+_my;

		purple_price_2.gameObject.SetActive(false);
		purple_price_3.gameObject.SetActive(false);
		purple_price_4.gameObject.SetActive(false);

		purple_my_2.gameObject.SetActive(false);
		purple_my_3.gameObject.SetActive(false);
		purple_my_4.gameObject.SetActive(false);
		
		if(strPrice.Length == 1)
		{
			purple_price_1.sprite = MHUD.GetInstance().listNumbersPurple[_price];
		}else if(strPrice.Length == 2)
		{
			purple_price_2.gameObject.SetActive(true);
			
			purple_price_1.sprite = MHUD.GetInstance().listNumbersPurple[int.Parse(strPrice.Substring(0,1))];
			purple_price_2.sprite = MHUD.GetInstance().listNumbersPurple[int.Parse(strPrice.Substring(1,1))];
		}else if(strPrice.Length == 3)
		{
			purple_price_2.gameObject.SetActive(true);
			purple_price_3.gameObject.SetActive(true);
			
			purple_price_1.sprite = MHUD.GetInstance().listNumbersPurple[int.Parse(strPrice.Substring(0,1))];
			purple_price_2.sprite = MHUD.GetInstance().listNumbersPurple[int.Parse(strPrice.Substring(1,1))];
			purple_price_3.sprite = MHUD.GetInstance().listNumbersPurple[int.Parse(strPrice.Substring(2,1))];
		}else if(strPrice.Length == 4)
		{
			purple_price_2.gameObject.SetActive(true);
			purple_price_3.gameObject.SetActive(true);
			purple_price_4.gameObject.SetActive(true);
			
			purple_price_1.sprite = MHUD.GetInstance().listNumbersPurple[int.Parse(strPrice.Substring(0,1))];
			purple_price_2.sprite = MHUD.GetInstance().listNumbersPurple[int.Parse(strPrice.Substring(1,1))];
			purple_price_3.sprite = MHUD.GetInstance().listNumbersPurple[int.Parse(strPrice.Substring(2,1))];
			purple_price_4.sprite = MHUD.GetInstance().listNumbersPurple[int.Parse(strPrice.Substring(3,1))];
		}
		
		// Owned purple count drawn from the units digit up, as in the other Set helpers.
		if(strMy.Length == 1)
		{
			purple_my_1.sprite = MHUD.GetInstance().listNumbersPurple[_my];
		}else if(strMy.Length == 2)
		{
			purple_my_2.gameObject.SetActive(true);
			
			purple_my_1.sprite = MHUD.GetInstance().listNumbersPurple[int.Parse(strMy.Substring(1,1))];
			purple_my_2.sprite = MHUD.GetInstance().listNumbersPurple[int.Parse(strMy.Substring(0,1))];
		}else if(strMy.Length == 3)
		{
			purple_my_2.gameObject.SetActive(true);
			purple_my_3.gameObject.SetActive(true);
			
			purple_my_1.sprite = MHUD.GetInstance().listNumbersPurple[int.Parse(strMy.Substring(2,1))];
			purple_my_2.sprite = MHUD.GetInstance().listNumbersPurple[int.Parse(strMy.Substring(1,1))];
			purple_my_3.sprite = MHUD.GetInstance().listNumbersPurple[int.Parse(strMy.Substring(0,1))];
		}else if(strMy.Length == 4)
		{
			purple_my_2.gameObject.SetActive(true);
			purple_my_3.gameObject.SetActive(true);
			purple_my_4.gameObject.SetActive(true);
			
			purple_my_1.sprite = MHUD.GetInstance().listNumbersPurple[int.Parse(strMy.Substring(3,1))];
			purple_my_2.sprite = MHUD.GetInstance().listNumbersPurple[int.Parse(strMy.Substring(2,1))];
			purple_my_3.sprite = MHUD.GetInstance().listNumbersPurple[int.Parse(strMy.Substring(1,1))];
			purple_my_4.sprite = MHUD.GetInstance().listNumbersPurple[int.Parse(strMy.Substring(0,1))];
		}
	}
}
