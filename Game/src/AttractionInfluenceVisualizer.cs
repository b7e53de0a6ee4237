/*
 * Serializable holder for the labels and icon objects used to show attraction influences, filled
 * in the Unity inspector.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class AttractionInfluenceVisualizer
{
    public const Int32 MAX_POPULATION_INFLUENCES = 4;

    [SerializeField]
    public List<UILabel> labels = new List<UILabel>();
    [SerializeField]
    public List<GameObject> icons = new List<GameObject>();
}
