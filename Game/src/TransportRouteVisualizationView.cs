using com.alvoria.anno.gui.view;
using com.alvoria.anno.gui.view.game.vo;

using UnityEngine;

/// <summary>
/// The picture of the transport route the wizard builds: the route's name (the player types it
/// in), the two islands joined by an arrow for each leg, and the ship halfway between them. The
/// leg being loaded has its arrow lit.
/// </summary>
public class TransportRouteVisualizationView : MonoBehaviour
{
	public UIInput routeNameInput;
	public UILabel shipNameLabel;
	public UILabel departureIslandNameLabel;
	public UILabel destinationIslandNameLabel;

	public GameObject islandVisualization;
	public Transform departureMarker;
	public Transform destinationMarker;

	public GameObject shipIcon;

	public UIWidget departureArrow;
	public UIWidget returnArrow;
	public Color arrowColor = Color.white;
	public Color arrowHighlightColor = new Color(1f, 0.92f, 0.016f, 1f); // Unity's yellow

	public void setRouteName(RouteGVO route)
	{
		routeNameInput.text = route.name;
	}

	public string getRouteName()
	{
		return routeNameInput.text;
	}

	public void setShipName(string shipName)
	{
		shipNameLabel.text = shipName;
	}

	public void setDepartureIslandName(string islandName)
	{
		departureIslandNameLabel.text = islandName;
	}

	public void setDestinationIslandName(string islandName)
	{
		destinationIslandNameLabel.text = islandName;
	}

	/// <summary>
	/// Names the route's islands and puts the markers on their slots.
	/// </summary>
	public void setIslands(RouteGVO route, Transform departure, Transform destination)
	{
		setDepartureIslandName(LocaManager.instance.getOptionalLocalizedIslandName(route.startIsland.name));
		setDestinationIslandName(LocaManager.instance.getOptionalLocalizedIslandName(route.targetIsland.name));
		place(departureMarker, departure.position);
		place(destinationMarker, destination.position);
	}

	/// <summary>
	/// Names the route's ship and puts its icon halfway between the islands.
	/// </summary>
	public void setShip(RouteGVO route, Transform departure, Transform destination)
	{
		setShipName(route.ship != null ? route.ship.name : string.Empty);
		if (shipIcon != null)
		{
			place(shipIcon.transform, (departure.position + destination.position) * 0.5f);
		}
	}

	public void showIslandVisualization()
	{
		setActive(islandVisualization, true);
	}

	public void hideIslandVisualization()
	{
		setActive(islandVisualization, false);
	}

	public void showShipIcon()
	{
		setActive(shipIcon, true);
	}

	public void hideShipIcon()
	{
		setActive(shipIcon, false);
	}

	/// <summary>
	/// Lights or dims the arrow of the outward leg (departure) or of the way back.
	/// </summary>
	public void setArrowSpriteHighlight(bool departure, bool highlight)
	{
		UIWidget arrow = departure ? departureArrow : returnArrow;
		if (arrow != null)
		{
			arrow.color = highlight ? arrowHighlightColor : arrowColor;
		}
	}

	private static void place(Transform marker, Vector3 worldPosition)
	{
		if (marker != null)
		{
			Vector3 position = marker.position;
			marker.position = new Vector3(worldPosition.x, worldPosition.y, position.z);
		}
	}

	private static void setActive(GameObject go, bool active)
	{
		if (go != null)
		{
			go.SetActive(active);
		}
	}
}
