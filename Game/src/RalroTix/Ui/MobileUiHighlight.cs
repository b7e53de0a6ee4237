/*
 * Finds UI elements to highlight by name. An IUiHighlight exposes a UiHighlight whose lookup
 * returns every UiHighlightObject with that exact name, first from the serialized objects array
 * and then from entries added at runtime through add or addRange. Each object bundles highlight
 * and collider GameObjects with an optional onSetActive callback, which setActive forwards to.
 */
using System;
using System.Collections.Generic;
using RalroTix.Util;
using UnityEngine;

namespace RalroTix.Ui
{
	public static class HighlightExtensions
	{
		/// <summary>
		/// Returns an empty list instead of null when the target or its UiHighlight is missing or
		/// the name fails hasChars, so callers can loop over the result without checks.
		/// </summary>
		public static List<UiHighlightObject> getHighlightObjects(this IUiHighlight highlight, String highlightName)
		{
			if (highlight.hasUiHighlight() && highlightName.hasChars())
			{
				return highlight.uiHighlight.lookup(highlightName);
			}
			return new List<UiHighlightObject>();
		}

		private static bool hasUiHighlight(this IUiHighlight highlight)
		{
			return highlight != null && highlight.uiHighlight != null;
		}
	}

	[Serializable]
	public class UiHighlight
	{
		public UiHighlightObject[] objects;

		/// <summary>
		/// Objects added at runtime, emptied only by clear and kept apart from the inspector-set
		/// objects array.
		/// </summary>
		private readonly List<UiHighlightObject> mDynamicObjects = new List<UiHighlightObject>();

		public List<UiHighlightObject> lookup(String name)
		{
			List<UiHighlightObject> result = new List<UiHighlightObject>();

			addMatchingHighlightObjects(result, name, objects);
			addMatchingHighlightObjects(result, name, mDynamicObjects);

			return result;
		}

		/// <summary>
		/// A null source, such as an unset objects array, adds nothing; every entry with the name
		/// is returned, duplicates included.
		/// </summary>
		private static void addMatchingHighlightObjects(List<UiHighlightObject> result, String name, IList<UiHighlightObject> source)
		{
			if (source == null)
			{
				return;
			}

			for (int i = 0; i < source.Count; i++)
			{
				UiHighlightObject highlightObject = source[i];
				if (highlightObject.name == name)
				{
					result.Add(highlightObject);
				}
			}
		}

		public void add(UiHighlightObject obj)
		{
			mDynamicObjects.Add(obj);
		}

		public void addRange(List<UiHighlightObject> list)
		{
			mDynamicObjects.AddRange(list);
		}

		public void clear()
		{
			mDynamicObjects.Clear();
		}

		/// <summary>
		/// Reading returns an empty string and writing does nothing when the array has too few
		/// entries; name1 needs at least two.
		/// </summary>
		public String name0
		{
			get { return hasObjects() ? objects[0].name : String.Empty; }
			set { if (hasObjects()) objects[0].name = value; }
		}

		public String name1
		{
			get { return hasTwoObjects() ? objects[1].name : String.Empty; }
			set { if (hasTwoObjects()) objects[1].name = value; }
		}

		public bool hasObjects()
		{
			return objects.any();
		}

		private bool hasTwoObjects()
		{
			return objects.any() && objects.Length >= 2;
		}

		public override String ToString()
		{
			return String.Format("{0} {1}", objects.toString(), mDynamicObjects.toString());
		}
	}

	[Serializable]
	public class UiHighlightObject
	{
		public String name;
		public GameObject highlight;
		public GameObject collider;
		public Action<Boolean> onSetActive;

		public override String ToString()
		{
			return name;
		}

		/// <summary>
		/// Does nothing when no callback is set; otherwise passes the flag straight to it.
		/// </summary>
		public virtual void setActive(bool active)
		{
			if (onSetActive == null)
			{
				return;
			}
			onSetActive(active);
		}
	}
}
