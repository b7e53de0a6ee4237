using System;
using UnityEngine;

public class EventScreenViewCase : MonoBehaviour
{
    public UILabelLoca textWithTimeLeft;

    /// <summary>
    /// Update the screen with the amount of time left.
    /// 
    /// @param secondsLeft Seconds until the event expires.
    /// </summary>
    public void update (
        float secondsLeft )
    {
        // A missing label makes the call do nothing.
        if (textWithTimeLeft == null)
        {
            return;
        }

        string secondsText = AnnoNGUIExtensions.getSingleTimeText(secondsLeft);
        // The time text is passed in as the first replacement and then localized.
        textWithTimeLeft.setReplacements( new flash.Array(){ secondsText } );
        textWithTimeLeft.setLocalizedText();
    }
}
