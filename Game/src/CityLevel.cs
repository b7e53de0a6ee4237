/*
 * Pairs a city level name with its numeric value, caching a lowercase name for case-insensitive
 * lookup.
 */
using System;

[Serializable]
public class CityLevel {
	public string name;
	public int value;
	public string lowerName;
	
	public CityLevel(string name, int value) {
		this.name = name;
		this.value = value;
		lowerName = name.ToLowerInvariant();
	}
	
	public override string ToString() {
		return string.Format("<{0}:{1}>", name, value);
	}
}
