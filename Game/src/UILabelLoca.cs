using UnityEngine;

using AOT.Mediators;
using AOT.Views;
using com.alvoria.anno.gui;
using com.alvoria.anno.gui.view;

/// <summary>
/// A label that shows a localized text: the text of its id in its group, with the replacements
/// filled in. The text is looked up on Start, on every setLocalizedText and, through the label's
/// own LocaMediator, on every change of language.
/// </summary>
public class UILabelLoca : UILabel, ILocaUILabel
{
	public string group = "LAB";
	public string id;

	private flash.Array mReplacements;

	public void Start()
	{
		if ( ApplicationFacade.instance != null ) {
			ApplicationFacade.instance.registerMediator( new LocaMediator { name = mediatorName, viewComponent = this } );
		}
		if ( !string.IsNullOrEmpty( id ) ) { setLocalizedText(); }
	}

	public void OnDestroy()
	{
		if ( ApplicationFacade.instance != null ) {
			ApplicationFacade.instance.removeMediator( mediatorName );
		}
	}

	private string mediatorName
	{
		get { return LocaMediator.NAME + GetInstanceID(); }
	}

	/// <summary>
	/// Values for the text's placeholders, used from the next setLocalizedText on.
	/// </summary>
	public void setReplacements( flash.Array replacements )
	{
		mReplacements = replacements;
	}

	public void setLocalizedText()
	{
		text = LocaManager.getInstance().getText( group, id, mReplacements );
	}

	/// <summary>
	/// A label without an id keeps the text the code gave it.
	/// </summary>
	void ILocaUILabel.setLocalizedText()
	{
		if ( !string.IsNullOrEmpty( id ) ) { setLocalizedText(); }
	}

	public void setLocalizedText( string group, string id )
	{
		this.group = group;
		this.id = id;
		setLocalizedText();
	}
}
