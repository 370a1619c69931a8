/*
 * Displays the run's apple counts, one TextMesh per colour. SetAppleCount writes the number into
 * the field picked by the colour and leaves the other four unchanged. An AppleColor value outside
 * the five named ones matches no branch and changes nothing.
 */
using UnityEngine;

/// <summary>
/// The top bar of the run: one apple count for each colour.
/// </summary>
public class GUI_Top : MonoBehaviour
{
    public enum AppleColor
    {
        GREEN,
        YELLOW,
        RED,
        BLUE,
        PURPLE
    }

    public TextMesh green_count;
    public TextMesh yellow_count;
    public TextMesh red_count;
    public TextMesh blue_count;
    public TextMesh purple_count;

    public void SetAppleCount(int _count, AppleColor _color)
    {
        if (_color == AppleColor.GREEN)
        {
            // Concatenating with an empty string turns the int into its decimal text, e.g. 12
            // becomes "12".
            green_count.text = string.Empty + _count;
        }
        else if (_color == AppleColor.YELLOW)
        {
            yellow_count.text = string.Empty + _count;
        }
        else if (_color == AppleColor.RED)
        {
            red_count.text = string.Empty + _count;
        }
        else if (_color == AppleColor.BLUE)
        {
            blue_count.text = string.Empty + _count;
        }
        else if (_color == AppleColor.PURPLE)
        {
            purple_count.text = string.Empty + _count;
        }
    }
}
