/*
 * Abstract base for ship detail panels. DetailView finds it under its detail items, registers it
 * by its interests and pushes ship and player info into it; the collapse and fade hooks default to
 * doing nothing.
 */
using UnityEngine;
using AOT.Views;
using com.alvoria.anno.go;
using com.alvoria.anno.trade;

public abstract class ShipDetailVisualizerBehaviour : MonoBehaviour, IDetailVisualizer, IShipDetailVisualizer
{
    public abstract string[] interests { get; }

    public abstract void updateSharedShipDetails(Ship ship);

    public abstract void updatePlayerInfo(PlayerInfoVO playerInfo);

    public virtual void collapse()
    {
    }

    public virtual void collapseNow()
    {
    }

    public virtual void fadeOut()
    {
    }
}
