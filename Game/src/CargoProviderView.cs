/*
 * Holds the cargo category item holders and a state machine for the selected category.
 */
using System;
using AOT.Views.Util;
using RalroTix.Util;
using UnityEngine;

public class CargoProviderView : MonoBehaviour
{
	[Serializable]
	public class CargoItemHolder : ItemHolder<CargoItemView, CostDescription>
	{
	}

   public StateMachine   selectedCargoTypeManager;

	public CargoItemHolder[] cargoCategories;


	public void setState(int nextState)
	{
		selectedCargoTypeManager.currentState = nextState;
	}

	public void Start()
	{
		selectedCargoTypeManager.start(0, clampCargoCategory);
	}

	/// <summary>
	/// Keeps states within 0 to 4: 7 becomes 4 and -1 becomes 0. Start begins the machine at state
	/// 0 with this clamp.
	/// </summary>
	public static int clampCargoCategory(int currentState)
	{
		return Mathf.Clamp(currentState, 0, 4);
	}
}
