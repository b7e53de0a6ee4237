/*
 * Keeps a static table of shared UI atlases indexed by GlobalAtlasesNames. Slots are filled either
 * by GlobalAtlasSetter components on Awake or by loadGlobalAtlases, which requests each enum name
 * from the resource database and stores the result in a callback. getGlobalAtlas returns null
 * until the table exists, and a slot stays null until it is filled.
 */
using System;
using RalroTix.Resources;
using UnityEngine;

#region GlobalAtlasSetter

public	class GlobalAtlasSetter : MonoBehaviour
{
	public	GlobalAtlases.GlobalAtlasesNames		atlasToSet;
	public	UIAtlas								atlas;

	public		void		Awake()
	{
		GlobalAtlases.setGlobalAtlas(atlasToSet, atlas);
	}

}

#endregion

public	class GlobalAtlases
{

	#region type: GlobalAtlasesNames

	public enum GlobalAtlasesNames
	{
		Loading,
		HUD,
		Screens,
		AvatarParts,
		QuestgiverIcons
	}

	#endregion

	private	static	UIAtlas[]				mAtlases						= null;
	/// <summary>
	/// Must equal the number of GlobalAtlasesNames members, five, because enum values index the
	/// array directly.
	/// </summary>
	private static	int						numAtlases						= 5;

	public	static	UIAtlas					getGlobalAtlas(GlobalAtlasesNames atlasName)
	{
		return mAtlases == null ? null : mAtlases[(int)atlasName];
	}

	public	static void				setGlobalAtlas(GlobalAtlasesNames atlasName, UIAtlas atlas)
	{
		initGlobalAtlases();
		mAtlases[(int)atlasName] = atlas;
	}

	private	static	void		initGlobalAtlases()
	{
		if(mAtlases == null)
		{
			mAtlases = new UIAtlas[numAtlases];
		}
	}

	#region static

	public	static	void		loadGlobalAtlases()
	{
		initGlobalAtlases();
		
		string[] atlasNames = Enum.GetNames(typeof(GlobalAtlasesNames));
		
		ResourceDatabase		resourceDatabase			= ResourceBehaviour.resourceDatabase;
		
		for(int i = 0; i < atlasNames.Length; i++)
		{
			string	atlasName	= atlasNames[i];
			// Copied per iteration so each callback captures its own index rather than the shared
			// loop variable, which ends at the array length.
			int		atlasId		= i;

			resourceDatabase.getAsset<UIAtlas>(atlasName, (UIAtlas loadedAtlas) => atlasLoaded(atlasId, atlasName, loadedAtlas), (string errorMsg) => failedToLoadAtlas(atlasId, atlasName, errorMsg));
		}
	}

	private	static	void		failedToLoadAtlas(int atlasId, string atlasname, string errorMsg)
	{
	}

	private	static	void		atlasLoaded(int atlasId, string atlasname, UIAtlas loadedAtlas)
	{
		mAtlases[atlasId] = loadedAtlas;
	}

	#endregion

}
