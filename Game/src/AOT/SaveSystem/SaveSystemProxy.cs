using System;
using System.Text.Json;

using PureMVC.Patterns;

using RalroTix.OnlineStorage;
using RalroTix.SaveSystem;

namespace AOT.SaveSystem
{
	/// <summary>
	/// Holds the savegame: player progress, options, tracking counters and login data go to the
	/// device and to the cloud; device data stays on the device. Every part is stored as encrypted
	/// JSON under its own key.
	/// </summary>
	public class SaveSystemProxy : Proxy
	{
		public const string NAME = "SaveSystemProxy";

		public enum SaveSlot { DEVICE, CLOUD }

		/// <summary>
		/// What a savegame shows in the slot chooser; also names the player's avatar.
		/// </summary>
		[Serializable]
		public class SavegameDescripton
		{
			public DateTime date;
			public int playerLevel;
			public int people;
			public int coins;
			public string avatarUrl = string.Empty;
			public string avatarname = string.Empty;
		}

		private const string KEY_DESCRIPTION = "SaveSystem.description";
		private const string KEY_PLAYER = "SaveSystem.player";
		private const string KEY_OPTIONS = "SaveSystem.options";
		private const string KEY_TRACKING = "SaveSystem.tracking";
		private const string KEY_SENSIBLE = "SaveSystem.sensible";
		private const string KEY_DEVICE = "SaveSystem.device";

		private static readonly string[] SLOT_KEYS = { KEY_DESCRIPTION, KEY_PLAYER, KEY_OPTIONS, KEY_TRACKING, KEY_SENSIBLE };

		private static readonly JsonSerializerOptions JSON = new JsonSerializerOptions { IncludeFields = true };

		private readonly ISaveSystem mDevice;
		private readonly OnlineStorageBinding mCloud;

		public SavegameDescripton description;
		public PlayerData playerData;
		public Options options;
		public Tracking tracking;
		public SensibleData sensibleData;
		public DeviceData deviceData;

		public SaveSystemProxy() : this(new DeviceStorage(), new OnlineStorageBinding())
		{
		}

		public SaveSystemProxy(ISaveSystem device, OnlineStorageBinding cloud) : base(NAME)
		{
			mDevice = device;
			mCloud = cloud;
			resetData();
			deviceData = new DeviceData();
		}

		public bool isCloudAvailable
		{
			get { return mCloud != null && mCloud.isCloudAvailable(); }
		}

		/// <summary>
		/// Answers whether the cloud holds a savegame with a login token.
		/// </summary>
		public void checkCloudSavegameToken(Action<bool> callback)
		{
			var cloudSensible = isCloudAvailable ? read<SensibleData>(mCloud, KEY_SENSIBLE) : null;
			callback(cloudSensible != null && !string.IsNullOrEmpty(cloudSensible.gisToken));
		}

		/// <summary>
		/// Reads the savegame of the slot; parts the slot lacks get their defaults. Device data is
		/// always read from the device.
		/// </summary>
		public void load(SaveSlot slot)
		{
			ISaveSystem store = slot == SaveSlot.CLOUD ? mCloud : mDevice;
			description = read<SavegameDescripton>(store, KEY_DESCRIPTION) ?? new SavegameDescripton();
			playerData = read<PlayerData>(store, KEY_PLAYER) ?? new PlayerData();
			options = read<Options>(store, KEY_OPTIONS) ?? new Options();
			tracking = read<Tracking>(store, KEY_TRACKING) ?? new Tracking();
			sensibleData = read<SensibleData>(store, KEY_SENSIBLE) ?? new SensibleData();
			deviceData = read<DeviceData>(mDevice, KEY_DEVICE) ?? new DeviceData();
		}

		/// <summary>
		/// The description of the savegame a slot holds; null when it holds none.
		/// </summary>
		public SavegameDescripton getDescription(SaveSlot slot)
		{
			ISaveSystem store = slot == SaveSlot.CLOUD ? mCloud : mDevice;
			return read<SavegameDescripton>(store, KEY_DESCRIPTION);
		}

		/// <summary>
		/// Writes the savegame to the device and to the cloud.
		/// </summary>
		public void save()
		{
			saveOnlyDevice();
			writeSlot(mCloud);
		}

		/// <summary>
		/// Writes the savegame and the device data to the device only.
		/// </summary>
		public void saveOnlyDevice()
		{
			writeSlot(mDevice);
			write(mDevice, KEY_DEVICE, deviceData);
			mDevice.save();
		}

		/// <summary>
		/// Deletes the savegame on the device, device data included, and starts over with defaults.
		/// The cloud keeps its copy.
		/// </summary>
		public void resetLocal()
		{
			deleteSlot(mDevice);
			mDevice.deleteEncryptedKey(KEY_DEVICE);
			mDevice.save();
			resetData();
			deviceData = new DeviceData();
		}

		/// <summary>
		/// Deletes the savegame on the device and in the cloud.
		/// </summary>
		public void resetAll()
		{
			deleteSlot(mCloud);
			resetLocal();
		}

		private void resetData()
		{
			description = new SavegameDescripton();
			playerData = new PlayerData();
			options = new Options();
			tracking = new Tracking();
			sensibleData = new SensibleData();
		}

		private void writeSlot(ISaveSystem store)
		{
			write(store, KEY_DESCRIPTION, description);
			write(store, KEY_PLAYER, playerData);
			write(store, KEY_OPTIONS, options);
			write(store, KEY_TRACKING, tracking);
			write(store, KEY_SENSIBLE, sensibleData);
			store.save();
		}

		private static void deleteSlot(ISaveSystem store)
		{
			foreach (var key in SLOT_KEYS)
			{
				store.deleteEncryptedKey(key);
			}
			store.save();
		}

		private static void write<T>(ISaveSystem store, string key, T value)
		{
			store.setEncryptedString(key, JsonSerializer.Serialize(value, JSON));
		}

		/// <summary>
		/// Null when the key is missing or its text is no valid JSON of the type.
		/// </summary>
		private static T read<T>(ISaveSystem store, string key) where T : class
		{
			var json = store.getEncryptedString(key, null);
			if (string.IsNullOrEmpty(json))
			{
				return null;
			}
			try
			{
				return JsonSerializer.Deserialize<T>(json, JSON);
			}
			catch (JsonException)
			{
				return null;
			}
		}
	}
}
