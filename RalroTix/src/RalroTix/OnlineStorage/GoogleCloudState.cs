/*
 * Keeps a key-value dictionary in memory and mirrors it to Google Play Games cloud state slot 0 as
 * JSON text. mData stays null until the first load completes, and until then every accessor does
 * nothing or returns null or false. Edits set a dirty flag. synchronize copies the dictionary into
 * a send snapshot and uploads it, or loads when nothing is pending. Only one request runs at a
 * time: each load or save callback clears the in-progress flag and starts the next step. A
 * finished load sends any queued snapshot, and a finished save reloads.
 */
using System.Collections.Generic;

using GooglePlayGames;
using GooglePlayGames.BasicApi;
using RalroTix;
using UnityEngine;



namespace RalroTix.OnlineStorage {
	/// <summary>
	/// This is specific code, using the Google Play Game services API to carry the data.
	/// </summary>
	public class GoogleCloudState : OnStateLoadedListener {

		/// <summary>
		/// This is a copy taken by synchronize, so edits made after the copy don't change an upload
		/// that is already queued.
		/// </summary>
		private Dictionary<string, object> mSendData = new Dictionary<string, object>();

		private Dictionary<string, object> mData;
		private bool mIsDirty;
		private bool mNewDataToSend;
		/// <summary>
		/// Set when a load or save starts and cleared only in the callbacks. While it is set,
		/// triggerLoad and triggerSend return without doing anything.
		/// </summary>
		private bool mSynchonizationInProgress;

		private const int SLOT_ID = 0;

		public GoogleCloudState() {
			if ( Social.Active != null )
				triggerLoad();
		}

		public bool isCloudAvailable() {
			if ( !isAuthenticated() )
				return false;
			// The first check after sign-in starts a load and still reports false. The cloud
			// becomes available only once OnStateLoaded has created mData.
			if ( mData == null ) {
				triggerLoad();
				return false;
			}
			return true;
		}

		private static bool isAuthenticated() {
			return Social.Active != null && PlayGamesPlatform.Instance.IsAuthenticated ();
		}

		public void synchronize() {

			if ( !isAuthenticated() || mData == null ) {
				return;
			}

			// The snapshot is refreshed even while a request is in flight, so the upload that
			// follows carries the newest edits.
			if ( mIsDirty ) {
				mSendData.Clear();
				mSendData.addAll( mData );
				mIsDirty = false;

				mNewDataToSend = true;
			}

			// The queued send is not lost. OnStateLoaded sends it directly, and OnStateSaved
			// reloads, which then sends it.
			if ( mSynchonizationInProgress ) {
				return;
			}

			if ( mNewDataToSend )
				triggerSend ();
			else
				triggerLoad ();
		}

		private void triggerLoad() {
			if ( !isAuthenticated() || mSynchonizationInProgress )
				return;

			mSynchonizationInProgress = true;
		
			((PlayGamesPlatform)Social.Active).LoadState( SLOT_ID, this );
		}

		private void triggerSend() {
			if ( !isAuthenticated() || mSynchonizationInProgress )
				return;

			mSynchonizationInProgress = true;
			mNewDataToSend = false;

			var serializedData = System.Text.Encoding.Default.GetBytes ( Prime31.Json.encode ( mSendData ) );

			((PlayGamesPlatform)Social.Active).UpdateState ( SLOT_ID, serializedData, this );
		}


		#region OnStateLoadedListener implementation

		public void OnStateLoaded(bool success, int slot, byte[] data)
		{
			if (slot != SLOT_ID)
				return;

			// Local edits not yet uploaded are kept; the server copy only replaces clean data.
			if (success && data != null && data.Length > 0 && !mIsDirty && !mNewDataToSend) {
				// The bytes are decoded with the platform default encoding, matching the encoding
				// that triggerSend uses.
				var stringData = System.Text.Encoding.Default.GetString ( data );
				if ( !stringData.isNullOrEmpty() )
					mData = Prime31.Json.decode<Dictionary<string, object>>( stringData );
			}

			// A failed or empty load still leaves an empty dictionary, so the cloud counts as
			// available afterwards.
			if (mData == null)
				mData = new Dictionary<string, object> ();

			mSynchonizationInProgress = false;

			if ( mNewDataToSend )
				triggerSend();

		}

		public byte[] OnStateConflict(int slot, byte[] localData, byte[] serverData)
		{
			// Conflicts always resolve to the server bytes.
			return serverData;
		}

		public void OnStateSaved(bool success, int slot)
		{
			// success == false means that there was an error and the state could not be saved and is
			// no longer valid. You will need to get the current state from the server before resolving
			// any conflicts.
			mSynchonizationInProgress = false;

			// A reload runs after every save, whether it succeeded or not.
			triggerLoad();
		}

		#endregion

		#region mimik Dictionary methods

		public void setValue ( object value, string key ) {
			// Writes made before the first load, or with a null or empty key, are dropped without
			// any sign.
			if ( mData == null || key.isNullOrEmpty() )
				return;
			mData[key] = value;
			mIsDirty = true;
		}

		public object getValue( string key ) {
			if ( mData == null || !mData.ContainsKey( key ) )
				return null;

			return mData[key];
		}

		public void removeValue ( string key ) {
			if ( mData == null )
				return;
			mData.Remove ( key );
			mIsDirty = true;
		}

		public bool hasKey ( string key ) {
			if ( mData == null )
				return false;
			return mData.ContainsKey ( key );
		}

		public List<object> allKeys () {
			if ( mData == null )
				return null;

			return new List<object>( mData.Keys.cast<object>().toList() );
		}

		public void removeAll () {
			if ( mData == null )
				return;

			mData.Clear();
			mIsDirty = true;
		}

		#endregion

	}

}
