/*
 * Button subclass that, when clicked, plays the interface click sound, can activate MessageObject,
 * and forwards the click with SendMessage using no argument, the Argument string or Argument
 * parsed as an int. ButtonLanguage swaps a sprite to the English art unless the system language is
 * Russian, and Button runs that swap once in Start.
 */
using UnityEngine;

[System.Serializable]
public class ButtonLanguage
{
    public SpriteRenderer spriteRenderer;
    public Sprite LanguageEgn;

    /// <summary>
    /// The default art is Russian; on any other device language the English sprite is shown.
    /// </summary>
    public void Update()
    {
        if (Application.systemLanguage != SystemLanguage.Russian)
        {
            spriteRenderer.sprite = LanguageEgn;
        }
    }
}

public class Button : ButtonCore {

    public GameObject MessageObject;
    public string MethodName = string.Empty;
    public string Argument = string.Empty;
    public bool intArgument = false;
    public bool includeObject = false;
    public ButtonLanguage BLanguage;

    void Start ()
    {
	    // Only logs the problem; Clik still uses MessageObject and MethodName as they are.
	    if (MessageObject == null || MethodName == string.Empty)
	    {
            Debug.LogError("Button " + this.name);
        }
        // The swap runs only when an English sprite is assigned, and falls back to the
        // SpriteRenderer that ButtonCore cached in Awake.
        if (BLanguage.LanguageEgn)
        {
            if (!BLanguage.spriteRenderer)
            {
                BLanguage.spriteRenderer = spriteRenderer;
            }
            BLanguage.Update();
        }
	}
	
	void Update ()
    {
    }

    public override void Clik()
    {
        SoundsController.GetInstance().PlaySingle(SoundsController.Track.InterfaceClick);
        if (includeObject)
        {
            MessageObject.SetActive(true);
        }
        // An empty Argument sends the message with no parameter.
        if (Argument != string.Empty)
        {
            if (intArgument)
            {
                // Convert.ToInt32 parses the text, e.g. "5" sends 5; text that is not a number
                // throws.
                MessageObject.SendMessage(MethodName, System.Convert.ToInt32(Argument));
            }
            else
            {
                MessageObject.SendMessage(MethodName, Argument);
            }
        }
        else
        {
            MessageObject.SendMessage(MethodName);
        }
    }
}
