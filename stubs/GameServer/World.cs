// Stand-in for the game server: the world it holds, read from world.xml.
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Xml.Linq;
using com.alvoria.anno.component;
using com.alvoria.anno.island;
using com.alvoria.anno.communication;

public class PlayerEntry
{
	public int id;
	public string token;
	public string name;
}

/// <summary>An island: its map (IslandVO and IsoMapVO, named by mapName) and its components.</summary>
public class IslandEntry
{
	public int id;
	public string mapName;
	public IslandVO islandVO;
	public IsoMapVO isoMap;
	public List<ComponentVO> components;
}

/// <summary>
/// One player, the components of the player's zone, the islands and the definitions of the game
/// (GameSettingsFile writes them). Handlers change it under the lock sync; the time runs on from
/// world.xml's time in seconds.
/// </summary>
public partial class World
{
	public readonly object sync = new object();
	public readonly Queue<ServerResponseVO> pending = new Queue<ServerResponseVO>();
	public readonly int jobId;
	public PlayerEntry player;
	public List<ComponentVO> zone;
	public List<IslandEntry> islands = new List<IslandEntry>();
	public XElement settings;
	public List<com.alvoria.anno.avatar.AvatarPartDefinitionVO> avatarParts;
	public List<com.alvoria.anno.consumption.TaxGenerationVO> taxGenerations;
	public string language;
	public int ccVersion;

	private readonly Stopwatch mClock = Stopwatch.StartNew();
	private double mStartTime;
	private int mLastEntityNr;

	private World()
	{
		jobId = System.Environment.ProcessId;
	}

	public static World load(string path)
	{
		XElement root = XDocument.Load(path).Root;
		var world = new World();
		world.mStartTime = (double)root.Attribute("time");
		world.language = (string)root.Attribute("language");
		XElement player = root.Element("player");
		world.player = new PlayerEntry
		{
			id = (int)player.Attribute("id"),
			token = (string)player.Attribute("token"),
			name = (string)player.Attribute("name"),
		};
		// mail, friends and guilds (P5): the other players (with their islands) and their guilds
		world.others.AddRange(root.Elements("others").Elements().Select(p => new OtherPlayer { id = (int)p.Attribute("id"), name = (string)p.Attribute("name"), islands = p.Elements("island").Select(readIsland).ToList() }));
		world.guilds.AddRange(VoXml.readAll<com.alvoria.anno.guild.ClientGuildVO>(root.Element("guilds")));
		world.zone = VoXml.readAll<ComponentVO>(root.Element("zone"));
		world.islands.AddRange(root.Elements("island").Select(readIsland));
		world.settings = root.Element("settings");
		world.avatarParts = VoXml.readAll<com.alvoria.anno.avatar.AvatarPartDefinitionVO>(root.Element("avatarParts"));
		world.taxGenerations = VoXml.readAll<com.alvoria.anno.consumption.TaxGenerationVO>(world.settings.Element("taxGenerations"));
		world.mLastEntityNr = world.zone.Concat(world.islands.SelectMany(i => i.components)).Max(c => c.entityNr);
		return world;
	}

	private static IslandEntry readIsland(XElement island)
	{
		return new IslandEntry
		{
			id = (int)island.Attribute("id"),
			mapName = (string)island.Attribute("map"),
			islandVO = (IslandVO)VoXml.read(island.Element("IslandVO")),
			isoMap = (IsoMapVO)VoXml.read(island.Element("IsoMapVO")),
			components = VoXml.readAll<ComponentVO>(island.Element("components")),
		};
	}

	public bool isSession(string user, string token)
	{
		return user == player.id.ToString() && token == player.token;
	}

	public bool isSession(int user, string token)
	{
		return isSession(user.ToString(), token);
	}

	/// <summary>Seconds of game time, as the client keeps it.</summary>
	public double serverTime
	{
		get { return mStartTime + mClock.Elapsed.TotalSeconds; }
	}

	public IslandEntry home
	{
		get { return islands[0]; }
	}

	public IslandEntry island(int id)
	{
		return islands.Find(island => island.id == id);
	}

	public int newEntityNr()
	{
		return ++mLastEntityNr;
	}

	/// <summary>
	/// Changes the server makes on its own, not asked by a call (made through a Request as a
	/// handler makes them, on the home island): the next long poll hands them to the client.
	/// </summary>
	public void change(System.Action<Request> changes)
	{
		lock (sync)
		{
			var request = new Request(this, new ServerCallVO { type = COMMAND.ANNO_GET_UPDATES, currentIslandId = home.id });
			changes(request);
			pending.Enqueue(new ServerResponseVO { type = COMMAND.ANNO_GET_UPDATES, data = request.accept(), dsoAuthUser = player.id, dsoAuthToken = player.token });
			System.Threading.Monitor.PulseAll(sync);
		}
	}

	/// <summary>Puts the component in place of the one with its entity number, else at the end.</summary>
	public static void put(List<ComponentVO> components, ComponentVO component)
	{
		int index = components.FindIndex(c => c.entityNr == component.entityNr);
		if (index < 0)
		{
			components.Add(component);
		}
		else
		{
			components[index] = component;
		}
	}
}
