/*
 * Drives a palette of color buttons. Awake routes every button's click into selectedColor, which
 * highlights the buttons whose color equals the chosen one, swaps the disabled confirm object for
 * the enabled one and forwards the color to the callback provider. onConfirm forwards confirmation
 * the same way. setCallbackProvider must run before any selection or confirmation, because both
 * use the provider without a null check.
 */
using UnityEngine;
using System;

public class AvatarCreatorColorSelectionView : MonoBehaviour
{
    public ButtonColorSelection[] buttons;
    private IAvatarColorCallback mColorCallbackProvider;
    public GameObject confirmButtonEnabled;
    public GameObject confirmButtonDisabled;

    public void Awake()
    {
        // Assigning onClicked replaces any handler already on the button instead of adding to it.
        foreach(ButtonColorSelection b in this.buttons) {
            b.onClicked = new Action<Color>(selectedColor);
        }
    }
    
    public void setCallbackProvider(IAvatarColorCallback provider) {
        this.mColorCallbackProvider = provider;
    }
    
    public void selectedColor(Color color)
    {
        switchHighlightedState(color);
        enabledConfirmButton();
        this.mColorCallbackProvider.selectedColor(color);
    }

    private void enabledConfirmButton()
    {
        this.confirmButtonDisabled.SetActive(false);
        this.confirmButtonEnabled.SetActive(true);
    }

    public void onConfirm()
    {
        this.mColorCallbackProvider.confirmedColor();
    }

    public void switchHighlightedState(Color color)
    {
        // Every highlight is cleared before exact Color equality re-enables it, so buttons sharing
        // a color all light up and a color matching none leaves all cleared.
        foreach(ButtonColorSelection button in this.buttons) {
            button.GetComponent<ColorSelectionButtonHightlight>().selection.gameObject.SetActive(false);
            Color buttonColor = button.color;
            if (color == buttonColor) {
                button.GetComponent<ColorSelectionButtonHightlight>().selection.gameObject.SetActive(true);
            }
        }
    }
}
