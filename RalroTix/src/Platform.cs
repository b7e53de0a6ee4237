/*
 * Runs the app's memory tracker on a repeating Unity timer and forwards memory warnings to it. The
 * repeat period follows the inspector's updateInterval: Start and every Update compare it with the
 * last applied value and reschedule when it differs. The lifecycle hooks only log. The static
 * helpers read /proc/meminfo and report the active anonymous memory in bytes, or the plain Active
 * figure if that line is missing.
 */
using System;
using System.IO;

using RalroTix;
using RalroTix.Logging;
using RalroTix.Remote;
using RalroTix.Resources;

using UnityEngine;



public class Platform : MonoBehaviour {
	static public Platform instance;
	private float mUpdateInterval;
	private readonly RalroTix.Memory mMemory;
	public float updateInterval = 0.1f;
	
	

	/// <summary>
	/// Each construction overwrites the static instance, so the static memory property reads the
	/// most recently constructed Platform and needs one to exist.
	/// </summary>
	public Platform () {
		instance = this;

		mMemory = new RalroTix.Memory();
	}

	static public RalroTix.Memory memory {
		get { return instance.mMemory; }
	}

	#region MonoBehaviour implementation
	
	public void Start () {
		// need to check updateInterval every time
		changeUpdateTick();
	}
	
	#endregion

	/// <returns>memory information</returns>
	public RalroTix.Memory getMemory() {
		return mMemory;
	}

	// check we havn't changed interval in inspector
	public void Update () {
		// need to check updateInterval every time
		changeUpdateTick();
	}

	/// tick every updateInterval seconds
	public void updateTick() {
		mMemory.update();
	}

	public void onMemoryWarning() {
		Log.xwarn( "PLATFORM", "Platform.onMemoryWarning(START)" );
		mMemory.memoryWarning();
		Log.xwarn( "PLATFORM", "Platform.onMemoryWarning(END)" );
	}

	public void onLaunched() {
		Log.xwarn( "PLATFORM", "Platform.onLaunched()" );
	}

	public void onActivate() {
		Log.xwarn( "PLATFORM", "Platform.onActivate()" );
	}

	public void onDeactivate() {
		Log.xwarn( "PLATFORM", "Platform.onDeactivate()" );
	}

	public void onTerminate() {
		Log.xwarn( "PLATFORM", "Platform.onTerminate()" );
	}

	/// private
	
	// changeUpdateTick monitors the updateInterval float
	// incase the user updates it in the inspector
	private void changeUpdateTick() {
		// mUpdateInterval starts at 0, so the first call from Start schedules the timer unless
		// updateInterval is also 0. Changing the interval from 0.1 to 0.5 cancels the old schedule
		// and restarts with a 0.5 s first delay and period. CancelInvoke stops every pending
		// Invoke on this component, so two schedules never run at once.
		if ( mUpdateInterval != updateInterval ) {
			this.CancelInvoke();
			mUpdateInterval = updateInterval;
			// The call is resolved by name, so renaming updateTick stops the tick without a
			// compile error.
			this.InvokeRepeating("updateTick", mUpdateInterval, mUpdateInterval);
		}
	}

	public static uint getUsedMemory() {
		return (uint)getUsedMemoryNative();
	}

	/// <summary>
	/// Returns the Active(anon) value as soon as it is found; otherwise it returns the last Active:
	/// value seen. An unreadable file yields whatever fallback was collected so far, 0 at most.
	/// </summary>
	public static int getUsedMemoryNative() {
		const string activeAnonLineStart = "Active(anon):";
		const string activeLineStart = "Active:";

		int activeFallback = 0;
	
		try {
			string[] memInfo = File.ReadAllLines( "/proc/meminfo" );
			for ( int i = 0; i < memInfo.Length; ++i ) {
				if ( memInfo[i].StartsWith( activeAnonLineStart ) ) {
					return getMemInfo( memInfo[i], activeAnonLineStart );
				} else if ( memInfo[i].StartsWith( activeLineStart ) ) {
					activeFallback = getMemInfo( memInfo[i], activeLineStart );
				}
			}
		} catch ( Exception ) {
		}

		return activeFallback;
	}

	/// <returns>the memory size is bytes (original unit is kB)</returns>
	private static int getMemInfo( string line, string lineStart ) {
		// For "Active(anon):   123456 kB" the prefix is cut, the rest is trimmed to "123456 kB",
		// the first token is parsed, and 123456 * 1024 = 126418944 is returned.
		line = line.Substring( lineStart.Length );
		line = line.Trim();
		string[] numberUnit = line.Split( ' ' );
		if ( numberUnit.Length >= 1 ) {
			int value;
			if ( int.TryParse( numberUnit[0], out value ) ) {
				return value * 1024;
			}
		}
		return 0;
	}
}
