/*
 * Inspector colour settings for tints, availability states and pulsing icon highlights.
 */
using System;
using UnityEngine;

public class TintColors : MonoBehaviour {
    public Color[] tintColors;

    public Color availableColor;
    public Color notAvailableColor;

    [Serializable]
    public class IconHighLightSettings {
        public Color hilightColor;
        public float timeClampValue = 0.5f;
        public float constVal = 2f;
        public float amplVal = 1.5f;
    };
    public IconHighLightSettings iconHighLightSettings;
};
