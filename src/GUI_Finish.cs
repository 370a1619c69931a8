/*
 * Drives a panel that shows a best score and a current score as rows of digit sprites, and offers
 * restart and resurrect actions. Both button handlers hide the panel, call the RHUD fade removal
 * and start the RunBack music loop. Restart also saves through Core and resets the player and
 * level data. On the first of every five restarts it schedules OpenAdAfterWait, which opens a
 * panel through OpenBayPanel. The score setters turn a number into decimal text and fetch one
 * sprite per digit from RHUD. They activate one renderer per digit and set the x positions to lay
 * the row around a fixed center.
 */
using Runner;
using UnityEngine;

public class GUI_Finish : MonoBehaviour
{
	/// <summary>
	/// Set in Awake, so GetInstance returns null until this component has awoken, and a later
	/// GUI_Finish would replace the earlier one.
	/// </summary>
	private static GUI_Finish instance;

	public GameObject green_current_text;

	public GameObject red_current_text;

	/// <summary>
	/// Five digit slots for the best score, filled left to right: green_num_1 always holds the most
	/// significant digit.
	/// </summary>
	public SpriteRenderer green_num_1;

	public SpriteRenderer green_num_2;

	public SpriteRenderer green_num_3;

	public SpriteRenderer green_num_4;

	public SpriteRenderer green_num_5;

	/// <summary>
	/// Five digit slots for the current score, also with red_num_1 as the leftmost digit;
	/// SetCurrentScore tints all five.
	/// </summary>
	public SpriteRenderer red_num_1;

	public SpriteRenderer red_num_2;

	public SpriteRenderer red_num_3;

	public SpriteRenderer red_num_4;

	public SpriteRenderer red_num_5;

	public GameObject return_btn;

	private int lastGreenApple;

	private int minusCoeff;

	private int greenApple;

	private int greenAppleTmp;

	private int goldApple;

	private int goldAppleTmp;

	private float timeUp = 0.1f;

	/// <summary>
	/// Counts restarts in a cycle of five; it belongs to this instance only and is not saved, so
	/// each new instance starts at zero.
	/// </summary>
	private int restartBtnClickCount;

	public static GUI_Finish GetInstance()
	{
		return instance;
	}

	private void Awake()
	{
		instance = this;
	}

	/// <summary>
	/// Starts a new run: save, player start reset and level data reset all happen before the panel
	/// is hidden and music restarts.
	/// </summary>
	public void RestartBtnClick()
	{
		Core.GetInstance().UpdateSaveGame();
		RPlayer.GetInstance().InitStart();
		RLevel.myAddress.ResetDataGame();
		base.gameObject.SetActive(value: false);
		RHUD.GetInstance().FadeRemove(0f);
		SoundsController.GetInstance().PlayCycle(SoundsController.Track.RunBack);
		// The counter wraps after five. Clicks 1 to 5 give counts 1 to 5. The sixth click finds 5,
		// resets to 0 and increments to 1, so OpenAdAfterWait is scheduled on clicks 1, 6, 11 and
		// so on.
		if (restartBtnClickCount >= 5)
		{
			restartBtnClickCount = 0;
		}
		restartBtnClickCount++;
		if (restartBtnClickCount == 1)
		{
			// Invoke finds the method by its string name, so renaming OpenAdAfterWait without this
			// string drops the call; the one second delay follows scaled game time.
			Invoke("OpenAdAfterWait", 1f);
		}
	}

	/// <summary>
	/// Continues the run instead of restarting it. The panel, HUD and music are handled as in
	/// RestartBtnClick. There is no save, no level reset and no change to restartBtnClickCount, so
	/// resurrecting never schedules OpenAdAfterWait.
	/// </summary>
	public void ResurrectBtnClick()
	{
		base.gameObject.SetActive(value: false);
		RHUD.GetInstance().FadeRemove(0f);
		SoundsController.GetInstance().PlayCycle(SoundsController.Track.RunBack);
		RPlayer.GetInstance().InitResurrect();
	}

	/// <summary>
	/// Reached only through the Invoke in RestartBtnClick; passes 1 to OpenBayPanel when Core's
	/// bootsClick is positive, and 2 when it is zero or negative.
	/// </summary>
	private void OpenAdAfterWait()
	{
		if (Core.GetInstance().bootsClick > 0)
		{
			RHUD.GetInstance().OpenBayPanel(1);
		}
		else
		{
			RHUD.GetInstance().OpenBayPanel(2);
		}
	}

	/// <summary>
	/// Draws a best score of one to five digits. Negative numbers return with nothing changed.
	/// Values of six or more digits match no branch and leave the previous digits on screen.
	/// </summary>
	public void SetBestScore(int _num)
	{
		if (_num >= 0)
		{
			// Concatenating with an empty string gives the plain decimal text, whose length picks
			// the layout below; for example 407 becomes "407" and takes the three-digit case.
			string text = string.Empty + _num;
			if (text.Length == 1)
			{
				green_num_1.gameObject.SetActive(value: true);
				green_num_2.gameObject.SetActive(value: false);
				green_num_3.gameObject.SetActive(value: false);
				green_num_4.gameObject.SetActive(value: false);
				green_num_5.gameObject.SetActive(value: false);
				// A one-digit number is its own digit, so it is passed straight to the sprite
				// lookup without parsing.
				green_num_1.sprite = RHUD.GetInstance().GetNumberWhiteSprite(_num);
				// Only x is set; y and z are copied from the current position so the row keeps its
				// height and depth.
				green_num_1.transform.localPosition = new Vector3(2f, green_num_1.transform.localPosition.y, green_num_1.transform.localPosition.z);
			}
			else if (text.Length == 2)
			{
				green_num_1.gameObject.SetActive(value: true);
				green_num_2.gameObject.SetActive(value: true);
				green_num_3.gameObject.SetActive(value: false);
				green_num_4.gameObject.SetActive(value: false);
				green_num_5.gameObject.SetActive(value: false);
				// Each one-character substring is parsed back to a digit from 0 to 9 for the
				// sprite lookup, in left-to-right order across the slots.
				green_num_1.sprite = RHUD.GetInstance().GetNumberWhiteSprite(int.Parse(text.Substring(0, 1)));
				green_num_2.sprite = RHUD.GetInstance().GetNumberWhiteSprite(int.Parse(text.Substring(1, 1)));
				green_num_1.transform.localPosition = new Vector3(1.88f, green_num_1.transform.localPosition.y, green_num_1.transform.localPosition.z);
				green_num_2.transform.localPosition = new Vector3(2.12f, green_num_2.transform.localPosition.y, green_num_2.transform.localPosition.z);
			}
			else if (text.Length == 3)
			{
				green_num_1.gameObject.SetActive(value: true);
				green_num_2.gameObject.SetActive(value: true);
				green_num_3.gameObject.SetActive(value: true);
				green_num_4.gameObject.SetActive(value: false);
				green_num_5.gameObject.SetActive(value: false);
				green_num_1.sprite = RHUD.GetInstance().GetNumberWhiteSprite(int.Parse(text.Substring(0, 1)));
				green_num_2.sprite = RHUD.GetInstance().GetNumberWhiteSprite(int.Parse(text.Substring(1, 1)));
				green_num_3.sprite = RHUD.GetInstance().GetNumberWhiteSprite(int.Parse(text.Substring(2, 1)));
				// Slots sit 0.24 apart around x = 2: for 407 the digits 4, 0 and 7 land at 1.76, 2
				// and 2.24.
				green_num_1.transform.localPosition = new Vector3(1.76f, green_num_1.transform.localPosition.y, green_num_1.transform.localPosition.z);
				green_num_2.transform.localPosition = new Vector3(2f, green_num_2.transform.localPosition.y, green_num_2.transform.localPosition.z);
				green_num_3.transform.localPosition = new Vector3(2.24f, green_num_3.transform.localPosition.y, green_num_3.transform.localPosition.z);
			}
			else if (text.Length == 4)
			{
				green_num_1.gameObject.SetActive(value: true);
				green_num_2.gameObject.SetActive(value: true);
				green_num_3.gameObject.SetActive(value: true);
				green_num_4.gameObject.SetActive(value: true);
				green_num_5.gameObject.SetActive(value: false);
				green_num_1.sprite = RHUD.GetInstance().GetNumberWhiteSprite(int.Parse(text.Substring(0, 1)));
				green_num_2.sprite = RHUD.GetInstance().GetNumberWhiteSprite(int.Parse(text.Substring(1, 1)));
				green_num_3.sprite = RHUD.GetInstance().GetNumberWhiteSprite(int.Parse(text.Substring(2, 1)));
				green_num_4.sprite = RHUD.GetInstance().GetNumberWhiteSprite(int.Parse(text.Substring(3, 1)));
				green_num_1.transform.localPosition = new Vector3(1.64f, green_num_1.transform.localPosition.y, green_num_1.transform.localPosition.z);
				green_num_2.transform.localPosition = new Vector3(1.88f, green_num_2.transform.localPosition.y, green_num_2.transform.localPosition.z);
				green_num_3.transform.localPosition = new Vector3(2.12f, green_num_3.transform.localPosition.y, green_num_3.transform.localPosition.z);
				green_num_4.transform.localPosition = new Vector3(2.36f, green_num_4.transform.localPosition.y, green_num_4.transform.localPosition.z);
			}
			else if (text.Length == 5)
			{
				green_num_1.gameObject.SetActive(value: true);
				green_num_2.gameObject.SetActive(value: true);
				green_num_3.gameObject.SetActive(value: true);
				green_num_4.gameObject.SetActive(value: true);
				green_num_5.gameObject.SetActive(value: true);
				green_num_1.sprite = RHUD.GetInstance().GetNumberWhiteSprite(int.Parse(text.Substring(0, 1)));
				green_num_2.sprite = RHUD.GetInstance().GetNumberWhiteSprite(int.Parse(text.Substring(1, 1)));
				green_num_3.sprite = RHUD.GetInstance().GetNumberWhiteSprite(int.Parse(text.Substring(2, 1)));
				green_num_4.sprite = RHUD.GetInstance().GetNumberWhiteSprite(int.Parse(text.Substring(3, 1)));
				green_num_5.sprite = RHUD.GetInstance().GetNumberWhiteSprite(int.Parse(text.Substring(4, 1)));
				// Five digits start at 1.64 like the four-digit row and run to 2.6, so this row is
				// centered on 2.12 rather than 2.
				green_num_1.transform.localPosition = new Vector3(1.64f, green_num_1.transform.localPosition.y, green_num_1.transform.localPosition.z);
				green_num_2.transform.localPosition = new Vector3(1.88f, green_num_2.transform.localPosition.y, green_num_2.transform.localPosition.z);
				green_num_3.transform.localPosition = new Vector3(2.12f, green_num_3.transform.localPosition.y, green_num_3.transform.localPosition.z);
				green_num_4.transform.localPosition = new Vector3(2.36f, green_num_4.transform.localPosition.y, green_num_4.transform.localPosition.z);
				green_num_5.transform.localPosition = new Vector3(2.6f, green_num_5.transform.localPosition.y, green_num_5.transform.localPosition.z);
			}
		}
	}

	/// <summary>
	/// Lays out the current score like SetBestScore but mirrored around x = -2, with a tint applied
	/// first and no check for negative input.
	/// </summary>
	public void SetCurrentScore(int _num, Color _color)
	{
		string text = string.Empty + _num;
		// Every slot takes the color, including the ones hidden below, so a slot shown by a later
		// call already carries this tint.
		red_num_1.color = _color;
		red_num_2.color = _color;
		red_num_3.color = _color;
		red_num_4.color = _color;
		red_num_5.color = _color;
		if (text.Length == 1)
		{
			red_num_1.gameObject.SetActive(value: true);
			red_num_2.gameObject.SetActive(value: false);
			red_num_3.gameObject.SetActive(value: false);
			red_num_4.gameObject.SetActive(value: false);
			red_num_5.gameObject.SetActive(value: false);
			red_num_1.sprite = RHUD.GetInstance().GetNumberWhiteSprite(_num);
			red_num_1.transform.localPosition = new Vector3(-2f, red_num_1.transform.localPosition.y, red_num_1.transform.localPosition.z);
		}
		else if (text.Length == 2)
		{
			red_num_1.gameObject.SetActive(value: true);
			red_num_2.gameObject.SetActive(value: true);
			red_num_3.gameObject.SetActive(value: false);
			red_num_4.gameObject.SetActive(value: false);
			red_num_5.gameObject.SetActive(value: false);
			red_num_1.sprite = RHUD.GetInstance().GetNumberWhiteSprite(int.Parse(text.Substring(0, 1)));
			red_num_2.sprite = RHUD.GetInstance().GetNumberWhiteSprite(int.Parse(text.Substring(1, 1)));
			// Two digits sit at -2.12 and -1.88; for 25, red_num_1 shows 2 and red_num_2 shows 5.
			red_num_1.transform.localPosition = new Vector3(-2.12f, red_num_1.transform.localPosition.y, red_num_1.transform.localPosition.z);
			red_num_2.transform.localPosition = new Vector3(-1.88f, red_num_2.transform.localPosition.y, red_num_2.transform.localPosition.z);
		}
		else if (text.Length == 3)
		{
			red_num_1.gameObject.SetActive(value: true);
			red_num_2.gameObject.SetActive(value: true);
			red_num_3.gameObject.SetActive(value: true);
			red_num_4.gameObject.SetActive(value: false);
			red_num_5.gameObject.SetActive(value: false);
			red_num_1.sprite = RHUD.GetInstance().GetNumberWhiteSprite(int.Parse(text.Substring(0, 1)));
			red_num_2.sprite = RHUD.GetInstance().GetNumberWhiteSprite(int.Parse(text.Substring(1, 1)));
			red_num_3.sprite = RHUD.GetInstance().GetNumberWhiteSprite(int.Parse(text.Substring(2, 1)));
			red_num_1.transform.localPosition = new Vector3(-2.24f, red_num_1.transform.localPosition.y, red_num_1.transform.localPosition.z);
			red_num_2.transform.localPosition = new Vector3(-2f, red_num_2.transform.localPosition.y, red_num_2.transform.localPosition.z);
			red_num_3.transform.localPosition = new Vector3(-1.76f, red_num_3.transform.localPosition.y, red_num_3.transform.localPosition.z);
		}
		else if (text.Length == 4)
		{
			red_num_1.gameObject.SetActive(value: true);
			red_num_2.gameObject.SetActive(value: true);
			red_num_3.gameObject.SetActive(value: true);
			red_num_4.gameObject.SetActive(value: true);
			red_num_5.gameObject.SetActive(value: false);
			red_num_1.sprite = RHUD.GetInstance().GetNumberWhiteSprite(int.Parse(text.Substring(0, 1)));
			red_num_2.sprite = RHUD.GetInstance().GetNumberWhiteSprite(int.Parse(text.Substring(1, 1)));
			red_num_3.sprite = RHUD.GetInstance().GetNumberWhiteSprite(int.Parse(text.Substring(2, 1)));
			red_num_4.sprite = RHUD.GetInstance().GetNumberWhiteSprite(int.Parse(text.Substring(3, 1)));
			red_num_1.transform.localPosition = new Vector3(-2.36f, red_num_1.transform.localPosition.y, red_num_1.transform.localPosition.z);
			red_num_2.transform.localPosition = new Vector3(-2.12f, red_num_2.transform.localPosition.y, red_num_2.transform.localPosition.z);
			red_num_3.transform.localPosition = new Vector3(-1.88f, red_num_3.transform.localPosition.y, red_num_3.transform.localPosition.z);
			red_num_4.transform.localPosition = new Vector3(-1.64f, red_num_4.transform.localPosition.y, red_num_4.transform.localPosition.z);
		}
		else if (text.Length == 5)
		{
			red_num_1.gameObject.SetActive(value: true);
			red_num_2.gameObject.SetActive(value: true);
			red_num_3.gameObject.SetActive(value: true);
			red_num_4.gameObject.SetActive(value: true);
			red_num_5.gameObject.SetActive(value: true);
			red_num_1.sprite = RHUD.GetInstance().GetNumberWhiteSprite(int.Parse(text.Substring(0, 1)));
			red_num_2.sprite = RHUD.GetInstance().GetNumberWhiteSprite(int.Parse(text.Substring(1, 1)));
			red_num_3.sprite = RHUD.GetInstance().GetNumberWhiteSprite(int.Parse(text.Substring(2, 1)));
			red_num_4.sprite = RHUD.GetInstance().GetNumberWhiteSprite(int.Parse(text.Substring(3, 1)));
			red_num_5.sprite = RHUD.GetInstance().GetNumberWhiteSprite(int.Parse(text.Substring(4, 1)));
			// Five digits run from -2.6 to -1.64, ending where the four-digit row ends, so the
			// extra width goes to the left.
			red_num_1.transform.localPosition = new Vector3(-2.6f, red_num_1.transform.localPosition.y, red_num_1.transform.localPosition.z);
			red_num_2.transform.localPosition = new Vector3(-2.36f, red_num_2.transform.localPosition.y, red_num_2.transform.localPosition.z);
			red_num_3.transform.localPosition = new Vector3(-2.12f, red_num_3.transform.localPosition.y, red_num_3.transform.localPosition.z);
			red_num_4.transform.localPosition = new Vector3(-1.88f, red_num_4.transform.localPosition.y, red_num_4.transform.localPosition.z);
			red_num_5.transform.localPosition = new Vector3(-1.64f, red_num_5.transform.localPosition.y, red_num_5.transform.localPosition.z);
		}
	}
}
