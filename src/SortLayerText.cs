/*
 * Copies the chosen sorting layer and order onto the Renderer, also in edit mode. After the first
 * write it locks, and later edits to either field are ignored for the life of the component.
 */
using UnityEngine;

[ExecuteInEditMode]
public class SortLayerText : MonoBehaviour {

    public string SortingLayerName;

    public int SortingOrder;

    private bool isLock;
	
	// Update is called once per frame
	void Update () 
    {
        if (!isLock)
        {
            if (GetComponent<Renderer>().sortingLayerName != SortingLayerName || GetComponent<Renderer>().sortingOrder != SortingOrder)
            {
                isLock = true;
                GetComponent<Renderer>().sortingLayerName = SortingLayerName;
                GetComponent<Renderer>().sortingOrder = SortingOrder;
            }
        }
	}
}
