/*
 * On Start, shows exactly one of three logo labels: the one matching LocalizationBinding's
 * language code fr, de or en, with the English label for any other code.
 */
using UnityEngine;
using RalroTix;
using RalroTix.Localization;

public class startupLogoLocalizedLabel : MonoBehaviour
{
	public GameObject label_de;
	public GameObject label_en;
	public GameObject label_fr;
	
	void Start ()
	{
		activateLocalizedLabel();
	}
	
	void activateLocalizedLabel()
	{
		// All three are hidden first so only the chosen label stays active.
		label_de.SetActive (false);
		label_en.SetActive (false);
		label_fr.SetActive (false);
		
		string currentLanguage = LocalizationBinding.getCurrentLanguage ();
		switch (currentLanguage) {
		case "fr":
			{
				label_fr.SetActive (true);
			}
			break;
		case "de":
			{
				label_de.SetActive (true);
			}
			break;
		case "en":
			{
				label_en.SetActive (true);
			}
			break;
		default:
			{
				// english as default language
				label_en.SetActive (true);
			}
			break;
		}
	}
}
