using UnityEngine;

using com.alvoria.anno.gui.view;

/// <summary>
/// A label that shows a localized text: the text of its id in its group, with the replacements
/// filled in. The text is looked up on Start and on every setLocalizedText.
/// </summary>
public class UILabelLoca : UILabel
{
	public string group = "LAB";
	public string id;

	private flash.Array mReplacements;

	public void Start()
	{
		if ( !string.IsNullOrEmpty( id ) ) { setLocalizedText(); }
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

	public void setLocalizedText( string group, string id )
	{
		this.group = group;
		this.id = id;
		setLocalizedText();
	}
}
