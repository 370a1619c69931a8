/*
 * Blinks a sprite after StartBlim by toggling it between transparent and opaque white every 0.05
 * s, then leaves it white and stops after about 3 s.
 */
using UnityEngine;

public class BlockBlim : MonoBehaviour
{
    float waitForColor;
    public SpriteRenderer spriteCurrent;
    Color alphaColor = new Color(1F, 1F, 1F, 0F);
    float waitForFinish;
    bool isStart;
    bool isGameOverColorChange;

    void Update()
    {
        waitForColor += Time.deltaTime;
        waitForFinish += Time.deltaTime;
        if (isStart && waitForColor >= 0.05F)
        {
            waitForColor = 0;
            if (isGameOverColorChange)
            {
                isGameOverColorChange = false;
                spriteCurrent.color = alphaColor;
            }
            else
            {
                isGameOverColorChange = true;
                spriteCurrent.color = Color.white;
            }
            // The finish check runs only on a toggle tick, so it fires on the first tick past 3 s;
            // white is set here, after the toggle, so the sprite ends visible.
            if (waitForFinish > 3F)
            {
                spriteCurrent.color = Color.white;
                waitForFinish = 0;
                waitForColor = 0;
                isStart = false;
            }
        }
    }

    public void StartBlim()
    {
        isStart = true;
        waitForFinish = 0;
        waitForColor = 0;
    }
}
