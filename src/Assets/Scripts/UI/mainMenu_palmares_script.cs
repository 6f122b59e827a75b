/*
 * Runs a records page in the main menu. Each button click reads saved progress from PlayerPrefs
 * and EncryptedPlayerPrefs. If the matching entry has been earned, a small detail panel opens with
 * a localized title and a rank or value. The clicked button is identified by the name of the
 * GameObject the EventSystem has selected, so scene object names act as the dispatch keys.
 * Localized strings are rebuilt from the saved language index on every click, so a language change
 * takes effect on the next click. Closing the page returns control to the main menu controller and
 * resets the camera's field of view.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// Click handlers are meant to be wired to UI buttons. The fields marked public are scene
/// references set in the Inspector.
/// </summary>
public class mainMenu_palmares_script : MonoBehaviour {

	/// <summary>
	/// Assigned only when the page is closed, by a tag lookup, so it holds nothing until the first
	/// close.
	/// </summary>
	private Camera mainCamera;
	/// <summary>
	/// Used only when the page closes, to show the main menu list again.
	/// </summary>
	public mainMenu_script MM_script;
	/// <summary>
	/// Plays the click sound on every handler, and on close it receives the page index and the
	/// camera-move flag.
	/// </summary>
	public mainMenu_controller_script MMC_script;
	/// <summary>
	/// The detail popup. It is hidden at start and opened only by a click whose entry has been
	/// earned.
	/// </summary>
	public GameObject pannellinoPamares;
	/// <summary>
	/// Receives the localized title of the selected entry.
	/// </summary>
	public Text placeText;
	/// <summary>
	/// Receives the rank, the star digit or an empty string, depending on which button was clicked.
	/// </summary>
	public Text placementText;
	/// <summary>
	/// Localized labels, reassigned by clickPalmaresButton from the current language before they
	/// are used.
	/// </summary>
	private string licenseText, crashedText, starText, polloText, autoText;
	/// <summary>
	/// Holds 21 localized race names in the same order as coppaArray, so places[i] names the result
	/// stored at coppaArray[i].
	/// </summary>
	private string[] places;

	// Use this for initialization
	void Start ()
	{
		// Hiding the popup here means it appears only after a qualifying click.
		pannellinoPamares.SetActive (false);
	}

	/// <summary>
	/// Leaves the records page. It shows the main menu list, deactivates this object and tells the
	/// controller to return to page 0 with a camera move.
	/// </summary>
	public void chiudiPannelloPalmares()
	{
		MMC_script.playClick ();
		MM_script.mainMenu_list.SetActive (true);
		gameObject.SetActive (false);
		// Setting these after this object is deactivated still works, because deactivation does
		// not stop the method that is running.
		MMC_script.paginaVisualizzata = 0;
		MMC_script.spostoCamera = true;
		// The camera is looked up by tag on each close rather than cached in Start.
		mainCamera = GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<Camera> ();
		// The field of view is set to 35 every time the page closes.
		mainCamera.fieldOfView = 35;
	}

	/// <summary>
	/// Loads every saved value and the localized labels first. It then runs independent name
	/// checks, and the one that matches the clicked button fills and opens the popup.
	/// </summary>
	public void clickPalmaresButton ()
	{
		MMC_script.playClick ();
		// The comparisons below require this name to equal the button's GameObject name exactly.
		string buttonName = EventSystem.current.currentSelectedGameObject.name;

		// Holds one entry per cup button. A value of 0 shows nothing, and 1, 2 and 3 become "3°",
		// "2°" and "1°". Example: coppa5Button with coppaArray[4] == 3 shows places[4] and "1°".
		int[] coppaArray = PlayerPrefsX.GetIntArray ("coppeArray", 0, 21);

		// Selects which string set the switch below loads.
		int lang = PlayerPrefs.GetInt ("lingua");

		// Each value is read with 0 as the fallback. crash, license and tutteAuto count only when
		// exactly 1, stelleAchie when 1 to 3, and pollo when 5 or more.
		int crashed = EncryptedPlayerPrefs.GetInt ("crash", 0);
		int license = EncryptedPlayerPrefs.GetInt ("license", 0);
		int achie = EncryptedPlayerPrefs.GetInt ("stelleAchie", 0);
		int chic = EncryptedPlayerPrefs.GetInt ("pollo", 0);
		int allAuto = EncryptedPlayerPrefs.GetInt ("tutteAuto", 0);

		switch (lang) // 0: inglese - 1: italiano - 2: francese - 3: tedesco - 4: spagnolo
		{
		case 0:
			places = new string[21] { "Italian Rally", "France Rally", "Greece Rally", "Canadian Rally", "Michigan Rally", "Colorado Rally", "Kenya Rally", "Tanzania Rally", "Rwanda Rally", "Australian Rally", "New Zealand Rally", "Indonesian Rally", "Scottland Rally", "Finland Rally", "Norway Rally", "Mediterranean Europe Rally", "American Rally", "African Rally", "Asian-Pacific Rally", "North European Rally", "World Rally"};
			licenseText = "Rally license obtained.";
			crashedText = "Car destroyed.";
			starText = "Average stars:";
			polloText = "Chicken!";
			autoText = "You own all the cars.";
			break;
		case 1:
			places = new string[21] { "Rally Italiano", "Rally Francese", "Rally Greco", "Rally Canadese", "Rally del Michigan", "Rally del Colorado", "Rally del Kenya", "Rally della Tanzania", "Rally del Ruanda", "Rally Australiano", "Rally Neozelandese", "Rally Indonesiano", "Rally Scozzese", "Rally Finlandese", "Rally Norvegese", "Rally Europa Mediterranea", "Rally Americano", "Rally Africano", "Rally Asia-Pacifico", "Rally Nord Europeo", "Rally Mondiale"};
			licenseText = "Licenza rally ottenuta.";
			crashedText = "Auto distrutta.";
			starText = "Media stelle:";
			polloText = "Pollo!";
			autoText = "Possiedi tutte le auto.";
			break;
		case 2:
			places = new string[21] { "Rallye italien", "Rallye français", "Rallye grec", "Rallye canadien", "Rallye du Michigan", "Rallye du Colorado", "Rallye du Kenya", "Rallye de Tanzanie", "Rallye du Rwanda", "Rallye australien", "Rallye de Nouvelle-Zélande", "Rallye indonésien", "Rallye écossais", "Rallye finlandais", "Rallye de Norvège", "Rallye Méditerranée Europe", "Rallye américain", "Rallye africain", "Rallye Asie-Pacifique", "Rallye nord-européen", "Rallye Mondial"};
			licenseText = "Permis de ralliement obtenu.";
			crashedText = "Voiture détruite.";
			starText = "Étoiles moyennes:";
			polloText = "Poulet!";
			autoText = "Vous possédez toutes les voitures.";
			break;
		case 3:
			places = new string[21] { "Italienische Rallye", "Französische Rallye", "Griechische Rallye", "Kanadische Rallye", "Michigan Rallye", "Colorado Rallye", "Kenia Rally", "Rally von Tansania", "Rallye von Ruanda", "Australische Rallye", "Neuseeland Rallye", "Indonesische Rallye", "Schottische Rallye", "Finnische Rallye", "Norwegische Rallye", "Rallye Mittelmeer Europa", "Amerikanische Rallye", "Afrikanische Rallye", "Asien-Pazifik-Rallye", "Nordeuropäische Rallye", "Weltrallye"};
			licenseText = "Rallye-Lizenz erhalten.";
			crashedText = "Zerstörtes Auto.";
			starText = "Mittlere Sterne:";
			polloText = "Hähnchen!";
			autoText = "Du besitzt alle Autos.";
			break;
		case 4:
			places = new string[21] { "Rally de Italia", "Rally francés", "Rally griego", "Rally canadiense", "Rally de Michigan", "Rally de Colorado", "Rally de Kenia", "Rally de Tanzania", "Rally de Ruanda", "Rally de Australia", "Rally de Nueva Zelanda", "Rally de Indonesia", "Rally escocés", "Rally de Finlandia", "Rally de Noruega", "Rally Mediterráneo Europa", "Rally de América", "Rally de África", "Rally de Asia-Pacífico", "Rally de Europa del Norte", "Rally Mundial"};
			licenseText = "Licencia de Rally obtenida.";
			crashedText = "Coche Destruido";
			starText = "Estrellas medianas:";
			polloText = "Pollo!";
			autoText = "Usted es dueño de todos los autos.";
			break;
		}
		Debug.Log (places[2]);

		// Button N reads coppaArray[N-1] and places[N-1]. The name matches at most one branch per
		// click, so only one branch writes to the panel. An entry of 0 leaves the panel closed. A
		// nonzero value outside 1 to 3 opens the panel with the race name but leaves placementText
		// as it was.
		if (buttonName == "coppa1Button" && coppaArray[0] != 0)
		{
			pannellinoPamares.SetActive (true);
			placeText.text = places [0];
			// The stored value and the printed rank run in opposite directions: a higher value
			// means a better rank.
			if (coppaArray [0] == 1)
				placementText.text = "3°";
			if (coppaArray [0] == 2)
				placementText.text = "2°";
			if (coppaArray [0] == 3)
				placementText.text = "1°";
		}
		if (buttonName == "coppa2Button" && coppaArray[1] != 0)
		{
			pannellinoPamares.SetActive (true);
			placeText.text = places [1];
			if (coppaArray [1] == 1)
				placementText.text = "3°";
			if (coppaArray [1] == 2)
				placementText.text = "2°";
			if (coppaArray [1] == 3)
				placementText.text = "1°";
		}
		if (buttonName == "coppa3Button" && coppaArray[2] != 0)
		{
			pannellinoPamares.SetActive (true);
			placeText.text = places [2];
			if (coppaArray [2] == 1)
				placementText.text = "3°";
			if (coppaArray [2] == 2)
				placementText.text = "2°";
			if (coppaArray [2] == 3)
				placementText.text = "1°";
		}
		if (buttonName == "coppa4Button" && coppaArray[3] != 0)
		{
			pannellinoPamares.SetActive (true);
			placeText.text = places [3];
			if (coppaArray [3] == 1)
				placementText.text = "3°";
			if (coppaArray [3] == 2)
				placementText.text = "2°";
			if (coppaArray [3] == 3)
				placementText.text = "1°";
		}
		if (buttonName == "coppa5Button" && coppaArray[4] != 0)
		{
			pannellinoPamares.SetActive (true);
			placeText.text = places [4];
			if (coppaArray [4] == 1)
				placementText.text = "3°";
			if (coppaArray [4] == 2)
				placementText.text = "2°";
			if (coppaArray [4] == 3)
				placementText.text = "1°";
		}
		if (buttonName == "coppa6Button" && coppaArray[5] != 0)
		{
			pannellinoPamares.SetActive (true);
			placeText.text = places [5];
			if (coppaArray [5] == 1)
				placementText.text = "3°";
			if (coppaArray [5] == 2)
				placementText.text = "2°";
			if (coppaArray [5] == 3)
				placementText.text = "1°";
		}
		if (buttonName == "coppa7Button" && coppaArray[6] != 0)
		{
			pannellinoPamares.SetActive (true);
			placeText.text = places [6];
			if (coppaArray [6] == 1)
				placementText.text = "3°";
			if (coppaArray [6] == 2)
				placementText.text = "2°";
			if (coppaArray [6] == 3)
				placementText.text = "1°";
		}
		if (buttonName == "coppa8Button" && coppaArray[7] != 0)
		{
			pannellinoPamares.SetActive (true);
			placeText.text = places [7];
			if (coppaArray [7] == 1)
				placementText.text = "3°";
			if (coppaArray [7] == 2)
				placementText.text = "2°";
			if (coppaArray [7] == 3)
				placementText.text = "1°";
		}
		if (buttonName == "coppa9Button" && coppaArray[8] != 0)
		{
			pannellinoPamares.SetActive (true);
			placeText.text = places [8];
			if (coppaArray [8] == 1)
				placementText.text = "3°";
			if (coppaArray [8] == 2)
				placementText.text = "2°";
			if (coppaArray [8] == 3)
				placementText.text = "1°";
		}
		if (buttonName == "coppa10Button" && coppaArray[9] != 0)
		{
			pannellinoPamares.SetActive (true);
			placeText.text = places [9];
			if (coppaArray [9] == 1)
				placementText.text = "3°";
			if (coppaArray [9] == 2)
				placementText.text = "2°";
			if (coppaArray [9] == 3)
				placementText.text = "1°";
		}
		if (buttonName == "coppa11Button" && coppaArray[10] != 0)
		{
			pannellinoPamares.SetActive (true);
			placeText.text = places [10];
			if (coppaArray [10] == 1)
				placementText.text = "3°";
			if (coppaArray [10] == 2)
				placementText.text = "2°";
			if (coppaArray [10] == 3)
				placementText.text = "1°";
		}
		if (buttonName == "coppa12Button" && coppaArray[11] != 0)
		{
			pannellinoPamares.SetActive (true);
			placeText.text = places [11];
			if (coppaArray [11] == 1)
				placementText.text = "3°";
			if (coppaArray [11] == 2)
				placementText.text = "2°";
			if (coppaArray [11] == 3)
				placementText.text = "1°";
		}
		if (buttonName == "coppa13Button" && coppaArray[12] != 0)
		{
			pannellinoPamares.SetActive (true);
			placeText.text = places [12];
			if (coppaArray [12] == 1)
				placementText.text = "3°";
			if (coppaArray [12] == 2)
				placementText.text = "2°";
			if (coppaArray [12] == 3)
				placementText.text = "1°";
		}
		if (buttonName == "coppa14Button" && coppaArray[13] != 0)
		{
			pannellinoPamares.SetActive (true);
			placeText.text = places [13];
			if (coppaArray [13] == 1)
				placementText.text = "3°";
			if (coppaArray [13] == 2)
				placementText.text = "2°";
			if (coppaArray [13] == 3)
				placementText.text = "1°";
		}
		if (buttonName == "coppa15Button" && coppaArray[14] != 0)
		{
			pannellinoPamares.SetActive (true);
			placeText.text = places [14];
			if (coppaArray [14] == 1)
				placementText.text = "3°";
			if (coppaArray [14] == 2)
				placementText.text = "2°";
			if (coppaArray [14] == 3)
				placementText.text = "1°";
		}
		if (buttonName == "coppa16Button" && coppaArray[15] != 0)
		{
			pannellinoPamares.SetActive (true);
			placeText.text = places [15];
			if (coppaArray [15] == 1)
				placementText.text = "3°";
			if (coppaArray [15] == 2)
				placementText.text = "2°";
			if (coppaArray [15] == 3)
				placementText.text = "1°";
		}
		if (buttonName == "coppa17Button" && coppaArray[16] != 0)
		{
			pannellinoPamares.SetActive (true);
			placeText.text = places [16];
			if (coppaArray [16] == 1)
				placementText.text = "3°";
			if (coppaArray [16] == 2)
				placementText.text = "2°";
			if (coppaArray [16] == 3)
				placementText.text = "1°";
		}
		if (buttonName == "coppa18Button" && coppaArray[17] != 0)
		{
			pannellinoPamares.SetActive (true);
			placeText.text = places [17];
			if (coppaArray [17] == 1)
				placementText.text = "3°";
			if (coppaArray [17] == 2)
				placementText.text = "2°";
			if (coppaArray [17] == 3)
				placementText.text = "1°";
		}
		if (buttonName == "coppa19Button" && coppaArray[18] != 0)
		{
			pannellinoPamares.SetActive (true);
			placeText.text = places [18];
			if (coppaArray [18] == 1)
				placementText.text = "3°";
			if (coppaArray [18] == 2)
				placementText.text = "2°";
			if (coppaArray [18] == 3)
				placementText.text = "1°";
		}
		if (buttonName == "coppa20Button" && coppaArray[19] != 0)
		{
			pannellinoPamares.SetActive (true);
			placeText.text = places [19];
			if (coppaArray [19] == 1)
				placementText.text = "3°";
			if (coppaArray [19] == 2)
				placementText.text = "2°";
			if (coppaArray [19] == 3)
				placementText.text = "1°";
		}
		if (buttonName == "coppa21Button" && coppaArray[20] != 0)
		{
			pannellinoPamares.SetActive (true);
			placeText.text = places [20];
			if (coppaArray [20] == 1)
				placementText.text = "3°";
			if (coppaArray [20] == 2)
				placementText.text = "2°";
			if (coppaArray [20] == 3)
				placementText.text = "1°";
		}
		// The single-title branches clear placementText so that no rank left over from an earlier
		// cup click stays visible.
		if (buttonName == "licenseButton" && license == 1)
		{
			pannellinoPamares.SetActive (true);
			placeText.text = licenseText;
			placementText.text = string.Empty;
		}
		// The panel opens only when the crash flag is exactly 1. Any other value leaves the panel
		// as it was.
		if (buttonName == "carCrashedButton" && crashed == 1)
		{
			pannellinoPamares.SetActive (true);
			placeText.text = crashedText;
			placementText.text = string.Empty;
		}
		// Here the name check is separated from the value check, so the value decides both whether
		// the panel opens and which digit it shows.
		if (buttonName == "starsButton")
		{
			// Values 1 to 3 open the panel with starText. For example, achie == 2 shows "2". Any
			// other value leaves both the panel and placementText as they were.
			if (achie == 1 || achie == 2 || achie == 3)
			{
				pannellinoPamares.SetActive (true);
				placeText.text = starText;
			}
			if (achie == 1)
				placementText.text = "1";
			if (achie == 2)
				placementText.text = "2";
			if (achie == 3)
				placementText.text = "3";
		}
		// pollo is compared as a count with a threshold of 5. A value of 4 shows nothing, while 5
		// or any higher value opens the panel.
		if (buttonName == "chickenButton" && chic >= 5)
		{
			pannellinoPamares.SetActive (true);
			placeText.text = polloText;
			placementText.text = string.Empty;
		}
		// The panel opens only when the stored flag is exactly 1.
		if (buttonName == "autoButton" && allAuto == 1)
		{
			pannellinoPamares.SetActive (true);
			placeText.text = autoText;
			placementText.text = string.Empty;
		}
	}

	/// <summary>
	/// Hides only the popup and keeps the records page open for another selection. The click sound
	/// plays even if the popup was already hidden.
	/// </summary>
	public void closePannellinoPalmares ()
	{
		MMC_script.playClick ();
		pannellinoPamares.SetActive (false);
	}
}
