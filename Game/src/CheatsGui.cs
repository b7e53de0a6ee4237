/*
 * Debug cheat menu drawn through Unity's immediate-mode OnGUI with a SimpleGui dialog. A drag
 * gesture toggles it when the CHEATS kill switch allows. Opening pushes the inspector amounts into
 * the sibling Cheats component, and the first OnGUI after opening builds the main dialog once and
 * the goods-type chooser if it is missing. Buttons call Cheats directly. The chooser, a separate
 * serializable helper, replaces the main dialog while it is open and reports the picked type back
 * through its onClose callback.
 */
using UnityEngine;
using AOT;
using Assets.Plugins.RalroTix.SimpleGui;
using RalroTix;
using com.alvoria.anno;
using com.alvoria.anno.clientlogic;
using com.alvoria.anno.good;
using com.alvoria.anno.gameobjects;
using System.Collections.Generic;
using System.Linq;

[RequireComponent(typeof(Cheats))]
[ExecuteInEditMode]
[RequireComponent(typeof(DragGestureRecognizer))]
public class CheatsGui : MonoBehaviour
{
	/// <summary>
	/// These are button captions; LABEL_APPLY is the button that runs the time skip.
	/// </summary>
	private const string LABEL_ADD					= "+";
	private const string LABEL_REMOVE				= "-";
	private const string LABEL_APPLY				= "x";
	private const string LINE_NAME_ISLAND			= "Island";
	private const string BUTTON_ISLAND_COPY			= "copy";
	private const string BUTTON_ISLAND_NUKE			= "NUKE";
	private const string BUTTON_ISLAND_PASTE		= "paste";
	private const string LINE_NAME_COINS			= "Coins";
	private const string LINE_NAME_RUBIES			= "Rubies";
	private const string LINE_NAME_GOODS			= "Goods";
	private const string BUTTON_GOODS_CHOOSER		= "Select Goods Type";
	private const string BUTTON_CLOSE				= "Close";
	private const string SKIP_TIME_TITLE			= "Skip Time";

	/// <summary>
	/// When true, the copy/NUKE/paste island row is added at the top of the dialog.
	/// </summary>
	public		bool				allowIslandHandling				= false;
	/// <summary>
	/// These are the amounts used per button press, not balances. They are also shown in the row
	/// labels, e.g. Coins: 50000.
	/// </summary>
	public		int					coins							= 50000 ;
	public		int					rubies							= 10000 ;
	public		int					goods							= 100	;
	public		int					minutesToSkip					= 180;

	/// <summary>
	/// Slider range for the minutes to skip, 1 to 1440 by default.
	/// </summary>
	public		int					minutesToSkipMin				= 1;
	public		int					minutestoSkipMax				= 1440;

	/// <summary>
	/// toggleGui iterates this on every toggle, so it needs an assigned array with no null entries.
	/// The objects are deactivated while the menu is open.
	/// </summary>
	public		GameObject[]		disableGameObjectsOnShow		= null;
	public		GameObject			debugInformation				= null;

	public		Vector2				dialogSize						= new Vector2(600, 550);
	public		int					padding							= 20;
	public		int					fontSize						= 30;
	public		int					islandLinePadding				= 30;
	public		Vector2				smallButtonSize					= new Vector2(60, 50);

	public		CheatsGuiGoodsTypeChooser		goodsTypeChooser	= new CheatsGuiGoodsTypeChooser();
	
	/// <summary>
	/// mShowMenu is the open state. mWasShown records that OnGUI already ran its one-time setup for
	/// the current opening.
	/// </summary>
	private		bool							mShowMenu						= false;
	private		bool							mShowGoodsTypesChooser			= false;
				internal bool					mShowRequestFromEditor			= false;
	private		bool							mWasShown						= false;
	/// <summary>
	/// Starts at ALL, matching the chooser's initial selection at index 0.
	/// </summary>
	private		string							mCurrentGoodsType				= CheatsGuiGoodsTypeChooser.ALL_GOODS_TYPES;
	private		Cheats							mCheats							= null;
	private		DragGestureRecognizer			mRecognizer						= null;
	private		SimpleDialog					mDialog							= null;
	/// <summary>
	/// These are kept so their text can be rewritten when the slider moves or the goods type
	/// changes. The paste button exists only when the island row was built.
	/// </summary>
	private		SimpleLabel						mMinutesToSkipLabel				= null;
	private		SimpleLabel						mGoodsLabel						= null;
	private		SimpleButton					mPastIslandButton				= null;

	#region Properties

	public		bool			isShown
	{
		get { return mShowMenu;		}
	}

	public		bool			showRequestFromEditor
	{
		set { mShowRequestFromEditor = value;		}
	}

	#endregion

	#region MonoBehaviour

	/// <summary>
	/// Runs before the first OnGUI, so onClose is set before the chooser builds its dialog. That
	/// matters because the Ok button takes the delegate's value at build time.
	/// </summary>
	public void Start()
	{
		mCheats		= GetComponent<Cheats>();
		mRecognizer = GetComponent<DragGestureRecognizer>();

		// Every drag start toggles the menu, whether it is opening or closing it.
		mRecognizer.OnDragBegin += (DragGestureRecognizer source) =>
		{
			toggleGui();
		};

		goodsTypeChooser.onClose = onGoodsTypeChooserClosed;
	}

	#endregion

	#region GUI

	void toggleGui()
	{
		// While the kill switch is off the menu can neither open nor close.
		if(!KillSwitches.isEnabled(KillSwitch.CHEATS))
		{
			return;
		}

		mShowMenu = !mShowMenu;
		// Keeps the editor request flag in step with the actual state.
		mShowRequestFromEditor	= mShowMenu;

		foreach(GameObject go in disableGameObjectsOnShow)
		{
			go.SetActive(!mShowMenu);
		}

		if(mShowMenu)
		{
			// Pushes rubies, coins and skip minutes into Cheats. The goods amount is pushed on
			// each press instead.
			updateCheatValues();
		}
		else
		{
			// Clearing this makes the next opening rerun setup, which also returns from the
			// chooser view to the main dialog.
			mWasShown = false;
		}

	}

	void updateCheatValues()
	{
		if(mCheats == null)
			return;

		mCheats.rubies			= rubies;
		mCheats.coins			= coins;
		mCheats.minutesToSkip	= minutesToSkip;
	}

	public void OnGUI()
	{
		if(mCheats == null || !mShowMenu)
		{
			return;
		}

		if(!mWasShown)
		{
			mWasShown = true;
			mShowGoodsTypesChooser = false;
			// The main dialog is built once and reused on later openings, so inspector layout
			// values changed afterwards do not apply.
			if(mDialog == null)
			{
				createSimpleGui();
			}

			// This is retried on every opening while the chooser has no dialog, which stays the
			// case when the goods list is empty.
			if(!goodsTypeChooser.hasDialog)
			{
				goodsTypeChooser.createDialog();
			}
		}

		drawGui();
	}

	void drawGui()
	{
		if(mDialog == null)
		{
			return ;
		}

		// A null skin makes GUI use Unity's default skin for this draw. The previous skin is
		// restored afterwards, so other OnGUI code is unaffected.
		GUISkin oldSkin = GUI.skin;
		GUI.skin = null;
	
		// The chooser replaces the main dialog. Without a chooser dialog, the main one is drawn
		// even if the flag is set.
		if(mShowGoodsTypesChooser && goodsTypeChooser.hasDialog)
		{
			goodsTypeChooser.draw();
		}
		else
		{
			// Refreshed every frame so the paste button follows whether Cheats holds a copied
			// layout.
			updatePastIslandStatus();
			mDialog.draw();
		}

		GUI.skin = oldSkin;
	}

	#endregion

	#region SimpleDialog

	void createSimpleGui()
	{
		GUISkin oldSkin = GUI.skin;
		GUI.skin = null;

		mDialog				= new SimpleDialog();
		mDialog.size		= dialogSize;
		mDialog.padding		= padding;

		// The optional info button toggles the debug object's active state.
		if(debugInformation != null)
		{
			SimpleButton infoButton = new SimpleButton();
			infoButton.onPressed	= () =>
			{
				debugInformation.SetActive(!debugInformation.activeSelf);
			};

			infoButton.text		= "i";
			infoButton.width	= smallButtonSize.x;

			mDialog.addChild(infoButton);
		}

		if(allowIslandHandling)
		{
			SimpleContainer islandLine = createIslandLine();
			mDialog.addChild(islandLine);
		}

		// The gap doubles when nothing sits above it. With padding 20, the space is 40 when there
		// is neither an info button nor an island row, otherwise 20.
		int topPadding			= debugInformation == null && !allowIslandHandling ? padding * 2: padding;
		SimpleSpace topSpace	= new SimpleSpace();
		topSpace.space			= topPadding;

		mDialog.addChild(topSpace);

		SimpleContainer coinsLine = createAddRemoveLine(LINE_NAME_COINS, coins, () =>
		                                                {
			mCheats.giveCoins();
		}, () => 
                        {
			mCheats.trashCoins();
		});

		mDialog.addChild(coinsLine);

		SimpleContainer rubiesLine = createAddRemoveLine(LINE_NAME_RUBIES, rubies, () =>
		{
			mCheats.giveRubies();
		}, () => 
		{
			mCheats.trashRubies();
		});
		
		mDialog.addChild(rubiesLine);

		// Slider moves go straight to setMinutesToSkip, and the x button then calls skipTime with
		// the minutes already stored. The label comes back through out for later updates.
		SimpleContainer skipTimeLine = createSliderLine(SKIP_TIME_TITLE, minutesToSkip, minutesToSkipMin, minutestoSkipMax, setMinutesToSkip, () => 
		{
			mCheats.skipTime();
		}, out mMinutesToSkipLabel);

		mDialog.addChild(skipTimeLine);

		SimpleSpace space1		= new SimpleSpace();
		space1.space			= padding;
		mDialog.addChild(space1);

		SimpleButton goodsTypeSelectionButton = new SimpleButton();
		goodsTypeSelectionButton.text = BUTTON_GOODS_CHOOSER;
		goodsTypeSelectionButton.onPressed = () =>
		{
			mShowGoodsTypesChooser = true;
		};
		goodsTypeSelectionButton.fontSize = fontSize;

		mDialog.addChild(goodsTypeSelectionButton);

		// The initial label reads e.g. Goods (ALL): 100. It is kept in mGoodsLabel so it can be
		// rewritten after a new type is chosen.
		SimpleContainer goodsLine = createAddRemoveLine(getGoodsLabelText(), goods, addCurrentGoodsType, trashCurrentGoodsType, out mGoodsLabel);

		mDialog.addChild(goodsLine);

		SimpleSpace space2		= new SimpleSpace();
		space2.space			= padding;
		mDialog.addChild(space2);

		SimpleButton closeButton = new SimpleButton();
		closeButton.text = BUTTON_CLOSE;
		// Close reuses toggleGui, so it also obeys the kill switch and reactivates the hidden
		// objects.
		closeButton.onPressed = toggleGui;
		closeButton.fontSize = fontSize;

		mDialog.addChild(closeButton);
	
		// Layout is computed against the screen height at build time.
		mDialog.onUpdateLayout(Screen.height);

		GUI.skin = oldSkin;
	}

	SimpleContainer createIslandLine()
	{
		SimpleContainer islandLine		= new SimpleContainer();
		islandLine.currentLayout		= SimpleContainer.Layout.HORIZONTAL;
		islandLine.padding				= islandLinePadding;

		SimpleLabel islandTitleLabel	= new SimpleLabel();
		islandTitleLabel.text			= LINE_NAME_ISLAND;
		islandTitleLabel.fontSize		= fontSize;

		islandLine.addChild(islandTitleLabel);		

		SimpleButton copyButton			= new SimpleButton();
		copyButton.text					= BUTTON_ISLAND_COPY;
		copyButton.fontSize				= fontSize;
		copyButton.onPressed			= copyIsland;

		islandLine.addChild(copyButton);		
		
		SimpleButton nukeButton			= new SimpleButton();
		nukeButton.text					= BUTTON_ISLAND_NUKE;
		nukeButton.fontSize				= fontSize;
		nukeButton.onPressed			= Cheats.nukeIsland;

		islandLine.addChild(nukeButton);

		mPastIslandButton				= new SimpleButton();
		mPastIslandButton.text			= BUTTON_ISLAND_PASTE;
		mPastIslandButton.fontSize		= fontSize;
		mPastIslandButton.onPressed		= pasteIsland;

		islandLine.addChild(mPastIslandButton);

		// Sets the paste button's starting enabled state from whether a layout was copied.
		updatePastIslandStatus();
		
		return islandLine;
	}

	void updatePastIslandStatus()
	{
		if(mCheats == null || mPastIslandButton == null)
		{
			return;
		}

		mPastIslandButton.enabled = mCheats.hasIslandLayout();
	}

	#region add remove style

	/// <summary>
	/// Overload for rows whose label never changes; the label is discarded.
	/// </summary>
	SimpleContainer createAddRemoveLine(string title, int value, System.Action add, System.Action remove)
	{
		SimpleLabel label;
		return createAddRemoveLine(title, value, add, remove, out label);
	}

	SimpleContainer createAddRemoveLine(string title, int value, System.Action add, System.Action remove, out SimpleLabel label)
	{
		// Builds a horizontal row: the value label, then + and - buttons bound to the given
		// actions.
		SimpleContainer team		= new SimpleContainer();
		team.currentLayout			= SimpleContainer.Layout.HORIZONTAL;
		team.padding				= padding;

		string labelText			= getLabelValueText(title, value);
		
		SimpleLabel labelValue		= new SimpleLabel();
		labelValue.text				= labelText;
		labelValue.fontSize			= fontSize;
		
		label						= labelValue;
		
		team.addChild(label);
		
		SimpleButton addButton		= createSmallButton(LABEL_ADD, add);			
		team.addChild(addButton);
		
		SimpleButton removeButton	= createSmallButton(LABEL_REMOVE, remove);			
		team.addChild(removeButton);

		return team;
	}

	/// <summary>
	/// Takes a float so int values convert implicitly. Whole values print without decimals, e.g.
	/// ("Skip Time", 180) gives "Skip Time: 180".
	/// </summary>
	string getLabelValueText(string title, float value)
	{
		return string.Format("{0}: {1}", title, value);
	}

	SimpleButton createSmallButton(string text, System.Action onPressed)
	{
		SimpleButton applyButton	= new SimpleButton();
		applyButton.text			= text;
		applyButton.onPressed		= onPressed;
		// The size comes from smallButtonSize, 60 by 50 by default.
		applyButton.width			= smallButtonSize.x;				
		applyButton.height			= smallButtonSize.y;
		applyButton.fontSize		= fontSize;
		return applyButton;
	}

	/// <summary>
	/// Builds a vertical stack: a header row with the value label and the apply button, then an
	/// integer-mode slider over minValue..maxValue that starts at value.
	/// </summary>
	SimpleContainer createSliderLine(string title, int value, int minValue, int maxValue, System.Action<float> valueChanged, System.Action apply, out SimpleLabel label)
	{
		SimpleContainer sliderLine	= new SimpleContainer();
		// Uses half padding between the header and the slider, 10 with the defaults.
		sliderLine.padding			= padding / 2;

		SimpleContainer header		= new SimpleContainer();
		header.currentLayout		= SimpleContainer.Layout.HORIZONTAL;
		header.padding				= padding;
		sliderLine.addChild(header);

		string labelText			= getLabelValueText(title, value);
		
		SimpleLabel labelValue		= new SimpleLabel();
		labelValue.text				= labelText;
		labelValue.fontSize			= fontSize;
		
		label						= labelValue;
		
		header.addChild(label);	

		SimpleButton applyButton	= createSmallButton(LABEL_APPLY, apply);

		header.addChild(applyButton);

		SimpleHSlider slider		= new SimpleHSlider();
		slider.value				= value;
		slider.minValue				= minValue;
		slider.maxValue				= maxValue;
		slider.onValueChanged		= valueChanged;
		slider.integerMode			= true;
		slider.thumbSize			= fontSize;

		sliderLine.addChild(slider);

		return sliderLine;
	}

	#endregion

	#region Island

	void copyIsland()
	{
		mCheats.getLayout();
	}

	/// <summary>
	/// The paste button is disabled whenever hasIslandLayout is false, so this runs only after a
	/// copy.
	/// </summary>
	void pasteIsland()
	{
		mCheats.useLayout(null);
	}

	#endregion

	#region Goods

	string getGoodsLabelText()
	{
		return string.Format("{0} ({1})", LINE_NAME_GOODS, mCurrentGoodsType);
	}

	/// <summary>
	/// Invoked by the chooser's Ok button. It leaves the chooser view, adopts its selection and
	/// rewrites the goods label with the stored amount.
	/// </summary>
	void onGoodsTypeChooserClosed()
	{
		mShowGoodsTypesChooser = false;
		mCurrentGoodsType = goodsTypeChooser.currentGoodsType;
		mGoodsLabel.text = getLabelValueText(getGoodsLabelText(), goods);
	}

	void setMinutesToSkip(float minutes)
	{
		// The cast truncates, but the slider runs in integer mode so values are already whole.
		// Storing into Cheats here lets skipTime use the value at once.
		minutesToSkip = (int)minutes;
		mCheats.minutesToSkip = minutesToSkip;
		if(mMinutesToSkipLabel != null)
		{
			mMinutesToSkipLabel.text = getLabelValueText(SKIP_TIME_TITLE, minutesToSkip);
		}
	}

	void addCurrentGoodsType()
	{
		// Presses are ignored when no type is set or there is no Cheats component.
		if(mCurrentGoodsType.isNullOrEmpty() || mCheats == null)
		{
			return;
		}

		// The amount is copied on each press, so inspector edits to goods apply without reopening
		// the menu.
		mCheats.goods = goods;

		// ALL selects the bulk cheat. Any other value is a good name passed through goodName.
		if(mCurrentGoodsType == CheatsGuiGoodsTypeChooser.ALL_GOODS_TYPES)
		{
			mCheats.addGoods();
		}
		else
		{
			mCheats.goodName = mCurrentGoodsType;
			mCheats.addSingleGood();
		}
	}

	/// <summary>
	/// Mirror of addCurrentGoodsType that uses the trash cheats.
	/// </summary>
	void trashCurrentGoodsType()
	{
		if(mCurrentGoodsType.isNullOrEmpty()  || mCheats == null)
		{
			return;
		}

		mCheats.goods = goods;

		if(mCurrentGoodsType == CheatsGuiGoodsTypeChooser.ALL_GOODS_TYPES)
		{
			mCheats.trashGoods();
		}
		else
		{
			mCheats.goodName = mCurrentGoodsType;
			mCheats.trashSingleGood();
		}
	}

	#endregion

	#endregion


}

#region GoodsTypeChooser

/// <summary>
/// Grid dialog for picking one good name or ALL. createDialog gathers the names from all goods
/// groups, puts ALL at index 0 and builds the dialog. A selection change updates the current type
/// at once, and Ok invokes onClose so the owner can read currentGoodsType.
/// </summary>
[System.Serializable]
public class CheatsGuiGoodsTypeChooser
{
	#region consts

	public	const string			ALL_GOODS_TYPES						= "ALL";

	private	const string			BUTTON_OK							= "Ok";

	#endregion

	public	Vector2			resourceChooserDialogSize			= new Vector2(1024, 768);
	/// <summary>
	/// Number of columns in the selection grid.
	/// </summary>
	public	int				resoruceChooserColCount				= 4;
	public	int				padding								= 20;
	public	int				fontSize							= 30;
	public	System.Action 	onClose								= null;
	
	/// <summary>
	/// Index into mGoodsList. It is kept across dialog rebuilds, so the grid reopens on the same
	/// entry.
	/// </summary>
	private int				mCurrentGoodsTypeSelection			= 0;
	private string			mCurrentGoodsType					= ALL_GOODS_TYPES;
	private SimpleDialog	mDialog								= null;
	private	List<string>	mGoodsList							= new List<string>();

	public	string	currentGoodsType
	{
		get { return mCurrentGoodsType; }
	}

	public	bool	hasDialog
	{
		get { return mDialog != null; }
	}

	#region GUI

	public void createDialog()
	{
		// The list is replaced on each build, so a rebuild after destroyDialog reflects the
		// current goods data.
		mGoodsList	= getGoodsList();

		// With no goods, no dialog is created and hasDialog stays false, so the owner keeps
		// drawing its main dialog.
		if(mGoodsList.Count <= 0)
		{
			return ;
		}

		// ALL goes first so that the default selection, index 0, means all types; real names shift
		// up by one.
		mGoodsList.Insert(0, ALL_GOODS_TYPES);

		GUISkin oldSkin = GUI.skin;
		GUI.skin = null;

		mDialog				= new SimpleDialog();
		mDialog.size		= resourceChooserDialogSize;
		mDialog.padding		= padding;

		SimpleSelectionGrid resoucesGrid = new SimpleSelectionGrid();
		resoucesGrid.fontSize = fontSize;
		resoucesGrid.content = mGoodsList;
		resoucesGrid.xCount = resoruceChooserColCount;
		resoucesGrid.onSelectionChanged = setResourceType;
		resoucesGrid.selectedId = mCurrentGoodsTypeSelection;

		mDialog.addChild(resoucesGrid);

		SimpleButton closeButton = new SimpleButton();
		closeButton.fontSize = fontSize;
		// Copies the value onClose has now; a later reassignment of onClose does not reach this
		// button.
		closeButton.onPressed = onClose; 
		closeButton.text = BUTTON_OK;

		mDialog.addChild(closeButton);

		mDialog.onUpdateLayout( UnityEngine.Screen.height );
		
		GUI.skin = oldSkin;
	}

	public	void destroyDialog()
	{
		mDialog = null;
	}

	public	void draw()
	{
		if(mDialog == null)
		{
			return ;
		}

		mDialog.draw();
	}
	
	#endregion

	#region content
	
	void setResourceType(int selection)
	{
		// Indices outside the list are ignored, which leaves the previous selection in place.
		if(selection < 0 || selection >= mGoodsList.Count)
		{
			return ;
		}
		
		mCurrentGoodsTypeSelection = selection;
		mCurrentGoodsType = mGoodsList[selection];
	}

	List<string> getGoodsList()
	{
		// A set, because one good may be in several groups and must appear once. Grid order
		// follows the set's enumeration order, not the group order.
		HashSet<int> goodsInTypes = new HashSet<int>();

		foreach(GoodsGroupInfo ggi in @global.goodsGroups.toList())
		{
			foreach(int good in ggi.goods.toList())
			{
				goodsInTypes.Add(good);
			}
		}

		List<string> goodsList = new List<string>();

		foreach(int goodId in goodsInTypes)
		{
			string name = getGoodName(goodId);
			// Ids with no definition or with an empty name are skipped.
			if(!name.isNullOrEmpty())
			{
				goodsList.Add(name);
			}
		}

		return goodsList;
	}

	string getGoodName(int goodId)
	{
		GoodDefinitionVO good = GameSettingsVO.getGoodDefinitionUsingId(goodId);

		if(good != null)
		{
			return good.name;
		}

		return null;
	}

	#endregion
}

#endregion
