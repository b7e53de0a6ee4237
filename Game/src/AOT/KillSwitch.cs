/*
 * Bit flags naming fifteen features; NONE is 0 and every other member is its own single bit.
 */
using System;

namespace AOT
{
	/// <summary>
	/// Members combine with bitwise OR; for example SHOP | IAP is 8 + 32 = 40, and testing it for
	/// SHOP gives true.
	/// </summary>
	[Flags]
	public enum KillSwitch
	{
		NONE = 0,
		PUSHNOTIFICATIONS = 1,
		HASOFFERS = 2,
		FEEDBACK = 4,
		SHOP = 8,
		BANNER = 16,
		IAP = 32,
		CHAT = 64,
		SOCIAL_SHARING = 128,
		ACHIEVEMENTS = 256,
		TRADING = 512,
		MARKETINGMODE = 1024,
		CHEATS = 2048,
		MULTIWORLD = 4096,
		EVENT_IS_ACTIVE = 8192,
		RECEIPT_VALIDATION = 16384
	}
}
