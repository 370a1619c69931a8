/*
 * Shows a bonus click count as blue digit sprites. Awake stores a static instance so other code
 * can reach this component, and SetClick splits a number into decimal digits, gets each digit's
 * sprite from Runner.RHUD, turns on one renderer per digit and shifts the click object left as the
 * count grows longer.
 */
using UnityEngine;

public class GUI_Bonus : MonoBehaviour {

	public GameObject boots;
	public GameObject basket;
	
	public GameObject bootspassive;
	public GameObject basketpassive;

	public GameObject click;
	/// <summary>
	/// Digit renderers in reading order. click_num_1 is never hidden here, while 2 to 5 are turned
	/// on only when the digit count needs them.
	/// </summary>
	public SpriteRenderer click_num_1;
	public SpriteRenderer click_num_2;
	public SpriteRenderer click_num_3;
	public SpriteRenderer click_num_4;
	public SpriteRenderer click_num_5;

	/// <summary>
	/// Set by the latest Awake, so GetInstance returns null until one has run.
	/// </summary>
	private static GUI_Bonus instance;
	public static GUI_Bonus GetInstance() {
		return instance;
	}
	void Awake() {
		instance = this;
	}
	
	/// <summary>
	/// Draws values from 0 to 99999.
	/// </summary>
	public void SetClick(int _num) {
		// Each call first hides the optional digits, so a shorter number keeps none left over from
		// a longer previous value.
		click_num_2.gameObject.SetActive(false);
		click_num_3.gameObject.SetActive(false);
		click_num_4.gameObject.SetActive(false);
		click_num_5.gameObject.SetActive(false);


		// A negative value returns with digits 2 to 5 hidden and click_num_1 still showing its
		// previous sprite.
		if (_num < 0) {
			return;
		}
		
		// The decimal text gives both the digit count and each digit. For example, 347 becomes
		// "347", so sprites 3, 4 and 7 go to renderers 1 to 3 and x becomes 1.22.
		string num = "" + _num;
		if (num.Length == 1) {
			click_num_1.sprite = Runner.RHUD.GetInstance().GetNumberBlueSprite(_num);
			// Longer counts use smaller x values (1.42, 1.3, 1.22, 1.1, 0.89), moving the click
			// object left as digits are added.
			click.transform.localPosition = new Vector3(1.42f,click.transform.localPosition.y,click.transform.localPosition.z);
		}
		else if (num.Length == 2) {
			click_num_2.gameObject.SetActive(true);
			click_num_1.sprite = Runner.RHUD.GetInstance().GetNumberBlueSprite(int.Parse(num.Substring(0,1)));
			click_num_2.sprite = Runner.RHUD.GetInstance().GetNumberBlueSprite(int.Parse(num.Substring(1,1)));
			click.transform.localPosition = new Vector3(1.3f,click.transform.localPosition.y,click.transform.localPosition.z);
		}
		else if (num.Length == 3) {
			click_num_2.gameObject.SetActive(true);
			click_num_3.gameObject.SetActive(true);
			click_num_1.sprite = Runner.RHUD.GetInstance().GetNumberBlueSprite(int.Parse(num.Substring(0,1)));
			click_num_2.sprite = Runner.RHUD.GetInstance().GetNumberBlueSprite(int.Parse(num.Substring(1,1)));
			click_num_3.sprite = Runner.RHUD.GetInstance().GetNumberBlueSprite(int.Parse(num.Substring(2,1)));
			click.transform.localPosition = new Vector3(1.22f,click.transform.localPosition.y,click.transform.localPosition.z);
		}
		else if (num.Length == 4) {
			click_num_2.gameObject.SetActive(true);
			click_num_3.gameObject.SetActive(true);
			click_num_4.gameObject.SetActive(true);
			click_num_1.sprite = Runner.RHUD.GetInstance().GetNumberBlueSprite(int.Parse(num.Substring(0,1)));
			click_num_2.sprite = Runner.RHUD.GetInstance().GetNumberBlueSprite(int.Parse(num.Substring(1,1)));
			click_num_3.sprite = Runner.RHUD.GetInstance().GetNumberBlueSprite(int.Parse(num.Substring(2,1)));
			click_num_4.sprite = Runner.RHUD.GetInstance().GetNumberBlueSprite(int.Parse(num.Substring(3,1)));
			click.transform.localPosition = new Vector3(1.1f,click.transform.localPosition.y,click.transform.localPosition.z);
		}
		else if (num.Length == 5) {
			click_num_2.gameObject.SetActive(true);
			click_num_3.gameObject.SetActive(true);
			click_num_4.gameObject.SetActive(true);
			click_num_5.gameObject.SetActive(true);
			click_num_1.sprite = Runner.RHUD.GetInstance().GetNumberBlueSprite(int.Parse(num.Substring(0,1)));
			click_num_2.sprite = Runner.RHUD.GetInstance().GetNumberBlueSprite(int.Parse(num.Substring(1,1)));
			click_num_3.sprite = Runner.RHUD.GetInstance().GetNumberBlueSprite(int.Parse(num.Substring(2,1)));
			click_num_4.sprite = Runner.RHUD.GetInstance().GetNumberBlueSprite(int.Parse(num.Substring(3,1)));
			click_num_5.sprite = Runner.RHUD.GetInstance().GetNumberBlueSprite(int.Parse(num.Substring(4,1)));
			click.transform.localPosition = new Vector3(0.89f,click.transform.localPosition.y,click.transform.localPosition.z);
		}
	}
}
