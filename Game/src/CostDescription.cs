/*
 * Holds one priced entry; calculateCosts multiplies the unit cost by numItems, which defaults to
 * 1.
 */
using System;

[Serializable]
public class CostDescription
{
    public Prefab icon;
    public int cost;
    public bool isPremium;
    public int numItems = 1;

    public int calculateCosts()
    {
        return cost * numItems;
    }
}
