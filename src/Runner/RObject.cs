using System.Collections.Generic;
using UnityEngine;

namespace Runner
{
    /// <summary>
    /// A pickup on the track: an apple of one of five colours, or a bomb. An Animator stands
    /// beside it.
    /// </summary>
    public class RObject : MonoBehaviour
    {
        public enum enTypeObject
        {
            AppleX1,
            AppleX2,
            AppleX3,
            AppleX4,
            AppleX5,
            Bomb
        }

        public enTypeObject BonusType;

        public Color appleColor = Color.white;

        public bool isActive;

        /// <summary>
        /// One sprite for each type, in the order of enTypeObject.
        /// </summary>
        public List<Sprite> listSprite = new List<Sprite>();

        /// <summary>
        /// Sets the type with its tag, sprite and colour (X1 green, X2 yellow, X3 red, X4 purple,
        /// X5 blue), and shows the object.
        /// </summary>
        public void Initialization(enTypeObject _type)
        {
            BonusType = _type;
            gameObject.tag = _type == enTypeObject.Bomb ? "Bomb" : "Apple";
            GetComponent<SpriteRenderer>().sprite = listSprite[(int)_type];
            if (_type == enTypeObject.AppleX1)
            {
                appleColor = new Color(0.37f, 0.59f, 0.06f);
            }
            else if (_type == enTypeObject.AppleX2)
            {
                appleColor = new Color(1f, 0.84f, 0f);
            }
            else if (_type == enTypeObject.AppleX3)
            {
                appleColor = new Color(0.82f, 0.26f, 0.15f);
            }
            else if (_type == enTypeObject.AppleX4)
            {
                appleColor = new Color(0.5f, 0.2f, 0.7f);
            }
            else if (_type == enTypeObject.AppleX5)
            {
                appleColor = new Color(0.2f, 0.4f, 0.9f);
            }
            else
            {
                appleColor = Color.white;
            }
            isActive = true;
            gameObject.SetActive(true);
        }
    }
}
