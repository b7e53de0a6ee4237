/*
 * Plays a scripted introduction in which the configured characters appear one after another, each
 * with a 3D portrait, a typewriter mood text and a camera move to a grid position, while a
 * temporary ship is placed on the visible island. initializeSequence sets up one character. A
 * chain of tween callbacks then runs portrait-in and mood-in, and after a click runs mood-out and
 * portrait-out. A two-step countdown joins the camera pan with the portrait-out tween, and
 * finishSequence then starts the next character or ends the run and saves that it finished.
 */
using System;
using System.Linq;
using com.alvoria.anno;
using com.alvoria.anno.clientlogic;
using com.alvoria.anno.gui;
using com.alvoria.anno.gui.model;
using com.alvoria.anno.gui.model.vo;
using com.alvoria.anno.gui.view;
using com.alvoria.anno.ship;
using com.alvoria.anno.go;
using com.alvoria.anno.island;

using RalroTix;
using RalroTix.Gui;

using UnityEngine;

using AOT.Gui;
using AOT.Views;
using AOT.Views.Util;
using AOT.SaveSystem;

using G = com.alvoria.anno.@global;


public class FirstContactView : UiViewBehaviour
{
	#region Constants

	private const string CHARACTER_MODEL_POSTFIX = "_3d";
	private const string ANIMATION_ID_ANGRY = "angry";
	private const string ANIMATION_ID_NEUTRAL = "neutral";
	private const string ANIMATION_ID_FRIENDLY = "friendly";
	private const int MOOD_LABEL_MAX_CHARS_WITHOUT_SCROLLING = 200;
	//Whitespace-workaround: Prevent that line break will be removed.
	//The whitespace itself is not visible because its in front and after the string.			
	private const string MOOD_TEXT_VISIBILITY_WORKAROUND = "\n                                                                      ";

	#endregion


	#region Fields

	public ExpanderCollapser expander;
	
	public IconHolder rightCharacterIcon;

	public IconHolder leftCharacterIcon;

	public TypeWriter typeWriter;

	public GameObject characterMoodBox;

	/// <summary>
	/// Defines all characters and determines their sequence.
	/// </summary>
	public FirstContactCharacter[] characters;

	public FirstContactShip shipParams;
	
	public UIDraggablePanel moodScrollPanel;

	public UIButtonTween moodButtonTween;

	public UIButtonTween portraitButtonTween;
	
	/// <summary>
	/// When true, every hide resets the run even in the middle of the sequence, so the next show
	/// starts over at the first character.
	/// </summary>
	public bool alwaysResetOnHide = false;

	#endregion

	#region Properties

	static GameInputState gameinputReader {																	
		get {
			return AotGlobals.gameInputReader.gameInputState;
		}
	}
		
	public FirstContactCharacter currentCharacter {
		get {
			return mCurrentCharacterId >=0 && mCurrentCharacterId < characters.Length
				? characters[mCurrentCharacterId]
				: null;
		}
	}
	
	#endregion


	#region Fields - Private

	private ShipVO mShipVO;
	/// <summary>
	/// -1 means no character. initializeSequence increments this before reading currentCharacter,
	/// so the first step is index 0, and currentCharacter is null for any value outside the array.
	/// </summary>
	private int mCurrentCharacterId = -1;
	/// <summary>
	/// Set from the start of an entrance or exit until its last tween callback; while set, it
	/// blocks clicks and overlapping transitions.
	/// </summary>
	private bool mInCharacterShowTransition;

	/// <summary>
	/// Needs two decrements per character: one when the pan ends (panFinished, or at once when the
	/// camera is only centered) and one from tweenHidePortraitFinished.
	/// </summary>
	private RalroTix.CountdownActionInvoker mCountdownAction;

	private bool mIsActive = false;

	#endregion	
	
	#region UiViewBehaviour impl.

	public override void Awake()
	{
		base.Awake();
		mCountdownAction = new CountdownActionInvoker(2, finishSequence);	//adjust number of countdowns to number of game features wich should be finished before character change
	}
	
	//gets called when window is shown
	public override void show()
	{
		InputGameInterface.enableZoom = false;

		loadingRoot.SetActive(true);
		if (characters == null || characters.Length <= 0) {
			UiView.FIRST_CONTACT.requestHide();
			return;
		}

		// A show during an active run only restarts the portrait animation; otherwise leftover
		// state is cleared and a new run begins.
		if (mIsActive == false) {
			reset();
			initializeFirstContact();
		}
		else {
			updateCharacterAnimation(rightCharacterIcon.icon);
		}
	}

	private void overrideGameStartingPositionWithFirstCharacterGridIndex() {
		var firstCharacter = F.firstOrDefault(characters);
		if (firstCharacter != null) {
			gameinputReader.setGameStartGridIndexOverride(firstCharacter.panToGridId);
		}
	}

	//gets called when window is hiding
	public override void hide()
	{	
		InputGameInterface.enableZoom = true;

		if (mIsActive == false || alwaysResetOnHide) {
			reset();

			//Set Position to last character's ship
			//Last character has to be panOverMap otherwise empty darkblue screen gets shown at the end of firstcontact
			for (int i = characters.Length - 1; i >= 0; i--) {
				// Any character with panOverMap triggers the centering, but the position used is
				// the last character's panToGridId.
				if (characters[i].panOverMap) {
					int x = characters[characters.Length - 1].panToGridId;
					gameinputReader.center(x);
					break;
				}
			}
		}

		loadingRoot.SetActive(false);

	}

	/// <summary>
	/// Returns the run state to idle: tweens snapped to their reversed end and hidden, the portrait
	/// show callback reattached, no current character, the countdown rewound, the ship removed, and
	/// the pan and start-grid override cancelled.
	/// </summary>
	private void reset() {
		mIsActive = false;
		moodButtonTween.onFinished = null;
		moodButtonTween.setToEndPosition(AnimationOrTween.Direction.Reverse);
		moodButtonTween.gameObject.SetActive(false);
		portraitButtonTween.onFinished = null;
		portraitButtonTween.setToEndPosition(AnimationOrTween.Direction.Reverse);
		portraitButtonTween.gameObject.SetActive(false);
		mInCharacterShowTransition = false;
		resetPortraitTweenCallback();

		mCurrentCharacterId = -1;
		if (mCountdownAction != null) {
			mCountdownAction.reset();
		}
		removeShip();
		gameinputReader.cancelPanToPosition();
		gameinputReader.resetGameStartGridIndexOverride();
	}

	private void initializeFirstContact() {
		
		mIsActive = true;

		// initializeShip is handed to E.execAfterFailingPredicate together with the
		// no-visible-island check; because it may run later, initializeShip rechecks mIsActive
		// itself.
		E.execAfterFailingPredicate(() => G.ui.mVisibleIslandId <= 0, initializeShip);	//Ensure settlement is visable by prohibiting immediate execute
		initializeSequence();
		overrideGameStartingPositionWithFirstCharacterGridIndex();
	}

	private void initializeSequence() {	
		mCurrentCharacterId ++;
		var character = currentCharacter;
		
		rightCharacterIcon.setIcon(getCharacterIconName(), updateCharacterAnimation, null);
		
		mCountdownAction.reset();
		// Example with panOverMap false: the camera centers at once and the countdown drops from 2
		// to 1, so only the portrait hide tween is left before finishSequence. With panOverMap
		// true, both panFinished and that tween must arrive.
		if (character.panOverMap) {
			gameinputReader.panToPosition(character.panToGridId, character.panSpeed, panFinished);
		}
		else {
			gameinputReader.cancelPanToPosition();
			gameinputReader.center(character.panToGridId);
			mCountdownAction.decrement();
		}
		
		// DontRequireReceiver keeps a target that lacks the named method from raising an error.
		if (character.callbackInitTarget != null && character.callbackInitFunction != string.Empty) {
			character.callbackInitTarget.SendMessage(character.callbackInitFunction, gameObject, SendMessageOptions.DontRequireReceiver);
		}

		// A delayed entrance may run after reset, which is why startCharacterEntrance rechecks its
		// state.
		if (character.displayDelay != 0) {
			RalroTix.E.execWithDelay(character.displayDelay, startCharacterEntrance);
		}
		else {
			startCharacterEntrance();
		}
	}
	
	#endregion	

	
	#region UiButton callbacks
	
	/// <summary>
	/// Clicks go to triggerNextState while the typewriter runs; once it has stopped, a click starts
	/// the exit unless a transition is in progress.
	/// </summary>
	public void onQuestMoodClick()
	{
		if (typeWriter.stopped) {
			if (mInCharacterShowTransition == false) {
				startCharacterExit();
			}
		}
		else {
			typeWriter.triggerNextState();
		}
	}		
	
	#endregion
	
	
	#region Character show - hide sequence, TweenListeners 
	
	private void startCharacterEntrance()
	{
		
		if(mInCharacterShowTransition || mIsActive == false || mCurrentCharacterId < 0)
		{
			return;
		}
		
		mInCharacterShowTransition = true;
		
		typeWriter.start(getCharacterMood());
		portraitButtonTween.Play(true);
	}

	private void startCharacterExit()
	{
		if(mInCharacterShowTransition || mIsActive == false)
		{
			return;
		}
		
		mInCharacterShowTransition = true;
		// Reverse play of the mood tween reaches tweenHideMoodFinished because
		// tweenShowMoodFinished swapped the callback.
		moodScrollPanel.ResetPosition();
		moodButtonTween.Play(false);
	}
	
	/// <summary>
	/// The portrait tween's callback alternates between the show and hide handlers; this restores
	/// the show handler after reset and after each portrait hide.
	/// </summary>
	private void resetPortraitTweenCallback()
	{
		portraitButtonTween.onFinished = tweenShowPortraitFinished;
	}
	
	private void tweenShowPortraitFinished(UITweener tween)
	{
		moodButtonTween.onFinished = tweenShowMoodFinished;
		moodButtonTween.Play(true);
	}

	private void tweenShowMoodFinished(UITweener tween)
	{
		mInCharacterShowTransition = false;
		moodButtonTween.onFinished = tweenHideMoodFinished;
	}

	private void tweenHideMoodFinished(UITweener tween)
	{
		moodButtonTween.gameObject.SetActive(false);
		
		portraitButtonTween.onFinished = tweenHidePortraitFinished;
		portraitButtonTween.Play(false);
	}
	
	private void tweenHidePortraitFinished(UITweener tween)
	{
		portraitButtonTween.gameObject.SetActive(false);
		mInCharacterShowTransition = false;
		
		resetPortraitTweenCallback();
		mCountdownAction.decrement();
	}	

	private void panFinished()
	{
		mCountdownAction.decrement();
	}
	
	/// <summary>
	/// Check if more characters are existent and callback is a implementation
	/// </summary>
	private void finishSequence()
	{
		// Example with three characters: at index 1, 3 > 2, so character 1's finish message is
		// sent and character 2 starts. At index 2, 3 > 3 fails and finishFirstContact runs without
		// sending a finish message.
		if(characters.Length > mCurrentCharacterId + 1){
			var character = currentCharacter;
			if(character.callbackFinishTarget != null && character.callbackFinishFunction != string.Empty)
			{
				character.callbackFinishTarget.SendMessage(character.callbackFinishFunction, gameObject, SendMessageOptions.DontRequireReceiver);
			}
			initializeSequence();
		}
		else {
			finishFirstContact();		
		}
	}
	
	private void finishFirstContact() {
		
		// Cleared before the hide request so that hide() takes its reset path.
		mIsActive = false;
		UiView.FIRST_CONTACT.requestHide();
		
		SaveSystemProxy saveProxy = com.alvoria.anno.gui.ApplicationFacade.retrieveProxy<SaveSystemProxy>("SaveSystemProxy");
		saveProxy.playerData.finishedFirstContact = true;
        saveProxy.save();
	}
	
	#endregion

	#region Character's animation and display information
	private void updateCharacterAnimation(GameObject characterIcon) {
		E.execInLateUpdate(() => updateCharacterAnimationInternal(characterIcon));
	}
	
	private void updateCharacterAnimationInternal(GameObject characterIcon) {
		
		var animation = characterIcon.GetComponent<Animation>();
		if (animation != null) {
			// Neutral starts first and is cross-faded over one second into the mood clip, which is
			// neutral again for moods without a case.
			animation.Play(ANIMATION_ID_NEUTRAL);
			animation.CrossFade(getAnimationName(), 1f);
		}
	}
	
	private string getAnimationName()
	{		
		switch (currentCharacter.mood) {
			case MoodEnum.NEUTRAL:
				return ANIMATION_ID_NEUTRAL;
			case MoodEnum.FRIENDLY:
				return ANIMATION_ID_FRIENDLY;
			case MoodEnum.ANGRY:
				return ANIMATION_ID_ANGRY;					
			default:
				return ANIMATION_ID_NEUTRAL;	
		}
	}

	string getCharacterMood() {
		var key = LocaManager.instance.getText("QOM", currentCharacter.locaKey);
		if (key.hasChars()) {
			// Example: a 250-character text is over the 200 limit and gets the newline-and-spaces
			// suffix, while a 150-character one is returned unchanged. A text without characters
			// gives string.Empty.
			if (key.Length > MOOD_LABEL_MAX_CHARS_WITHOUT_SCROLLING) {
				return key + MOOD_TEXT_VISIBILITY_WORKAROUND;
			}
			return key;
		}
		return string.Empty;
	}


	//Combines the character icon name and the 3D model postfix
	string getCharacterIconName() {
		 // Example: characterIcon X gives X_3d, and a null characterIcon falls back to a fixed
		 // default name before the suffix.
		 return $"{currentCharacter.characterIcon ?? "Northburgh"}{CHARACTER_MODEL_POSTFIX}";
	}

	#endregion
	
	#region Ships
	
	private void initializeShip() {
		// Builds the ship once per run and only while active, so a late call after reset does
		// nothing; without a ship controller only the value object is kept.
		if (mShipVO == null && mIsActive == true) {
			mShipVO = new ShipVO();
			mShipVO.entityNr = -1;
			mShipVO.islandId = G.ui.mVisibleIslandId;
			mShipVO.zoneId = G.ui.mVisibleZoneId;
			mShipVO.visualShip.definitionId = shipParams.shipDefId;
			mShipVO.visualShip.capacityIndex = shipParams.shipDefId;
			mShipVO.visualShip.sailIndex = shipParams.shipDefId;
			mShipVO.visualShip.taskIndex = shipParams.shipDefId;
			mShipVO.queuePos = 0;
			mShipVO.slotId = -1;
			if (shipController != null) {
				Ship ship = shipController.updateVisualShip(mShipVO);
				ship.startTime = G.ui.getGameTimeMSec();
				ship.duration = shipParams.duration;
				ship.setDirection(IslandDirection.byOrdinal(shipParams.direction));
				ship.mLastState = mShipVO.state;
				ship.evadeStartA = -1;
				ship.evadeStartB = -1;
				Calculations.convertStreetGridToPixelPos(shipParams.startGridIdx, ref ship.startPos);
				Calculations.convertStreetGridToPixelPos(shipParams.endGridIdx, ref ship.endPos);
			}
		}
	}

	/// <summary>
	/// mShipVO is cleared even when there is no controller, so the next run builds a fresh ship.
	/// </summary>
	private void removeShip() {
		if (mShipVO != null) {
			if (shipController != null) {
				shipController.removeShip(mShipVO);
			}
			mShipVO = null;
		}
	}
	
	private static ShipController shipController {
		get {
			return G.ui == null
				? null
				: G.ui.mShipController;
		}
	}
	
	#endregion
}

[Serializable]
public class FirstContactCharacter
{
	public string locaKey;
	public string characterIcon;
	public MoodEnum mood;
	public double displayDelay;
	public GameObject callbackInitTarget;
	public GameObject callbackFinishTarget;
	/// <summary>
	/// Empty names, the default, mean no message is sent.
	/// </summary>
	public string callbackInitFunction = string.Empty;
	public string callbackFinishFunction = string.Empty;
	
	/// <summary>
	/// True pans to panToGridId at panSpeed and waits for panFinished; false centers the camera
	/// there at once.
	/// </summary>
	public bool panOverMap;
	public int panToGridId;
	public float panSpeed;
	
	public FirstContactCharacter(string locaKey, string characterIcon)
	{
		this.locaKey = locaKey;
		this.characterIcon = characterIcon;
	}

}

/// <summary>
/// Parameters for the temporary ship: direction goes to IslandDirection.byOrdinal, and the grid
/// indices become the ship's start and end pixel positions.
/// </summary>
[Serializable]
public class FirstContactShip
{
	public int shipDefId;
	public int duration;
	public int direction;
	public int startGridIdx;
	public int endGridIdx;
}
