/*
 * Holds the ordered city level table, Peasant1 at 0 up to Imperial1 at 28, with lookups by
 * case-insensitive name, by value, and for the level after a given one.
 */
using System.Collections.Generic;

using System;
using RalroTix;

[Serializable]
public class CityLevels {
	/// <summary>
	/// Each value equals its list index, which getNext relies on: it tests the last index but then
	/// searches by value.
	/// </summary>
	public List<CityLevel> list = new List<CityLevel>(new CityLevel[]{
		new CityLevel("Peasant1", 0),
		new CityLevel("Peasant2", 1),
		new CityLevel("Peasant3", 2),
		new CityLevel("Peasant4", 3),
		new CityLevel("Peasant5", 4),
		new CityLevel("Peasant6", 5),
		new CityLevel("Peasant7", 6),
		new CityLevel("Citizen1", 7),
		new CityLevel("Citizen2", 8),
		new CityLevel("Citizen3", 9),
		new CityLevel("Citizen4", 10),
		new CityLevel("Citizen5", 11),
		new CityLevel("Citizen6", 12),
		new CityLevel("Patrician1", 13),
		new CityLevel("Patrician2", 14),
		new CityLevel("Patrician3", 15),
		new CityLevel("Patrician4", 16),
		new CityLevel("Patrician5", 17),
		new CityLevel("Patrician6", 18),
		new CityLevel("Patrician7", 19),
		new CityLevel("Patrician8", 20),
		new CityLevel("Noblemen1", 21),
		new CityLevel("Noblemen2", 22),
		new CityLevel("Noblemen3", 23),
		new CityLevel("Noblemen4", 24),
		new CityLevel("Noblemen5", 25),
		new CityLevel("Noblemen6", 26),
		new CityLevel("Noblemen7", 27),
		new CityLevel("Imperial1", 28),
	});
	
	public CityLevel getByName(string key) {
		// A null key throws here; otherwise it is compared with each entry's lowerName.
		string lowerKey = key.ToLowerInvariant();
		return F.firstOrDefault(list, cityLevel => cityLevel.lowerName == lowerKey);
	}
	
	public CityLevel getNext(int id) {
		// With 29 entries, id 28 yields null and id 27 looks up Imperial1.
		return (id == list.Count - 1) ? null : getById(id + 1);
	}
	
	public CityLevel getById(int id) {
		return F.firstOrDefault(list, cityLevel => cityLevel.value == id);
	}
}
