/*
 * Shows a score of one to four digits as sprites from RHUD's GetNumberSprite; other code reaches
 * it through the static instance that Awake sets. SetScore hides slots 2 to 4, then turns back on
 * one slot per digit and spaces them around x = 0.
 */
using Runner;
using UnityEngine;

public class GUI_Score : MonoBehaviour
{
	private static GUI_Score instance;

	/// <summary>
	/// score_num_1 always holds the least significant digit and sits rightmost; each higher slot
	/// holds the next digit to the left.
	/// </summary>
	public SpriteRenderer score_num_1;

	public SpriteRenderer score_num_2;

	public SpriteRenderer score_num_3;

	public SpriteRenderer score_num_4;

	public static GUI_Score GetInstance()
	{
		return instance;
	}

	private void Awake()
	{
		instance = this;
	}

	public void SetScore(int _num)
	{
		// Slot 1 is never hidden here, so a one-digit score only swaps its sprite. A score of five
		// or more digits matches no branch and leaves slot 1 showing its previous sprite.
		score_num_2.gameObject.SetActive(value: false);
		score_num_3.gameObject.SetActive(value: false);
		score_num_4.gameObject.SetActive(value: false);
		string text = string.Empty + _num;
		if (text.Length == 1)
		{
			score_num_1.sprite = RHUD.GetInstance().GetNumberSprite(_num);
			score_num_1.transform.localPosition = new Vector3(0f, score_num_1.transform.localPosition.y, score_num_1.transform.localPosition.z);
		}
		else if (text.Length == 2)
		{
			score_num_1.gameObject.SetActive(value: true);
			score_num_2.gameObject.SetActive(value: true);
			score_num_1.sprite = RHUD.GetInstance().GetNumberSprite(int.Parse(text.Substring(1, 1)));
			score_num_2.sprite = RHUD.GetInstance().GetNumberSprite(int.Parse(text.Substring(0, 1)));
			// Two digits sit at 0.13 and -0.13, symmetric about 0.
			score_num_1.transform.localPosition = new Vector3(0.13f, score_num_1.transform.localPosition.y, score_num_1.transform.localPosition.z);
			score_num_2.transform.localPosition = new Vector3(-0.13f, score_num_2.transform.localPosition.y, score_num_2.transform.localPosition.z);
		}
		else if (text.Length == 3)
		{
			score_num_1.gameObject.SetActive(value: true);
			score_num_2.gameObject.SetActive(value: true);
			score_num_3.gameObject.SetActive(value: true);
			// Digits are read from the end of the string: for 305, score_num_1 gets 5 at 0.25,
			// score_num_2 gets 0 at 0 and score_num_3 gets 3 at -0.25.
			score_num_1.sprite = RHUD.GetInstance().GetNumberSprite(int.Parse(text.Substring(2, 1)));
			score_num_2.sprite = RHUD.GetInstance().GetNumberSprite(int.Parse(text.Substring(1, 1)));
			score_num_3.sprite = RHUD.GetInstance().GetNumberSprite(int.Parse(text.Substring(0, 1)));
			score_num_1.transform.localPosition = new Vector3(0.25f, score_num_1.transform.localPosition.y, score_num_1.transform.localPosition.z);
			score_num_2.transform.localPosition = new Vector3(0f, score_num_2.transform.localPosition.y, score_num_2.transform.localPosition.z);
			score_num_3.transform.localPosition = new Vector3(-0.25f, score_num_3.transform.localPosition.y, score_num_3.transform.localPosition.z);
		}
		else if (text.Length == 4)
		{
			score_num_1.gameObject.SetActive(value: true);
			score_num_2.gameObject.SetActive(value: true);
			score_num_3.gameObject.SetActive(value: true);
			score_num_4.gameObject.SetActive(value: true);
			score_num_1.sprite = RHUD.GetInstance().GetNumberSprite(int.Parse(text.Substring(3, 1)));
			score_num_2.sprite = RHUD.GetInstance().GetNumberSprite(int.Parse(text.Substring(2, 1)));
			score_num_3.sprite = RHUD.GetInstance().GetNumberSprite(int.Parse(text.Substring(1, 1)));
			score_num_4.sprite = RHUD.GetInstance().GetNumberSprite(int.Parse(text.Substring(0, 1)));
			// Four digits sit at 0.37, 0.13, -0.13 and -0.37, symmetric about 0.
			score_num_1.transform.localPosition = new Vector3(0.37f, score_num_1.transform.localPosition.y, score_num_1.transform.localPosition.z);
			score_num_2.transform.localPosition = new Vector3(0.13f, score_num_2.transform.localPosition.y, score_num_2.transform.localPosition.z);
			score_num_3.transform.localPosition = new Vector3(-0.13f, score_num_3.transform.localPosition.y, score_num_3.transform.localPosition.z);
			score_num_4.transform.localPosition = new Vector3(-0.37f, score_num_4.transform.localPosition.y, score_num_4.transform.localPosition.z);
		}
	}
}
