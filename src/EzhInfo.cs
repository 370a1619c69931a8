/// <summary>
/// One skin of the shop: its status and its prices. The status is stored as an int in "skin_info".
/// </summary>
[System.Serializable]
public class EzhInfo
{
    public enum SkinStatus
    {
        CLOSE,
        OPEN,
        SELECT
    }

    public SkinStatus skinStatus;

    /// <summary>
    /// Index into Core.listSkinEzh, and at ezhSkin - 1 into GUI_Shop.listShadowEzh.
    /// </summary>
    public int ezhSkin;

    public int green_price;
    public int yellow_price;
    public int red_price;
    public int blue_price;
    public int purple_price;
    public int dictance_price;
}
