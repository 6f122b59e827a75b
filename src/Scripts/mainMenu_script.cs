/*
 * Runs the main menu of a rally game. Awake hides every sub-panel except the main list and writes
 * all labels in the language stored under "lingua". Start then reads saved progress to unlock the
 * Single, Continental and World rally buttons, draw the driving-school stars and show the player's
 * level bar. The button handlers switch which panel is active and pass page and camera requests to
 * MMC_script. When school experience is pending, a coroutine raises a flag that Update turns into
 * a three-stage animation: the panel moves in, the count goes up, the panel moves back. Progress,
 * coins and experience live in EncryptedPlayerPrefs, PlayerPrefs and PlayerPrefsX keys, and
 * traduzioneTesti also stores localized arrays and a 100-entry track-surface table under further
 * keys.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using EasyMobile;
using UnityEngine.Purchasing;
using UnityEngine.Rendering;

/// <summary>
/// Every public GameObject, Text, Image and Button field has to be assigned in the Inspector.
/// Awake, Start and traduzioneTesti dereference nearly all of them without null checks, so an
/// unassigned reference throws a NullReferenceException before the menu finishes its setup.
/// </summary>
public class mainMenu_script : MonoBehaviour {

	private float stelleTest;

	// ---------- COMPONENT
    public GameObject mainMenu_list;

    /// <summary>
    /// The list and panel objects below are the screens that the button handlers switch between
    /// with SetActive. Awake resets them so that only mainMenu_list and fondoMainMenu start active.
    /// </summary>
    public GameObject mainMenu_drive_list;
    public GameObject mainMenu_garage_list;
   /// <summary>
   /// garageButton_pressed calls fillTexts on this script after it activates the garage list and
   /// copies the selected car id into MMC_script.
   /// </summary>
   public mainMenu_GARAGE_script MMGarage_script;
    public GameObject mainMenu_shop_panel;
    public GameObject mainMenu_option_list;
	public GameObject controlsPanel;
	public GameObject graphicsPanel;

    public GameObject drivingSchool_list;
    public GameObject RALLY_menu_list;
    public GameObject RALLY_statiSingoli_list;
    public GameObject RALLY_continenti_list;
    public GameObject RALLY_WORLD_list;

    public GameObject preGara_list;
    public GameObject preGara_selectProperAuto_list;
    public GameObject preGara_carSetup;

    public GameObject mainMenu_palmares_list;
    /// <summary>
    /// Shared controller used by every button handler here. The handlers call it for the click
    /// sound and write its paginaVisualizzata, spostoCamera, carRotate and carSelectedId fields.
    /// contaLivelli calls its checkAchievements once all three driving-school levels have a star.
    /// </summary>
    public mainMenu_controller_script MMC_script;

    /// <summary>
    /// Shows the integer stored under the "caid" key. Start, loadDataUpdateValues and
    /// updateCoinsAmount rewrite it, so after that key changes one of them has to run before the
    /// label shows the new value.
    /// </summary>
    public Text coinsText;
	[Space(10)]
	[Header("Esperienza")]
	public Color EsperienzaColorBeginner;
    /// <summary>
    /// Each band colour is applied to EsperienzaBarraImage according to the band the experience
    /// value falls in. colorTextChampion goes to the playerLevel text, and only in the branch for
    /// experience at or above expChampion.
    /// </summary>
    public Color EsperienzaColorAmateur;
    public Color EsperienzaColorExpert;
    public Color EsperienzaColorPro;
    public Color EsperienzaColorChampion;
    public Color colorTextChampion;
    /// <summary>
    /// Its fillAmount holds progress within the current band, from 0 at the band's lower threshold
    /// to 1 at its upper one. Its colour marks the band.
    /// </summary>
    public Image EsperienzaBarraImage;
    /// <summary>
    /// Fill fraction last computed during the count-up. updateLivelloPlayer declares locals of the
    /// same name, so this field is written only by Update.
    /// </summary>
    float avanzamentoBarra;

    /// <summary>
    /// These three flags are the successive stages of the experience animation in Update: move in,
    /// count up, move back. Each stage clears its own flag when it finishes and sets the flag of
    /// the next one.
    /// </summary>
    bool esperienzaMuoviObjs;
    bool aggiornaEsperienza;
    bool esperienzaTornaIndietroObjs;
    /// <summary>
    /// Chooses which pending-experience key Update reads: true selects "playerExpScuola" and false
    /// selects "playerExpAggiunta". assegnaStelleScuolaGuida sets it, and Update clears it when the
    /// count-up commits.
    /// </summary>
    bool esperienzaScuola;

    /// <summary>
    /// experienceAdd is the pending amount, esperienza is the committed total read from
    /// "playerExp", and experienceFin is their sum, the value at which the count-up stops and which
    /// it writes back. All three are reloaded from storage on every frame of the count-up.
    /// </summary>
    int experienceAdd;
    int esperienza;
    int experienceFin;
    /// <summary>
    /// Value animated during the count-up. It is a float so that per-frame increments smaller than
    /// one still add up, and it is saved under "playerExpBuffer" on every frame.
    /// </summary>
    float experienceBuffer;

    /// <summary>
    /// Panel that Update slides between local y 0 and -100 and scales between 1 and 1.2 during the
    /// experience animation.
    /// </summary>
    public GameObject experienceObj;
	/// <summary>
	/// Activated as soon as the move-in stage runs and deactivated only when the move-back stage
	/// ends, so it stays up for the whole animation. Start hides it.
	/// </summary>
	public GameObject experienceBloccaClick;
	/// <summary>
	/// Overlay whose alpha is lerped from 0 to 0.7 while the panel moves in and back to 0 while it
	/// moves back. Start and loadDataUpdateValues reset it to fully transparent black.
	/// </summary>
	public Image experienceImage;

	[Space(10)]
	public GameObject fondoMainMenu;
	/// <summary>
	/// fondoMainMenu and fondoGarage are swapped by garageButton_pressed. Awake restores the
	/// main-menu background.
	/// </summary>
	public GameObject fondoGarage;


	/// <summary>
	/// Looked up by tag each time palmaresButton_pressed runs and used only there.
	/// </summary>
	Camera mainCamera;

	[Space(10)]
	[Header("TESTI DA TRADURRE")]
	// -------------- MAIN MENU TEXT
	[Header("main menu")]
	public Text driveText;
    public Text garageText;
    public Text shopText;
    public Text optionText;

    // ----------- GARAGE TEXT
    [Header("garage")]
    public Text displacementText;
    public Text weightText;
    public Text gearsText;
    public Text maxPowerText;
    public Text maxTorqueText;
    public Text drivenTrain;
    public Text levelText;
    public Text buyText;
    public Text selectText;
	public Text wantBuyText;
	public Text wantBuyYes;
	public Text wantBuyNo;
	public Text notEnoughMoneyText;
	public Text notEnoughMoneyTextYes;
	public Text notEnoughMoneyTextNo;

	// --------- SHOP TEXT
	[Header("shop")]
	public Text selezionaImportoText;

	// ---------- OPTION TEXT
	[Header("option")]
	public Text grafica;
	public Text risoluzioneVideoText;
	public Text shadows;
	public Text speedText;
	public Text controlsText;
	public Text languageText;
	public Text NameText;
	public Text enterYourName;
	public Text loadDataText;
	public Text saveDataText;
	public Text loadDataTextYES;
	public Text loadDataTextNO;
	public Text saveDataTextYES;
	public Text saveDataTextNO;
	public Text waitMomentText;
	public Text loadSaveDataText;
	public Text loginFailedText;
	public Text loginSuggestionText;

	// -------------- LINGUA TEXT
	[Header("lingua")]
	public Text selezionaLinguaText;

	// -------------- CONTROLLI TEXT
	[Header("controlli")]
	public Text selezioneControlliText;
	public Text pulsantiText;
	public Text volanteText;
	public Text accelerometroText;

    // --------------- UI
    [Header("UI")]
    public Text playerLevel;
    /// <summary>
    /// Five localized level names, indexed 0 to 4 by experience band. Only traduzioneTesti creates
    /// this array, so Update and updateLivelloPlayer depend on it having run first; Awake makes
    /// sure of that before Start. Index 4 serves both the last band and every value above
    /// expChampion.
    /// </summary>
    string[] playerLevel_text;

	// -------------- DRIVE MENU
	[Header("DRIVE MENU")]
	public Text drivingSchoolText;
    public Text statiRallyText;
    public Text continentiRallyText;
    public Text worldRallyText;
	/// <summary>
	/// Three star images per driving-school level. assegnaStelleScuolaGuida sets each one to
	/// stellaVuota or stellaPiena from levelsStars entries 1, 2 and 3.
	/// </summary>
	public Image partenzaStella1;
	public Image partenzaStella2;
	public Image partenzaStella3;
	public Image segnaliStella1;
	public Image segnaliStella2;
	public Image segnaliStella3;
	public Image primoRallyStella1;
	public Image primoRallyStella2;
	public Image primoRallyStella3;
	public Sprite stellaVuota;
	public Sprite stellaPiena;
	[Header("DRIVING RISULTS")]
	public Text drivingSchoolResult;
	/// <summary>
	/// Number of driving-school levels with at least one star, from 0 to 3. It is shown as "n/3",
	/// and a value of 3 is the condition that opens Single Rally.
	/// </summary>
	int drivingSchoolResultInt;
	public Text statiRallyResult;
	/// <summary>
	/// Number of single rallies whose unlock entry is positive, from 0 to 15, shown as "n/15".
	/// </summary>
	int statiRallyResultInt;
	public Button statiRallyButton;
	public Text continentiRallyResult;
	/// <summary>
	/// Number of continental rallies whose unlock entry is positive, from 0 to 5, shown as "n/5".
	/// </summary>
	int continentiRallyResultInt;
	public Button continentiRallyButton;
	public Button worldRallyButton;
	/// <summary>
	/// Applied by contaLivelli to the label and counter of a locked rally section. The unlocked
	/// branch sets them back to white.
	/// </summary>
	public Color disabledTextColor;

	// ROBA PER MOSTRARE QUANDO BOTTONI NO ENABLED
	[Header("ROBA PER ATTIVAZIONE PULSANTI DRIVE")]
	public GameObject statiRallyNoEnabledButton;
	/// <summary>
	/// Each locked section has a cover object (…NoEnabledButton) and a notice (…NoEnabledAvviso).
	/// contaLivelli shows the cover only while the real button is not interactable. The paired
	/// handlers further down open and close the notice, and traduzioneTesti supplies its text.
	/// </summary>
	public GameObject statiRallyNoEnabledAvviso;
	public Text statiRallyNoEnabled_text;
	public GameObject continentiRallyNoEnabledButton;
	public GameObject continentiRallyNoEnabledAvviso;
	public Text continentiRallyNoEnabled_text;
	public GameObject worldRallyNoEnabledButton;
	public GameObject worldRallyNoEnabledAvviso;
	public Text worldRallyNoEnabled_text;

	// -------------- DRIVING SCHOOL
	[Header("DRIVING SCHOOL")]
	public Text partenzaText;
	public Text segnaliText;
	public Text primoRallyText;
	[Header("-- TIME TRIALS --")]
	public Text enougthExperience_text;

	[Header("World")]
	public Text RaceWorld_text;
	public Text worldBest_text;
	public Text WORLD_CarRequired_text;
	public Text WORLD_CarRequiredDATA_text;
	public Text worldRallyName_text;

	[Header("Continenti")]
	public Text SE_rallyText;
	public Text AM_rallyText;
	public Text AF_rallyText;
	public Text AP_rallyText;
	public Text NE_rallyText;

	public Text SOUTHEUROPA_CarRequired_text;
	public Text AMERICA_CarRequired_text;
	public Text AFRICA_CarRequired_text;
	public Text ASIA_CarRequired_text;
	public Text NORTHEUROPA_CarRequired_text;
	public Text SOUTHEUROPA_auto_text;
	public Text AMERICA_auto_text;
	public Text AFRICA_auto_text;
	public Text ASIA_auto_text;
	public Text NORTHEUROPA_auto_text;

	public Text RaceContinenti_text;
	public Text SEuropeBest_text;
	public Text americaBest_text;
	public Text africaBest_text;
	public Text asiaBest_text;
	public Text NEuropeBest_text;
	public Text earnStar_text;

	[Header("Nazioni")]
	public Text rallyWhereItaly;
	public Text rallyAutoItaly;
	public Text rallyWhereFrance;
	public Text rallyAutoFrance;
	public Text rallyWhereGreece;
	public Text rallyAutoGreece;
	public Text rallyWhereCanada;
	public Text rallyAutoCanada;
	public Text rallyWhereMichigan;
	public Text rallyAutoMichigan;
	public Text rallyWhereColorado;
	public Text rallyAutoColorado;
	public Text rallyWhereKenya;
	public Text rallyAutoKenya;
	public Text rallyWhereTanzania;
	public Text rallyAutoTanzania;
	public Text rallyWhereRwanda;
	public Text rallyAutoRwanda;
	public Text rallyWhereAustralia;
	public Text rallyAutoAustralia;
	public Text rallyWhereNewZealand;
	public Text rallyAutoNewZealand;
	public Text rallyWhereMalaysa;
	public Text rallyAutoMalaysa;
	public Text rallyWhereScottland;
	public Text rallyAutoScottland;
	public Text rallyWhereFinland;
	public Text rallyAutoFinland;
	public Text rallyWhereNorway;
	public Text rallyAutoNorway;

	public Text RaceNazioni_text;
	/// <summary>
	/// Holds the localized best-time caption. Within one pass of traduzioneTesti it is reused for
	/// the fifteen country labels, the five continental labels and the world label.
	/// </summary>
	string best;
	public Text ItalyBest_text;
	public Text FranceBest_text;
	public Text GreeceBest_text;
	public Text CanadaBest_text;
	public Text MichiganBest_text;
	public Text ColoradoBest_text;
	public Text KenyaBest_text;
	public Text TanzaniaBest_text;
	public Text RwandaBest_text;
	public Text AustraliaBest_text;
	public Text NewZealandBest_text;
	public Text MalaysaBest_text;
	public Text ScottlandBest_text;
	public Text FinlandBest_text;
	public Text NorwayBest_text;

	/// <summary>
	/// Reused for two different captions in traduzioneTesti. It first holds the level-required
	/// caption for the countries and the world rally, then the car-required caption for the
	/// continents, so those assignments depend on their order.
	/// </summary>
	string carRequired;
	public Text ItalyCarRequired_text;
	public Text FranceCarRequired_text;
	public Text GreeceCarRequired_text;
	public Text CanadaCarRequired_text;
	public Text MichiganCarRequired_text;
	public Text ColoradoCarRequired_text;
	public Text KenyaCarRequired_text;
	public Text TanzaniaCarRequired_text;
	public Text RwandaCarRequired_text;
	public Text AustraliaCarRequired_text;
	public Text NewZealandCarRequired_text;
	public Text MalaysaCarRequired_text;
	public Text ScottlandCarRequired_text;
	public Text FinlandCarRequired_text;
	public Text NorwayCarRequired_text;
	// -------------- PRE GARA
	[Header("Pre gara")]
	public Text bestTime_text;
	public Text orario_text;
	public Text meteo_text;
	public Text tracciato_text;
	public Text selectCar_text;
	public Text settaggioAuto_text;
	public Text placement_text;
	public Text Race_text;
	public Text levelOfCarRequired_text;
	public Text ritirarsiRally_text;
	public Text ritirarsiRallyYes_text;
	public Text ritirarsiRallyNo_text;

	/// <summary>
	/// Localized surface names set by each language case. The track-table loop at the end of
	/// traduzioneTesti reads them, which is why that loop has to come after the switch.
	/// </summary>
	string asfalto;
	string sterrato;
	string neve;

	// -----------------FINE GARA
	[Header("Fine gara")]
	public Text posizioneFinale_text;
	public Text coinsOttenuti_text;
	public Text coinsTotali_text;
	public Text currentRallyTime_text;
	public Text bestRallyTime_text;
	public Text newBestTime_text;
	public Text stage1_text;
	public Text stage2_text;
	public Text stage3_text;
	public Text overall_text;
	public Text continentalRallyUnlocked_text;
	public Text worldRallyUnlocked_text;

	[Header("PANNELLI INFO PREGARA E CAR SETUP")]
	public Text pannelloInfoPregara1_text;
	public Text pannelloInfoPregara2_text;
	public Text pannelloInfoPregara3_text;
	public Text pannelloInfoPregara4_text;
	public Text pannelloInfoPregara5_text;
	public Text pannelloInfoPregara6_text;
	public Text pannelloInfoPregara7_text;
	public Text pannelloInfoCarSetup1_text;
	public Text pannelloInfoCarSetup2_text;
	public Text pannelloInfoCarSetup3_text;
	public Text pannelloInfoCarSetup4_text;
	public Text pannelloInfoCarSetupHeadlight_text;

	public Text headLights_text;
	public Text tires_text;
	public Text tiresTarmac_text;
	public Text tiresGravel_text;
	public Text tiresMudSnow_text;
	public Text gearRatio_text;
	public Text gearRatioLong_text;
	public Text gearRatioMedium_text;
	public Text gearRationShort_text;
	public Text suspStiffness_text;
	public Text suspStiffnessHard_text;
	public Text suspStiffnessMedium_text;
	public Text suspStiffnessSoft_text;
	public Text suspHeight_text;
	public Text suspHeightHigh_text;
	public Text suspHeightMedium_text;
	public Text suspHeightLow_text;
	public Text carSetupDone_text;
	public Text exitNoSave_text;
	public Text exitNoSaveYes_text;
	public Text exitNoSaveNo_text;
	public Text suggerimentoGomme_text;
	public Text suggerimentoGommeSI_text;
	public Text suggerimentoGommeNO_text;
	// ---------- PURCHASE
	[Header("PURCHASE")]
	public string basePurchase;
	/// <summary>
	/// Thank-you messages, one per package. traduzioneTesti fills them with localized text but
	/// writes none of them to a Text component.
	/// </summary>
	public string plusPurchase;
	public string supportPurchase;
	public string premiumPurchase;
	public string fullPurchase;
	public string noAdsPurchase;
	public Text noAdvertising;
	public Text nowHave;
	public Text errorRestore;
	public Text prezziCheCambiano;
	public Text restoreData;
	public Text restoreYes;
	public Text restoreNo;
	public Text infoSaveText;

//--------------------------------------ALTRA ROBA

	int expBeginner = 15;
	/// <summary>
	/// Each threshold is the upper bound of a band. Below 15 is band 0, 15–44 band 1, 45–84 band 2,
	/// 85–139 band 3 and 140–335 band 4; 336 or more shows a full bar. The band widths 15, 30, 40,
	/// 55 and 196 are the divisors of the fill fractions, so changing one threshold changes two
	/// bands.
	/// </summary>
	int expAmateur = 45;
	int expExpert = 85;
	int expPro = 140;
	int expChampion = 336;

	/// <summary>
	/// Five weather names in a fixed order. Each language case overwrites the same five slots and
	/// stores the array under "weatherTracciato", so each index has to mean the same weather in
	/// every language.
	/// </summary>
	string[] meteoTracciato = new string[]{"clear","light rain","heavy rain","light snow","heavy snow"};
	/// <summary>
	/// Four parallel 100-entry arrays, one entry per track index. They hold the primary surface, an
	/// optional secondary surface and the percentage string for each. The loop at the end of
	/// traduzioneTesti fills and stores them.
	/// </summary>
	string[] tipoTracciatoA = new string [100];
	string[] tipoTracciatoB = new string [100];
	string[] tipoTracciatoValueA = new string [100];
	string[] tipoTracciatoValueB = new string [100];

// --------------------------------------- FUNZIONI
void Awake(){
        // Awake runs before Start, so the panels are already reset and playerLevel_text already
        // exists when Start calls updateLivelloPlayer. The two locked-section notices also start
        // hidden.
        mainMenu_list.SetActive(true);
        mainMenu_drive_list.SetActive(false);
        mainMenu_garage_list.SetActive(false);
        mainMenu_shop_panel.SetActive(false);
        mainMenu_option_list.SetActive(false);
		controlsPanel.SetActive(false);
		graphicsPanel.SetActive(false);
		fondoMainMenu.SetActive(true);
		fondoGarage.SetActive(false);
		drivingSchool_list.SetActive(false);
        RALLY_menu_list.SetActive(false);
		preGara_list.SetActive(false);
        preGara_carSetup.SetActive(false);
        mainMenu_palmares_list.SetActive(false);
		statiRallyNoEnabledAvviso.SetActive(false);
		continentiRallyNoEnabledAvviso.SetActive(false);
        // Localization has to happen here rather than in Start, because Start's
        // updateLivelloPlayer indexes playerLevel_text and only traduzioneTesti creates that
        // array.
        traduzioneTesti();
    }
	// Use this for initialization
	void Start () {
        // Start refreshes in this order: contaLivelli updates the unlock gates,
        // assegnaStelleScuolaGuida draws the stars and may start the experience animation, and
        // updateLivelloPlayer draws the committed level. The animation flag is raised only after
        // the coroutine's 0.8 s wait, so the static bar appears first.
        contaLivelli();
        assegnaStelleScuolaGuida();
        updateLivelloPlayer();
		experienceBloccaClick.SetActive(false);
		experienceImage.color = new Color (0f,0f,0f,0);

		// Coins are read straight from storage on each refresh. No copy of the amount is held in a
		// field.
		coinsText.text = EncryptedPlayerPrefs.GetInt ("caid").ToString();
	}

	/// <summary>
	/// Repeats Start's refresh so that the unlock buttons, stars, level bar, overlay colour and
	/// coin label show whatever is stored now. Unlike Start, it leaves experienceBloccaClick as it
	/// is.
	/// </summary>
	public void loadDataUpdateValues(){
	
		contaLivelli();
		assegnaStelleScuolaGuida();
		updateLivelloPlayer();
		experienceImage.color = new Color (0f,0f,0f,0);

		coinsText.text = EncryptedPlayerPrefs.GetInt ("caid").ToString();
	}

	// Update is called once per frame
	void Update () {

		// Move-in stage. Each frame closes 7 × deltaTime of the remaining gap toward local y -100,
		// scale 1.2 and overlay alpha 0.7. At 60 fps that is about 11.7% per frame, so y passes
		// -99.9 after roughly 56 frames, just under a second. Vector3.Lerp clamps t at 1, so a
		// frame longer than 1/7 s jumps straight to the target.
		if (esperienzaMuoviObjs == true) {
			experienceBloccaClick.SetActive (true);
			Vector3 valZero = experienceObj.transform.localPosition;
			experienceObj.transform.localPosition = Vector3.Lerp (valZero, new Vector3 (0, -100, 0), 7 * Time.deltaTime);
			Vector3 valZero2 = experienceObj.transform.localScale;
			experienceObj.transform.localScale = Vector3.Lerp (valZero2, new Vector3 (1.2f, 1.2f, 1.2f), 7 * Time.deltaTime);
			Color prov = experienceImage.color;
			Color aa = new Color (0f,0f,0f,0.7f);
			experienceImage.color = Color.Lerp (prov, aa, 7 * Time.deltaTime);
			// The lerp only approaches -100, so the test uses -99.9. Both flags change in the same
			// frame, which means the count-up block below already runs on this frame.
			if (experienceObj.transform.localPosition.y <= -99.9f) {
				esperienzaMuoviObjs = false;
				aggiornaEsperienza = true;
			}
		}

        // Count-up stage. Each frame it reloads the pending and committed experience from storage
        // and advances experienceBuffer. It then either redraws the bar for the buffer's band or,
        // once the buffer reaches the target, commits the total.
        if (aggiornaEsperienza == true)
        {
			// The school flag picks the key for the pending amount. Only that key feeds
			// experienceAdd, but the commit below zeroes both pending keys.
			if (esperienzaScuola == true) {
				experienceAdd = EncryptedPlayerPrefs.GetInt ("playerExpScuola", 0);
            } else
            {
                experienceAdd = EncryptedPlayerPrefs.GetInt ("playerExpAggiunta", 0);
            }

			esperienza = EncryptedPlayerPrefs.GetInt ("playerExp", 0);
			// The buffer is saved every frame, so an animation cut off part way resumes from the
			// saved value the next time this stage runs, not from the committed total.
			experienceBuffer = EncryptedPlayerPrefs.GetFloat ("playerExpBuffer", 0);
            // Target for the count-up. For example, 40 committed plus 20 pending gives 60.
            experienceFin = experienceAdd + esperienza;


            // A zero buffer means no count-up is in progress, so it starts from the committed
            // total. When the committed total is 0 this reset changes nothing, and the first
            // increment moves the buffer off 0.
            if(experienceBuffer == 0)
            {
                experienceBuffer = esperienza;
            }

            // The increment is half the pending amount per second, so any non-zero amount takes
            // about two seconds. For example, 20 pending adds 10 per second, so a buffer starting
            // at 40 reaches 60 after 2 s. The speed scales with the amount.
            float aa = experienceAdd * 0.5f * Time.deltaTime;
            experienceBuffer = experienceBuffer + aa;
			EncryptedPlayerPrefs.SetFloat ("playerExpBuffer", experienceBuffer);

            // While the buffer is below the target, the bar is redrawn from it. With nothing
            // pending, the buffer equals the target on the first frame, so the commit branch runs
            // at once. The bands match updateLivelloPlayer's, except that here the band above
            // expChampion takes EsperienzaColorChampion.
            if (experienceBuffer < experienceFin)
            {

                if (experienceBuffer < expBeginner)
                {
                    playerLevel.text = playerLevel_text[0];
                    EsperienzaBarraImage.color = EsperienzaColorBeginner;
                    // Band 0 fill is the buffer over 15. For example, a buffer of 6 fills 0.4 of
                    // the bar.
                    avanzamentoBarra = (float)experienceBuffer / (float)expBeginner;
                    EsperienzaBarraImage.fillAmount = avanzamentoBarra;
                }
                else if (experienceBuffer >= expBeginner && experienceBuffer < expAmateur)
                {
                    playerLevel.text = playerLevel_text[1];
                    EsperienzaBarraImage.color = EsperienzaColorAmateur;
                    // Band 1 fill is the distance past 15 over a width of 30. For example, a
                    // buffer of 30 gives 15/30 = 0.5.
                    avanzamentoBarra = ((float)experienceBuffer - (float)expBeginner) * 1 / ((float)expAmateur - (float)expBeginner);
                    EsperienzaBarraImage.fillAmount = avanzamentoBarra;
                }
                else if (experienceBuffer >= expAmateur && experienceBuffer < expExpert)
                {
                    playerLevel.text = playerLevel_text[2];
                    EsperienzaBarraImage.color = EsperienzaColorExpert;
                    // Band 2 fill is the distance past 45 over a width of 40. For example, 60
                    // gives (60 - 45)/40 = 0.375.
                    avanzamentoBarra = ((float)experienceBuffer - (float)expAmateur) * 1 / ((float)expExpert - (float)expAmateur);
                    EsperienzaBarraImage.fillAmount = avanzamentoBarra;

                }
                else if (experienceBuffer >= expExpert && experienceBuffer < expPro)
                {
                    playerLevel.text = playerLevel_text[3];
                    EsperienzaBarraImage.color = EsperienzaColorPro;
                    // Band 3 fill is the distance past 85 over a width of 55. For example, 112.5
                    // gives (112.5 - 85)/55 = 0.5. Fractional values appear because the buffer is
                    // a float.
                    avanzamentoBarra = ((float)experienceBuffer - (float)expExpert) * 1 / ((float)expPro - (float)expExpert);
                    EsperienzaBarraImage.fillAmount = avanzamentoBarra;


                }
                else if (experienceBuffer >= expPro && experienceBuffer < expChampion)
                {
                    playerLevel.text = playerLevel_text[4];
                    EsperienzaBarraImage.color = EsperienzaColorChampion;
                    // Band 4 spans 196 points. For example, 238 gives (238 - 140)/196 = 0.5.
                    avanzamentoBarra = ((float)experienceBuffer - (float)expPro) * 1 / ((float)expChampion - (float)expPro);
                    EsperienzaBarraImage.fillAmount = avanzamentoBarra;


                }
                else
                {
                    // At or above expChampion the bar is full, and the level text also takes
                    // colorTextChampion. No lower branch sets playerLevel.color.
                    playerLevel.text = playerLevel_text[4];
                    playerLevel.color = colorTextChampion;
                    EsperienzaBarraImage.color = EsperienzaColorChampion;
                    avanzamentoBarra = 1;
                    EsperienzaBarraImage.fillAmount = avanzamentoBarra;

                }
            }
            else
            {
				// Commit. The exact target is written as the new total, not the overshooting
				// buffer, so the stored experience is an integer sum that does not depend on frame
				// timing. Both pending keys and the buffer are zeroed, so the next count-up starts
				// fresh and a later assegnaStelleScuolaGuida finds nothing pending.
				EncryptedPlayerPrefs.SetInt ("playerExp",experienceFin);
				EncryptedPlayerPrefs.SetInt ("playerExpAggiunta",0);
				EncryptedPlayerPrefs.SetInt ("playerExpScuola",0);
				EncryptedPlayerPrefs.SetFloat ("playerExpBuffer",0);
				esperienzaScuola = false;
                aggiornaEsperienza = false;
                // Redraws the bar from the committed total, replacing the last frame drawn from
                // the buffer.
                updateLivelloPlayer();
                // Starts the move-back stage. The count-up block is not entered again because
                // aggiornaEsperienza was just cleared.
                esperienzaTornaIndietroObjs = true;
            }
        }

		// Move-back stage, using the same 7 × deltaTime lerp toward y 0, scale 1 and alpha 0.
		// Going from -100 to within 0.01 means shrinking the gap by a factor of 10,000, about 74
		// frames or 1.2 s at 60 fps.
		if (esperienzaTornaIndietroObjs == true) {
			Vector3 valZero = experienceObj.transform.localPosition;
			experienceObj.transform.localPosition = Vector3.Lerp (valZero, new Vector3 (0,0, 0), 7 * Time.deltaTime);
			Vector3 valZero2 = experienceObj.transform.localScale;
			experienceObj.transform.localScale = Vector3.Lerp (valZero2, new Vector3 (1,1,1), 7 * Time.deltaTime);
			Color prov = experienceImage.color;
			Color aa = new Color (0f,0f,0f,0f);
			experienceImage.color = Color.Lerp (prov, aa, 7 * Time.deltaTime);
			// The blocker is removed and the stage ends only once the panel is within 0.01 of its
			// rest position.
			if (experienceObj.transform.localPosition.y >= -0.01f) {
				experienceBloccaClick.SetActive (false);
				esperienzaTornaIndietroObjs = false;
			}
		}
	}


	/// <summary>
	/// Recomputes the three unlock gates from stored progress. All three driving-school levels
	/// starred opens Single Rally; any complete group of three single rallies opens Continental
	/// Rally; all five continental rallies open World Rally. Each gate sets the button's
	/// interactability, the label colours and the cover object together. It runs from Start,
	/// loadDataUpdateValues and every press of Drive.
	/// </summary>
	public void contaLivelli(){

        int[] levelsStars;
        float prov = 0;
        // Entries 1 to 3 are read as the driving-school levels; entry 0 is not counted. The stored
        // array needs at least four elements.
        levelsStars = PlayerPrefsX.GetIntArray("levelsStars", 0, 100);
        drivingSchoolResultInt = 0;
        // A level counts once it has any positive star count. For example, stars of 1, 0 and 3
        // give 2, shown as "2/3".
        for (int a = 1; a < 4; a++)
        {
            if (levelsStars[a] > 0)
            {
                drivingSchoolResultInt++;
               
            }
        }
        drivingSchoolResult.text = drivingSchoolResultInt.ToString() + "/3";

		// Progress percentage for the achievement: 2 levels give 2/3 × 100 ≈ 66.7. Dividing by 3f
		// keeps the division in floating point; integer division by 3 would give 0 for any count
		// below 3.
		prov = (drivingSchoolResultInt / 3f) * 100;

		// Progress is reported only while EasyMobile's GameServices reports itself initialized.
		// Otherwise nothing is sent on this call, and the value is recomputed and offered again on
		// each later call.
		if (GameServices.IsInitialized ()) {
			GameServices.ReportAchievementProgress ("Driving License", prov, null);
		}

		if (drivingSchoolResultInt == 3)
        {
            statiRallyButton.interactable = true;
            statiRallyText.color = Color.white;
            statiRallyResult.color = Color.white;
            statiRallyNoEnabledButton.SetActive(false);
			// The "license" flag is written as 1 each time all three levels are starred, and the
			// locked branch never clears it. The flag is stored before checkAchievements runs.
			EncryptedPlayerPrefs.SetInt ("license", 1);
			MMC_script.checkAchievements ();
        }
        else
        {
            // Locked state: the button stops responding, its label and counter take
            // disabledTextColor, and the cover object is shown.
            statiRallyButton.interactable = false;
            statiRallyText.color = disabledTextColor;
            statiRallyResult.color = disabledTextColor;
            statiRallyNoEnabledButton.SetActive(true);
        }


        // Fifteen single-rally unlock entries, read below in groups of three.
        int[] statiRallyUnlocked = PlayerPrefsX.GetIntArray("timeTrialRallyUnlocked", 0, 15);
        statiRallyResultInt = 0;
        // Any positive entry counts toward the "n/15" label. The group test below requires entries
        // equal to exactly 1, so a stored 2 raises the count but cannot complete a group.
        for (int i = 0; i < statiRallyUnlocked.Length; i++)
        {
            if (statiRallyUnlocked[i] > 0)
            {
                statiRallyResultInt++;
            }
        }

        statiRallyResult.text = statiRallyResultInt.ToString() + "/15";

        // Writes all fifteen entries to the Unity console on every call. Indexing up to 14 throws
        // if fewer than fifteen entries are stored.
        Debug.Log("rally singoli sbloccati ---> " + statiRallyUnlocked[0] + 
            " " + statiRallyUnlocked[1] + 
            " " + statiRallyUnlocked[2] + 
            " " + statiRallyUnlocked[3] + 
            " " + statiRallyUnlocked[4] + 
            " " + statiRallyUnlocked[5] + 
            " " + statiRallyUnlocked[6] + 
            " " + statiRallyUnlocked[7] + 
            " " + statiRallyUnlocked[8] + 
            " " + statiRallyUnlocked[9] + 
            " " + statiRallyUnlocked[10] + 
            " " + statiRallyUnlocked[11] + 
            " " + statiRallyUnlocked[12] + 
            " " + statiRallyUnlocked[13] + 
            " " + statiRallyUnlocked[14]);

        // Continental Rally opens when any of the five consecutive triples (0–2, 3–5, 6–8, 9–11,
        // 12–14) is all 1. For example, entries 3, 4 and 5 at 1 with the rest 0 unlock it. Entries
        // 0, 1, 3, 4 and 6 at 1 do not, even though five rallies are counted.
        if (
            (statiRallyUnlocked[0] == 1 && statiRallyUnlocked[1] == 1 && statiRallyUnlocked[2] == 1) ||
            (statiRallyUnlocked[3] == 1 && statiRallyUnlocked[4] == 1 && statiRallyUnlocked[5] == 1) ||
            (statiRallyUnlocked[6] == 1 && statiRallyUnlocked[7] == 1 && statiRallyUnlocked[8] == 1) ||
            (statiRallyUnlocked[9] == 1 && statiRallyUnlocked[10] == 1 && statiRallyUnlocked[11] == 1) ||
            (statiRallyUnlocked[12] == 1 && statiRallyUnlocked[13] == 1 && statiRallyUnlocked[14] == 1))
        {

            continentiRallyButton.interactable = true;
            continentiRallyText.color = Color.white;
            continentiRallyResult.color = Color.white;
            continentiRallyNoEnabledButton.SetActive(false);
        }
        else
        {
            // Same locked treatment as Single Rally: not interactable, disabled colours, cover
            // shown.
            continentiRallyButton.interactable = false;
            continentiRallyText.color = disabledTextColor;
            continentiRallyResult.color = disabledTextColor;
            continentiRallyNoEnabledButton.SetActive(true);
        }


        int[] continentiRallyUnlocked;
        // Five continental unlock entries. The count and the test below index 0 to 4.
        continentiRallyUnlocked = PlayerPrefsX.GetIntArray("continentiRallyUnlocked", 0, 5);
        continentiRallyResultInt = 0;
        for (int i = 0; i < continentiRallyUnlocked.Length; i++)
        {
            if (continentiRallyUnlocked[i] > 0)
            {
                continentiRallyResultInt++;
            }
        }

        continentiRallyResult.text = continentiRallyResultInt.ToString() + "/5";

        // World Rally needs all five entries equal to exactly 1, so a 2 anywhere keeps it locked.
        // Only the label colour changes here, because this gate has no counter text.
        if (continentiRallyUnlocked[0] == 1 && continentiRallyUnlocked[1] == 1 && continentiRallyUnlocked[2] == 1 && continentiRallyUnlocked[3] == 1 && continentiRallyUnlocked[4] == 1)
        {
            worldRallyButton.interactable = true;
            worldRallyText.color = Color.white;
            worldRallyNoEnabledButton.SetActive(false);
        }
        else
        {
            worldRallyButton.interactable = false;
            worldRallyText.color = disabledTextColor;
            worldRallyNoEnabledButton.SetActive(true);
        }


    }

   /// <summary>
   /// Draws the nine driving-school stars from the stored star counts and, when school experience
   /// is pending, starts the experience animation. It reads levelsStars itself rather than sharing
   /// contaLivelli's array.
   /// </summary>
   public void assegnaStelleScuolaGuida(){
        int[] levelsStars = PlayerPrefsX.GetIntArray("levelsStars", 0, 100);
        // prima svuoto le stelle, poi riempio quelle guadagnate
        partenzaStella1.sprite = stellaVuota;
        partenzaStella2.sprite = stellaVuota;
        partenzaStella3.sprite = stellaVuota;
        segnaliStella1.sprite = stellaVuota;
        segnaliStella2.sprite = stellaVuota;
        segnaliStella3.sprite = stellaVuota;
        primoRallyStella1.sprite = stellaVuota;
        primoRallyStella2.sprite = stellaVuota;
        primoRallyStella3.sprite = stellaVuota;

        // Stars fill cumulatively; for example, a count of 2 fills stars 1 and 2. The first two
        // stars use >= and the third needs exactly 3, so a count of 4 or more shows two stars.
        if(levelsStars[1] >= 1){
            partenzaStella1.sprite = stellaPiena;
        }
        if (levelsStars[1] >= 2)
        {
            partenzaStella2.sprite = stellaPiena;
        }
        if (levelsStars[1] == 3)
        {
            partenzaStella3.sprite = stellaPiena;
        }

        if (levelsStars[2] >= 1)
        {
            segnaliStella1.sprite = stellaPiena;
        }
        if (levelsStars[2] >= 2)
        {
            segnaliStella2.sprite = stellaPiena;
        }
        if (levelsStars[2] == 3)
        {
            segnaliStella3.sprite = stellaPiena;
        }

        if (levelsStars[3] >= 1)
        {
            primoRallyStella1.sprite = stellaPiena;
        }
        if (levelsStars[3] >= 2)
        {
            primoRallyStella2.sprite = stellaPiena;
        }
        if (levelsStars[3] == 3)
        {
            primoRallyStella3.sprite = stellaPiena;
        }

		// A positive pending school amount sets esperienzaScuola, so Update reads
		// "playerExpScuola" for the count-up. Start and loadDataUpdateValues both call this
		// method, so pending school experience is animated whenever either one runs.
		int ol = EncryptedPlayerPrefs.GetInt("playerExpScuola", 0);
        if(ol > 0){
            esperienzaScuola = true;
            aggiungiEsperienzaPlayer();

        }
    }

	/// <summary>
	/// Rewrites only the coin label from storage and leaves the unlock, star and level displays as
	/// they are.
	/// </summary>
	public void updateCoinsAmount(){
		coinsText.text = EncryptedPlayerPrefs.GetInt ("caid").ToString();
	}

	/// <summary>
	/// Draws the level name, bar colour and bar fill from the committed total in "playerExp", using
	/// the same thresholds as Update but with no animation. Its locals hide the esperienza and
	/// avanzamentoBarra fields, so the count-up state in those fields is untouched.
	/// </summary>
	public void updateLivelloPlayer()
    {
		int esperienza = EncryptedPlayerPrefs.GetInt ("playerExp", 0);

        if (esperienza < expBeginner)
        {
            playerLevel.text = playerLevel_text[0];
            EsperienzaBarraImage.color = EsperienzaColorBeginner;
            float avanzamentoBarra;
            // Band 0 example: 9 experience gives 9/15 = 0.6.
            avanzamentoBarra = (float)esperienza / (float)expBeginner;
            EsperienzaBarraImage.fillAmount = avanzamentoBarra;

        }
        else if (esperienza >= expBeginner && esperienza < expAmateur)
        {
            playerLevel.text = playerLevel_text[1];
            EsperienzaBarraImage.color = EsperienzaColorAmateur;
            float avanzamentoBarra;
            // Band 1 example: 30 gives (30 - 15)/30 = 0.5. The stored total is an integer, so here
            // the fill moves in steps of 1/30.
            avanzamentoBarra = ((float)esperienza - (float)expBeginner)*1 / ((float)expAmateur - (float)expBeginner);
            EsperienzaBarraImage.fillAmount = avanzamentoBarra;

        }
        else if (esperienza >= expAmateur && esperienza < expExpert)
        {
            playerLevel.text = playerLevel_text[2];
            EsperienzaBarraImage.color = EsperienzaColorExpert;
            float avanzamentoBarra;
            // Band 2 example: 65 gives (65 - 45)/40 = 0.5.
            avanzamentoBarra = ((float)esperienza - (float)expAmateur)*1 / ((float)expExpert - (float)expAmateur);
            EsperienzaBarraImage.fillAmount = avanzamentoBarra;

        }
        else if (esperienza >= expExpert && esperienza < expPro)
        {
            playerLevel.text = playerLevel_text[3];
            EsperienzaBarraImage.color = EsperienzaColorPro;
            float avanzamentoBarra;
            avanzamentoBarra = ((float)esperienza - (float)expExpert)*1 / ((float)expPro - (float)expExpert);
            EsperienzaBarraImage.fillAmount = avanzamentoBarra;


        }
        else if (esperienza >= expPro && esperienza < expChampion)
        {
            playerLevel.text = playerLevel_text[4];
            EsperienzaBarraImage.color = EsperienzaColorChampion;
            float avanzamentoBarra;
            avanzamentoBarra = ((float)esperienza - (float)expPro) * 1 / ((float)expChampion - (float)expPro);
            EsperienzaBarraImage.fillAmount = avanzamentoBarra;


        }
        else
        {
            // From 336 upward the fill is pinned at 1. In this branch the bar colour is a fixed
            // semi-transparent black, and the level text takes colorTextChampion.
            playerLevel.text = playerLevel_text[4];
            playerLevel.color = colorTextChampion;
            EsperienzaBarraImage.color = new Color(0f,0f,0f, 0.59f);
            float avanzamentoBarra;
            avanzamentoBarra = 1;
            EsperienzaBarraImage.fillAmount = avanzamentoBarra;

        }

    }

	/// <summary>
	/// Starts the delayed animation by running the coroutine below. Once its flag is raised, Update
	/// carries out the three stages.
	/// </summary>
	public void aggiungiEsperienzaPlayer(){
        StartCoroutine(aggiungiEsperienzaPlayerRoutine());
    }

	IEnumerator aggiungiEsperienzaPlayerRoutine()
    {
		// WaitForSeconds counts scaled time, so a Time.timeScale of 0 holds the flag back until
		// time resumes. Unity also stops the coroutine if this object is deactivated during the
		// wait.
		yield return new WaitForSeconds(0.8f);
		// Raising only the first flag is enough; Update's stages chain into each other from here.
		esperienzaMuoviObjs = true;
	}


	/// <summary>
	/// Shows the drive list, sends page 1 and a camera-move request to MMC_script, and stores 4
	/// under "paginaAperta". It then recomputes the unlock gates, so the rally buttons reflect any
	/// progress made since the last refresh.
	/// </summary>
	public void driveButton_pressed()
    {
        MMC_script.playClick();
        mainMenu_list.SetActive(false);
        mainMenu_drive_list.SetActive(true);
        MMC_script.paginaVisualizzata = 1;
        MMC_script.spostoCamera = true;

		EncryptedPlayerPrefs.SetInt ("paginaAperta", 4);


        contaLivelli();
    }

    /// <summary>
    /// Hides the main list and any open pre-race lists, switches to the garage background and turns
    /// on car rotation in MMC_script.
    /// </summary>
    public void garageButton_pressed()
    {
        MMC_script.playClick();

        mainMenu_list.SetActive(false);
        preGara_list.SetActive(false);
        preGara_selectProperAuto_list.SetActive(false);
        mainMenu_garage_list.SetActive(true);
        MMC_script.paginaVisualizzata = 2;
        MMC_script.spostoCamera = true;
        fondoMainMenu.SetActive(false);
        fondoGarage.SetActive(true);
        MMC_script.carRotate = true;
		// The selected car id is copied from "carSelId" into MMC_script before
		// MMGarage_script.fillTexts is called.
		MMC_script.carSelectedId = EncryptedPlayerPrefs.GetInt ("carSelId");
        MMGarage_script.fillTexts();
    }

    /// <summary>
    /// Activates the shop panel and the options list, and leaves mainMenu_list active. No page
    /// number or camera move is sent to MMC_script.
    /// </summary>
    public void shopButton_pressed()
    {
        MMC_script.playClick();

        mainMenu_shop_panel.SetActive(true);
        mainMenu_option_list.SetActive(true);
    }

    /// <summary>
    /// Sends page 4 and a camera move to MMC_script. Unlike Drive, it writes nothing to storage.
    /// </summary>
    public void optionButton_pressed()
    {
        MMC_script.playClick();

        mainMenu_list.SetActive(false);
        mainMenu_option_list.SetActive(true);
        MMC_script.paginaVisualizzata = 4;
        MMC_script.spostoCamera = true;
    }

    /// <summary>
    /// Sends page 7 and a camera move to MMC_script, then sets the field of view of the camera
    /// tagged MainCamera directly.
    /// </summary>
    public void palmaresButton_pressed()
    {
        MMC_script.playClick();
        mainMenu_list.SetActive(false);
        mainMenu_palmares_list.SetActive(true);
        MMC_script.paginaVisualizzata = 7;
        MMC_script.spostoCamera = true;
        // A camera tagged MainCamera has to exist in the scene, since a null result from
        // FindGameObjectWithTag makes the GetComponent call throw.
        mainCamera = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Camera>();
        // The field of view is set only here. No handler in this script restores it.
        mainCamera.fieldOfView = 45;
    }


	/// <summary>
	/// Each pair of handlers below shows or hides one locked-section notice and plays a click. They
	/// touch no stored state and do not change which buttons are locked.
	/// </summary>
	public void statiRallyNoEnabled_pressed(){
		MMC_script.playClick ();
		statiRallyNoEnabledAvviso.SetActive (true);
	}
	public void statiRallyNoEnabledAvviso_chiudi(){
		MMC_script.playClick ();
		statiRallyNoEnabledAvviso.SetActive (false);
	}

	/// <summary>
	/// Shows the continental notice; continentiRallyNoEnabledAvviso_chiudi hides it again.
	/// </summary>
	public void contientiRallyNoEnabled_pressed(){
		MMC_script.playClick ();
		continentiRallyNoEnabledAvviso.SetActive (true);
	}
	public void continentiRallyNoEnabledAvviso_chiudi(){
		MMC_script.playClick ();
		continentiRallyNoEnabledAvviso.SetActive (false);
	}

	/// <summary>
	/// Shows the world notice; worldRallyNoEnabledAvviso_chiudi hides it again.
	/// </summary>
	public void worldRallyNoEnabled_pressed(){
		MMC_script.playClick ();
		worldRallyNoEnabledAvviso.SetActive (true);
	}
	public void worldRallyNoEnabledAvviso_chiudi(){
		MMC_script.playClick ();
		worldRallyNoEnabledAvviso.SetActive (false);
	}

	// TRADUZIONE
	public void traduzioneTesti(){
	//	lingua= 0 --> ENGLISH , 1 --> italiano, 2 --> francese, 3 --> tedesco, 4 --> spagnolo;

		int aa = PlayerPrefs.GetInt ("lingua");
		// The language index comes from plain PlayerPrefs "lingua", where a missing key reads as 0
		// and selects English. "loadSaveData" picks which cloud-save result message is shown.
		// "OSdetect", read through EncryptedPlayerPrefs with a default of 0, picks which cloud
		// service failure messages name.
		int loadData  = PlayerPrefs.GetInt ("loadSaveData");
		int oSDetect = EncryptedPlayerPrefs.GetInt ("OSdetect", 0);

		// A language value outside 0 to 4 matches no case, so the switch writes nothing. The table
		// after the switch then uses whatever asfalto, sterrato and neve held before.
		switch (aa) {
		// Each case writes the same set of labels in one language. A new label has to be added to
		// all five cases, or switching language leaves its old text on screen.
		case 0:
			driveText.text = "Drive";
			garageText.text = "Garage";
			shopText.text = "Shop";
			optionText.text = "Options";
			displacementText.text = "Displacement:";
			weightText.text = "Weight:";
			gearsText.text = "Gears:";
			maxPowerText.text = "Max power:";
			maxTorqueText.text = "Max torque:";
			drivenTrain.text = "Driventrain:";
			levelText.text = "Level";
			buyText.text = "Buy";
			selectText.text = "Select";
			wantBuyText.text = "Buy Car?";
			wantBuyYes.text = "Yes";
			wantBuyNo.text = "No";
			notEnoughMoneyText.text = "You don't have enough coins. Do you want to buy some?";
			notEnoughMoneyTextYes.text = "Yes";
			notEnoughMoneyTextNo.text = "No";

			selezionaImportoText.text = "Select Import";

			grafica.text = "Graphics";
			shadows.text	= "Shadows";
			risoluzioneVideoText.text = "Video Resolution";
			speedText.text	= "Speed";
			controlsText.text	= "Controls";
			languageText.text	= "Language";
			NameText.text = "Name";
			enterYourName.text = "Enter your Name";
			loadDataText.text = "Do you want to load game data from the cloud?\nYour current game data will be overwritten.";
			saveDataText.text = "Do you want to save game data in the cloud?\nAny previous saved data will be overwritten.";
			loadDataTextYES.text = "YES";
			loadDataTextNO.text = "NO";
			saveDataTextYES.text = "YES";
			saveDataTextNO.text = "NO";
			waitMomentText.text = "Wait a moment...";
			// loadSaveData codes as handled here: 0 load failed, 1 load succeeded, 2 save failed,
			// 3 save succeeded, 4 saved game has no data; any other value leaves the message
			// unchanged. For failures, OSdetect 1 names Google Drive, 2 names iCloud, and anything
			// else gives the plain message.
			if(loadData == 0){
				if (oSDetect == 1) {
					loadSaveDataText.text = "Load failed.\nGoogle Drive Service must be enabled.";
				} else if (oSDetect == 2) {
					loadSaveDataText.text = "Load failed.\niCloud Service must be enabled.";
				} else {
					loadSaveDataText.text = "Load failed.";
				}
			}else if(loadData == 1){
				loadSaveDataText.text = "Load succeed.";
			}else if(loadData == 2){
				if (oSDetect == 1) {
					loadSaveDataText.text = "Save failed.\nGoogle Drive Service must be enabled.";
				} else if (oSDetect == 2) {
					loadSaveDataText.text = "Save failed.\niCloud Service must be enabled.";
				} else {
					loadSaveDataText.text = "Save failed.";
				}
			}else if(loadData == 3){
				loadSaveDataText.text = "Save succeed.";
			}else if(loadData == 4){
				loadSaveDataText.text = "The saved game has no data!";
			}

			// Login messages are set unconditionally, whatever loadSaveData holds.
			loginFailedText.text = "Login failed.\nTry to check your data or wi-fi connection.";
			loginSuggestionText.text = "Before save or load data\nyou must be logged in.";

			selezionaLinguaText.text = "Select Language";

			selezioneControlliText.text = "Select Controls";
			pulsantiText.text = "Buttons";
			volanteText.text = "Steering Wheel";
			accelerometroText.text = "Accelerometer";

		// Update and updateLivelloPlayer index these names by band. Each call creates a fresh
		// array, and labels drawn earlier keep the old language until one of those methods runs
		// again.
		playerLevel_text = new string[5];
		playerLevel_text[0] = "Beginner";
		playerLevel_text[1] = "Amateur";
		playerLevel_text[2] = "Expert";
		playerLevel_text[3] = "Pro";
		playerLevel_text[4] = "Legend";

            drivingSchoolText.text = "Driving School";
            statiRallyText.text = "Single Rally";
            continentiRallyText.text = "Continental Rally";
            worldRallyText.text = "World Rally";
            partenzaText.text = "Start";
            segnaliText.text = "Signals";
            primoRallyText.text = "First\nRally";

            SE_rallyText.text = "Mediterranean Europe Rally";
		AM_rallyText.text = "American Rally";
		AF_rallyText.text = "African Rally";
		AP_rallyText.text = "Asian-Pacific Rally";
		NE_rallyText.text = "North European Rally";

		// rallyWhere and livelloAuto are declared in this first case. C# scopes them to the whole
		// switch block, so the later cases assign new arrays to the same variables without
		// declaring them again.
		string[] rallyWhere = new string[15];
		rallyWhere [0] = "Italy";
		rallyWhere [1] = "France";
		rallyWhere [2] = "Greece";
		rallyWhere [3] = "Canada";
		rallyWhere [4] = "Michigan";
		rallyWhere [5] = "Colorado";
		rallyWhere [6] = "Kenya";
		rallyWhere [7] = "Tanzania";
		rallyWhere [8] = "Rwanda";
		rallyWhere [9] = "Australia";
		rallyWhere [10] = "New Zealand";
		rallyWhere [11] = "Indonesia";
		rallyWhere [12] = "Scottland";
		rallyWhere [13] = "Finland";
		rallyWhere [14] = "Norway";
		// Stored so that other code can look up the localized place names by index 0 to 14. The
		// order here decides which index holds which name.
		PlayerPrefsX.SetStringArray ("timeTrialRallyWhere", rallyWhere);
		// Index 0 is a placeholder, 1 to 4 are the four car levels, and 5 and 6 hold the "up to"
		// forms. The whole array is stored under "livelloAuto_string".
		string[] livelloAuto = new string[7];
		livelloAuto [0] = "empty";
		livelloAuto [1] = "BEGINNER";
		livelloAuto [2] = "AMATEUR";
		livelloAuto [3] = "EXPERT";
		livelloAuto [4] = "PRO";
		livelloAuto [5] = "TO AMATEUR";
		livelloAuto [6] = "TO EXPERT";
		PlayerPrefsX.SetStringArray ("livelloAuto_string", livelloAuto);
		// Each country shows the level the code assigns to it: level 1 for Italy, France and
		// Canada; level 2 for Greece, Michigan and Kenya; level 4 for index 11, Finland and
		// Norway; level 3 for the rest. Every language case repeats the same mapping.
		this.rallyWhereItaly.text = rallyWhere[0];
		rallyAutoItaly.text = livelloAuto [1];
		rallyWhereFrance.text = rallyWhere[1];
		rallyAutoFrance.text = livelloAuto [1];
		rallyWhereGreece.text = rallyWhere[2];
		rallyAutoGreece.text = livelloAuto [2];
		rallyWhereCanada.text = rallyWhere[3];
		rallyAutoCanada.text = livelloAuto [1];
		rallyWhereMichigan.text = rallyWhere[4];
		rallyAutoMichigan.text = livelloAuto [2];
		rallyWhereColorado.text = rallyWhere[5];
		rallyAutoColorado.text = livelloAuto [3];
		rallyWhereKenya.text = rallyWhere[6];
		rallyAutoKenya.text = livelloAuto [2];
		rallyWhereTanzania.text = rallyWhere[7];
		rallyAutoTanzania.text = livelloAuto [3];
		rallyWhereRwanda.text = rallyWhere[8];
		rallyAutoRwanda.text = livelloAuto [3];
		rallyWhereAustralia.text = rallyWhere[9];
		rallyAutoAustralia.text = livelloAuto [3];
		rallyWhereNewZealand.text = rallyWhere[10];
		rallyAutoNewZealand.text = livelloAuto [3];
		rallyWhereMalaysa.text = rallyWhere[11];
		rallyAutoMalaysa.text = livelloAuto [4];
		rallyWhereScottland.text = rallyWhere[12];
		rallyAutoScottland.text = livelloAuto [3];
		rallyWhereFinland.text = rallyWhere[13];
		rallyAutoFinland.text = livelloAuto [4];
		rallyWhereNorway.text = rallyWhere[14];
		rallyAutoNorway.text = livelloAuto [4];

		RaceNazioni_text.text = "Race";
		// One caption fans out to twenty-one labels (fifteen countries, five continents and the
		// world rally), so changing this wording changes them all.
		best = "Best time:";
		ItalyBest_text.text = best;
		FranceBest_text.text = best;
		GreeceBest_text.text = best;
		CanadaBest_text.text = best;
		MichiganBest_text.text = best;
		ColoradoBest_text.text = best;
		KenyaBest_text.text = best;
		TanzaniaBest_text.text = best;
		RwandaBest_text.text = best;
		AustraliaBest_text.text = best;
		NewZealandBest_text.text = best;
		MalaysaBest_text.text = best;
		ScottlandBest_text.text = best;
		FinlandBest_text.text = best;
		NorwayBest_text.text = best;

		RaceContinenti_text.text = "Race";
		SEuropeBest_text.text = best;
		americaBest_text.text = best;
		africaBest_text.text = best;
		asiaBest_text.text = best;
		NEuropeBest_text.text = best;

		earnStar_text.text = "Earn at list 1 star in the related single rallies.";

		// First use of carRequired: the level-required caption for the fifteen countries and,
		// further down, the world rally. WORLD_CarRequired_text has to be assigned before
		// carRequired is reassigned below.
		carRequired = "Level required:";
		ItalyCarRequired_text.text = carRequired;
		FranceCarRequired_text.text = carRequired;
		GreeceCarRequired_text.text = carRequired;
		CanadaCarRequired_text.text = carRequired;
		MichiganCarRequired_text.text = carRequired;
		ColoradoCarRequired_text.text = carRequired;
		KenyaCarRequired_text.text = carRequired;
		TanzaniaCarRequired_text.text = carRequired;
		RwandaCarRequired_text.text = carRequired;
		AustraliaCarRequired_text.text = carRequired;
		NewZealandCarRequired_text.text = carRequired;
		MalaysaCarRequired_text.text = carRequired;
		ScottlandCarRequired_text.text = carRequired;
		FinlandCarRequired_text.text = carRequired;
		NorwayCarRequired_text.text = carRequired;

		enougthExperience_text.text = "You have to have enougth experience.";

		RaceWorld_text.text = "Race";
		worldBest_text.text = best;
		// The world rally shows the level-required caption with "Free" as its value rather than a
		// livelloAuto entry.
		WORLD_CarRequired_text.text = carRequired;
		WORLD_CarRequiredDATA_text.text = "Free";
		worldRallyName_text.text = "World Rally";

		// Reassigned for the continental labels. The continents use level 2 for Mediterranean
		// Europe, 3 for America and Africa, and 4 for Asia-Pacific and Northern Europe.
		carRequired = "Car required until to:";
		SOUTHEUROPA_CarRequired_text.text = carRequired;
		AMERICA_CarRequired_text.text = carRequired;
		AFRICA_CarRequired_text.text = carRequired;
		ASIA_CarRequired_text.text = carRequired;
		NORTHEUROPA_CarRequired_text.text = carRequired;
		SOUTHEUROPA_auto_text.text = livelloAuto [2];
		AMERICA_auto_text.text = livelloAuto [3];
		AFRICA_auto_text.text = livelloAuto [3];
		ASIA_auto_text.text = livelloAuto [4];
		NORTHEUROPA_auto_text.text = livelloAuto [4];

		bestTime_text.text = "Best time:";
		orario_text.text = "Day time:";
		meteo_text.text = "Weather:";
		tracciato_text.text = "Track:";
		selectCar_text.text = "Select car";
		placement_text.text = "Placement";
		settaggioAuto_text.text = "Car setting";
		Race_text.text = "Race";
		levelOfCarRequired_text.text = "Level of car required:";
			ritirarsiRally_text.text = "Do you want to retire from this rally?";
			ritirarsiRallyYes_text.text = "YES";
			ritirarsiRallyNo_text.text = "NO";

		// The field array's five slots are overwritten in place and then stored, so the stored
		// weather names always match the last language applied.
		meteoTracciato[0] = "clear";
		meteoTracciato[1] = "light rain";
		meteoTracciato[2] = "heavy rain";
		meteoTracciato[3] = "light snow";
		meteoTracciato[4] = "heavy snow";
		PlayerPrefsX.SetStringArray ("weatherTracciato", meteoTracciato);
		// These surface names are used only by the track table after the switch.
		asfalto = "Asphalt";
		sterrato = "Gravel";
		neve = "Snow";

		posizioneFinale_text.text = "Final position:";
		coinsOttenuti_text.text = "Earned coins:";
		coinsTotali_text.text = "Total coins:";
		currentRallyTime_text.text = "Current rally time:";
		bestRallyTime_text.text = "Best rally time:";
		newBestTime_text.text = "NEW BEST TIME!";
		stage1_text.text = "Stage 1:";
		stage2_text.text = "Stage 2:";
		stage3_text.text = "Stage 3:";
		overall_text.text = "Overall:";
		continentalRallyUnlocked_text.text = "New Continental Rally unlocked!";
		worldRallyUnlocked_text.text = "World Rally unlocked!";
		// These notices describe the three unlock conditions that contaLivelli checks.
		statiRallyNoEnabled_text.text = "In order to unlock this section, earn at least 1 star in all Driving School levels";
		continentiRallyNoEnabled_text.text = "In order to unlock this section, earn at least 1 star in all rally of a given continent";
		worldRallyNoEnabled_text.text = "In order to unlock the World Rally, earn at least 1 star in all continental rally";

		pannelloInfoPregara1_text.text = "Here you find:\n-The place where you drive.\n-The number of the stage.\n-The map of the track.\n-Your best time in this track.\n- The number of stars you'he already collected in the current track.";
		pannelloInfoPregara2_text.text= "Here you find:\n-The Day time. During night time you should mount headlight on your car.\n-The Weather.If it rains, you could consider to change the tires.\n-The composition of the track. Based on these information you can change the setup of your car.";
		pannelloInfoPregara3_text.text= "This is the gap between you and the leader of the opponents.";
		pannelloInfoPregara4_text.text= "With \"Select car\" button you can choose your car at the beginning of a rally. Each car has its own characteristics.";
		pannelloInfoPregara5_text.text= "With \"Car setup\" button you can modify the behaviour of your car based on the modification on the car settings.";
		pannelloInfoPregara6_text.text= "With \"Placement\" button you can open the pilots rank view.";
		pannelloInfoPregara7_text.text= "With \"Race\" button you start to drive in your stage.";
		pannelloInfoCarSetup1_text.text = "Here you can choose the type of tires to mount. Consider that if it's rain, the asphalt become slippery, and the gravel can become muddy.";
		pannelloInfoCarSetup2_text.text = "Here you can set the gear ratio. If the track is really curvy, it's better a short gear ratio for a better aceleration, if the track has a lot of straight roads, you should choose a long gear ratio to maximize the top speed.";
		pannelloInfoCarSetup3_text.text = "Here you can set the suspension stiffness. If the track is made of asphalt you should set the hardest stiffness for more grip. If it's made of gravel you should select a softner stiffness to better indulge the roughness of the track.";
		pannelloInfoCarSetup4_text.text = "Here you can set the suspension height. If the track is made of asphalt you should set a low height for more grip. If it's made of gravel you should select a higher height.";
		pannelloInfoCarSetupHeadlight_text.text = "With \"Head lights\" you mount the head lights on your car.";

		headLights_text.text = "Head lights";
		tires_text.text = "Tires:";
		tiresTarmac_text.text = "Tarmac";
		tiresGravel_text.text = "Gravel";
		tiresMudSnow_text.text = "Mud/Snow";
		gearRatio_text.text = "Gear ratio:";
		gearRatioLong_text.text = "Long";
		gearRatioMedium_text.text = "Medium";
		gearRationShort_text.text = "Short";
		suspStiffness_text.text = "Suspension stiffness:";
		suspStiffnessHard_text.text = "Hard";
		suspStiffnessMedium_text.text = "Medium";
		suspStiffnessSoft_text.text = "Soft";
		suspHeight_text.text = "Suspension height:";
		suspHeightHigh_text.text = "High";
		suspHeightMedium_text.text = "Medium";
		suspHeightLow_text.text = "Low";
		carSetupDone_text.text = "Done";
		exitNoSave_text.text = "Do you want to exit without save the car setup?";
		exitNoSaveYes_text.text = "Yes";
		exitNoSaveNo_text.text = "No";

		suggerimentoGomme_text.text = "This track is made of gravel.\nYou should consider to change your tires.\nDo you want to change your tires?";
		suggerimentoGommeSI_text.text = "Yes";
		suggerimentoGommeNO_text.text = "No";


		    // Thank-you messages are kept in string fields; no Text component here receives them.
		    basePurchase = "Thank you for buying Base package.";
		     plusPurchase = "Thank you for buying Plus package.";
		     supportPurchase = "Thank you for buying Support package.";
		     premiumPurchase = "Thank you for buying Premium package.";
		     fullPurchase = "Thank you for buying Full package.";
		     noAdsPurchase = "Thank you for buying no Ads package.";
		// Purchase-related labels set in this case: the no-ads notice, the owned-items caption,
		// the restore error, the price note, the save reminder and the restore prompt.
		noAdvertising.text = "No more advertising.";
		nowHave.text = "Now you have:";
		errorRestore.text = "Can't find any in-app purchase.";

		prezziCheCambiano.text = "Prices may vary from country to country due to VAT.";
		infoSaveText.text = "To save your progress, go to Options --> Save Data";

		restoreData.text = "Do you want to restore your in-app purchases?\nThis will load your game progress from the server.";

		restoreYes.text = "Yes";
		restoreNo.text = "No";
			
			break;
		// Italian case, with the same labels as the English one. Here the continental level texts
		// are set before carRequired is reassigned; the result is the same because those texts
		// come from livelloAuto, not carRequired.
		case 1:
			driveText.text = "Guida";
			garageText.text = "Garage";
			shopText.text = "Negozio";
			optionText.text = "Opzioni";
			displacementText.text = "Cilindrata:";
			weightText.text = "Peso:";
			gearsText.text = "Rapporti:";
			maxPowerText.text = "Potenza max:";
			maxTorqueText.text = "Coppia max:";
			drivenTrain.text = "Trasmissione:";
			levelText.text = "Livello";
			buyText.text = "Compra";
			selectText.text = "Seleziona";
			wantBuyText.text = "Compra Auto?";
			wantBuyYes.text = "Si";
			wantBuyNo.text = "No";
			notEnoughMoneyText.text = "Non hai abbastanza coins. Vuoi comprarne alcuni?";
			notEnoughMoneyTextYes.text = "Si";
			notEnoughMoneyTextNo.text = "No";

			selezionaImportoText.text = "Seleziona Importo";

			grafica.text = "Grafica";
			shadows.text	= "Ombre";
			risoluzioneVideoText.text = "Risoluzione Video";
			speedText.text	= "Velocità";
			controlsText.text	= "Controlli";
			languageText.text	= "Lingua";
			NameText.text = "Nome";
			enterYourName.text = "Inserisci il tuo Nome";
			loadDataText.text = "Vuoi caricare i dati di gioco dal cloud? I tuoi dati di gioco correnti verranno sovrascritti.";
			saveDataText.text = "Vuoi salvare i dati di gioco nel cloud? Tutti i precedenti dati di gioco verranno sovrascritti.";
			loadDataTextYES.text = "SI";
			loadDataTextNO.text = "NO";
			saveDataTextYES.text = "SI";
			saveDataTextNO.text = "NO";
			waitMomentText.text = "Aspetta un attimo...";
			if(loadData == 0){
				if (oSDetect == 1) {
					loadSaveDataText.text = "Caricamento fallito.\nGoogle Drive Service dev'essere abilitato.";
				} else if (oSDetect == 2) {
					loadSaveDataText.text = "Caricamento fallito.\niCloud Service dev'essere abilitato.";
				} else {
					loadSaveDataText.text = "Caricamento fallito.";
				}
			}else if(loadData == 1){
				loadSaveDataText.text = "Caricamento riuscito.";
			}else if(loadData == 2){
				if (oSDetect == 1) {
					loadSaveDataText.text = "Salvataggio fallito.\nGoogle Drive Service dev'essere abilitato.";
				} else if (oSDetect == 2) {
					loadSaveDataText.text = "Salvataggio fallito.\niCloud Service dev'essere abilitato.";
				} else {
					loadSaveDataText.text = "Salvataggio fallito.";
				}
			}else if(loadData == 3){
				loadSaveDataText.text = "Salvataggio riuscito.";
			}else if(loadData == 4){
				loadSaveDataText.text = "Il salvataggio del gioco non ha dati!";
			}
			loginFailedText.text = "Login fallito.\nProva a controllare la tua connessione wi-fi o dati.";
			loginSuggestionText.text = "Prima di salvare o caricare i dati\ndevi effettuare il login.";

			selezionaLinguaText.text = "Seleziona Lingua";

			selezioneControlliText.text = "Seleziona Controlli";
			pulsantiText.text = "Pulsanti";
			volanteText.text = "Volante";
			accelerometroText.text = "Accelerometro";

			playerLevel_text = new string[5];
			playerLevel_text[0] = "Principiante";
			playerLevel_text[1] = "Amatore";
			playerLevel_text[2] = "Esperto";
			playerLevel_text[3] = "Pro";
			playerLevel_text[4] = "Leggenda";

			drivingSchoolText.text = "Scuola Guida";
			statiRallyText.text = "Rally Singolo";
			continentiRallyText.text = "Rally Continentale";
			worldRallyText.text = "World Rally";
			partenzaText.text = "Partenza";
			segnaliText.text = "Segnali";
			primoRallyText.text = "Primo\nRally";

            SE_rallyText.text = "Rally Europa Mediterranea";
			AM_rallyText.text = "Rally Americano";
			AF_rallyText.text = "Rally Africano";
			AP_rallyText.text = "Rally Asia-Pacifico";
			NE_rallyText.text = "Rally Nord Europeo";

			// Reuses the locals declared in the English case; the level and country mapping that
			// follows is the same.
			rallyWhere = new string[15];
			rallyWhere [0] = "Italia";
			rallyWhere [1] = "Francia";
			rallyWhere [2] = "Grecia";
			rallyWhere [3] = "Canada";
			rallyWhere [4] = "Michigan";
			rallyWhere [5] = "Colorado";
			rallyWhere [6] = "Kenya";
			rallyWhere [7] = "Tanzania";
			rallyWhere [8] = "Ruanda";
			rallyWhere [9] = "Australia";
			rallyWhere [10] = "Nuova Zelanda";
			rallyWhere [11] = "Indonesia";
			rallyWhere [12] = "Scozia";
			rallyWhere [13] = "Finlandia";
			rallyWhere [14] = "Norvegia";
			PlayerPrefsX.SetStringArray ("timeTrialRallyWhere", rallyWhere);
			livelloAuto = new string[7];
			livelloAuto [0] = "empty";
			livelloAuto [1] = "PRINCIPIANTE";
			livelloAuto [2] = "AMATORE";
			livelloAuto [3] = "ESPERTO";
			livelloAuto [4] = "PRO";
			livelloAuto [5] = "FINO AD AMATORE";
			livelloAuto [6] = "FINO AD ESPERTO";
			PlayerPrefsX.SetStringArray ("livelloAuto_string", livelloAuto);
			this.rallyWhereItaly.text = rallyWhere[0];
			rallyAutoItaly.text = livelloAuto [1];
			rallyWhereFrance.text = rallyWhere[1];
			rallyAutoFrance.text = livelloAuto [1];
			rallyWhereGreece.text = rallyWhere[2];
			rallyAutoGreece.text = livelloAuto [2];
			rallyWhereCanada.text = rallyWhere[3];
			rallyAutoCanada.text = livelloAuto [1];
			rallyWhereMichigan.text = rallyWhere[4];
			rallyAutoMichigan.text = livelloAuto [2];
			rallyWhereColorado.text = rallyWhere[5];
			rallyAutoColorado.text = livelloAuto [3];
			rallyWhereKenya.text = rallyWhere[6];
			rallyAutoKenya.text = livelloAuto [2];
			rallyWhereTanzania.text = rallyWhere[7];
			rallyAutoTanzania.text = livelloAuto [3];
			rallyWhereRwanda.text = rallyWhere[8];
			rallyAutoRwanda.text = livelloAuto [3];
			rallyWhereAustralia.text = rallyWhere[9];
			rallyAutoAustralia.text = livelloAuto [3];
			rallyWhereNewZealand.text = rallyWhere[10];
			rallyAutoNewZealand.text = livelloAuto [3];
			rallyWhereMalaysa.text = rallyWhere[11];
			rallyAutoMalaysa.text = livelloAuto [4];
			rallyWhereScottland.text = rallyWhere[12];
			rallyAutoScottland.text = livelloAuto [3];
			rallyWhereFinland.text = rallyWhere[13];
			rallyAutoFinland.text = livelloAuto [4];
			rallyWhereNorway.text = rallyWhere[14];
			rallyAutoNorway.text = livelloAuto [4];

			RaceNazioni_text.text = "Gara";
			best = "Miglior tempo:";
			ItalyBest_text.text = best;
			FranceBest_text.text = best;
			GreeceBest_text.text = best;
			CanadaBest_text.text = best;
			MichiganBest_text.text = best;
			ColoradoBest_text.text = best;
			KenyaBest_text.text = best;
			TanzaniaBest_text.text = best;
			RwandaBest_text.text = best;
			AustraliaBest_text.text = best;
			NewZealandBest_text.text = best;
			MalaysaBest_text.text = best;
			ScottlandBest_text.text = best;
			FinlandBest_text.text = best;
			NorwayBest_text.text = best;

			RaceContinenti_text.text = "Gara";
			SEuropeBest_text.text = best;
			americaBest_text.text = best;
			africaBest_text.text = best;
			asiaBest_text.text = best;
			NEuropeBest_text.text = best;

			earnStar_text.text = "Guadagna almeno 1 stella nei rally singoli relativi.";

			carRequired = "Livello richiesto:";
			ItalyCarRequired_text.text = carRequired;
			FranceCarRequired_text.text = carRequired;
			GreeceCarRequired_text.text = carRequired;
			CanadaCarRequired_text.text = carRequired;
			MichiganCarRequired_text.text = carRequired;
			ColoradoCarRequired_text.text = carRequired;
			KenyaCarRequired_text.text = carRequired;
			TanzaniaCarRequired_text.text = carRequired;
			RwandaCarRequired_text.text = carRequired;
			AustraliaCarRequired_text.text = carRequired;
			NewZealandCarRequired_text.text = carRequired;
			MalaysaCarRequired_text.text = carRequired;
			ScottlandCarRequired_text.text = carRequired;
			FinlandCarRequired_text.text = carRequired;
			NorwayCarRequired_text.text = carRequired;

			enougthExperience_text.text = "Devi avere abbastanza esperienza.";

			RaceWorld_text.text = "Gara";
			worldBest_text.text = best;
			WORLD_CarRequired_text.text = carRequired;
			WORLD_CarRequiredDATA_text.text = "Libera";
			worldRallyName_text.text = "Rally Mondiale";

			SOUTHEUROPA_auto_text.text = livelloAuto [2];
			AMERICA_auto_text.text = livelloAuto [3];
			AFRICA_auto_text.text = livelloAuto [3];
			ASIA_auto_text.text = livelloAuto [4];
			NORTHEUROPA_auto_text.text = livelloAuto [4];

			// The continental captions come after their level texts in this case; this order is
			// safe because neither uses the other.
			carRequired = "Auto richiesta fino a:";
			SOUTHEUROPA_CarRequired_text.text = carRequired;
			AMERICA_CarRequired_text.text = carRequired;
			AFRICA_CarRequired_text.text = carRequired;
			ASIA_CarRequired_text.text = carRequired;
			NORTHEUROPA_CarRequired_text.text = carRequired;

			bestTime_text.text = "Miglior tempo:";
			orario_text.text = "Orario:";
			meteo_text.text = "Meteo:";
			tracciato_text.text = "Tracciato:";
			selectCar_text.text = "Seleziona auto";
			placement_text.text = "Classifica";
			settaggioAuto_text.text = "Settaggio auto";
			Race_text.text = "Gara";
			levelOfCarRequired_text.text = "Livello dell'auto richiesto:";
			ritirarsiRally_text.text = "Vuoi ritirarti da questo rally?";
			ritirarsiRallyYes_text.text = "SI";
			ritirarsiRallyNo_text.text = "NO";

			// The same five slots, in the same weather order, as in the English case.
			meteoTracciato[0] = "sereno";
			meteoTracciato[1] = "pioggia leggera";
			meteoTracciato[2] = "temporale";
			meteoTracciato[3] = "neve leggera";
			meteoTracciato[4] = "neve pesante";
			PlayerPrefsX.SetStringArray ("weatherTracciato", meteoTracciato);
			asfalto = "Asfalto";
			sterrato = "Sterrato";
			neve = "Neve";

			posizioneFinale_text.text = "Posizione finale:";
			coinsOttenuti_text.text = "Coins ottenuti:";
			coinsTotali_text.text = "Coins totali:";
			currentRallyTime_text.text = "Tempo del rally corrente:";
			bestRallyTime_text.text = "Miglior tempo del rally:";
			newBestTime_text.text = "NUOVO MIGLIOR TEMPO!";
			stage1_text.text = "Tappa 1:";
			stage2_text.text = "Tappa 2:";
			stage3_text.text = "Tappa 3:";
			overall_text.text = "Totale:";
			continentalRallyUnlocked_text.text = "Nuovo Rally Continentale sbloccato!";
			worldRallyUnlocked_text.text = "World Rally sbloccato!";
			statiRallyNoEnabled_text.text = "Per sbloccare questa sezione, guadagna almeno 1 stella in tutti i livelli Scuola Guida";
			continentiRallyNoEnabled_text.text = "Per sbloccare questa sezione, guadagna almeno 1 stella in tutti i rally di un dato continente";
			worldRallyNoEnabled_text.text = "Per sbloccare il World Rally, guadagna almeno 1 stella in tutti i rally continentali";

			pannelloInfoPregara1_text.text = "Qui trovi:\n-Il posto dove guidi.\n-Il numero della tappa.\n-La mappa del tracciato.\n-Il tuo miglior tempo nel tracciato.\n-Il numero di stelle che hai già collezionato in questo tracciato.";
			pannelloInfoPregara2_text.text= "Qui trovi:\n-L'orario. Durante la notte dovresti montare i fanali sull'auto.\n-Il meteo. Se piove potresti considerare di cambiare gomme.\n-La composizione del tracciato. Basandoti su queste informazioni puoi modificare il setup dell'auto.";
			pannelloInfoPregara3_text.text= "Questo è il distacco tra te e il leader degli avversari.";
			pannelloInfoPregara4_text.text= "Col pulsante \"Seleziona auto\" puoi scegliere l'auto da usare durante il rally. Ogni auto ha le sue caratteristiche.";
			pannelloInfoPregara5_text.text= "Col pulsante \"Settaggio auto\" puoi modificare il comportamento dell'auto in base alle modifiche al setup dell'auto.";
			pannelloInfoPregara6_text.text= "Col pulsante \"Classifica\" puoi visualizzare la classifica piloti.";
			pannelloInfoPregara7_text.text= "Col pulsante \"Gara\" inizierai la tappa del rally.";
			pannelloInfoCarSetup1_text.text = "Qui puoi scegliere il tipo di pneumatico da montare. Considera che se piove, l'asfalto diventa scivoloso, e lo sterrato può diventare fangoso.";
			pannelloInfoCarSetup2_text.text = "Qui puoi settare il rapporto del cambio. Se il tracciato è molto tortuoso, è meglio un rapporto corto per un'accelerazione migliore. Se il tracciato ha molti rettilinei, dovresti scegliere un rapporto lungo per massimizzare la velocità massima.";
			pannelloInfoCarSetup3_text.text = "Qui puoi settare la rigidità delle sospensioni. Se il tracciato è fatto di asfalto dovresti scegliere una rigidità dura per una migliore aderenza. Se è fatto di ghiaia dovresti scegliere una rigidità morbida per assecondare meglio le asperità del tracciato.";
			pannelloInfoCarSetup4_text.text = "Qui puoi settare l'altezza delle sospensioni. Se il tracciato è fatto di asfalto dovresti scegliere un'altezza bassa per una migliore aderenza. Se è fatto di ghiaia dovresti scegliere un'altezza maggiore.";
			pannelloInfoCarSetupHeadlight_text.text = "Col pulsante \"Fanali anteriori\" monterai le luci anteriori sull'auto.";

			headLights_text.text = "Fanali anteriori";
			tires_text.text = "Pneumatici:";
			tiresTarmac_text.text = "Asfalto";
			tiresGravel_text.text = "Sterrato";
			tiresMudSnow_text.text = "Fango/Neve";
			gearRatio_text.text = "Rapporto del cambio:";
			gearRatioLong_text.text = "Lungo";
			gearRatioMedium_text.text = "Medio";
			gearRationShort_text.text = "Corto";
			suspStiffness_text.text = "Rigidità delle sospensioni:";
			suspStiffnessHard_text.text = "Dure";
			suspStiffnessMedium_text.text = "Medie";
			suspStiffnessSoft_text.text = "Morbide";
			suspHeight_text.text = "Altezza delle sospensioni:";
			suspHeightHigh_text.text = "Alte";
			suspHeightMedium_text.text = "Medie";
			suspHeightLow_text.text = "Basse";
			carSetupDone_text.text = "Fatto";
			exitNoSave_text.text = "Vuoi uscire senza salvare il setup dell'auto?";
			exitNoSaveYes_text.text = "Si";
			exitNoSaveNo_text.text = "No";

			suggerimentoGomme_text.text = "Questo tracciato è fatto di sterrato.\nDovresti considerare di cambiare gomme.\nVuoi cambiare le gomme?";
			suggerimentoGommeSI_text.text = "Si";
			suggerimentoGommeNO_text.text = "No";


			basePurchase = "Grazie per aver comprato Base package.";
			plusPurchase = "Grazie per aver comprato Plus package.";
			supportPurchase = "Grazie per aver comprato Support package.";
			premiumPurchase = "Grazie per aver comprato Premium package.";
			fullPurchase = "Grazie per aver comprato Full package.";
			noAdsPurchase = "Grazie per aver comprato no Ads package.";
			noAdvertising.text = "Niente più pubblicità.";
			nowHave.text = "Ora hai:";
			errorRestore.text = "Non riesco a trovare nessun in-app purchase.";

			prezziCheCambiano.text = "I prezzi possono variare da paese a paese a causa dell'IVA.";
			infoSaveText.text = "Per salvare i tuoi progressi, vai su Opzioni --> Save Data";
			restoreData.text = "Vuoi ripristinare i tuoi acquisti in-app?\nQuesto caricherà i tuoi progressi di gioco dal server.";

			restoreYes.text = "Si";
			restoreNo.text = "No";

			break;
		// French case, with the same structure and the same level mapping as the English case.
		case 2:
			driveText.text = "Conduire";
			garageText.text = "Garage";
			shopText.text = "Boutique";
			optionText.text = "Options";
			displacementText.text = "Cylindrée:";
			weightText.text = "Poids:";
			gearsText.text = "Rapports:";
			maxPowerText.text = "Puissance max:";
			maxTorqueText.text = "Couple max:";
			drivenTrain.text = "Trasmission:";
			levelText.text = "Niveau";
			buyText.text = "Achète";
			selectText.text = "Sélectionnez";
			wantBuyText.text = "Achète voiture?";
			wantBuyYes.text = "Oui";
			wantBuyNo.text = "Non";
			notEnoughMoneyText.text = "Vous n'avez pas assez de coins. Voulez-vous en acheter?";
			notEnoughMoneyTextYes.text = "Oui";
			notEnoughMoneyTextNo.text = "Non";

			selezionaImportoText.text = "Sélectionnez le montant";

			grafica.text = "Graphique";
			shadows.text	= "Ombre";
			risoluzioneVideoText.text = "Résolutions vidéo";
			speedText.text	= "Vitesse";
			controlsText.text	= "Commandes";
			languageText.text	= "Langue";
			NameText.text = "Nom";
			enterYourName.text = "Entrez votre nom";
			loadDataText.text = "Voulez-vous charger des données de jeu à partir du cloud? Les données de jeu en cours seront écrasées.";
			saveDataText.text = "Voulez-vous enregistrer les données de jeu dans le cloud? Toutes les données de jeu précédentes seront écrasées.";
			loadDataTextYES.text = "OUI";
			loadDataTextNO.text = "NON";
			saveDataTextYES.text = "OUI";
			saveDataTextNO.text = "NON";
			waitMomentText.text = "Attends une minute...";
			if(loadData == 0){
				if (oSDetect == 1) {
					loadSaveDataText.text = "Le téléchargement a échoué.\nLe service Google Drive doit être activé.";
				} else if (oSDetect == 2) {
					loadSaveDataText.text = "Le téléchargement a échoué.\nLe service iCloud doit être activé.";
				} else {
					loadSaveDataText.text = "Le téléchargement a échoué.";
				}
			}else if(loadData == 1){
				loadSaveDataText.text = "Téléchargement réussi.";
			}else if(loadData == 2){
				if (oSDetect == 1) {
					loadSaveDataText.text = "Échec de l'enregistrement.\nLe service Google Drive doit être activé.";
				} else if (oSDetect == 2) {
					loadSaveDataText.text = "L'enregistrement a échoué.\nLe service iCloud doit être activé.";
				} else {
					loadSaveDataText.text = "L'enregistrement a échoué.";
				}
			}else if(loadData == 3){
				loadSaveDataText.text = "Enregistrement réussi.";
			}else if(loadData == 4){
				loadSaveDataText.text = "L’enregistrement n'a pas de données!";
			}
			loginFailedText.text = "La connexion a échoué.\nEssayez de vérifier votre connexion Wi-Fi ou de données.";
			loginSuggestionText.text = "Avant d'enregistrer ou de télécharger des données\nvous devez vous connecter.";

			selezionaLinguaText.text = "Sélectionnez langue";

			selezioneControlliText.text = "Sélectionnez commandes";
			pulsantiText.text = "Boutons";
			volanteText.text = "Volant";
			accelerometroText.text = "Accéléromètre";

			// Same five-band level names, in French.
			playerLevel_text = new string[5];
			playerLevel_text[0] = "Débutant";
			playerLevel_text[1] = "Amateur";
			playerLevel_text[2] = "Expert";
			playerLevel_text[3] = "Pro";
			playerLevel_text[4] = "Légende";

			drivingSchoolText.text = "École de conduite";
			statiRallyText.text = "Rallye Unique";
			continentiRallyText.text = "Rallye Continental";
			worldRallyText.text = "Rallye Mondial";
			partenzaText.text = "Départ";
			segnaliText.text = "Signaux";
			primoRallyText.text = "Premier\nRallye";

			SE_rallyText.text = "Rallye Méditerranée Europe";
			AM_rallyText.text = "Rallye Américain";
			AF_rallyText.text = "Rallye Africain";
			AP_rallyText.text = "Rallye Asie-Pacifique";
			NE_rallyText.text = "Rallye d'Europe du Nord";

			rallyWhere = new string[15];
			rallyWhere [0] = "Italie";
			rallyWhere [1] = "France";
			rallyWhere [2] = "Grèce";
			rallyWhere [3] = "Canada";
			rallyWhere [4] = "Michigan";
			rallyWhere [5] = "Colorado";
			rallyWhere [6] = "Kenya";
			rallyWhere [7] = "Tanzanie";
			rallyWhere [8] = "Rwanda";
			rallyWhere [9] = "Australie";
			rallyWhere [10] = "Nouvelle-Zélande";
			rallyWhere [11] = "Indonésie";
			rallyWhere [12] = "Écosse";
			rallyWhere [13] = "Finlande";
			rallyWhere [14] = "Norvège";
			PlayerPrefsX.SetStringArray ("timeTrialRallyWhere", rallyWhere);
			livelloAuto = new string[7];
			livelloAuto [0] = "empty";
			livelloAuto [1] = "DÉBUTANT";
			livelloAuto [2] = "AMATEUR";
			livelloAuto [3] = "EXPERT";
			livelloAuto [4] = "PRO";
			livelloAuto [5] = "JUSQU'À AMATEUR";
			livelloAuto [6] = "JUSQU'À EXPERT";
			PlayerPrefsX.SetStringArray ("livelloAuto_string", livelloAuto);
			this.rallyWhereItaly.text = rallyWhere[0];
			rallyAutoItaly.text = livelloAuto [1];
			rallyWhereFrance.text = rallyWhere[1];
			rallyAutoFrance.text = livelloAuto [1];
			rallyWhereGreece.text = rallyWhere[2];
			rallyAutoGreece.text = livelloAuto [2];
			rallyWhereCanada.text = rallyWhere[3];
			rallyAutoCanada.text = livelloAuto [1];
			rallyWhereMichigan.text = rallyWhere[4];
			rallyAutoMichigan.text = livelloAuto [2];
			rallyWhereColorado.text = rallyWhere[5];
			rallyAutoColorado.text = livelloAuto [3];
			rallyWhereKenya.text = rallyWhere[6];
			rallyAutoKenya.text = livelloAuto [2];
			rallyWhereTanzania.text = rallyWhere[7];
			rallyAutoTanzania.text = livelloAuto [3];
			rallyWhereRwanda.text = rallyWhere[8];
			rallyAutoRwanda.text = livelloAuto [3];
			rallyWhereAustralia.text = rallyWhere[9];
			rallyAutoAustralia.text = livelloAuto [3];
			rallyWhereNewZealand.text = rallyWhere[10];
			rallyAutoNewZealand.text = livelloAuto [3];
			rallyWhereMalaysa.text = rallyWhere[11];
			rallyAutoMalaysa.text = livelloAuto [4];
			rallyWhereScottland.text = rallyWhere[12];
			rallyAutoScottland.text = livelloAuto [3];
			rallyWhereFinland.text = rallyWhere[13];
			rallyAutoFinland.text = livelloAuto [4];
			rallyWhereNorway.text = rallyWhere[14];
			rallyAutoNorway.text = livelloAuto [4];

			RaceNazioni_text.text = "Course";
			best = "Meilleur temps:";
			ItalyBest_text.text = best;
			FranceBest_text.text = best;
			GreeceBest_text.text = best;
			CanadaBest_text.text = best;
			MichiganBest_text.text = best;
			ColoradoBest_text.text = best;
			KenyaBest_text.text = best;
			TanzaniaBest_text.text = best;
			RwandaBest_text.text = best;
			AustraliaBest_text.text = best;
			NewZealandBest_text.text = best;
			MalaysaBest_text.text = best;
			ScottlandBest_text.text = best;
			FinlandBest_text.text = best;
			NorwayBest_text.text = best;

			RaceContinenti_text.text = "Course";
			SEuropeBest_text.text = best;
			americaBest_text.text = best;
			africaBest_text.text = best;
			asiaBest_text.text = best;
			NEuropeBest_text.text = best;

			earnStar_text.text = "Gagnez au moins 1 étoile dans des rallyes unique relatifs.";

			carRequired = "Niveau requis:";
			ItalyCarRequired_text.text = carRequired;
			FranceCarRequired_text.text = carRequired;
			GreeceCarRequired_text.text = carRequired;
			CanadaCarRequired_text.text = carRequired;
			MichiganCarRequired_text.text = carRequired;
			ColoradoCarRequired_text.text = carRequired;
			KenyaCarRequired_text.text = carRequired;
			TanzaniaCarRequired_text.text = carRequired;
			RwandaCarRequired_text.text = carRequired;
			AustraliaCarRequired_text.text = carRequired;
			NewZealandCarRequired_text.text = carRequired;
			MalaysaCarRequired_text.text = carRequired;
			ScottlandCarRequired_text.text = carRequired;
			FinlandCarRequired_text.text = carRequired;
			NorwayCarRequired_text.text = carRequired;

			enougthExperience_text.text = "Vous devez avoir assez d'expérience.";

			RaceWorld_text.text = "Course";
			worldBest_text.text = best;
			WORLD_CarRequired_text.text = carRequired;
			WORLD_CarRequiredDATA_text.text = "Libre";
			worldRallyName_text.text = "Rallye Mondial";

			carRequired = "Voiture nécessaire jusqu'à:";
			SOUTHEUROPA_CarRequired_text.text = carRequired;
			AMERICA_CarRequired_text.text = carRequired;
			AFRICA_CarRequired_text.text = carRequired;
			ASIA_CarRequired_text.text = carRequired;
			NORTHEUROPA_CarRequired_text.text = carRequired;
			SOUTHEUROPA_auto_text.text = livelloAuto [2];
			AMERICA_auto_text.text = livelloAuto [3];
			AFRICA_auto_text.text = livelloAuto [3];
			ASIA_auto_text.text = livelloAuto [4];
			NORTHEUROPA_auto_text.text = livelloAuto [4];

			bestTime_text.text = "Meilleur temps:";
			orario_text.text = "Heures:";
			meteo_text.text = "Météo:";
			tracciato_text.text = "Itinéraire:";
			selectCar_text.text = "Sélectionnez voiture";
			placement_text.text = "Classement";
			settaggioAuto_text.text = "Réglage voiture";
			Race_text.text = "Course";
			levelOfCarRequired_text.text = "Niveau de la voiture demandée:";
			ritirarsiRally_text.text = "Voulez-vous vous retirer de ce rallye?";
			ritirarsiRallyYes_text.text = "OUI";
			ritirarsiRallyNo_text.text = "NON";

			meteoTracciato[0] = "clair";
			meteoTracciato[1] = "pluie légère";
			meteoTracciato[2] = "orage";
			meteoTracciato[3] = "neige légère";
			meteoTracciato[4] = "neige lourde";
			PlayerPrefsX.SetStringArray ("weatherTracciato", meteoTracciato);
			asfalto = "Asphalte";
			sterrato = "Gravier";
			neve = "Neige";

			posizioneFinale_text.text = "Position finale:";
			coinsOttenuti_text.text = "Coins obtenues:";
			coinsTotali_text.text = "Coins totales:";
			currentRallyTime_text.text = "Temps actuelle du rallye:";
			bestRallyTime_text.text = "Meilleur temps du rallye:";
			newBestTime_text.text = "NOUVEAU MEILLEUR TEMPS!";
			stage1_text.text = "étape 1 :";
			stage2_text.text = "étape 2 :";
			stage3_text.text = "étape 3 :";
			overall_text.text = "Total:";
			continentalRallyUnlocked_text.text = "Nouveau Rallye Continental débloqué!";
			worldRallyUnlocked_text.text = "Rallye du Monde débloqué!";
			statiRallyNoEnabled_text.text = "Pour débloquer cette section, gagnez au moins 1 étoile dans tous les niveaux de l'école de conduite";
			continentiRallyNoEnabled_text.text = "Pour débloquer cette section, gagnez au moins 1 étoile dans tous les rallyes d'un continent donné";
			worldRallyNoEnabled_text.text = "Pour débloquer le Rallye du Monde, gagnez au moins 1 étoile dans tous les rallyes continentaux";

			pannelloInfoPregara1_text.text = "Ici vous trouvez:\n-L'endroit où conduire.\n-Le numéro de l'étape.\n-La carte de l'itinéraire.\n-Votre meilleur temps sur la piste.\n-Le nombre d'étoiles que vous avez déjà collectées sur cette piste.";
			pannelloInfoPregara2_text.text= "Ici vous trouvez:\n - l'heure. Pendant la nuit, vous devriez monter les feux avant sur la voiture.\nLe météo. S'il pleut, vous pourriez envisager de changer de pneus.\nLa composition de la piste. Basé sur cette information, vous pouvez modifier la configuration de la voiture.";
			pannelloInfoPregara3_text.text= "Ceci est l'écart entre vous et le chef de l'adversaire.";
			pannelloInfoPregara4_text.text= "Avec le bouton \"Sélectionnez voiture\" vous pouvez choisir la voiture à utiliser pendant le rallye. Chaque voiture a ses propres caractéristiques.";
			pannelloInfoPregara5_text.text= "Avec le bouton \"Réglage voiture\" vous pouvez modifier le comportement de la voiture en fonction des modifications apportées à la configuration de la voiture.";
			pannelloInfoPregara6_text.text= "Avec le bouton \"Classement\" vous pouvez voir le classement des pilotes.";
			pannelloInfoPregara7_text.text= "Avec le bouton \"Course\" vous allez commencer l'étape du rallye.";
			pannelloInfoCarSetup1_text.text = "Ici vous pouvez choisir le type de pneu à monter. Considérez que s'il pleut, l'asphalte devient glissant et le gravier peut devenir boueux.";
			pannelloInfoCarSetup2_text.text = "Ici vous pouvez définir le rapports de démultiplication. Si la piste est très tortueuse, un rapport court est meilleur pour une meilleure accélération. Si la piste a plusieurs lignes droites, vous devez choisir un rapport long pour maximiser la vitesse maximale.";
			pannelloInfoCarSetup3_text.text = "Ici vous pouvez définir la rigidité des suspensions. Si la piste est faite d'asphalte, vous devez choisir une rigidité dure pour une meilleure adhérence. Si elle est faite de gravier, vous devez choisir une rigidité douce pour mieux répondre à la rugosité de la piste.";
			pannelloInfoCarSetup4_text.text = "Ici vous pouvez définir la hauteur de la suspension. Si la piste est faite d'asphalte, vous devez choisir une faible hauteur pour une meilleure adhérence. S'il est fait de gravier, vous devriez choisir une hauteur plus élevée.";
			pannelloInfoCarSetupHeadlight_text.text = "Avec le bouton \"Feux avant\" vous monterez les feux avant sur la voiture.";

			headLights_text.text = "Feux avant";
			tires_text.text = "Pneus:";
			tiresTarmac_text.text = "Asphalte";
			tiresGravel_text.text = "Saleté";
			tiresMudSnow_text.text = "Boue/Neige";
			gearRatio_text.text = "Rapports de démultiplication:";
			gearRatioLong_text.text = "Long";
			gearRatioMedium_text.text = "Mdian";
			gearRationShort_text.text = "Court";
			suspStiffness_text.text = "Raideur des suspensions:";
			suspStiffnessHard_text.text = "Duré";
			suspStiffnessMedium_text.text = "Médian";
			suspStiffnessSoft_text.text = "Doux";
			suspHeight_text.text = "Hauteur de suspension:";
			suspHeightHigh_text.text = "Autre";
			suspHeightMedium_text.text = "Médian";
			suspHeightLow_text.text = "Faible";
			carSetupDone_text.text = "Fini";
			exitNoSave_text.text = "Vous voulez quitter sans enregistrer la configuration de la voiture?";
			exitNoSaveYes_text.text = "Oui";
			exitNoSaveNo_text.text = "Non";

			suggerimentoGomme_text.text = "Cette piste est faite de chemin de terre.\nVous devriez envisager de changer les pneus.\nVoulez-vous changer de pneus?";
			suggerimentoGommeSI_text.text = "Oui";
			suggerimentoGommeNO_text.text = "Non";


			basePurchase = "Merci d'avoir acheté Base package.";
			plusPurchase = "Merci d'avoir acheté Plus package.";
			supportPurchase = "Merci d'avoir acheté Support package.";
			premiumPurchase = "Merci d'avoir acheté Premium package.";
			fullPurchase = "Merci d'avoir acheté Full package.";
			noAdsPurchase = "Merci d'avoir acheté no Ads package.";
			noAdvertising.text = "Pas de publicité.";
			nowHave.text = "Maintenant vous avez:";
			errorRestore.text = "Je ne trouve aucun in-app purchase.";

			prezziCheCambiano.text = "Les prix peuvent varier d'un pays à l'autre en raison de la TVA.";
			infoSaveText.text = "Pour enregistrer votre progression, accédez à Options --> Save Data";
			restoreData.text = "Voulez-vous restaurer vos achats intégrés?\nCela va charger votre progression du jeu à partir du serveur.";

			restoreYes.text = "Oui";
			restoreNo.text = "Non";


			break;
		// German case, with the same labels. playerLevel_text is built after the drive-menu labels
		// here, which makes no difference because nothing in between reads it.
		case 3:
			driveText.text = "Fahren";
			garageText.text = "Garage";
			shopText.text = "Geschäft";
			optionText.text = "Optionen";
			displacementText.text = "Verdrängung:";
			weightText.text = "Gewicht:";
			gearsText.text = "Getriebe:";
			maxPowerText.text = "Max Kraft:";
			maxTorqueText.text = "Max Drehmoment:";
			drivenTrain.text = "Antriebsstrang:";
			levelText.text = "Pegel";
			buyText.text = "Kaufen";
			selectText.text = "Wählen";
			wantBuyText.text = "Kaufen Sie Auto?";
			wantBuyYes.text = "Ja";
			wantBuyNo.text = "Nein";
			notEnoughMoneyText.text = "Du hast nicht genug coins. Willst du etwas kaufen?";
			notEnoughMoneyTextYes.text = "Ja";
			notEnoughMoneyTextNo.text = "Nein";

			selezionaImportoText.text = "Wählen Sie Betrag";

			grafica.text = "Grafik";
			shadows.text	= "Schatten";
			risoluzioneVideoText.text = "Videoauflösung";
			speedText.text	= "Geschwindigkeit";
			controlsText.text	= "Steuerung";
			languageText.text	= "Sprache";
			NameText.text = "Name";
			enterYourName.text = "Gib deinen Namen ein";
			loadDataText.text = "Willst du Spieldaten aus der Cloud laden? Ihre aktuellen Spieldaten werden überschrieben.";
			saveDataText.text = "Möchten Sie Spieldaten in der Cloud speichern? Alle zuvor gespeicherten Daten werden überschrieben.";
			loadDataTextYES.text = "JA";
			loadDataTextNO.text = "NEIN";
			saveDataTextYES.text = "JA";
			saveDataTextNO.text = "NEIN";
			waitMomentText.text = "Warte eine Minute...";
			if(loadData == 0){
				if (oSDetect == 1) {
					loadSaveDataText.text = "Upload fehlgeschlagen.\n Der Google Drive-Dienst muss aktiviert sein.";
				} else if (oSDetect == 2) {
					loadSaveDataText.text = "Upload fehlgeschlagen.\n Der iCloud-Dienst muss aktiviert sein.";
				} else {
					loadSaveDataText.text = "Upload fehlgeschlagen.";
				}
			}else if(loadData == 1){
				loadSaveDataText.text = "Upload erfolgreich.";
			}else if(loadData == 2){
				if (oSDetect == 1) {
					loadSaveDataText.text = "Speichern fehlgeschlagen.\n Der Google Drive-Dienst muss aktiviert sein.";
				} else if (oSDetect == 2) {
					loadSaveDataText.text = "Speichern fehlgeschlagen.\n Der iCloud-Dienst muss aktiviert sein.";
				} else {
					loadSaveDataText.text = "Speichern fehlgeschlagen.";
				}
			}else if(loadData == 3){
				loadSaveDataText.text = "Speichern erfolgreich.";
			}else if(loadData == 4){
				loadSaveDataText.text = "Die Rettung hat keine daten!";
			}
			loginFailedText.text = "Anmeldung fehlgeschlagen.\nVersuchen Sie, Ihre WLAN- oder Datenverbindung zu überprüfen.";
			loginSuggestionText.text = "Vor dem Speichern oder Hochladen von Daten müssen Sie sich anmelden.";

			selezionaLinguaText.text = "Wählen Sie Sprache";

			selezioneControlliText.text = "Wählen Sie die Steuerelemente aus";
			pulsantiText.text = "Tasten";
			volanteText.text = "Steuer";
			accelerometroText.text = "Beschleunigungsmesser";

			drivingSchoolText.text = "Fahrschule";
			statiRallyText.text = "Einzelrallye";
			continentiRallyText.text = "Kontinentale Rallye";
			worldRallyText.text = "Weltrallye";
			playerLevel_text = new string[5];
			playerLevel_text[0] = "Anfänger";
			playerLevel_text[1] = "Amateur";
			playerLevel_text[2] = "Experte";
			playerLevel_text[3] = "Pro";
			playerLevel_text[4] = "Legende";

			partenzaText.text = "Überprüfen";
			segnaliText.text = "Signale";
			primoRallyText.text = "Erster\nRallye";
			SE_rallyText.text = "Rallye Mittelmeer Europa";
			AM_rallyText.text = "Amerikanische Rallye";
			AF_rallyText.text = "Afrikanische Rallye";
			AP_rallyText.text = "Asien-Pazifik-Rallye";
			NE_rallyText.text = "Nordeuropäische Rallye";

			rallyWhere = new string[15];
			rallyWhere [0] = "Italien";
			rallyWhere [1] = "Frankreich";
			rallyWhere [2] = "Griechenland";
			rallyWhere [3] = "Kanada";
			rallyWhere [4] = "Michigan";
			rallyWhere [5] = "Colorado";
			rallyWhere [6] = "Kenia";
			rallyWhere [7] = "Tansania";
			rallyWhere [8] = "Ruanda";
			rallyWhere [9] = "Australien";
			rallyWhere [10] = "Neuseeland";
			rallyWhere [11] = "Indonesien";
			rallyWhere [12] = "Schottland";
			rallyWhere [13] = "Finnland";
			rallyWhere [14] = "Norwegen";
			PlayerPrefsX.SetStringArray ("timeTrialRallyWhere", rallyWhere);
			livelloAuto = new string[7];
			livelloAuto [0] = "empty";
			livelloAuto [1] = "ANFÄNGER";
			livelloAuto [2] = "AMATEUR";
			livelloAuto [3] = "EXPERTE ";
			livelloAuto [4] = "PRO";
			livelloAuto [5] = "BIS ZUM AMATEUR";
			livelloAuto [6] = "BIS ZUM EXPERTEN";
			// Stored under the same key as in every other case, so it replaces the previous
			// language's list.
			PlayerPrefsX.SetStringArray ("livelloAuto_string", livelloAuto);
			this.rallyWhereItaly.text = rallyWhere[0];
			rallyAutoItaly.text = livelloAuto [1];
			rallyWhereFrance.text = rallyWhere[1];
			rallyAutoFrance.text = livelloAuto [1];
			rallyWhereGreece.text = rallyWhere[2];
			rallyAutoGreece.text = livelloAuto [2];
			rallyWhereCanada.text = rallyWhere[3];
			rallyAutoCanada.text = livelloAuto [1];
			rallyWhereMichigan.text = rallyWhere[4];
			rallyAutoMichigan.text = livelloAuto [2];
			rallyWhereColorado.text = rallyWhere[5];
			rallyAutoColorado.text = livelloAuto [3];
			rallyWhereKenya.text = rallyWhere[6];
			rallyAutoKenya.text = livelloAuto [2];
			rallyWhereTanzania.text = rallyWhere[7];
			rallyAutoTanzania.text = livelloAuto [3];
			rallyWhereRwanda.text = rallyWhere[8];
			rallyAutoRwanda.text = livelloAuto [3];
			rallyWhereAustralia.text = rallyWhere[9];
			rallyAutoAustralia.text = livelloAuto [3];
			rallyWhereNewZealand.text = rallyWhere[10];
			rallyAutoNewZealand.text = livelloAuto [3];
			rallyWhereMalaysa.text = rallyWhere[11];
			rallyAutoMalaysa.text = livelloAuto [4];
			rallyWhereScottland.text = rallyWhere[12];
			rallyAutoScottland.text = livelloAuto [3];
			rallyWhereFinland.text = rallyWhere[13];
			rallyAutoFinland.text = livelloAuto [4];
			rallyWhereNorway.text = rallyWhere[14];
			rallyAutoNorway.text = livelloAuto [4];

			RaceNazioni_text.text = "Rennen";
			best = "Beste Zeit:";
			ItalyBest_text.text = best;
			FranceBest_text.text = best;
			GreeceBest_text.text = best;
			CanadaBest_text.text = best;
			MichiganBest_text.text = best;
			ColoradoBest_text.text = best;
			KenyaBest_text.text = best;
			TanzaniaBest_text.text = best;
			RwandaBest_text.text = best;
			AustraliaBest_text.text = best;
			NewZealandBest_text.text = best;
			MalaysaBest_text.text = best;
			ScottlandBest_text.text = best;
			FinlandBest_text.text = best;
			NorwayBest_text.text = best;

			RaceContinenti_text.text = "Rennen";
			SEuropeBest_text.text = best;
			americaBest_text.text = best;
			africaBest_text.text = best;
			asiaBest_text.text = best;
			NEuropeBest_text.text = best;

			earnStar_text.text = "Verdienen Sie mindestens 1 Stern in einzelnen Rallyes.";

			carRequired = "Level erforderlich:";
			ItalyCarRequired_text.text = carRequired;
			FranceCarRequired_text.text = carRequired;
			GreeceCarRequired_text.text = carRequired;
			CanadaCarRequired_text.text = carRequired;
			MichiganCarRequired_text.text = carRequired;
			ColoradoCarRequired_text.text = carRequired;
			KenyaCarRequired_text.text = carRequired;
			TanzaniaCarRequired_text.text = carRequired;
			RwandaCarRequired_text.text = carRequired;
			AustraliaCarRequired_text.text = carRequired;
			NewZealandCarRequired_text.text = carRequired;
			MalaysaCarRequired_text.text = carRequired;
			ScottlandCarRequired_text.text = carRequired;
			FinlandCarRequired_text.text = carRequired;
			NorwayCarRequired_text.text = carRequired;

			enougthExperience_text.text = "Du musst genug Erfahrung haben.";

			RaceWorld_text.text = "Rennen";
			worldBest_text.text = best;
			WORLD_CarRequired_text.text = carRequired;
			WORLD_CarRequiredDATA_text.text = "frei";
			worldRallyName_text.text = "Weltrallye";

			carRequired = "Auto erforderlich bis:";
			SOUTHEUROPA_CarRequired_text.text = carRequired;
			AMERICA_CarRequired_text.text = carRequired;
			AFRICA_CarRequired_text.text = carRequired;
			ASIA_CarRequired_text.text = carRequired;
			NORTHEUROPA_CarRequired_text.text = carRequired;
			SOUTHEUROPA_auto_text.text = livelloAuto [2];
			AMERICA_auto_text.text = livelloAuto [3];
			AFRICA_auto_text.text = livelloAuto [3];
			ASIA_auto_text.text = livelloAuto [4];
			NORTHEUROPA_auto_text.text = livelloAuto [4];

			bestTime_text.text = "Beste Zeit:";
			orario_text.text = "Stunden:";
			meteo_text.text = "Wetter:";
			tracciato_text.text = "Route:";
			selectCar_text.text = "Auto wählen";
			placement_text.text = "Rankings";
			settaggioAuto_text.text = "Auto Einstellung";
			Race_text.text = "Rennen";
			levelOfCarRequired_text.text = "Level des gewünschten Autos:";
			ritirarsiRally_text.text = "Möchtest du dich von dieser Rallye zurückziehen?";
			ritirarsiRallyYes_text.text = "JA";
			ritirarsiRallyNo_text.text = "NEIN";

			meteoTracciato[0] = "heiter";
			meteoTracciato[1] = "leichter Regen";
			meteoTracciato[2] = "Gewitter";
			meteoTracciato[3] = "leichter Schnee";
			meteoTracciato[4] = "starker Schnee";
			PlayerPrefsX.SetStringArray ("weatherTracciato", meteoTracciato);
			asfalto = "Asphalt";
			sterrato = "Kies";
			neve = "Schnee";

			posizioneFinale_text.text = "endgültige Position:";
			coinsOttenuti_text.text = "Coins erhalten:";
			coinsTotali_text.text = "Gesamtcoins:";
			currentRallyTime_text.text = "Aktuelle Rallyezeit:";
			bestRallyTime_text.text = "Beste Rallyezeit:";
			newBestTime_text.text = "NEUE BESTE ZEIT!";
			stage1_text.text = "Schritt 1:";
			stage2_text.text = "Schritt 2:";
			stage3_text.text = "Schritt 3:";
			overall_text.text = "Total:";
			continentalRallyUnlocked_text.text = "Neue Continental Rally freigeschaltet!";
			worldRallyUnlocked_text.text = "World Rally freigeschaltet!";
			statiRallyNoEnabled_text.text = "Um diesen Abschnitt freizuschalten, verdienen Sie mindestens 1 Stern in allen Stufen der Fahrschule";
			continentiRallyNoEnabled_text.text = "Um diesen Abschnitt freizuschalten, verdienen Sie mindestens 1 Stern in allen Rallyes eines bestimmten Kontinents";
			worldRallyNoEnabled_text.text = "Um die World Rally freizuschalten, verdiene mindestens 1 Stern in allen kontinentalen Rallyes";

			pannelloInfoPregara1_text.text = "Hier finden Sie:\n-Der Ort zu fahren.\n-Die Nummer der Bühne.\n-Die Karte des Tracks. \n-Ihre beste Track-Zeit.\n-Die Anzahl der Sterne, die Sie bereits in diesem gesammelt haben Spur.";
			pannelloInfoPregara2_text.text= "Hier finden Sie:\n-Der Zeitplan. Während der Nacht sollten Sie die Lichter auf dem Auto montieren.\n-Das Wetter. Wenn es regnet, könnten Sie Reifen wechseln.\n-Die Zusammensetzung der Strecke. Basierend auf diesen Informationen können Sie das Fahrzeug-Setup ändern.";
			pannelloInfoPregara3_text.text= "Dies ist die Lücke zwischen dir und dem Anführer des Gegners.";
			pannelloInfoPregara4_text.text= "Mit der Schaltfläche \"Auto wählen\" können Sie wählen, welches Fahrzeug während der Rallye verwendet werden soll. Jedes Auto hat seine eigenen Eigenschaften.";
			pannelloInfoPregara5_text.text= "Mit der Schaltfläche \"Auto-Einstellung\" können Sie das Verhalten des Fahrzeugs basierend auf Änderungen an der Fahrzeugkonfiguration ändern.";
			pannelloInfoPregara6_text.text= "Mit der Schaltfläche \"Rankings\" können Sie das Ranking der Fahrer einsehen.";
			pannelloInfoPregara7_text.text= "Mit der Schaltfläche \"Rennen\" starten Sie die Rallye.";
			pannelloInfoCarSetup1_text.text = "Hier können Sie die Art des zu montierenden Gummis auswählen. Wenn es regnet, wird der Asphalt rutschig und der Kies kann schlammig werden.";
			pannelloInfoCarSetup2_text.text = "Hier können Sie das Übersetzungsverhältnis einstellen. Wenn die Strecke sehr kurvig ist, ist ein kurzer Bericht besser für eine bessere Beschleunigung. Wenn die Strecke viele Geraden hat, sollten Sie ein langes Verhältnis wählen, um die maximale Geschwindigkeit zu maximieren.";
			pannelloInfoCarSetup3_text.text = "Hier können Sie die Steifigkeit der Aufhängungen einstellen. Wenn die Strecke aus Asphalt besteht, sollten Sie eine harte Steifigkeit für einen besseren Halt wählen. Wenn es aus Kies ist, sollten Sie eine weiche Steifigkeit wählen, um der Rauheit der Strecke besser zu entsprechen.";
			pannelloInfoCarSetup4_text.text = "Hier können Sie die Höhe der Aufhängung einstellen. Wenn die Strecke aus Asphalt ist, sollten Sie eine niedrige Höhe für besseren Halt wählen. Wenn es aus Kies ist, sollten Sie eine höhere Höhe wählen.";
			pannelloInfoCarSetupHeadlight_text.text = "Mit dem \"Frontleuchten\" Knopf werden Sie die Frontlichter am Auto montieren.";

			headLights_text.text = "Frontleuchten";
			tires_text.text = "Bereifung:";
			tiresTarmac_text.text = "Asphalt";
			tiresGravel_text.text = "Schotterstraße";
			tiresMudSnow_text.text = "Schlamm/Schnee";
			gearRatio_text.text = "Übersetzungsverhältnis:";
			gearRatioLong_text.text = "Entlang";
			gearRatioMedium_text.text = "Mitte";
			gearRationShort_text.text = "Kurz";
			suspStiffness_text.text = "Steifigkeit von Suspensionen:";
			suspStiffnessHard_text.text = "Hart";
			suspStiffnessMedium_text.text = "Mittel";
			suspStiffnessSoft_text.text = "Weich";
			suspHeight_text.text = "Aufhängungshöhe:";
			suspHeightHigh_text.text = "Hoch";
			suspHeightMedium_text.text = "Mittel";
			suspHeightLow_text.text = "Niedrig";
			carSetupDone_text.text = "Erledigt";
			exitNoSave_text.text = "Möchten Sie beenden, ohne die Fahrzeugeinrichtung zu speichern?";
			exitNoSaveYes_text.text = "Ja";
			exitNoSaveNo_text.text = "Nein";

			suggerimentoGomme_text.text = "Diese Strecke besteht aus Feldweg.\nSie sollten einen Reifenwechsel in Betracht ziehen.\nMöchten Sie die Reifen wechseln?";
			suggerimentoGommeSI_text.text = "Ja";
			suggerimentoGommeNO_text.text = "Nein";


			basePurchase = "Danke für den Kauf von Base package.";
			plusPurchase = "Danke für den Kauf von Plus package.";
			supportPurchase = "Danke für den Kauf von Support package.";
			premiumPurchase = "Danke für den Kauf von Premium package.";
			fullPurchase = "Danke für den Kauf von Full package.";
			noAdsPurchase = "Danke für den Kauf von no Ads package.";
			noAdvertising.text = "Keine Werbung mehr";
			nowHave.text = "Jetzt hast du:";
			errorRestore.text = "Ich kann keine In-App-Käufe finden.";

			prezziCheCambiano.text = "Preise können von Land zu Land aufgrund der Mehrwertsteuer variieren.";
			infoSaveText.text = "Um Ihren Fortschritt zu speichern, gehen Sie zu Optionen --> Save Data";
			restoreData.text = "Möchten Sie Ihre In-App-Käufe wiederherstellen?\nDadurch wird der Spielfortschritt vom Server geladen.";

			restoreYes.text = "Ja";
			restoreNo.text = "Nein";
			break;
		// Spanish case, with the same structure and level mapping as the other cases.
		case 4:
			driveText.text = "Pilotar";
			garageText.text = "Garaje";
			shopText.text = "Tienda";
			optionText.text = "Opciones";
			displacementText.text = "Cilindrada:";
			weightText.text = "Peso:";
			gearsText.text = "Cambios:";
			maxPowerText.text = "Potencia máx:";
			maxTorqueText.text = "Par máx:";
			drivenTrain.text = "Transmisión:";
			levelText.text = "Nivel";
			buyText.text = "Compra";
			selectText.text = "Seleccionar";
			wantBuyText.text = "Comprar coche?";
			wantBuyYes.text = "Si";
			wantBuyNo.text = "No";
			notEnoughMoneyText.text = "No tienes suficientes Coins. ¿Quieres comprar algo?";
			notEnoughMoneyTextYes.text = "Si";
			notEnoughMoneyTextNo.text = "No";

			selezionaImportoText.text = "Seleccione Monto";

			grafica.text = "Gráfico";
			shadows.text	= "Sombras";
			risoluzioneVideoText.text = "Resolución de Vídeo";
			speedText.text	= "Velocidad";
			controlsText.text	= "Controles";
			languageText.text	= "Idioma";
			NameText.text = "Nombre";
			enterYourName.text = "Ingrese su Nombre";
			loadDataText.text = "Desea cargar los datos del juego desde el Cloud?\nSus fechas de juego actuales serán sobrescritas.";
			saveDataText.text = "Desea guardar los datos del juego en el Cloud?\nCualquier fecha guardada anterior será sobrescrita.";
			loadDataTextYES.text = "SI";
			loadDataTextNO.text = "NO";
			saveDataTextYES.text = "SI";
			saveDataTextNO.text = "NO";
			waitMomentText.text = "Espera un minuto...";
			if(loadData == 0){
				if (oSDetect == 1) {
					loadSaveDataText.text = "Carga fallida.\nGoogle Drive Service debe estar habilitado.";
				} else if (oSDetect == 2) {
					loadSaveDataText.text = "Carga fallida.\niCloud Service debe estar habilitado.";
				} else {
					loadSaveDataText.text = "Carga fallida.";
				}
			}else if(loadData == 1){
				loadSaveDataText.text = "La carga tuvo éxito.";
			}else if(loadData == 2){
				if (oSDetect == 1) {
					loadSaveDataText.text = "Error al guardar.\nGoogle Drive Service debe estar habilitado.";
				} else if (oSDetect == 2) {
					loadSaveDataText.text = "Error al guardar.\niCloud Service debe estar habilitado.";
				} else {
					loadSaveDataText.text = "Error al guardar.";
				}
			}else if(loadData == 3){
				loadSaveDataText.text = "Guardar exitoso.";
			}else if(loadData == 4){
				loadSaveDataText.text = "El juego guardado no tiene datos!";
			}
			loginFailedText.text = "Error al iniciar sesión.\nIntente verificar su conexión wi-fi o de datos.";
			loginSuggestionText.text = "Antes de guardar o cargar datos\ndebes iniciar sesión.";

			selezionaLinguaText.text = "Seleccionar idioma";

			selezioneControlliText.text = "Seleccionar Controles";
			pulsantiText.text = "Botones";
			volanteText.text = "Volante";
			accelerometroText.text = "Acelerómetro";

			playerLevel_text = new string[5];
			playerLevel_text[0] = "Principiante";
			playerLevel_text[1] = "Amateur";
			playerLevel_text[2] = "Experto";
			playerLevel_text[3] = "Pro";
			playerLevel_text[4] = "Leyenda";

			drivingSchoolText.text = "Autoescuela";
			statiRallyText.text = "Solo Rally";
			continentiRallyText.text = "Rally Continental";
			worldRallyText.text = "Rally Mundial";
			partenzaText.text = "Salida";
			segnaliText.text = "Señales";
			primoRallyText.text = "Primer\nRally";

			SE_rallyText.text = "Rally de Europa mediterránea";
			AM_rallyText.text = "Rally de América";
			AF_rallyText.text = "Rally de África";
			AP_rallyText.text = "Rally de Asia-Pacífico";
			NE_rallyText.text = "Rally de Europa del Norte";

			rallyWhere = new string[15];
			rallyWhere [0] = "Italia";
			rallyWhere [1] = "Francia";
			rallyWhere [2] = "Grecia";
			rallyWhere [3] = "Canadá";
			rallyWhere [4] = "Michigan";
			rallyWhere [5] = "Colorado";
			rallyWhere [6] = "Kenia";
			rallyWhere [7] = "Tanzania";
			rallyWhere [8] = "Ruanda";
			rallyWhere [9] = "Australia";
			rallyWhere [10] = "Nueva Zelanda";
			rallyWhere [11] = "Indonesia";
			rallyWhere [12] = "Escocia";
			rallyWhere [13] = "Finlandia";
			rallyWhere [14] = "Noruega";
			PlayerPrefsX.SetStringArray ("timeTrialRallyWhere", rallyWhere);
			livelloAuto = new string[7];
			livelloAuto [0] = "empty";
			livelloAuto [1] = "PRINCIPIANTE";
			livelloAuto [2] = "AMATEUR";
			livelloAuto [3] = "EXPERTO";
			livelloAuto [4] = "PRO";
			livelloAuto [5] = "HASTA AMATORE";
			livelloAuto [6] = "HASTA EL EXPERTO";
			// As in the other cases, storing under this key replaces any previously stored
			// language's list.
			PlayerPrefsX.SetStringArray ("livelloAuto_string", livelloAuto);
			this.rallyWhereItaly.text = rallyWhere[0];
			rallyAutoItaly.text = livelloAuto [1];
			rallyWhereFrance.text = rallyWhere[1];
			rallyAutoFrance.text = livelloAuto [1];
			rallyWhereGreece.text = rallyWhere[2];
			rallyAutoGreece.text = livelloAuto [2];
			rallyWhereCanada.text = rallyWhere[3];
			rallyAutoCanada.text = livelloAuto [1];
			rallyWhereMichigan.text = rallyWhere[4];
			rallyAutoMichigan.text = livelloAuto [2];
			rallyWhereColorado.text = rallyWhere[5];
			rallyAutoColorado.text = livelloAuto [3];
			rallyWhereKenya.text = rallyWhere[6];
			rallyAutoKenya.text = livelloAuto [2];
			rallyWhereTanzania.text = rallyWhere[7];
			rallyAutoTanzania.text = livelloAuto [3];
			rallyWhereRwanda.text = rallyWhere[8];
			rallyAutoRwanda.text = livelloAuto [3];
			rallyWhereAustralia.text = rallyWhere[9];
			rallyAutoAustralia.text = livelloAuto [3];
			rallyWhereNewZealand.text = rallyWhere[10];
			rallyAutoNewZealand.text = livelloAuto [3];
			rallyWhereMalaysa.text = rallyWhere[11];
			rallyAutoMalaysa.text = livelloAuto [4];
			rallyWhereScottland.text = rallyWhere[12];
			rallyAutoScottland.text = livelloAuto [3];
			rallyWhereFinland.text = rallyWhere[13];
			rallyAutoFinland.text = livelloAuto [4];
			rallyWhereNorway.text = rallyWhere[14];
			rallyAutoNorway.text = livelloAuto [4];

			RaceNazioni_text.text = "Carrera";
			best = "Mejor tiempo:";
			ItalyBest_text.text = best;
			FranceBest_text.text = best;
			GreeceBest_text.text = best;
			CanadaBest_text.text = best;
			MichiganBest_text.text = best;
			ColoradoBest_text.text = best;
			KenyaBest_text.text = best;
			TanzaniaBest_text.text = best;
			RwandaBest_text.text = best;
			AustraliaBest_text.text = best;
			NewZealandBest_text.text = best;
			MalaysaBest_text.text = best;
			ScottlandBest_text.text = best;
			FinlandBest_text.text = best;
			NorwayBest_text.text = best;

			RaceContinenti_text.text = "Carrera";
			SEuropeBest_text.text = best;
			americaBest_text.text = best;
			africaBest_text.text = best;
			asiaBest_text.text = best;
			NEuropeBest_text.text = best;

			earnStar_text.text = "Gane al menos 1 estrella en rallies individuales relativos.";

			carRequired = "Nivel requerido:";
			ItalyCarRequired_text.text = carRequired;
			FranceCarRequired_text.text = carRequired;
			GreeceCarRequired_text.text = carRequired;
			CanadaCarRequired_text.text = carRequired;
			MichiganCarRequired_text.text = carRequired;
			ColoradoCarRequired_text.text = carRequired;
			KenyaCarRequired_text.text = carRequired;
			TanzaniaCarRequired_text.text = carRequired;
			RwandaCarRequired_text.text = carRequired;
			AustraliaCarRequired_text.text = carRequired;
			NewZealandCarRequired_text.text = carRequired;
			MalaysaCarRequired_text.text = carRequired;
			ScottlandCarRequired_text.text = carRequired;
			FinlandCarRequired_text.text = carRequired;
			NorwayCarRequired_text.text = carRequired;

			enougthExperience_text.text = "Debes tener suficiente experiencia.";

			RaceWorld_text.text = "Carrera";
			worldBest_text.text = best;
			WORLD_CarRequired_text.text = carRequired;
			WORLD_CarRequiredDATA_text.text = "Libre";
			worldRallyName_text.text = "Rally Mundial";

			carRequired = "coche requerido hasta:";
			SOUTHEUROPA_CarRequired_text.text = carRequired;
			AMERICA_CarRequired_text.text = carRequired;
			AFRICA_CarRequired_text.text = carRequired;
			ASIA_CarRequired_text.text = carRequired;
			NORTHEUROPA_CarRequired_text.text = carRequired;
			SOUTHEUROPA_auto_text.text = livelloAuto [2];
			AMERICA_auto_text.text = livelloAuto [3];
			AFRICA_auto_text.text = livelloAuto [3];
			ASIA_auto_text.text = livelloAuto [4];
			NORTHEUROPA_auto_text.text = livelloAuto [4];

			bestTime_text.text = "Mejor tiempo:";
			orario_text.text = "Hora:";
			meteo_text.text = "Clima:";
			tracciato_text.text = "Pista:";
			selectCar_text.text = "Seleccionar coche";
			placement_text.text = "Clasificación";
			settaggioAuto_text.text = "Ajuste del coche";
			Race_text.text = "Carrera";
			levelOfCarRequired_text.text = "Nivel de coche requerido:";
			ritirarsiRally_text.text = "¿Quieres retirarte de este rally?";
			ritirarsiRallyYes_text.text = "SI";
			ritirarsiRallyNo_text.text = "NO";

			meteoTracciato[0] = "despejado";
			meteoTracciato[1] = "lluvia ligera";
			meteoTracciato[2] = "tormenta";
			meteoTracciato[3] = "nieve ligera";
			meteoTracciato[4] = "nieve pesada";
			PlayerPrefsX.SetStringArray ("weatherTracciato", meteoTracciato);
			asfalto = "Asfalto";
			sterrato = "Grava";
			neve = "Nieve";

			posizioneFinale_text.text = "Posición final:";
			coinsOttenuti_text.text = "Coins obtenidas:";
			coinsTotali_text.text = "Coins totales:";
			currentRallyTime_text.text = "Tiempo del rally actual:";
			bestRallyTime_text.text = "El mejor tiempo del rally:";
			newBestTime_text.text = "NUEVO MEJOR TIEMPO!";
			stage1_text.text = "Etapa 1:";
			stage2_text.text = "Etapa 2:";
			stage3_text.text = "Etapa 3:";
			overall_text.text = "Total:";
			continentalRallyUnlocked_text.text = "Nuevo Rally Continental desbloqueado!";
			worldRallyUnlocked_text.text = "Rally Mundial desbloqueado!";
			statiRallyNoEnabled_text.text = "Para desbloquear esta sección, obtenga al menos 1 estrella en todos los niveles de la Autoescuela";
			continentiRallyNoEnabled_text.text = "Para desbloquear esta sección, obtenga al menos 1 estrella en todos los rallies de un continente determinado";
			worldRallyNoEnabled_text.text = "Para desbloquear el Rally Mundial, gana al menos 1 estrella en todos los rallies continentales";

			pannelloInfoPregara1_text.text = "Aquí encontrarás:\n- El lugar donde conduces.\n- El número de la etapa.\n- El mapa de la pista.\n- Tu mejor tiempo en la pista.\n- La cantidad de estrellas que ya has recolectado en esta pista.";
			pannelloInfoPregara2_text.text= "Aquí encontrarás:\n- La hora. Durante la noche deberías montar las luces en el auto.\n- El clima. Si llueve, podría considerar cambiar los neumáticos.\n- La composición de la pista. Según esta información, puede modificar la configuración del automóvil.";
			pannelloInfoPregara3_text.text= "Esta es la brecha entre usted y el líder del oponente.";
			pannelloInfoPregara4_text.text= "Con el botón \"Seleccionar coche\" puedes elegir el coche para usar durante el rally. Cada coche tiene sus propias características.";
			pannelloInfoPregara5_text.text= "Con el botón \"Ajuste del coche\" puede cambiar el comportamiento del coche en función de los cambios en la configuración.";
			pannelloInfoPregara6_text.text= "Con el botón \"Clasificación\" puedes ver la clasificación de los conductores.";
			pannelloInfoPregara7_text.text= "Con el botón \"Carrera\" comenzarás la etapa del rally.";
			pannelloInfoCarSetup1_text.text = "Aquí puede elegir el tipo de goma para ensamblar. Considere que si llueve, el asfalto se vuelve resbaladizo y la grava puede volverse fangosa.";
			pannelloInfoCarSetup2_text.text = "Aquí puede establecer la relación de transmisión. Si la pista es muy tortuosa, un informe corto es mejor para una mejor aceleración. Si la pista tiene muchas rectas, debe elegir una relación larga para maximizar la velocidad máxima.";
			pannelloInfoCarSetup3_text.text = "Aquí puede establecer la rigidez de las suspensiones. Si la pista está hecha de asfalto, debe elegir una rigidez dura para un mejor agarre. Si está hecho de grava, debe elegir una rigidez suave para adaptarse mejor a la rugosidad de la pista.";
			pannelloInfoCarSetup4_text.text = "Aquí puede establecer la altura de la suspensión. Si la pista está hecha de asfalto, debe elegir una altura baja para un mejor agarre. Si está hecho de grava, debe elegir una altura más alta.";
			pannelloInfoCarSetupHeadlight_text.text = "Con el botón \"Luces delanteras\" montará las luces delanteras en el coche.";

			headLights_text.text = "Luces delanteras";
			tires_text.text = "Neumáticos:";
			tiresTarmac_text.text = "Asfalto";
			tiresGravel_text.text = "Grava";
			tiresMudSnow_text.text = "Barro/Nieve";
			gearRatio_text.text = " relación de transmisión:";
			gearRatioLong_text.text = "Largo";
			gearRatioMedium_text.text = "Medio";
			gearRationShort_text.text = "Corto";
			suspStiffness_text.text = "Rigidez de las suspensiones:";
			suspStiffnessHard_text.text = "Duras";
			suspStiffnessMedium_text.text = "Medianas";
			suspStiffnessSoft_text.text = "Suaves";
			suspHeight_text.text = "Altura de las suspensiones:";
			suspHeightHigh_text.text = "Alta";
			suspHeightMedium_text.text = "Medianas";
			suspHeightLow_text.text = "Baja";
			carSetupDone_text.text = "Hecho";
			exitNoSave_text.text = "¿Quieres salir sin guardar la configuración del coche?";
			exitNoSaveYes_text.text = "Si";
			exitNoSaveNo_text.text = "No";

			suggerimentoGomme_text.text = "Esta pista está hecha de camino de grava.\nDebes considerar cambiar los neumáticos.\n¿Quieres cambiar los neumáticos?";
			suggerimentoGommeSI_text.text = "Si";
			suggerimentoGommeNO_text.text = "No";


			basePurchase = "Gracias por comprar Base package.";
			plusPurchase = "Gracias por comprar Plus package.";
			supportPurchase = "Gracias por comprar Support package.";
			premiumPurchase = "Gracias por comprar Premium package.";
			fullPurchase = "Gracias por comprar Full package.";
			noAdsPurchase = "Gracias por comprar no Ads package.";
			noAdvertising.text = "No más publicidad.";
			nowHave.text = "Ahora tienes:";
			errorRestore.text = "No puedo encontrar ningún in-app purchase.";

			prezziCheCambiano.text = "Los precios pueden variar de un país a otro debido al IVA.";
			infoSaveText.text = "Para guardar su progreso, vaya a Opciones --> Save Data";
			restoreData.text = "¿Quieres restaurar tus compras en la aplicación?\nEsto cargará el progreso de tu juego desde el servidor.";

			restoreYes.text = "Si";
			restoreNo.text = "No";

			break;
		}

		// Builds the surface table for track indices 0 to 99 after the language switch, so the
		// surface words are in the chosen language. Each entry has a primary surface and
		// percentage. Mixed tracks also have a secondary surface and percentage, while
		// single-surface entries store string.Empty for the secondary pair.
		for(int i=0; i<100; i++){
			switch(i){
			// Indices 4 to 8 are listed explicitly but hold the same values as the default:
			// asphalt at 100%.
			case 4: tipoTracciatoA[i] = asfalto; tipoTracciatoB[i] = string.Empty; tipoTracciatoValueA[i] = "100%"; tipoTracciatoValueB[i] = string.Empty; break;
			case 5: tipoTracciatoA[i] = asfalto; tipoTracciatoB[i] = string.Empty; tipoTracciatoValueA[i] = "100%"; tipoTracciatoValueB[i] = string.Empty; break;
			case 6: tipoTracciatoA[i] = asfalto; tipoTracciatoB[i] = string.Empty; tipoTracciatoValueA[i] = "100%"; tipoTracciatoValueB[i] = string.Empty; break;
			case 7: tipoTracciatoA[i] = asfalto; tipoTracciatoB[i] = string.Empty; tipoTracciatoValueA[i] = "100%"; tipoTracciatoValueB[i] = string.Empty; break;
			case 8: tipoTracciatoA[i] = asfalto; tipoTracciatoB[i] = string.Empty; tipoTracciatoValueA[i] = "100%"; tipoTracciatoValueB[i] = string.Empty; break;
			// Mixed entries: 9 is 60% asphalt and 40% gravel, and 10 is an even split.
			case 9: tipoTracciatoA[i] = asfalto; tipoTracciatoB[i] = sterrato; tipoTracciatoValueA[i] = "60%"; tipoTracciatoValueB[i] = "40%"; break;
			case 10: tipoTracciatoA[i] = asfalto; tipoTracciatoB[i] = sterrato; tipoTracciatoValueA[i] = "50%"; tipoTracciatoValueB[i] = "50%"; break;

			// Indices 11 to 18 are all gravel except 17.
			case 11: tipoTracciatoA[i] = sterrato; tipoTracciatoB[i] = string.Empty; tipoTracciatoValueA[i] = "100%"; tipoTracciatoValueB[i] = string.Empty; break;
			case 12: tipoTracciatoA[i] = sterrato; tipoTracciatoB[i] = string.Empty; tipoTracciatoValueA[i] = "100%"; tipoTracciatoValueB[i] = string.Empty; break;
			case 13: tipoTracciatoA[i] = sterrato; tipoTracciatoB[i] = string.Empty; tipoTracciatoValueA[i] = "100%"; tipoTracciatoValueB[i] = string.Empty; break;
			case 14: tipoTracciatoA[i] = sterrato; tipoTracciatoB[i] = string.Empty; tipoTracciatoValueA[i] = "100%"; tipoTracciatoValueB[i] = string.Empty; break;
			case 15: tipoTracciatoA[i] = sterrato; tipoTracciatoB[i] = string.Empty; tipoTracciatoValueA[i] = "100%"; tipoTracciatoValueB[i] = string.Empty; break;
			case 16: tipoTracciatoA[i] = sterrato; tipoTracciatoB[i] = string.Empty; tipoTracciatoValueA[i] = "100%"; tipoTracciatoValueB[i] = string.Empty; break;
			// 17 lists gravel first, at 65%, with 35% asphalt as the secondary surface.
			case 17: tipoTracciatoA[i] = sterrato; tipoTracciatoB[i] = asfalto; tipoTracciatoValueA[i] = "65%"; tipoTracciatoValueB[i] = "35%"; break;
			case 18: tipoTracciatoA[i] = sterrato; tipoTracciatoB[i] = string.Empty; tipoTracciatoValueA[i] = "100%"; tipoTracciatoValueB[i] = string.Empty; break;

			// 19 to 21 are asphalt; 22 to 39 are gravel except 34, which is asphalt.
			case 19: tipoTracciatoA[i] = asfalto; tipoTracciatoB[i] = string.Empty; tipoTracciatoValueA[i] = "100%"; tipoTracciatoValueB[i] = string.Empty; break;
			case 20: tipoTracciatoA[i] = asfalto; tipoTracciatoB[i] = string.Empty; tipoTracciatoValueA[i] = "100%"; tipoTracciatoValueB[i] = string.Empty; break;
			case 21: tipoTracciatoA[i] = asfalto; tipoTracciatoB[i] = string.Empty; tipoTracciatoValueA[i] = "100%"; tipoTracciatoValueB[i] = string.Empty; break;
			case 22: tipoTracciatoA[i] = sterrato; tipoTracciatoB[i] = string.Empty; tipoTracciatoValueA[i] = "100%"; tipoTracciatoValueB[i] = string.Empty; break;
			case 23: tipoTracciatoA[i] = sterrato; tipoTracciatoB[i] = string.Empty; tipoTracciatoValueA[i] = "100%"; tipoTracciatoValueB[i] = string.Empty; break;
			case 24: tipoTracciatoA[i] = sterrato; tipoTracciatoB[i] = string.Empty; tipoTracciatoValueA[i] = "100%"; tipoTracciatoValueB[i] = string.Empty; break;
			case 25: tipoTracciatoA[i] = sterrato; tipoTracciatoB[i] = string.Empty; tipoTracciatoValueA[i] = "100%"; tipoTracciatoValueB[i] = string.Empty; break;
			case 26: tipoTracciatoA[i] = sterrato; tipoTracciatoB[i] = string.Empty; tipoTracciatoValueA[i] = "100%"; tipoTracciatoValueB[i] = string.Empty; break;
			case 27: tipoTracciatoA[i] = sterrato; tipoTracciatoB[i] = string.Empty; tipoTracciatoValueA[i] = "100%"; tipoTracciatoValueB[i] = string.Empty; break;
			case 28: tipoTracciatoA[i] = sterrato; tipoTracciatoB[i] = string.Empty; tipoTracciatoValueA[i] = "100%"; tipoTracciatoValueB[i] = string.Empty; break;
			case 29: tipoTracciatoA[i] = sterrato; tipoTracciatoB[i] = string.Empty; tipoTracciatoValueA[i] = "100%"; tipoTracciatoValueB[i] = string.Empty; break;
			case 30: tipoTracciatoA[i] = sterrato; tipoTracciatoB[i] = string.Empty; tipoTracciatoValueA[i] = "100%"; tipoTracciatoValueB[i] = string.Empty; break;
			case 31: tipoTracciatoA[i] = sterrato; tipoTracciatoB[i] = string.Empty; tipoTracciatoValueA[i] = "100%"; tipoTracciatoValueB[i] = string.Empty; break;
			case 32: tipoTracciatoA[i] = sterrato; tipoTracciatoB[i] = string.Empty; tipoTracciatoValueA[i] = "100%"; tipoTracciatoValueB[i] = string.Empty; break;
			case 33: tipoTracciatoA[i] = sterrato; tipoTracciatoB[i] = string.Empty; tipoTracciatoValueA[i] = "100%"; tipoTracciatoValueB[i] = string.Empty; break;
			case 34: tipoTracciatoA[i] = asfalto; tipoTracciatoB[i] = string.Empty; tipoTracciatoValueA[i] = "100%"; tipoTracciatoValueB[i] = string.Empty; break;
			case 35: tipoTracciatoA[i] = sterrato; tipoTracciatoB[i] = string.Empty; tipoTracciatoValueA[i] = "100%"; tipoTracciatoValueB[i] = string.Empty; break;
			case 36: tipoTracciatoA[i] = sterrato; tipoTracciatoB[i] = string.Empty; tipoTracciatoValueA[i] = "100%"; tipoTracciatoValueB[i] = string.Empty; break;
			case 37: tipoTracciatoA[i] = sterrato; tipoTracciatoB[i] = string.Empty; tipoTracciatoValueA[i] = "100%"; tipoTracciatoValueB[i] = string.Empty; break;
			case 38: tipoTracciatoA[i] = sterrato; tipoTracciatoB[i] = string.Empty; tipoTracciatoValueA[i] = "100%"; tipoTracciatoValueB[i] = string.Empty; break;
			case 39: tipoTracciatoA[i] = sterrato; tipoTracciatoB[i] = string.Empty; tipoTracciatoValueA[i] = "100%"; tipoTracciatoValueB[i] = string.Empty; break;
			// 40 is an even asphalt/gravel split. 41 is 85% gravel with 15% asphalt.
			case 40: tipoTracciatoA[i] = asfalto; tipoTracciatoB[i] = sterrato; tipoTracciatoValueA[i] = "50%"; tipoTracciatoValueB[i] = "50%"; break;
			case 41: tipoTracciatoA[i] = sterrato; tipoTracciatoB[i] = asfalto; tipoTracciatoValueA[i] = "85%"; tipoTracciatoValueB[i] = "15%"; break;
			case 42: tipoTracciatoA[i] = sterrato; tipoTracciatoB[i] = string.Empty; tipoTracciatoValueA[i] = "100%"; tipoTracciatoValueB[i] = string.Empty; break;
			case 43: tipoTracciatoA[i] = sterrato; tipoTracciatoB[i] = string.Empty; tipoTracciatoValueA[i] = "100%"; tipoTracciatoValueB[i] = string.Empty; break;
			case 44: tipoTracciatoA[i] = sterrato; tipoTracciatoB[i] = string.Empty; tipoTracciatoValueA[i] = "100%"; tipoTracciatoValueB[i] = string.Empty; break;
			case 45: tipoTracciatoA[i] = sterrato; tipoTracciatoB[i] = string.Empty; tipoTracciatoValueA[i] = "100%"; tipoTracciatoValueB[i] = string.Empty; break;
			// 46 to 48 are the only snow entries.
			case 46: tipoTracciatoA[i] = neve; tipoTracciatoB[i] = string.Empty; tipoTracciatoValueA[i] = "100%"; tipoTracciatoValueB[i] = string.Empty; break;
			case 47: tipoTracciatoA[i] = neve; tipoTracciatoB[i] = string.Empty; tipoTracciatoValueA[i] = "100%"; tipoTracciatoValueB[i] = string.Empty; break;
			case 48: tipoTracciatoA[i] = neve; tipoTracciatoB[i] = string.Empty; tipoTracciatoValueA[i] = "100%"; tipoTracciatoValueB[i] = string.Empty; break;
			// Any index not listed, namely 0 to 3 and 49 to 99, falls back to asphalt at 100%.
			default: tipoTracciatoA[i] = asfalto; tipoTracciatoB[i] = string.Empty; tipoTracciatoValueA[i] = "100%"; tipoTracciatoValueB[i] = string.Empty; break;
			}

		}
		// The four arrays are stored under separate keys and have to stay parallel: the same index
		// in each describes the same track. They are rewritten on every call, so a language change
		// also updates the stored surface names.
		PlayerPrefsX.SetStringArray ("tipoTracciatoA", tipoTracciatoA);
		PlayerPrefsX.SetStringArray ("tipoTracciatoB", tipoTracciatoB);
		PlayerPrefsX.SetStringArray ("tipoTracciatoValueA", tipoTracciatoValueA);
		PlayerPrefsX.SetStringArray ("tipoTracciatoValueB", tipoTracciatoValueB);
	}

}
