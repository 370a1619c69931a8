/*
 * Plain holder for the saved values that Core.LoadSaveGame fills from PlayerPrefs.
 */
using UnityEngine;

public class SaveGameData
{
    public int version;
    public int green_apple;
    public int yellow_apple;
    public int red_apple;
    public int blue_apple;
    public int purple_apple;
    public int best_distance;
    public int boots_click;
    public int basket_click;
    public string skin_info = string.Empty;
}
