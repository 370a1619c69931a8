// Stand-in for the Google+ button plug-in: nothing is drawn; the button is shown once made, until
// Hide. Each call prints one line.
using UnityEngine;

public enum AN_PlusBtnSize
{
    SIZE_STANDARD
}

public enum AN_PlusBtnAnnotation
{
    ANNOTATION_BUBBLE
}

public class AN_PlusButton
{
    public bool IsShowed { get; private set; }

    public AN_PlusButton(string url, AN_PlusBtnSize size, AN_PlusBtnAnnotation annotation)
    {
        IsShowed = true;
        Debug.Log("[plus] button for " + url + " shown");
    }

    public void SetPosition(int x, int y)
    {
        Debug.Log("[plus] button placed at " + x + ", " + y);
    }

    public void Hide()
    {
        IsShowed = false;
        Debug.Log("[plus] button hidden");
    }
}
