/*
 * Drives the pre-race screen of a multi-stage time-trial rally and the end-of-rally summary that
 * follows it. Start hides every panel, fills int-keyed lookup tables for star images, standing
 * rows and car sprites, and loads the nine rival drivers. It then calls fillFields, which reads
 * the current stage index and saved progress from PlayerPrefs, EncryptedPlayerPrefs and
 * PlayerPrefsX, fills the stage card and, from the second stage on, a ten-row standing. When the
 * saved end-of-rally flag is set, fillFields starts the aperturaPannelloFineRally coroutine. That
 * coroutine waits on two public booleans set by the close-button handlers, then pays coins,
 * updates cups, records, stars, experience and unlocks. The button handlers load the stage scene,
 * open car setup, options or the tutorial, and reset the saved state when the player retires.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System;

public class controller_PREGARA_script : MonoBehaviour {

    /// <summary>
    /// Options panel shown by apriPannelloOpzioni after it deactivates this screen; the
    /// pannelloOpzioniDaPreGara flag written there records that options were opened from here.
    /// </summary>
    public GameObject pannelloOpzioni;

    /// <summary>
    /// Shown only while numeroTappa is 1, the first stage of the rally, so the car can be changed
    /// only before racing starts. infoPanel3_pressed reads whether it is active to decide if the
    /// tutorial shows infoPanel4 or skips to infoPanel5.
    /// </summary>
    public GameObject selectCarButton;
    /// <summary>
    /// Time-trial menu that retireYes_button reactivates after this screen is deactivated,
    /// returning the player to the rally choice.
    /// </summary>
    public GameObject timeTrialMenu;
    /// <summary>
    /// Warning shown by both race buttons when the car level check fails.
    /// selectProperAuto_panelText gets the entry of the livelloAuto_string array at the required
    /// level, so that array needs an entry for every level 0–6.
    /// </summary>
    public GameObject selectProperAuto_panel;

    /// <summary>
    /// Car setup panel, opened by carSetupButton_pressed and also reached through the yes answer of
    /// the tyre suggestion.
    /// </summary>
    public GameObject carSetup_panel;

    public Text selectProperAuto_panelText;

    /// <summary>
    /// Sibling controllers assigned in the Inspector. This script calls playClick, mostraCoppe and
    /// checkAchievements on MMC_script and writes its page, camera and blur flags; it calls
    /// updateCoinsAmount, contaLivelli and aggiungiEsperienzaPlayer on MM_script, showRallyCover
    /// and updateBestTime on CTTR_script, and checkSettaggi on MM_CS_script. A missing reference
    /// throws on the first press that uses it.
    /// </summary>
    public mainMenu_controller_script MMC_script;
    public mainMenu_script MM_script;
    public controller_TimeTrialRally_cript CTTR_script;
    public mainMenu_CARSETUP_script MM_CS_script;

    /// <summary>
    /// Confirmation panel opened by exitButton_pressed and closed by either retireYes_button or
    /// retireNo_button.
    /// </summary>
    public GameObject retirePanel;

    /// <summary>
    /// Label on the confirm button showing the rewarded-ad bonus for the selected rally type: 500c,
    /// 800c or 1000c. RewardedAdCompletedHandler adds the same three amounts, so the label and the
    /// payout must be changed together.
    /// </summary>
    public Text piuCoins;

    /// <summary>
    /// Copy of the uscitaCoattaTT flag read in fillFields. When it is 1 and the current stage is
    /// not the first, fillFields books a flat 180 s for the stage. fillFields writes 0 to the saved
    /// flag at the end of each run, so a set flag applies to a single run.
    /// </summary>
    int cheat;

    /// <summary>
    /// Tints for the partial-gap text: green when the player leads the standing, red when behind,
    /// and black on the first stage, where the text is only a placeholder.
    /// </summary>
    Color green;
    Color red;
    Color black;

    /// <summary>
    /// Saved record of the whole rally, read by the coin step of aperturaPannelloFineRally from
    /// levelsTimers slots 49–69, one slot per rally. It is compared with levelsTimerCache to decide
    /// a new best; 0 means no record yet.
    /// </summary>
    float recordDiRally;

    /// <summary>
    /// Per-stage times of the running rally, 100 slots indexed by stage index. In this script only
    /// the forced 180 s entry of the cheat branch is written into it.
    /// </summary>
    float[] levelsTimersStore;
    /// <summary>
    /// Saved best times, 100 slots. Stage indices 4–48 hold the best time of each stage and slots
    /// 49–69 hold the whole-rally records, so the same array serves the stage card and the summary.
    /// </summary>
    float[] levelsTimers;
    /// <summary>
    /// Running total of the player's stage times in this rally. It is the player's timer in the
    /// standing, the rally time shown in the summary and the value written as a new record.
    /// </summary>
    float levelsTimerCache;
    /// <summary>
    /// Value of fineRallyTimeTrial. A 1 shifts indiceRallyTotale back one slot and, from the second
    /// stage on, starts the end-of-rally coroutine; both fillFields and the coroutine write 0 back.
    /// </summary>
    int checkFineRally;
    /// <summary>
    /// Rally slot 49–64 derived in fillFields from garaCurrentIndex in blocks of three stages.
    /// Subtracting 49 gives the index into the place names, so slot 52 reads entry 3.
    /// </summary>
    int indiceRallyTotale;
    /// <summary>
    /// Unlock flags for the fifteen three-stage rallies, 1 meaning unlocked, indexed by the
    /// rallyStatiCover page. A missing key gives fifteen zeros.
    /// </summary>
    int[] statiSbloccati;
    /// <summary>
    /// Unlock flags for the five continental rallies, indexed by the rallyContinentiCover page; all
    /// five at 1 brings up the world rally reward panel.
    /// </summary>
    int[] continentiSbloccati;

    string playerName;      // PLAYER NAME, NECESSARIO PER IL CONFRONTO CON GLI AVVERSARI
    /// <summary>
    /// Player car id from the plain PlayerPrefs key carSelId. It is the key into
    /// pannelloClassificaSpriteDictionary, so it must be one of the ids 0–30 filled in Start.
    /// </summary>
    int carSelectedId;

    [Header("DATA")]
    public GameObject pannelloDati;
    public Text raceWhereText;
    public Text raceNumberDataText;
    public Text raceNumberTotaleDataText;
    /// <summary>
    /// Gap text on the stage card: a placeholder on the first stage, otherwise the player's lead
    /// over the second driver or the time behind, tinted by green or red.
    /// </summary>
    public Text parziale;
    public Text dayTimeDataText;
    public Text weatherDataText;
    public Text tracciato1DataText;
    public Text tracciato2DataText;
    public Text bestTimeDataText;
    /// <summary>
    /// The three star images of the stage card; fillFields sets 0–3 of them to stellaPiena from the
    /// saved stars of the current stage.
    /// </summary>
    public Image stella1;
    public Image stella2;
    public Image stella3;
    public Sprite stellaPiena;
    public Sprite stellaVuota;

    [Header("Pannello classifica")]
    public GameObject pannelloClassifica;
    /// <summary>
    /// Set true by chiudiPannelloClassifica and false by apriPannelloClassifica.
    /// aperturaPannelloFineRally polls it every frame with WaitUntil and resumes once it is true;
    /// if it is already true when the wait starts, the wait passes at once.
    /// </summary>
    public bool pannelloClassificaChiuso;
    /// <summary>
    /// Three parallel text columns of the standing: names, total times and gaps, one row per entry
    /// of the sorted list, separated by newlines.
    /// </summary>
    public Text pannelloClassificaPiloti;
    public Text pannelloClassificaTimer;
    public Text pannelloClassificaGap;
    /// <summary>
    /// Car images for rows 0–9 of the standing, top to bottom; Start maps them to keys 0–9.
    /// </summary>
    public Image pannelloClassificaAuto0;
    public Image pannelloClassificaAuto1;
    public Image pannelloClassificaAuto2;
    public Image pannelloClassificaAuto3;
    public Image pannelloClassificaAuto4;
    public Image pannelloClassificaAuto5;
    public Image pannelloClassificaAuto6;
    public Image pannelloClassificaAuto7;
    public Image pannelloClassificaAuto8;
    public Image pannelloClassificaAuto9;
    /// <summary>
    /// Car sprites for ids 0–30; Start maps each to its id so that a driver's auto value selects
    /// the sprite.
    /// </summary>
    public Sprite autoSprite0;
    public Sprite autoSprite1;
    public Sprite autoSprite2;
    public Sprite autoSprite3;
    public Sprite autoSprite4;
    public Sprite autoSprite5;
    public Sprite autoSprite6;
    public Sprite autoSprite7;
    public Sprite autoSprite8;
    public Sprite autoSprite9;
    public Sprite autoSprite10;
    public Sprite autoSprite11;
    public Sprite autoSprite12;
    public Sprite autoSprite13;
    public Sprite autoSprite14;
    public Sprite autoSprite15;
    public Sprite autoSprite16;
    public Sprite autoSprite17;
    public Sprite autoSprite18;
    public Sprite autoSprite19;
    public Sprite autoSprite20;
    public Sprite autoSprite21;
    public Sprite autoSprite22;
    public Sprite autoSprite23;
    public Sprite autoSprite24;
    public Sprite autoSprite25;
    public Sprite autoSprite26;
    public Sprite autoSprite27;
    public Sprite autoSprite28;
    public Sprite autoSprite29;
    public Sprite autoSprite30;

    /// <summary>
    /// Row slot 0–9 of the standing to its Image component. The draw loops index it with the row
    /// counter, so the sorted list must not exceed ten entries.
    /// </summary>
    public Dictionary<int, Image> pannelloClassificaImageDictionary = new Dictionary<int, Image>();
    /// <summary>
    /// Car id 0–30 to its sprite. Looking up an id that was never added throws KeyNotFoundException
    /// while the standing is drawn.
    /// </summary>
    public Dictionary<int, Sprite> pannelloClassificaSpriteDictionary = new Dictionary<int, Sprite>();

    /// <summary>
    /// Car level the rally asks for. Values 1–6 each pick one rivals' car table, 0 picks
    /// autoPilotiToPro, and any other value leaves autoPiloti as it was.
    /// </summary>
    int livelloAutoDaVisualizzare;
    /// <summary>
    /// Rival names from the PlayerPrefsX key piloti; entries 0–8 are read, so the stored array
    /// needs at least nine.
    /// </summary>
    string[] piloti;
    /// <summary>
    /// Car ids of the nine rivals, loaded from the table chosen by livelloAutoDaVisualizzare; each
    /// must be a key of the sprite dictionary.
    /// </summary>
    int[] autoPiloti;
    /// <summary>
    /// Nine rival totals; this initial nine-slot array is replaced in Start by the saved array,
    /// which also defaults to nine zeros.
    /// </summary>
    float[] levelsTimersAvversari = new float[9];

    /// <summary>
    /// Unsorted driver list: slots 0–8 hold the rivals in the order added in Start and slot 9 holds
    /// the player once added. apriPannelloClassifica relies on this layout when it rewrites slot 9
    /// and the rival slots by index.
    /// </summary>
    List<pilotClass> pilotiList = new List<pilotClass>();
    /// <summary>
    /// pilotiList sorted by ascending timer, rebuilt from scratch by fillFields and
    /// apriPannelloClassifica. The coroutine counts the player's final position in it, so it
    /// reflects the last standing drawn.
    /// </summary>
    List<pilotClass> pilotiListOrdered = new List<pilotClass>();

    [Header("RIASSUNTONE")]
    public GameObject pannelloRisultatoFinale;
    /// <summary>
    /// Pieces of the results panel that the coroutine reveals one after another: final position,
    /// coins earned and coin totals.
    /// </summary>
    public GameObject posizioneFinaleObj;
    public GameObject coinsGuadagnatiObj;
    public GameObject coinsTotaliObj;
    public Text posizioneFinaleText;
    public Text coinsGuadagnati_text;
    public Text coinsTotali_text;
    public Text coinsTotaliFinali_text;
    /// <summary>
    /// Set true only by chiudiPannelloRisultatoFinale; the coroutine waits on it before showing
    /// pannelloFinale with the rally time and stars.
    /// </summary>
    public bool pannelloRisultatoFinaleChiuso;
    /// <summary>
    /// Bonus button of the results panel; RewardedAdCompletedHandler hides it after paying, so the
    /// bonus is paid once per screen.
    /// </summary>
    public GameObject pulsanteRaddoppiaCoins;

    /// <summary>
    /// Coins earned in this rally, the balance under caid before payment, and their sum. They are
    /// fields because RewardedAdCompletedHandler runs later and recomputes the sum from
    /// coinsPrecedenti after the coroutine has already saved a balance.
    /// </summary>
    int coinsGuadagnati;
    int coinsPrecedenti;
    int coinsFinali;

    public GameObject pannelloFinale;
    public Text currentRallyTimeDataText;
    public GameObject currentRallyTimeObj;
    public Text bestRallyTimeDataText;
    public GameObject bestRallyTimeObj;
    /// <summary>
    /// Star panels of the summary, one per rally type; the coroutine activates exactly one of the
    /// three according to tipoRallySelected.
    /// </summary>
    public GameObject newBestTime;
    public GameObject stelleStati;
    public GameObject stelleContinenti;
    public GameObject stelleWorld;

    [Header("STELLINE STATI")]
    public GameObject stage1Stelle;
    public Image stage1Stella1;
    public Image stage1Stella2;
    public Image stage1Stella3;
    public GameObject stage2Stelle;
    public Image stage2Stella1;
    public Image stage2Stella2;
    public Image stage2Stella3;
    public GameObject stage3Stelle;
    public Image stage3Stella1;
    public Image stage3Stella2;
    public Image stage3Stella3;
    public GameObject overallStelle;
    public Image overallStella1;
    public Image overallStella2;
    public Image overallStella3;

    [Header("STELLINE CONTINENTI")]
    public GameObject continenti_stage1Stelle;
    public Image continenti_stage1Stella1;
    public Image continenti_stage1Stella2;
    public Image continenti_stage1Stella3;
    public GameObject continenti_stage2Stelle;
    public Image continenti_stage2Stella1;
    public Image continenti_stage2Stella2;
    public Image continenti_stage2Stella3;
    public GameObject continenti_stage3Stelle;
    public Image continenti_stage3Stella1;
    public Image continenti_stage3Stella2;
    public Image continenti_stage3Stella3;
    public GameObject continenti_stage4Stelle;
    public Image continenti_stage4Stella1;
    public Image continenti_stage4Stella2;
    public Image continenti_stage4Stella3;
    public GameObject continenti_stage5Stelle;
    public Image continenti_stage5Stella1;
    public Image continenti_stage5Stella2;
    public Image continenti_stage5Stella3;
    public GameObject continenti_stage6Stelle;
    public Image continenti_stage6Stella1;
    public Image continenti_stage6Stella2;
    public Image continenti_stage6Stella3;
    public GameObject continenti_stage7Stelle;
    public Image continenti_stage7Stella1;
    public Image continenti_stage7Stella2;
    public Image continenti_stage7Stella3;
    public GameObject continenti_stage8Stelle;
    public Image continenti_stage8Stella1;
    public Image continenti_stage8Stella2;
    public Image continenti_stage8Stella3;
    public GameObject continenti_stage9Stelle;
    public Image continenti_stage9Stella1;
    public Image continenti_stage9Stella2;
    public Image continenti_stage9Stella3;
    public GameObject continenti_overallStelle;
    public Image continenti_overallStella1;
    public Image continenti_overallStella2;
    public Image continenti_overallStella3;

    // dictionary continenti
    Dictionary<int, GameObject> continentiStageStellineDictionary = new Dictionary<int, GameObject>();
    /// <summary>
    /// Continental star images: stage position j (0–8) has its three images at keys j*3, j*3+1 and
    /// j*3+2, so position 4 uses keys 12, 13 and 14, the stars of stage 5.
    /// </summary>
    Dictionary<int, Image> continentiStellineDictionary = new Dictionary<int, Image>();

    [Header("STELLINE WORLD")]
    public GameObject world_stage1Stelle;
    public Image world_stage1Stella1;
    public Image world_stage1Stella2;
    public Image world_stage1Stella3;
    public GameObject world_stage2Stelle;
    public Image world_stage2Stella1;
    public Image world_stage2Stella2;
    public Image world_stage2Stella3;
    public GameObject world_stage3Stelle;
    public Image world_stage3Stella1;
    public Image world_stage3Stella2;
    public Image world_stage3Stella3;
    public GameObject world_stage4Stelle;
    public Image world_stage4Stella1;
    public Image world_stage4Stella2;
    public Image world_stage4Stella3;
    public GameObject world_stage5Stelle;
    public Image world_stage5Stella1;
    public Image world_stage5Stella2;
    public Image world_stage5Stella3;
    public GameObject world_stage6Stelle;
    public Image world_stage6Stella1;
    public Image world_stage6Stella2;
    public Image world_stage6Stella3;
    public GameObject world_stage7Stelle;
    public Image world_stage7Stella1;
    public Image world_stage7Stella2;
    public Image world_stage7Stella3;
    public GameObject world_stage8Stelle;
    public Image world_stage8Stella1;
    public Image world_stage8Stella2;
    public Image world_stage8Stella3;
    public GameObject world_stage9Stelle;
    public Image world_stage9Stella1;
    public Image world_stage9Stella2;
    public Image world_stage9Stella3;
    public GameObject world_stage10Stelle;
    public Image world_stage10Stella1;
    public Image world_stage10Stella2;
    public Image world_stage10Stella3;
    public GameObject world_stage11Stelle;
    public Image world_stage11Stella1;
    public Image world_stage11Stella2;
    public Image world_stage11Stella3;
    public GameObject world_stage12Stelle;
    public Image world_stage12Stella1;
    public Image world_stage12Stella2;
    public Image world_stage12Stella3;
    public GameObject world_stage13Stelle;
    public Image world_stage13Stella1;
    public Image world_stage13Stella2;
    public Image world_stage13Stella3;
    public GameObject world_stage14Stelle;
    public Image world_stage14Stella1;
    public Image world_stage14Stella2;
    public Image world_stage14Stella3;
    public GameObject world_stage15Stelle;
    public Image world_stage15Stella1;
    public Image world_stage15Stella2;
    public Image world_stage15Stella3;
    public GameObject world_stage16Stelle;
    public Image world_stage16Stella1;
    public Image world_stage16Stella2;
    public Image world_stage16Stella3;
    public GameObject world_stage17Stelle;
    public Image world_stage17Stella1;
    public Image world_stage17Stella2;
    public Image world_stage17Stella3;
    public GameObject world_stage18Stelle;
    public Image world_stage18Stella1;
    public Image world_stage18Stella2;
    public Image world_stage18Stella3;
    public GameObject world_stage19Stelle;
    public Image world_stage19Stella1;
    public Image world_stage19Stella2;
    public Image world_stage19Stella3;
    public GameObject world_stage20Stelle;
    public Image world_stage20Stella1;
    public Image world_stage20Stella2;
    public Image world_stage20Stella3;
    public GameObject world_stage21Stelle;
    public Image world_stage21Stella1;
    public Image world_stage21Stella2;
    public Image world_stage21Stella3;
    public GameObject world_stage22Stelle;
    public Image world_stage22Stella1;
    public Image world_stage22Stella2;
    public Image world_stage22Stella3;
    public GameObject world_stage23Stelle;
    public Image world_stage23Stella1;
    public Image world_stage23Stella2;
    public Image world_stage23Stella3;
    public GameObject world_stage24Stelle;
    public Image world_stage24Stella1;
    public Image world_stage24Stella2;
    public Image world_stage24Stella3;
    public GameObject world_stage25Stelle;
    public Image world_stage25Stella1;
    public Image world_stage25Stella2;
    public Image world_stage25Stella3;
    public GameObject world_stage26Stelle;
    public Image world_stage26Stella1;
    public Image world_stage26Stella2;
    public Image world_stage26Stella3;
    public GameObject world_stage27Stelle;
    public Image world_stage27Stella1;
    public Image world_stage27Stella2;
    public Image world_stage27Stella3;
    public GameObject world_stage28Stelle;
    public Image world_stage28Stella1;
    public Image world_stage28Stella2;
    public Image world_stage28Stella3;
    public GameObject world_stage29Stelle;
    public Image world_stage29Stella1;
    public Image world_stage29Stella2;
    public Image world_stage29Stella3;
    public GameObject world_stage30Stelle;
    public Image world_stage30Stella1;
    public Image world_stage30Stella2;
    public Image world_stage30Stella3;
    public GameObject world_stage31Stelle;
    public Image world_stage31Stella1;
    public Image world_stage31Stella2;
    public Image world_stage31Stella3;
    public GameObject world_stage32Stelle;
    public Image world_stage32Stella1;
    public Image world_stage32Stella2;
    public Image world_stage32Stella3;
    public GameObject world_stage33Stelle;
    public Image world_stage33Stella1;
    public Image world_stage33Stella2;
    public Image world_stage33Stella3;
    public GameObject world_stage34Stelle;
    public Image world_stage34Stella1;
    public Image world_stage34Stella2;
    public Image world_stage34Stella3;
    public GameObject world_stage35Stelle;
    public Image world_stage35Stella1;
    public Image world_stage35Stella2;
    public Image world_stage35Stella3;
    public GameObject world_stage36Stelle;
    public Image world_stage36Stella1;
    public Image world_stage36Stella2;
    public Image world_stage36Stella3;
    public GameObject world_stage37Stelle;
    public Image world_stage37Stella1;
    public Image world_stage37Stella2;
    public Image world_stage37Stella3;
    public GameObject world_stage38Stelle;
    public Image world_stage38Stella1;
    public Image world_stage38Stella2;
    public Image world_stage38Stella3;
    public GameObject world_stage39Stelle;
    public Image world_stage39Stella1;
    public Image world_stage39Stella2;
    public Image world_stage39Stella3;
    public GameObject world_stage40Stelle;
    public Image world_stage40Stella1;
    public Image world_stage40Stella2;
    public Image world_stage40Stella3;
    public GameObject world_stage41Stelle;
    public Image world_stage41Stella1;
    public Image world_stage41Stella2;
    public Image world_stage41Stella3;
    public GameObject world_stage42Stelle;
    public Image world_stage42Stella1;
    public Image world_stage42Stella2;
    public Image world_stage42Stella3;
    public GameObject world_stage43Stelle;
    public Image world_stage43Stella1;
    public Image world_stage43Stella2;
    public Image world_stage43Stella3;
    public GameObject world_stage44Stelle;
    public Image world_stage44Stella1;
    public Image world_stage44Stella2;
    public Image world_stage44Stella3;
    public GameObject world_stage45Stelle;
    public Image world_stage45Stella1;
    public Image world_stage45Stella2;
    public Image world_stage45Stella3;
    public GameObject world_overallStelle;
    public Image world_overallStella1;
    public Image world_overallStella2;
    public Image world_overallStella3;

    // dictionary world
    Dictionary<int, GameObject> worldStageStellineDictionary = new Dictionary<int, GameObject>();
    /// <summary>
    /// World star images with the same layout as the continental table for 45 stages: keys 0–134,
    /// three per stage, so stage 45 uses keys 132, 133 and 134.
    /// </summary>
    Dictionary<int, Image> worldStellineDictionary = new Dictionary<int, Image>();

    //pannelli di ricompensa
    public GameObject continentalRallyUnlocked;
    /// <summary>
    /// Reward panels: the continental one shows when a three-stage rally completes its group of
    /// three unlocked rallies, the world one when all five continental rallies are unlocked.
    /// </summary>
    public GameObject worldRallyUnlocked;

    /// <summary>
    /// Exit button of the summary, shown by the coroutine after the stars and before experience is
    /// added.
    /// </summary>
    public GameObject pannelloExit;

    /// <summary>
    /// Place names indexed by indiceRallyTotale minus 49: slot 49 reads entry 0 and slot 64 reads
    /// entry 15.
    /// </summary>
    string[] timeTrialRallyAllPlaces;
    /// <summary>
    /// Place name of the current rally, shown in raceWhereText.
    /// </summary>
    string timeTrialRallyWhere;
    /// <summary>
    /// 1-based position of the current stage in its rally, counted in fillFields from gareIndex and
    /// garaCurrentIndex; 1 enables car selection, more than 1 enables the standing.
    /// </summary>
    int numeroTappa;
    int[] gareIndex;        // indici della gara: per fare il Rally of Italy, serve affrontare le prime 3 tappe
    int garaCurrentIndex;   // indice corrente della gara: e' il valore tra 0 e 2 che indica a quale Stage sto

    /// <summary>
    /// Rally type: 0 for the three-stage rallies, 1 for the nine-stage continental ones, 2 for the
    /// 45-stage world rally, going by the /3, /9 and /45 labels fillFields writes. It selects the
    /// coin tables, record slots, cup slot, star panel and ad bonus.
    /// </summary>
    int tipoRallySelected;

    /// <summary>
    /// Per-stage start hour and minute, both indexed by garaCurrentIndex.
    /// </summary>
    int[] dayHours;
    int[] dayMinutes;
    int hour;
    int minute;
    /// <summary>
    /// Per-stage weather code 0–4 and its display text, looked up in the weatherTracciato names
    /// array.
    /// </summary>
    int[] weatherInts;
    int weatherInt;
    string weather;
    /// <summary>
    /// Read from the same levelsTimers key as levelsTimers; bestTime is the current stage's entry,
    /// with 0 meaning no time saved.
    /// </summary>
    float[] bestTimes;
    float bestTime;
    float seconds;      //deve essere un float perchè è il risutltato di una divisione
    float minutes;      //stesso discorso
    float fraction;     //stesso discorso

    /// <summary>
    /// Stars 0–3 per slot from levelsStars; stage indices hold stage stars and slots 49–69 hold the
    /// averaged stars of each rally.
    /// </summary>
    int[] allStars;
    int stars;

    /// <summary>
    /// Two track descriptors per stage, label and value, indexed by garaCurrentIndex and joined
    /// with a space for the two track texts.
    /// </summary>
    string[] tipoTracciatoA_tot;
    string[] tipoTracciatoB_tot;
    string[] tipoTracciatoValueA_tot;
    string[] tipoTracciatoValueB_tot;
    string tipoTracciatoA;
    string tipoTracciatoB;
    string tipoTracciatoValueA;
    string tipoTracciatoValueB;

    [Header("INFO PANELS")]
    public GameObject infoPanelGeneral;
    /// <summary>
    /// Pages of the tutorial, shown one at a time by the infoPanelN_pressed chain under
    /// infoPanelGeneral.
    /// </summary>
    public GameObject infoPanel1;
    public GameObject infoPanel2;
    public GameObject infoPanel3;
    public GameObject infoPanel4;
    public GameObject infoPanel5;
    public GameObject infoPanel6;
    public GameObject infoPanel7;
    /// <summary>
    /// Tyre suggestion shown by raceButton_pressed on some stages while timeTrialGomme is 0; its
    /// buttons go to suggerimentoSiButton_pressed or suggerimentoNoButton_pressed.
    /// </summary>
    public GameObject suggerimentoPanel;

    // SPRITE MAPPE TRACCIATO
    [Header("MAPPE TRACCIATO")]
    public Image mappaRiassunto;
    /// <summary>
    /// Stage maps indexed by garaCurrentIndex minus 4, so stage index 4 uses entry 0 and index 48
    /// uses entry 44; the array needs 45 entries.
    /// </summary>
    public Sprite[] mappeTracciato;

    /// <summary>
    /// Experience amounts for a rise in a rally's averaged stars. Suffix 1, 2 and 3 pay a rise of
    /// one, two or three stars, Min pays a result equal to the saved stars. The Beginner set
    /// applies to star cases 0, 1 and 3.
    /// </summary>
    int espBeginner1 = 2;
    int espBeginner2 = 4;
    int espBeginner3 = 6;
    int espBeginnerMin = 1;

    /// <summary>
    /// Amateur amounts, used for the three-stage star cases 2, 4 and 6.
    /// </summary>
    int espAmateur1 = 3;
    int espAmateur2 = 6;
    int espAmateur3 = 9;
    int espAmateurMin = 1;

    /// <summary>
    /// Expert amounts, used for the three-stage star cases 5, 7, 8, 9, 10 and 12.
    /// </summary>
    int espExpert1 = 4;
    int espExpert2 = 8;
    int espExpert3 = 12;
    int espExpertMin = 2;

    /// <summary>
    /// Pro amounts, used for the three-stage star cases 11, 13 and 14.
    /// </summary>
    int espPro1 = 5;
    int espPro2 = 10;
    int espPro3 = 15;
    int espProMin = 2;

    /// <summary>
    /// Amounts for every continental rally, slots 64–68.
    /// </summary>
    int espCont1 = 7;
    int espCont2 = 14;
    int espCont3 = 21;
    int espContMin = 4;

    /// <summary>
    /// Amounts for the world rally, slot 69.
    /// </summary>
    int espWorld1 = 20;
    int espWorld2 = 40;
    int espWorld3 = 60;
    int espWorldMin = 10;

    /// <summary>
    /// Runs once when the component first starts. The order matters: panels are hidden, lookup
    /// tables filled and the nine rivals placed in pilotiList before fillFields runs, because
    /// fillFields appends the player as the tenth entry and indexes the image and sprite tables.
    /// </summary>
    void Start ()
    {
        // metti nascoste i pannelli iniziali
        pannelloDati.SetActive(true);
        // Everything except the stage card starts hidden; later steps show panels one by one, and
        // the coroutine expects the summary pieces to start hidden so it can reveal them in
        // sequence.
        retirePanel.SetActive(false);
        selectProperAuto_panel.SetActive(false);
        carSetup_panel.SetActive(false);

        pannelloClassifica.SetActive(false);

        pannelloRisultatoFinale.SetActive(false);
        posizioneFinaleObj.SetActive(false);
        coinsGuadagnatiObj.SetActive(false);
        coinsTotaliObj.SetActive(false);

        pannelloFinale.SetActive(false);
        stelleStati.SetActive(false);
        stelleContinenti.SetActive(false);
        stelleWorld.SetActive(false);
        currentRallyTimeObj.SetActive(false);
        bestRallyTimeObj.SetActive(false);
        newBestTime.SetActive(false);
        stage1Stelle.SetActive(false);
        stage2Stelle.SetActive(false);
        stage3Stelle.SetActive(false);
        overallStelle.SetActive(false);

        continentalRallyUnlocked.SetActive(false);
        worldRallyUnlocked.SetActive(false);

        pannelloExit.SetActive(false);

        infoPanelGeneral.SetActive(false);
        infoPanel1.SetActive(false);
        infoPanel2.SetActive(false);
        infoPanel3.SetActive(false);
        infoPanel4.SetActive(false);
        infoPanel5.SetActive(false);
        infoPanel6.SetActive(false);
        infoPanel7.SetActive(false);
        suggerimentoPanel.SetActive(false);

        // colori mini classifica
        green = new Color(0.1f, 0.9f, 0.1f);
        // Colors take components in 0–1; red and green keep a small share of the other channels.
        red = new Color(0.9f, 0.1f, 0.1f);
        black = new Color(1f, 1f, 1f);

        // Name used to spot the player in the standing; the default PLAYER applies when no name is
        // saved.
        playerName = EncryptedPlayerPrefs.GetString("playerName", "PLAYER");

        // riempie LA STELLINE CONTINENTI DICTIONARY
        continentiStageStellineDictionary.Add(0, continenti_stage1Stelle);
        // Keys 0–8 are stage positions within a continental rally; the coroutine reads them with
        // its loop counter j, so the key order must follow stage order.
        continentiStageStellineDictionary.Add(1, continenti_stage2Stelle);
        continentiStageStellineDictionary.Add(2, continenti_stage3Stelle);
        continentiStageStellineDictionary.Add(3, continenti_stage4Stelle);
        continentiStageStellineDictionary.Add(4, continenti_stage5Stelle);
        continentiStageStellineDictionary.Add(5, continenti_stage6Stelle);
        continentiStageStellineDictionary.Add(6, continenti_stage7Stelle);
        continentiStageStellineDictionary.Add(7, continenti_stage8Stelle);
        continentiStageStellineDictionary.Add(8, continenti_stage9Stelle);

        // riempie LA STELLINE CONTINENTI DICTIONARY
        continentiStellineDictionary.Add(0, continenti_stage1Stella1);
        // Three keys per stage, in star order: stage n (1-based) sits at keys 3(n−1) to 3(n−1)+2,
        // so stage 9 ends at key 26.
        continentiStellineDictionary.Add(1, continenti_stage1Stella2);
        continentiStellineDictionary.Add(2, continenti_stage1Stella3);
        continentiStellineDictionary.Add(3, continenti_stage2Stella1);
        continentiStellineDictionary.Add(4, continenti_stage2Stella2);
        continentiStellineDictionary.Add(5, continenti_stage2Stella3);
        continentiStellineDictionary.Add(6, continenti_stage3Stella1);
        continentiStellineDictionary.Add(7, continenti_stage3Stella2);
        continentiStellineDictionary.Add(8, continenti_stage3Stella3);
        continentiStellineDictionary.Add(9, continenti_stage4Stella1);
        continentiStellineDictionary.Add(10, continenti_stage4Stella2);
        continentiStellineDictionary.Add(11, continenti_stage4Stella3);
        continentiStellineDictionary.Add(12, continenti_stage5Stella1);
        continentiStellineDictionary.Add(13, continenti_stage5Stella2);
        continentiStellineDictionary.Add(14, continenti_stage5Stella3);
        continentiStellineDictionary.Add(15, continenti_stage6Stella1);
        continentiStellineDictionary.Add(16, continenti_stage6Stella2);
        continentiStellineDictionary.Add(17, continenti_stage6Stella3);
        continentiStellineDictionary.Add(18, continenti_stage7Stella1);
        continentiStellineDictionary.Add(19, continenti_stage7Stella2);
        continentiStellineDictionary.Add(20, continenti_stage7Stella3);
        continentiStellineDictionary.Add(21, continenti_stage8Stella1);
        continentiStellineDictionary.Add(22, continenti_stage8Stella2);
        continentiStellineDictionary.Add(23, continenti_stage8Stella3);
        continentiStellineDictionary.Add(24, continenti_stage9Stella1);
        continentiStellineDictionary.Add(25, continenti_stage9Stella2);
        continentiStellineDictionary.Add(26, continenti_stage9Stella3);

        // riempie LA STELLINE WORLD DICTIONARY
        worldStageStellineDictionary.Add(0, world_stage1Stelle);
        // Keys 0–44 are stage positions within the world rally, read with the loop counter j in
        // the world star step.
        worldStageStellineDictionary.Add(1, world_stage2Stelle);
        worldStageStellineDictionary.Add(2, world_stage3Stelle);
        worldStageStellineDictionary.Add(3, world_stage4Stelle);
        worldStageStellineDictionary.Add(4, world_stage5Stelle);
        worldStageStellineDictionary.Add(5, world_stage6Stelle);
        worldStageStellineDictionary.Add(6, world_stage7Stelle);
        worldStageStellineDictionary.Add(7, world_stage8Stelle);
        worldStageStellineDictionary.Add(8, world_stage9Stelle);
        worldStageStellineDictionary.Add(9, world_stage10Stelle);
        worldStageStellineDictionary.Add(10, world_stage11Stelle);
        worldStageStellineDictionary.Add(11, world_stage12Stelle);
        worldStageStellineDictionary.Add(12, world_stage13Stelle);
        worldStageStellineDictionary.Add(13, world_stage14Stelle);
        worldStageStellineDictionary.Add(14, world_stage15Stelle);
        worldStageStellineDictionary.Add(15, world_stage16Stelle);
        worldStageStellineDictionary.Add(16, world_stage17Stelle);
        worldStageStellineDictionary.Add(17, world_stage18Stelle);
        worldStageStellineDictionary.Add(18, world_stage19Stelle);
        worldStageStellineDictionary.Add(19, world_stage20Stelle);
        worldStageStellineDictionary.Add(20, world_stage21Stelle);
        worldStageStellineDictionary.Add(21, world_stage22Stelle);
        worldStageStellineDictionary.Add(22, world_stage23Stelle);
        worldStageStellineDictionary.Add(23, world_stage24Stelle);
        worldStageStellineDictionary.Add(24, world_stage25Stelle);
        worldStageStellineDictionary.Add(25, world_stage26Stelle);
        worldStageStellineDictionary.Add(26, world_stage27Stelle);
        worldStageStellineDictionary.Add(27, world_stage28Stelle);
        worldStageStellineDictionary.Add(28, world_stage29Stelle);
        worldStageStellineDictionary.Add(29, world_stage30Stelle);
        worldStageStellineDictionary.Add(30, world_stage31Stelle);
        worldStageStellineDictionary.Add(31, world_stage32Stelle);
        worldStageStellineDictionary.Add(32, world_stage33Stelle);
        worldStageStellineDictionary.Add(33, world_stage34Stelle);
        worldStageStellineDictionary.Add(34, world_stage35Stelle);
        worldStageStellineDictionary.Add(35, world_stage36Stelle);
        worldStageStellineDictionary.Add(36, world_stage37Stelle);
        worldStageStellineDictionary.Add(37, world_stage38Stelle);
        worldStageStellineDictionary.Add(38, world_stage39Stelle);
        worldStageStellineDictionary.Add(39, world_stage40Stelle);
        worldStageStellineDictionary.Add(40, world_stage41Stelle);
        worldStageStellineDictionary.Add(41, world_stage42Stelle);
        worldStageStellineDictionary.Add(42, world_stage43Stelle);
        worldStageStellineDictionary.Add(43, world_stage44Stelle);
        worldStageStellineDictionary.Add(44, world_stage45Stelle);

        // riempie LA STELLINE WORLD DICTIONARY
        worldStellineDictionary.Add(0, world_stage1Stella1);
        // Same three-per-stage layout as the continental images, giving 135 keys for 45 stages.
        worldStellineDictionary.Add(1, world_stage1Stella2);
        worldStellineDictionary.Add(2, world_stage1Stella3);
        worldStellineDictionary.Add(3, world_stage2Stella1);
        worldStellineDictionary.Add(4, world_stage2Stella2);
        worldStellineDictionary.Add(5, world_stage2Stella3);
        worldStellineDictionary.Add(6, world_stage3Stella1);
        worldStellineDictionary.Add(7, world_stage3Stella2);
        worldStellineDictionary.Add(8, world_stage3Stella3);
        worldStellineDictionary.Add(9, world_stage4Stella1);
        worldStellineDictionary.Add(10, world_stage4Stella2);
        worldStellineDictionary.Add(11, world_stage4Stella3);
        worldStellineDictionary.Add(12, world_stage5Stella1);
        worldStellineDictionary.Add(13, world_stage5Stella2);
        worldStellineDictionary.Add(14, world_stage5Stella3);
        worldStellineDictionary.Add(15, world_stage6Stella1);
        worldStellineDictionary.Add(16, world_stage6Stella2);
        worldStellineDictionary.Add(17, world_stage6Stella3);
        worldStellineDictionary.Add(18, world_stage7Stella1);
        worldStellineDictionary.Add(19, world_stage7Stella2);
        worldStellineDictionary.Add(20, world_stage7Stella3);
        worldStellineDictionary.Add(21, world_stage8Stella1);
        worldStellineDictionary.Add(22, world_stage8Stella2);
        worldStellineDictionary.Add(23, world_stage8Stella3);
        worldStellineDictionary.Add(24, world_stage9Stella1);
        worldStellineDictionary.Add(25, world_stage9Stella2);
        worldStellineDictionary.Add(26, world_stage9Stella3);
        worldStellineDictionary.Add(27, world_stage10Stella1);
        worldStellineDictionary.Add(28, world_stage10Stella2);
        worldStellineDictionary.Add(29, world_stage10Stella3);
        worldStellineDictionary.Add(30, world_stage11Stella1);
        worldStellineDictionary.Add(31, world_stage11Stella2);
        worldStellineDictionary.Add(32, world_stage11Stella3);
        worldStellineDictionary.Add(33, world_stage12Stella1);
        worldStellineDictionary.Add(34, world_stage12Stella2);
        worldStellineDictionary.Add(35, world_stage12Stella3);
        worldStellineDictionary.Add(36, world_stage13Stella1);
        worldStellineDictionary.Add(37, world_stage13Stella2);
        worldStellineDictionary.Add(38, world_stage13Stella3);
        worldStellineDictionary.Add(39, world_stage14Stella1);
        worldStellineDictionary.Add(40, world_stage14Stella2);
        worldStellineDictionary.Add(41, world_stage14Stella3);
        worldStellineDictionary.Add(42, world_stage15Stella1);
        worldStellineDictionary.Add(43, world_stage15Stella2);
        worldStellineDictionary.Add(44, world_stage15Stella3);
        worldStellineDictionary.Add(45, world_stage16Stella1);
        worldStellineDictionary.Add(46, world_stage16Stella2);
        worldStellineDictionary.Add(47, world_stage16Stella3);
        worldStellineDictionary.Add(48, world_stage17Stella1);
        worldStellineDictionary.Add(49, world_stage17Stella2);
        worldStellineDictionary.Add(50, world_stage17Stella3);
        worldStellineDictionary.Add(51, world_stage18Stella1);
        worldStellineDictionary.Add(52, world_stage18Stella2);
        worldStellineDictionary.Add(53, world_stage18Stella3);
        worldStellineDictionary.Add(54, world_stage19Stella1);
        worldStellineDictionary.Add(55, world_stage19Stella2);
        worldStellineDictionary.Add(56, world_stage19Stella3);
        worldStellineDictionary.Add(57, world_stage20Stella1);
        worldStellineDictionary.Add(58, world_stage20Stella2);
        worldStellineDictionary.Add(59, world_stage20Stella3);
        worldStellineDictionary.Add(60, world_stage21Stella1);
        worldStellineDictionary.Add(61, world_stage21Stella2);
        worldStellineDictionary.Add(62, world_stage21Stella3);
        worldStellineDictionary.Add(63, world_stage22Stella1);
        worldStellineDictionary.Add(64, world_stage22Stella2);
        worldStellineDictionary.Add(65, world_stage22Stella3);
        worldStellineDictionary.Add(66, world_stage23Stella1);
        worldStellineDictionary.Add(67, world_stage23Stella2);
        worldStellineDictionary.Add(68, world_stage23Stella3);
        worldStellineDictionary.Add(69, world_stage24Stella1);
        worldStellineDictionary.Add(70, world_stage24Stella2);
        worldStellineDictionary.Add(71, world_stage24Stella3);
        worldStellineDictionary.Add(72, world_stage25Stella1);
        worldStellineDictionary.Add(73, world_stage25Stella2);
        worldStellineDictionary.Add(74, world_stage25Stella3);
        worldStellineDictionary.Add(75, world_stage26Stella1);
        worldStellineDictionary.Add(76, world_stage26Stella2);
        worldStellineDictionary.Add(77, world_stage26Stella3);
        worldStellineDictionary.Add(78, world_stage27Stella1);
        worldStellineDictionary.Add(79, world_stage27Stella2);
        worldStellineDictionary.Add(80, world_stage27Stella3);
        worldStellineDictionary.Add(81, world_stage28Stella1);
        worldStellineDictionary.Add(82, world_stage28Stella2);
        worldStellineDictionary.Add(83, world_stage28Stella3);
        worldStellineDictionary.Add(84, world_stage29Stella1);
        worldStellineDictionary.Add(85, world_stage29Stella2);
        worldStellineDictionary.Add(86, world_stage29Stella3);
        worldStellineDictionary.Add(87, world_stage30Stella1);
        worldStellineDictionary.Add(88, world_stage30Stella2);
        worldStellineDictionary.Add(89, world_stage30Stella3);
        worldStellineDictionary.Add(90, world_stage31Stella1);
        worldStellineDictionary.Add(91, world_stage31Stella2);
        worldStellineDictionary.Add(92, world_stage31Stella3);
        worldStellineDictionary.Add(93, world_stage32Stella1);
        worldStellineDictionary.Add(94, world_stage32Stella2);
        worldStellineDictionary.Add(95, world_stage32Stella3);
        worldStellineDictionary.Add(96, world_stage33Stella1);
        worldStellineDictionary.Add(97, world_stage33Stella2);
        worldStellineDictionary.Add(98, world_stage33Stella3);
        worldStellineDictionary.Add(99, world_stage34Stella1);
        worldStellineDictionary.Add(100, world_stage34Stella2);
        worldStellineDictionary.Add(101, world_stage34Stella3);
        worldStellineDictionary.Add(102, world_stage35Stella1);
        worldStellineDictionary.Add(103, world_stage35Stella2);
        worldStellineDictionary.Add(104, world_stage35Stella3);
        worldStellineDictionary.Add(105, world_stage36Stella1);
        worldStellineDictionary.Add(106, world_stage36Stella2);
        worldStellineDictionary.Add(107, world_stage36Stella3);
        worldStellineDictionary.Add(108, world_stage37Stella1);
        worldStellineDictionary.Add(109, world_stage37Stella2);
        worldStellineDictionary.Add(110, world_stage37Stella3);
        worldStellineDictionary.Add(111, world_stage38Stella1);
        worldStellineDictionary.Add(112, world_stage38Stella2);
        worldStellineDictionary.Add(113, world_stage38Stella3);
        worldStellineDictionary.Add(114, world_stage39Stella1);
        worldStellineDictionary.Add(115, world_stage39Stella2);
        worldStellineDictionary.Add(116, world_stage39Stella3);
        worldStellineDictionary.Add(117, world_stage40Stella1);
        worldStellineDictionary.Add(118, world_stage40Stella2);
        worldStellineDictionary.Add(119, world_stage40Stella3);
        worldStellineDictionary.Add(120, world_stage41Stella1);
        worldStellineDictionary.Add(121, world_stage41Stella2);
        worldStellineDictionary.Add(122, world_stage41Stella3);
        worldStellineDictionary.Add(123, world_stage42Stella1);
        worldStellineDictionary.Add(124, world_stage42Stella2);
        worldStellineDictionary.Add(125, world_stage42Stella3);
        worldStellineDictionary.Add(126, world_stage43Stella1);
        worldStellineDictionary.Add(127, world_stage43Stella2);
        worldStellineDictionary.Add(128, world_stage43Stella3);
        worldStellineDictionary.Add(129, world_stage44Stella1);
        worldStellineDictionary.Add(130, world_stage44Stella2);
        worldStellineDictionary.Add(131, world_stage44Stella3);
        worldStellineDictionary.Add(132, world_stage45Stella1);
        worldStellineDictionary.Add(133, world_stage45Stella2);
        worldStellineDictionary.Add(134, world_stage45Stella3);

        //prendo le immagini della mini classifica
        pannelloClassificaImageDictionary.Add(0, pannelloClassificaAuto0);
        // Rows 0–9 of the standing, top to bottom; ten rows fit exactly the nine rivals plus the
        // player.
        pannelloClassificaImageDictionary.Add(1, pannelloClassificaAuto1);
        pannelloClassificaImageDictionary.Add(2, pannelloClassificaAuto2);
        pannelloClassificaImageDictionary.Add(3, pannelloClassificaAuto3);
        pannelloClassificaImageDictionary.Add(4, pannelloClassificaAuto4);
        pannelloClassificaImageDictionary.Add(5, pannelloClassificaAuto5);
        pannelloClassificaImageDictionary.Add(6, pannelloClassificaAuto6);
        pannelloClassificaImageDictionary.Add(7, pannelloClassificaAuto7);
        pannelloClassificaImageDictionary.Add(8, pannelloClassificaAuto8);
        pannelloClassificaImageDictionary.Add(9, pannelloClassificaAuto9);

        //aggancio alla lista delle auto i dati fotografici dell'auto
        pannelloClassificaSpriteDictionary.Add(0, autoSprite0);
        // Car ids 0–30 to sprites; a driver whose auto value is outside this range makes the
        // standing draw throw.
        pannelloClassificaSpriteDictionary.Add(1, autoSprite1);
        pannelloClassificaSpriteDictionary.Add(2, autoSprite2);
        pannelloClassificaSpriteDictionary.Add(3, autoSprite3);
        pannelloClassificaSpriteDictionary.Add(4, autoSprite4);
        pannelloClassificaSpriteDictionary.Add(5, autoSprite5);
        pannelloClassificaSpriteDictionary.Add(6, autoSprite6);
        pannelloClassificaSpriteDictionary.Add(7, autoSprite7);
        pannelloClassificaSpriteDictionary.Add(8, autoSprite8);
        pannelloClassificaSpriteDictionary.Add(9, autoSprite9);
        pannelloClassificaSpriteDictionary.Add(10, autoSprite10);
        pannelloClassificaSpriteDictionary.Add(11, autoSprite11);
        pannelloClassificaSpriteDictionary.Add(12, autoSprite12);
        pannelloClassificaSpriteDictionary.Add(13, autoSprite13);
        pannelloClassificaSpriteDictionary.Add(14, autoSprite14);
        pannelloClassificaSpriteDictionary.Add(15, autoSprite15);
        pannelloClassificaSpriteDictionary.Add(16, autoSprite16);
        pannelloClassificaSpriteDictionary.Add(17, autoSprite17);
        pannelloClassificaSpriteDictionary.Add(18, autoSprite18);
        pannelloClassificaSpriteDictionary.Add(19, autoSprite19);
        pannelloClassificaSpriteDictionary.Add(20, autoSprite20);
        pannelloClassificaSpriteDictionary.Add(21, autoSprite21);
        pannelloClassificaSpriteDictionary.Add(22, autoSprite22);
        pannelloClassificaSpriteDictionary.Add(23, autoSprite23);
        pannelloClassificaSpriteDictionary.Add(24, autoSprite24);
        pannelloClassificaSpriteDictionary.Add(25, autoSprite25);
        pannelloClassificaSpriteDictionary.Add(26, autoSprite26);
        pannelloClassificaSpriteDictionary.Add(27, autoSprite27);
        pannelloClassificaSpriteDictionary.Add(28, autoSprite28);
        pannelloClassificaSpriteDictionary.Add(29, autoSprite29);
        pannelloClassificaSpriteDictionary.Add(30, autoSprite30);


        // Rival names; the car ids below come from one of seven tables chosen by the car level the
        // rally asks for.
        piloti = PlayerPrefsX.GetStringArray("piloti");
        livelloAutoDaVisualizzare = EncryptedPlayerPrefs.GetInt("livelloAutoDaVisualizzare");
        Debug.Log("AUTO DA VISUALIZZARE ---> " + livelloAutoDaVisualizzare);
        // Seven separate checks, one per level; a level outside 0–6 leaves autoPiloti null and the
        // list building below throws.
        if (livelloAutoDaVisualizzare == 1)
        {
            autoPiloti = PlayerPrefsX.GetIntArray("autoPilotiBeginner");
        }
        if (livelloAutoDaVisualizzare == 2)
        {
            autoPiloti = PlayerPrefsX.GetIntArray("autoPilotiAmateur");
        }
        if (livelloAutoDaVisualizzare == 3)
        {
            autoPiloti = PlayerPrefsX.GetIntArray("autoPilotiExpert");
        }
        if (livelloAutoDaVisualizzare == 4)
        {
            autoPiloti = PlayerPrefsX.GetIntArray("autoPilotiPro");
        }
        if (livelloAutoDaVisualizzare == 5)
        {
            autoPiloti = PlayerPrefsX.GetIntArray("autoPilotiToAmateur");
        }
        if (livelloAutoDaVisualizzare == 6)
        {
            autoPiloti = PlayerPrefsX.GetIntArray("autoPilotiToExpert");
        }
        if (livelloAutoDaVisualizzare == 0)
        {
            autoPiloti = PlayerPrefsX.GetIntArray("autoPilotiToPro");
        }

        // Saved rival totals, defaulting to nine zeros when the key is missing.
        levelsTimersAvversari = PlayerPrefsX.GetFloatArray("levelsTimersAvversari", 0f, 9);


        // questa lista resta sempre uguale, i timer vengono inseriti solo dai record dei piloti avversari
        pilotiList.Add(new pilotClass(piloti[0], autoPiloti[0], levelsTimersAvversari[0]));
        // Rivals take slots 0–8 in index order, pairing piloti[i], autoPiloti[i] and
        // levelsTimersAvversari[i]; every source array needs at least nine entries.
        pilotiList.Add(new pilotClass(piloti[1], autoPiloti[1], levelsTimersAvversari[1]));
        pilotiList.Add(new pilotClass(piloti[2], autoPiloti[2], levelsTimersAvversari[2]));
        pilotiList.Add(new pilotClass(piloti[3], autoPiloti[3], levelsTimersAvversari[3]));
        pilotiList.Add(new pilotClass(piloti[4], autoPiloti[4], levelsTimersAvversari[4]));
        pilotiList.Add(new pilotClass(piloti[5], autoPiloti[5], levelsTimersAvversari[5]));
        pilotiList.Add(new pilotClass(piloti[6], autoPiloti[6], levelsTimersAvversari[6]));
        pilotiList.Add(new pilotClass(piloti[7], autoPiloti[7], levelsTimersAvversari[7]));
        pilotiList.Add(new pilotClass(piloti[8], autoPiloti[8], levelsTimersAvversari[8]));


        // vado a riempire i campi del pregara
        fillFields();


        //verifico se deve comparire il pannello di spiegazioni
        int PV = EncryptedPlayerPrefs.GetInt("PVrally", 1);

        // PVrally defaults to 1, so the tutorial opens on the first visit; saving 0 before opening
        // it keeps it from opening again on later visits.
        if (PV == 1)
        {
            EncryptedPlayerPrefs.SetInt("PVrally", 0);
            infoButton_pressed();
        }

        //questo mi serve per la visualizzazione del premio sul bottone conferma della gara
        tipoRallySelected = EncryptedPlayerPrefs.GetInt("tipoRallySelected", 0);

        // Bonus label for the rewarded ad; a rally type other than 0–2 leaves the label as set in
        // the scene.
        if (tipoRallySelected == 0)
        {
            piuCoins.text = "500c";
        }
        if (tipoRallySelected == 1)
        {
            piuCoins.text = "800c";
        }
        if (tipoRallySelected == 2)
        {
            piuCoins.text = "1000c";
        }
    }

    // riempie i campi del pregara
    public void updateFilledFields()
    {

        // Refreshes place, weather and the two track texts from the saved arrays. It reuses
        // indiceRallyTotale and garaCurrentIndex as the last fillFields run left them,
        // end-of-rally shift included, so it must not run before fillFields.
        timeTrialRallyAllPlaces = PlayerPrefsX.GetStringArray("timeTrialRallyWhere");
        // Slot 49 reads entry 0; a slot below 49 gives a negative index.
        timeTrialRallyWhere = timeTrialRallyAllPlaces[indiceRallyTotale - 49];

        raceWhereText.text = timeTrialRallyWhere;


        // riempio il campo del MEteo

        weatherInts = PlayerPrefsX.GetIntArray("weatherTimeTrial");
        weatherInt = weatherInts[garaCurrentIndex];
        string[] weatherAccent = PlayerPrefsX.GetStringArray("weatherTracciato");
        // Codes 0–4 map straight to entries 0–4 of the names array; any other code leaves the
        // previous text in weather.
        if (weatherInt == 0)
        {
            weather = weatherAccent[0];
        }
        if (weatherInt == 1)
        {
            weather = weatherAccent[1];
        }
        if (weatherInt == 2)
        {
            weather = weatherAccent[2];
        }
        if (weatherInt == 3)
        {
            weather = weatherAccent[3];
        }
        if (weatherInt == 4)
        {
            weather = weatherAccent[4];
        }
        // Only place, weather and track texts change here; the time, best time, stars and standing
        // keep what fillFields drew.
        weatherDataText.text = weather;


        // riempio campo tracciato

        tipoTracciatoA_tot = PlayerPrefsX.GetStringArray("tipoTracciatoA");
        // All four arrays are indexed by stage index, so each needs an entry at garaCurrentIndex.
        tipoTracciatoB_tot = PlayerPrefsX.GetStringArray("tipoTracciatoB");
        tipoTracciatoValueA_tot = PlayerPrefsX.GetStringArray("tipoTracciatoValueA");
        tipoTracciatoValueB_tot = PlayerPrefsX.GetStringArray("tipoTracciatoValueB");
        tipoTracciatoA = tipoTracciatoA_tot[garaCurrentIndex];
        tipoTracciatoB = tipoTracciatoB_tot[garaCurrentIndex];
        tipoTracciatoValueA = tipoTracciatoValueA_tot[garaCurrentIndex];
        tipoTracciatoValueB = tipoTracciatoValueB_tot[garaCurrentIndex];
        tracciato1DataText.text = tipoTracciatoA + " " + tipoTracciatoValueA;
        tracciato2DataText.text = tipoTracciatoB + " " + tipoTracciatoValueB;
    }

    // riempie i campi del pregara
    public void fillFields()
    {
        // Reads every saved value the card needs for the stage at garaCurrentIndex and fills the
        // card. From the second stage on it appends the player to pilotiList, draws the standing
        // and, if the final stage is done, starts the end-of-rally coroutine. Because it appends,
        // it expects pilotiList to hold only the nine rivals when it runs.
        pannelloDati.SetActive(true);

        // Read from plain PlayerPrefs, unlike most values here, which come from
        // EncryptedPlayerPrefs or PlayerPrefsX.
        carSelectedId = PlayerPrefs.GetInt("carSelId");

        // Missing keys give arrays of fifteen and five zeros, meaning nothing unlocked; the
        // coroutine later writes these same arrays back with new flags.
        statiSbloccati = PlayerPrefsX.GetIntArray("timeTrialRallyUnlocked", 0, 15);
        continentiSbloccati = PlayerPrefsX.GetIntArray("continentiRallyUnlocked", 0, 5);


        // INDICE DELLA GARA CORRENTE
        garaCurrentIndex = EncryptedPlayerPrefs.GetInt("garaCurrentIndex", 0);

        // Stage index 4–48 for a stage to race; the per-stage arrays below are all indexed by it.
        Debug.Log("GARA CORRENTE ---> " + garaCurrentIndex);

        // First and last stage index of the selected rally. gareIndex[0] also identifies the rally
        // in the coin and record tables, and the star loops run over the whole range.
        gareIndex = PlayerPrefsX.GetIntArray("gareIndex");



        //questo mi serve per cambiare le stars una volta premiate
        tipoRallySelected = EncryptedPlayerPrefs.GetInt("tipoRallySelected", 0);

        // When set and this is not the first stage, the branch further down books a flat stage
        // time; the flag is cleared at the end of this method.
        cheat = EncryptedPlayerPrefs.GetInt("uscitaCoattaTT", 0);


        // Counts the rally's stages at or before the current one. With gareIndex {4, 6} and
        // garaCurrentIndex 5, i takes 4 and 5, giving 2; with garaCurrentIndex 4 it gives 1.
        numeroTappa = 0;

        //conteggio delle tappe
        for (int i = gareIndex[0]; i <= gareIndex[1]; i++)
        {
            if (i <= garaCurrentIndex)
            {
                numeroTappa += 1;
            }
        }

        // se ho caricato un salvataggio, allora devo controllare se ero alla prova finale
        checkFineRally = EncryptedPlayerPrefs.GetInt("fineRallyTimeTrial", 0);

        //qui index in base al mio garaCurrentIndex e lista le mappe, risparmio tempo e fisso >
        if (garaCurrentIndex >= 4 && garaCurrentIndex <= 6)
        {
            // Each block of three stage indices maps to one rally slot: 4–6 → 49, 7–9 → 50, on to
            // 46–48 → 63, and 49 → 64. An index below 4 or above 49 leaves indiceRallyTotale at
            // its previous value.
            indiceRallyTotale = 49;
        }
        if (garaCurrentIndex >= 7 && garaCurrentIndex <= 9)
        {
            indiceRallyTotale = 50;
        }
        if (garaCurrentIndex >= 10 && garaCurrentIndex <= 12)
        {
            indiceRallyTotale = 51;
        }
        if (garaCurrentIndex >= 13 && garaCurrentIndex <= 15)
        {
            indiceRallyTotale = 52;
        }
        if (garaCurrentIndex >= 16 && garaCurrentIndex <= 18)
        {
            indiceRallyTotale = 53;
        }
        if (garaCurrentIndex >= 19 && garaCurrentIndex <= 21)
        {
            indiceRallyTotale = 54;
        }
        if (garaCurrentIndex >= 22 && garaCurrentIndex <= 24)
        {
            indiceRallyTotale = 55;
        }
        if (garaCurrentIndex >= 25 && garaCurrentIndex <= 27)
        {
            indiceRallyTotale = 56;
        }
        if (garaCurrentIndex >= 28 && garaCurrentIndex <= 30)
        {
            indiceRallyTotale = 57;
        }
        if (garaCurrentIndex >= 31 && garaCurrentIndex <= 33)
        {
            indiceRallyTotale = 58;
        }
        if (garaCurrentIndex >= 34 && garaCurrentIndex <= 36)
        {
            indiceRallyTotale = 59;
        }
        if (garaCurrentIndex >= 37 && garaCurrentIndex <= 39)
        {
            indiceRallyTotale = 60;
        }
        if (garaCurrentIndex >= 40 && garaCurrentIndex <= 42)
        {
            indiceRallyTotale = 61;
        }
        if (garaCurrentIndex >= 43 && garaCurrentIndex <= 45)
        {
            indiceRallyTotale = 62;
        }
        if (garaCurrentIndex >= 46 && garaCurrentIndex <= 48)
        {
            indiceRallyTotale = 63;
        }
        if (garaCurrentIndex == 49)
        {
            indiceRallyTotale = 64;
        }

        Debug.Log("garaCurrentIndex ----> " + garaCurrentIndex);

        // se non è la prima gara nasconde il pulsante di selezione auto
        if (numeroTappa != 1)
        {
            // Car selection is offered only on the first stage; from the second stage on the car
            // stays the one used so far.
            selectCarButton.SetActive(false);
        }
        // altrimenti lo fa comparire
        else
        {
            selectCarButton.SetActive(true);
        }

        // ARRAY SPECIALE DELLE TAPPE DA MEMORIZZARE NEL COSO
        timeTrialRallyAllPlaces = PlayerPrefsX.GetStringArray("timeTrialRallyWhere");

        // SE HO CARICATO LA PREVIEW RALLY, LA CHECK LA FACCIO QUI
        if (checkFineRally == 1)
        {
            // With the final-stage flag set, the place comes from one slot back: garaCurrentIndex
            // 7 gives slot 50, shifted to 49, which reads entry 0 of the names.
            indiceRallyTotale = indiceRallyTotale - 1;
        }
        timeTrialRallyWhere = timeTrialRallyAllPlaces[indiceRallyTotale - 49];

        Debug.Log("indiceRallyTotale     -----> " + indiceRallyTotale);
        Debug.Log("timeTrialRallyWhere   -----> " + timeTrialRallyWhere);


        // riempio il campo dell'ora
        dayHours = PlayerPrefsX.GetIntArray("oraDelGiornoTimeTrial");
        dayMinutes = PlayerPrefsX.GetIntArray("minutoDelGiornoTimeTrial");
        // Hour and minute for the stage, formatted further down into dayTimeDataText.
        hour = dayHours[garaCurrentIndex];
        minute = dayMinutes[garaCurrentIndex];


        // riempio il campo del meteo
        weatherInts = PlayerPrefsX.GetIntArray("weatherTimeTrial");
        weatherInt = weatherInts[garaCurrentIndex];
        string[] weatherAccent = PlayerPrefsX.GetStringArray("weatherTracciato");
        // Same code-to-name mapping as updateFilledFields: codes 0–4 select entries 0–4, any other
        // code keeps the earlier text.
        if (weatherInt == 0)
        {
            weather = weatherAccent[0];
        }
        if (weatherInt == 1)
        {
            weather = weatherAccent[1];
        }
        if (weatherInt == 2)
        {
            weather = weatherAccent[2];
        }
        if (weatherInt == 3)
        {
            weather = weatherAccent[3];
        }
        if (weatherInt == 4)
        {
            weather = weatherAccent[4];
        }


        // riempio i campi della tabella
        levelsTimers = PlayerPrefsX.GetFloatArray("levelsTimers", 0f, 100);
        // Both arrays and the running total are reloaded here, so the standing and the coroutine
        // work from saved values rather than from anything left by an earlier run.
        levelsTimersStore = PlayerPrefsX.GetFloatArray("levelsTimersStore", 0f, 100);
        levelsTimerCache = EncryptedPlayerPrefs.GetFloat("levelsTimerCache", 0f);

        bestTimes = PlayerPrefsX.GetFloatArray("levelsTimers", 0f, 100);
        // Best time of the current stage; bestTimes comes from the same key as levelsTimers.
        bestTime = bestTimes[garaCurrentIndex];

        // 0 means no time was ever saved. Example: 125.4567 s gives minutes 2, seconds 5 and
        // fraction floor(125456.7 mod 1000) = 456, shown as 2:05:456.
        if (bestTime != 0)
        {
            minutes = Mathf.Floor(bestTime / 60);
            seconds = Mathf.Floor(bestTime % 60);
            fraction = Mathf.Floor(bestTime * 1000 % 1000);
            bestTimeDataText.text = string.Format("{0:0}:{1:00}:{2:000}", minutes, seconds, fraction);
        }
        else
        {
            bestTimeDataText.text = "-:--:---";
        }

        // le stelle colorate
        allStars = PlayerPrefsX.GetIntArray("levelsStars", 0, 100);
        // Saved stars of the current stage; a value outside 0–3 leaves the three images as they
        // were.
        stars = allStars[garaCurrentIndex];

        if (stars == 0)
        {
            stella1.sprite = stellaVuota;
            stella2.sprite = stellaVuota;
            stella3.sprite = stellaVuota;
        }
        if (stars == 1)
        {
            stella1.sprite = stellaPiena;
            stella2.sprite = stellaVuota;
            stella3.sprite = stellaVuota;
        }
        if (stars == 2)
        {
            stella1.sprite = stellaPiena;
            stella2.sprite = stellaPiena;
            stella3.sprite = stellaVuota;
        }
        if (stars == 3)
        {
            stella1.sprite = stellaPiena;
            stella2.sprite = stellaPiena;
            stella3.sprite = stellaPiena;
        }


        // riempio campo tracciato
        tipoTracciatoA_tot = PlayerPrefsX.GetStringArray("tipoTracciatoA");
        tipoTracciatoB_tot = PlayerPrefsX.GetStringArray("tipoTracciatoB");
        tipoTracciatoValueA_tot = PlayerPrefsX.GetStringArray("tipoTracciatoValueA");
        tipoTracciatoValueB_tot = PlayerPrefsX.GetStringArray("tipoTracciatoValueB");

        // The two labels and values of the current stage, joined with a space for
        // tracciato1DataText and tracciato2DataText.
        tipoTracciatoA = tipoTracciatoA_tot[garaCurrentIndex];
        tipoTracciatoB = tipoTracciatoB_tot[garaCurrentIndex];
        tipoTracciatoValueA = tipoTracciatoValueA_tot[garaCurrentIndex];
        tipoTracciatoValueB = tipoTracciatoValueB_tot[garaCurrentIndex];

        tracciato1DataText.text = tipoTracciatoA + " " + tipoTracciatoValueA;
        tracciato2DataText.text = tipoTracciatoB + " " + tipoTracciatoValueB;


        // Index 49 falls back to map 0, which the comment says is replaced later; indices 4–48 use
        // maps 0–44, and the code expects no index below 4.
        Sprite mapToShow;
        //prendo la map SE è < 49
        if (garaCurrentIndex < 49)
        {
            mapToShow = mappeTracciato[garaCurrentIndex - 4];
        }
        //ALTRIMENTI la prima, poi verrà cambiata
        else
        {
            mapToShow = mappeTracciato[0];
        }

        mappaRiassunto.sprite = mapToShow;



        // riempio campi del pre gara
        raceWhereText.text = timeTrialRallyWhere;
        // Stage number over the total: a continental rally on its fifth stage shows 5 and /9.
        raceNumberDataText.text = numeroTappa.ToString();

        // Totals follow the rally type: 3, 9 or 45 stages.
        if (tipoRallySelected == 0)
        {
            raceNumberTotaleDataText.text = "/3";
        }
        if (tipoRallySelected == 1)
        {
            raceNumberTotaleDataText.text = "/9";
        }
        if (tipoRallySelected == 2)
        {
            raceNumberTotaleDataText.text = "/45";
        }

        // Hour without padding and minute with two digits, so 9 and 5 show as 9:05.
        dayTimeDataText.text = string.Format("{0:0}:{1:00}", hour, minute);
        weatherDataText.text = weather;



        // la checklist di quanto tempo serve per andare dalla prima posizione a noi


        if (numeroTappa == 1)
        {
            // The first stage has no standing yet, so the gap shows a placeholder in the neutral
            // tint.
            parziale.text = "-:--:---";
            parziale.color = black;
        }

        // se non è la prima tappa allora dobbiamo mostrare la classifica
        if (numeroTappa > 1)
        {
            //metodo di skip gare, eseguibile nella tappa 3
            if (cheat == 1)
            {
                // Books a flat 180 s for the current stage into the per-stage store and the
                // running total and saves both. The running total is read back just below, so this
                // amount reaches the standing.
                levelsTimersStore[garaCurrentIndex] = 180f;

                PlayerPrefsX.SetFloatArray("levelsTimersStore", levelsTimersStore);

                levelsTimerCache += levelsTimersStore[garaCurrentIndex];
                EncryptedPlayerPrefs.SetFloat("levelsTimerCache", levelsTimerCache);
            }
            // cache=parziale di questa gara: mi sommo il timer del parziale
            // (mi serve caricare la cache per avere il parziale delle volte precedenti anche)
            levelsTimerCache = EncryptedPlayerPrefs.GetFloat("levelsTimerCache", 0f);

            // metto il pannello visualizzabile
            pannelloClassifica.SetActive(true);

            //uso la cache per mettere il mio timer in classifica
            pilotiList.Add(new pilotClass(playerName, carSelectedId, levelsTimerCache));

            // ordina i piloti a seconda del timer
            pilotiListOrdered = pilotiList.OrderBy(pilotClass => pilotClass.timer).ToList();

            // riempi il campo dei nomi in classifica
            pannelloClassificaPiloti.text = pilotiListOrdered[0].name + "\n" +
                pilotiListOrdered[1].name + "\n" +
                pilotiListOrdered[2].name + "\n" +
                pilotiListOrdered[3].name + "\n" +
                pilotiListOrdered[4].name + "\n" +
                pilotiListOrdered[5].name + "\n" +
                pilotiListOrdered[6].name + "\n" +
                pilotiListOrdered[7].name + "\n" +
                pilotiListOrdered[8].name + "\n" +
                pilotiListOrdered[9].name;

            // riempi il campo dei timer in classifica
            string conversionToT = string.Empty;
            // The standing now holds the nine rivals and the player, sorted ascending by total;
            // OrderBy keeps tied timers in list order, so a player tied with a rival ranks after
            // that rival. Each row uses the same split as the best time, e.g. 95.25 s shows
            // 1:35:250.
            string timesList = string.Empty;
            for (int i = 0; i < pilotiListOrdered.Count(); i++)
            {
                minutes = Mathf.Floor(pilotiListOrdered[i].timer / 60);
                seconds = Mathf.Floor(pilotiListOrdered[i].timer % 60);
                fraction = Mathf.Floor((pilotiListOrdered[i].timer * 1000) % 1000);

                conversionToT = string.Format("{0:0}:{1:00}:{2:000}", minutes, seconds, fraction);

                timesList = timesList + conversionToT + "\n";
            }
            pannelloClassificaTimer.text = timesList;


            // riempi il campo dei distacchi in classifica
            string correctListText = "\n";
            // Gaps are measured from the leader, so the text starts with a bare newline to leave
            // row 0 blank. Because the list is sorted, every gap is zero or more; a leader at
            // 120.5 s and second at 121.75 s give 1.25 s, shown 0:01:250.
            string conversionCorrect = string.Empty;
            float correctSum = 0f;

            for (int j = 1; j < pilotiListOrdered.Count(); j++)
            {
                correctSum = pilotiListOrdered[j].timer - pilotiListOrdered[0].timer;
                minutes = Mathf.Floor(correctSum / 60);
                seconds = Mathf.Floor(correctSum % 60);
                fraction = Mathf.Floor((correctSum * 1000) % 1000);

                conversionCorrect = string.Format("{0:0}:{1:00}:{2:000}", minutes, seconds, fraction);

                correctListText = correctListText + conversionCorrect + "\n";
            }
            pannelloClassificaGap.text = correctListText;

            // mettere le immagini delle auto alla giusta posizione
            for (int j = 0; j < pilotiListOrdered.Count(); j++)
            {
                // Row j shows the car of the driver ranked j; with ten drivers rows 0–9 are all
                // filled.
                Image mini_myImmage = pannelloClassificaImageDictionary[j];
                mini_myImmage.sprite = pannelloClassificaSpriteDictionary[pilotiListOrdered[j].auto];
            }


            string templateStringCorrect;
            float difference;

            //se sono il primo, parziale = giù rispetto al secondo
            if (pilotiListOrdered[0].name == playerName)
            {
                // The player leads: the time to the second driver is shown with a minus sign in
                // green.
                difference = pilotiListOrdered[1].timer - pilotiListOrdered[0].timer;

                minutes = Mathf.Floor(difference / 60);
                seconds = Mathf.Floor(difference % 60);
                fraction = Mathf.Floor((difference * 1000) % 1000);

                templateStringCorrect = string.Format("-{0:0}:{1:00}:{2:000}", minutes, seconds, fraction);

                parziale.text = templateStringCorrect;
                parziale.color = green;
            }
            else
            {
                difference = pilotiList[9].timer - pilotiListOrdered[0].timer;

                minutes = Mathf.Floor(difference / 60);
                seconds = Mathf.Floor(difference % 60);
                fraction = Mathf.Floor((difference * 1000) % 1000);

                // Behind the leader the gap takes a plus sign and the red tint.
                templateStringCorrect = string.Format("+{0:0}:{1:00}:{2:000}", minutes, seconds, fraction);

                parziale.text = templateStringCorrect;
                parziale.color = red;
            }

            // se ho completato la prova finale del rally e ho tutto sbloccato
            if (checkFineRally == 1)
            {
                //faccio apparire il pannello!!!!!
                EncryptedPlayerPrefs.SetInt("fineRallyTimeTrial", 0);
                // The flag is cleared before the coroutine starts, so the next fillFields run does
                // not start the summary again. The stage card is hidden while the standing stays
                // open; the coroutine waits for the player to close it.
                pannelloDati.SetActive(false);
                StartCoroutine(aperturaPannelloFineRally());
            }
        }
        // Written on every run, so the forced-time flag affects at most one run.
        EncryptedPlayerPrefs.SetInt("uscitaCoattaTT", 0);
    }

    // apertura pannello bellissimo di fine rally
    IEnumerator aperturaPannelloFineRally()
    {
        // Plays the summary in steps separated by waits: after the standing closes it shows the
        // final position and pays coins; after the results panel closes it shows rally time
        // against record, saves a new best, shows stage stars and their average, grants experience
        // and unlocks. Deactivating this GameObject stops it wherever it is, as Unity stops
        // coroutines on inactive objects.
        MMC_script.paginaVisualizzata = 1;
        EncryptedPlayerPrefs.SetInt("paginaAperta", 2);
        EncryptedPlayerPrefs.SetInt("cameraWithBlur", 1);

        // The end flag and the forced-time flag are cleared and the car options reset before the
        // first wait, so they are reset even if the player never closes the standing.
        EncryptedPlayerPrefs.SetInt("fineRallyTimeTrial", 0);

        EncryptedPlayerPrefs.SetInt("uscitaCoattaTT", 0);

        // resetto le impostazioni dell'auto
        resetCarSettings();

        // levelsStars is read once here and written back whole in the star step; those writes
        // start from this copy.
        int[] levelsStars = PlayerPrefsX.GetIntArray("levelsStars", 0, 100);


        // attendo la chiusura del pannello della miniclassifica
        yield return new WaitUntil(() => pannelloClassificaChiuso);

        // faccio apparire il pannello del risultato finale
        pannelloRisultatoFinale.SetActive(true);

        // riempio il campo della posizione finale
        int posizione = 1;
        // Position is 1 plus the number of entries ranked ahead of the first entry named like the
        // player; matching is by name only. With ten entries and no match the loop ends at 11.
        for (int i = 0; i < pilotiListOrdered.Count(); i++)
        {
            if (pilotiListOrdered[i].name == playerName)
            {
                break;
            }
            posizione = posizione + 1;
        }
        posizioneFinaleText.text = posizione.ToString();

        // Short pauses between reveals give the panel its pacing; the values are set before each
        // piece is shown.
        yield return new WaitForSeconds(0.2f);



        // calcolo i coins guadagnati

        levelsTimers = PlayerPrefsX.GetFloatArray("levelsTimers", 0f, 100);
        // mi dico quale coppa e quale piazzamento e' avvenuto
        int[] coppePossedute = PlayerPrefsX.GetIntArray("coppeArray", 0, 21);

        // asseganzione dei coins guadagnati
        if (tipoRallySelected == 0)
        {
            // Cups live in coppeArray, 21 slots defaulting to zero: 0–14 for the three-stage
            // rallies, 15–19 continental, 20 world. First place writes 3; second writes 2 and
            // third writes 1 only if the slot holds less, so a saved cup never drops. The base of
            // 50 stays for positions 6–10.
            coinsGuadagnati = 50;

            // RALLY ITALY
            if (gareIndex[0] == 4)
            {
                // Each rally reads its record slot, 49 for this one and counting up in the same
                // order as the cup slots; stage best times sit at indices 4–48 of the same array.
                recordDiRally = levelsTimers[49];

                if (posizione == 1)
                {
                    coinsGuadagnati = 1000;
                    coppePossedute[0] = 3;
                    // First place also unlocks an achievement through EasyMobile.GameServices,
                    // identified by the rally's display name.
                    EasyMobile.GameServices.UnlockAchievement("Winner of Rally of Italy");
                }
                if (posizione == 2)
                {
                    coinsGuadagnati = 700;
                    if (coppePossedute[0] < 2)
                    {
                        coppePossedute[0] = 2;
                    }
                }
                if (posizione == 3)
                {
                    coinsGuadagnati = 500;
                    if (coppePossedute[0] < 1)
                    {
                        coppePossedute[0] = 1;
                    }
                }
                if (posizione == 4)
                {
                    coinsGuadagnati = 200;
                }
                if (posizione == 5)
                {
                    coinsGuadagnati = 100;
                }
            }
            // RALLY FRANCE
            if (gareIndex[0] == 7)
            {
                recordDiRally = levelsTimers[50];

                if (posizione == 1)
                {
                    coinsGuadagnati = 1000;
                    coppePossedute[1] = 3;
                    EasyMobile.GameServices.UnlockAchievement("Winner of Rally of France");
                }
                if (posizione == 2)
                {
                    coinsGuadagnati = 700;
                    if (coppePossedute[1] < 2)
                    {
                        coppePossedute[1] = 2;
                    }
                }
                if (posizione == 3)
                {
                    coinsGuadagnati = 500;
                    if (coppePossedute[1] < 1)
                    {
                        coppePossedute[1] = 1;
                    }
                }
                if (posizione == 4)
                {
                    coinsGuadagnati = 200;
                }
                if (posizione == 5)
                {
                    coinsGuadagnati = 100;
                }
            }

            // RALLY greece
            if (gareIndex[0] == 10)
            {
                // Amounts differ from rally to rally rather than following a formula; each branch
                // lists its own five values for positions 1–5.
                recordDiRally = levelsTimers[51];

                if (posizione == 1)
                {
                    coinsGuadagnati = 1200;
                    coppePossedute[2] = 3;
                    EasyMobile.GameServices.UnlockAchievement("Winner of Rally of Greece");
                }
                if (posizione == 2)
                {
                    coinsGuadagnati = 1000;
                    if (coppePossedute[2] < 2)
                    {
                        coppePossedute[2] = 2;
                    }
                }
                if (posizione == 3)
                {
                    coinsGuadagnati = 800;
                    if (coppePossedute[2] < 1)
                    {
                        coppePossedute[2] = 1;
                    }
                }
                if (posizione == 4)
                {
                    coinsGuadagnati = 500;
                }
                if (posizione == 5)
                {
                    coinsGuadagnati = 200;
                }
            }
            // RALLY canada
            if (gareIndex[0] == 13)
            {
                recordDiRally = levelsTimers[52];

                if (posizione == 1)
                {
                    coinsGuadagnati = 1000;
                    coppePossedute[3] = 3;
                    EasyMobile.GameServices.UnlockAchievement("Winner of Rally of Canada");
                }
                if (posizione == 2)
                {
                    coinsGuadagnati = 700;
                    if (coppePossedute[3] < 2)
                    {
                        coppePossedute[3] = 2;
                    }
                }
                if (posizione == 3)
                {
                    coinsGuadagnati = 500;
                    if (coppePossedute[3] < 1)
                    {
                        coppePossedute[3] = 1;
                    }
                }
                if (posizione == 4)
                {
                    coinsGuadagnati = 200;
                }
                if (posizione == 5)
                {
                    coinsGuadagnati = 100;
                }
            }
            // RALLY michigan
            if (gareIndex[0] == 16)
            {
                recordDiRally = levelsTimers[53];

                if (posizione == 1)
                {
                    coinsGuadagnati = 1200;
                    coppePossedute[4] = 3;
                    EasyMobile.GameServices.UnlockAchievement("Winner of Rally of Michigan");
                }
                if (posizione == 2)
                {
                    coinsGuadagnati = 1000;
                    if (coppePossedute[4] < 2)
                    {
                        coppePossedute[4] = 2;
                    }
                }
                if (posizione == 3)
                {
                    coinsGuadagnati = 800;
                    if (coppePossedute[4] < 1)
                    {
                        coppePossedute[4] = 1;
                    }
                }
                if (posizione == 4)
                {
                    coinsGuadagnati = 500;
                }
                if (posizione == 5)
                {
                    coinsGuadagnati = 200;
                }
            }
            // RALLY colorado
            if (gareIndex[0] == 19)
            {
                recordDiRally = levelsTimers[54];

                if (posizione == 1)
                {
                    coinsGuadagnati = 1400;
                    coppePossedute[5] = 3;
                    EasyMobile.GameServices.UnlockAchievement("Winner of Rally of Colorado");
                }
                if (posizione == 2)
                {
                    coinsGuadagnati = 1200;
                    if (coppePossedute[5] < 2)
                    {
                        coppePossedute[5] = 2;
                    }
                }
                if (posizione == 3)
                {
                    coinsGuadagnati = 1000;
                    if (coppePossedute[5] < 1)
                    {
                        coppePossedute[5] = 1;
                    }
                }
                if (posizione == 4)
                {
                    coinsGuadagnati = 800;
                }
                if (posizione == 5)
                {
                    coinsGuadagnati = 500;
                }
            }


            // RALLY kenya
            if (gareIndex[0] == 22)
            {
                recordDiRally = levelsTimers[55];

                if (posizione == 1)
                {
                    coinsGuadagnati = 1200;
                    coppePossedute[6] = 3;
                    EasyMobile.GameServices.UnlockAchievement("Winner of Rally of Kenya");
                }
                if (posizione == 2)
                {
                    coinsGuadagnati = 1000;
                    if (coppePossedute[6] < 2)
                    {
                        coppePossedute[6] = 2;
                    }
                }
                if (posizione == 3)
                {
                    coinsGuadagnati = 800;
                    if (coppePossedute[6] < 1)
                    {
                        coppePossedute[6] = 1;
                    }
                }
                if (posizione == 4)
                {
                    coinsGuadagnati = 500;
                }
                if (posizione == 5)
                {
                    coinsGuadagnati = 200;
                }
            }
            // RALLY tanzania
            if (gareIndex[0] == 25)
            {
                recordDiRally = levelsTimers[56];

                if (posizione == 1)
                {
                    coinsGuadagnati = 1200;
                    coppePossedute[7] = 3;
                    EasyMobile.GameServices.UnlockAchievement("Winner of Rally of Tanzania");
                }
                if (posizione == 2)
                {
                    coinsGuadagnati = 1000;
                    if (coppePossedute[7] < 2)
                    {
                        coppePossedute[7] = 2;
                    }
                }
                if (posizione == 3)
                {
                    coinsGuadagnati = 800;
                    if (coppePossedute[7] < 1)
                    {
                        coppePossedute[7] = 1;
                    }
                }
                if (posizione == 4)
                {
                    coinsGuadagnati = 500;
                }
                if (posizione == 5)
                {
                    coinsGuadagnati = 200;
                }
            }
            // RALLY rwanda
            if (gareIndex[0] == 28)
            {
                recordDiRally = levelsTimers[57];

                if (posizione == 1)
                {
                    coinsGuadagnati = 1400;
                    coppePossedute[8] = 3;
                    EasyMobile.GameServices.UnlockAchievement("Winner of Rally of Rwanda");
                }
                if (posizione == 2)
                {
                    coinsGuadagnati = 1200;
                    if (coppePossedute[8] < 2)
                    {
                        coppePossedute[8] = 2;
                    }
                }
                if (posizione == 3)
                {
                    coinsGuadagnati = 1000;
                    if (coppePossedute[8] < 1)
                    {
                        coppePossedute[8] = 1;
                    }
                }
                if (posizione == 4)
                {
                    coinsGuadagnati = 800;
                }
                if (posizione == 5)
                {
                    coinsGuadagnati = 500;
                }
            }


            // RALLY australia
            if (gareIndex[0] == 31)
            {
                recordDiRally = levelsTimers[58];

                if (posizione == 1)
                {
                    coinsGuadagnati = 1400;
                    coppePossedute[9] = 3;
                    EasyMobile.GameServices.UnlockAchievement("Winner of Rally of Australia");
                }
                if (posizione == 2)
                {
                    coinsGuadagnati = 1200;
                    if (coppePossedute[9] < 2)
                    {
                        coppePossedute[9] = 2;
                    }
                }
                if (posizione == 3)
                {
                    coinsGuadagnati = 1000;
                    if (coppePossedute[9] < 1)
                    {
                        coppePossedute[9] = 1;
                    }
                }
                if (posizione == 4)
                {
                    coinsGuadagnati = 800;
                }
                if (posizione == 5)
                {
                    coinsGuadagnati = 500;
                }
            }
            // RALLY new Zealand
            if (gareIndex[0] == 34)
            {
                recordDiRally = levelsTimers[59];

                if (posizione == 1)
                {
                    coinsGuadagnati = 1400;
                    coppePossedute[10] = 3;
                    EasyMobile.GameServices.UnlockAchievement("Winner of Rally of New Zealand");
                }
                if (posizione == 2)
                {
                    coinsGuadagnati = 1200;
                    if (coppePossedute[10] < 2)
                    {
                        coppePossedute[10] = 2;
                    }
                }
                if (posizione == 3)
                {
                    coinsGuadagnati = 1000;
                    if (coppePossedute[10] < 1)
                    {
                        coppePossedute[10] = 1;
                    }
                }
                if (posizione == 4)
                {
                    coinsGuadagnati = 800;
                }
                if (posizione == 5)
                {
                    coinsGuadagnati = 500;
                }
            }


            // RALLY indonesia
            if (gareIndex[0] == 37)
            {
                recordDiRally = levelsTimers[60];

                if (posizione == 1)
                {
                    coinsGuadagnati = 1600;
                    coppePossedute[11] = 3;
                    EasyMobile.GameServices.UnlockAchievement("Winner of Rally of Indonesia");
                }
                if (posizione == 2)
                {
                    coinsGuadagnati = 1400;
                    if (coppePossedute[11] < 2)
                    {
                        coppePossedute[11] = 2;
                    }
                }
                if (posizione == 3)
                {
                    coinsGuadagnati = 1200;
                    if (coppePossedute[11] < 1)
                    {
                        coppePossedute[11] = 1;
                    }
                }
                if (posizione == 4)
                {
                    coinsGuadagnati = 1000;
                }
                if (posizione == 5)
                {
                    coinsGuadagnati = 800;
                }
            }


            // RALLY scotland
            if (gareIndex[0] == 40)
            {
                recordDiRally = levelsTimers[61];

                if (posizione == 1)
                {
                    coinsGuadagnati = 1400;
                    coppePossedute[12] = 3;
                    EasyMobile.GameServices.UnlockAchievement("Winner of Rally of Scotland");
                }
                if (posizione == 2)
                {
                    coinsGuadagnati = 1200;
                    if (coppePossedute[12] < 2)
                    {
                        coppePossedute[12] = 2;
                    }
                }
                if (posizione == 3)
                {
                    coinsGuadagnati = 1000;
                    if (coppePossedute[12] < 1)
                    {
                        coppePossedute[12] = 1;
                    }
                }
                if (posizione == 4)
                {
                    coinsGuadagnati = 800;
                }
                if (posizione == 5)
                {
                    coinsGuadagnati = 500;
                }
            }
            // RALLY finland
            if (gareIndex[0] == 43)
            {
                recordDiRally = levelsTimers[62];

                if (posizione == 1)
                {
                    coinsGuadagnati = 1600;
                    coppePossedute[13] = 3;
                    EasyMobile.GameServices.UnlockAchievement("Winner of Rally of Finland");
                }
                if (posizione == 2)
                {
                    coinsGuadagnati = 1400;
                    if (coppePossedute[13] < 2)
                    {
                        coppePossedute[13] = 2;
                    }
                }
                if (posizione == 3)
                {
                    coinsGuadagnati = 1200;
                    if (coppePossedute[13] < 1)
                    {
                        coppePossedute[13] = 1;
                    }
                }
                if (posizione == 4)
                {
                    coinsGuadagnati = 1000;
                }
                if (posizione == 5)
                {
                    coinsGuadagnati = 800;
                }
            }


            // RALLY norway
            if (gareIndex[0] == 46)
            {
                recordDiRally = levelsTimers[63];

                if (posizione == 1)
                {
                    coinsGuadagnati = 1600;
                    coppePossedute[14] = 3;
                    EasyMobile.GameServices.UnlockAchievement("Winner of Rally of Norway");
                }
                if (posizione == 2)
                {
                    coinsGuadagnati = 1400;
                    if (coppePossedute[14] < 2)
                    {
                        coppePossedute[14] = 2;
                    }
                }
                if (posizione == 3)
                {
                    coinsGuadagnati = 1200;
                    if (coppePossedute[14] < 1)
                    {
                        coppePossedute[14] = 1;
                    }
                }
                if (posizione == 4)
                {
                    coinsGuadagnati = 1000;
                }
                if (posizione == 5)
                {
                    coinsGuadagnati = 800;
                }
            }
        }
        if (tipoRallySelected == 1)
        {
            // Continental rallies start from a base of 100 coins. gareIndex[0] of 4, 13, 22, 31
            // and 40 selects cup slots 15–19 and record slots 64–68.
            coinsGuadagnati = 100;


            // MEDITERANEAN EUROPE RALLY
            if (gareIndex[0] == 4)
            {
                recordDiRally = levelsTimers[64];

                if (posizione == 1)
                {
                    coinsGuadagnati = 3500;
                    coppePossedute[15] = 3;
                    EasyMobile.GameServices.UnlockAchievement("Winner of Mediterranean Europe Rally");
                }
                if (posizione == 2)
                {
                    coinsGuadagnati = 2500;
                    if (coppePossedute[15] < 2)
                    {
                        coppePossedute[15] = 2;
                    }
                }
                if (posizione == 3)
                {
                    coinsGuadagnati = 1500;
                    if (coppePossedute[15] < 1)
                    {
                        coppePossedute[15] = 1;
                    }
                }
                if (posizione == 4)
                {
                    coinsGuadagnati = 900;
                }
                if (posizione == 5)
                {
                    coinsGuadagnati = 500;
                }
            }


            // RALLY american
            if (gareIndex[0] == 13)
            {
                recordDiRally = levelsTimers[65];

                if (posizione == 1)
                {
                    coinsGuadagnati = 4000;
                    coppePossedute[16] = 3;
                    EasyMobile.GameServices.UnlockAchievement("Winner of American Rally");
                }
                if (posizione == 2)
                {
                    coinsGuadagnati = 3000;
                    if (coppePossedute[16] < 2)
                    {
                        coppePossedute[16] = 2;
                    }
                }
                if (posizione == 3)
                {
                    coinsGuadagnati = 2000;
                    if (coppePossedute[16] < 1)
                    {
                        coppePossedute[16] = 1;
                    }
                }
                if (posizione == 4)
                {
                    coinsGuadagnati = 1200;
                }
                if (posizione == 5)
                {
                    coinsGuadagnati = 700;
                }
            }


            // RALLY africa
            if (gareIndex[0] == 22)
            {
                recordDiRally = levelsTimers[66];

                if (posizione == 1)
                {
                    coinsGuadagnati = 4000;
                    coppePossedute[17] = 3;
                    EasyMobile.GameServices.UnlockAchievement("Winner of African Rally");
                }
                if (posizione == 2)
                {
                    coinsGuadagnati = 3000;
                    if (coppePossedute[17] < 2)
                    {
                        coppePossedute[17] = 2;
                    }
                }
                if (posizione == 3)
                {
                    coinsGuadagnati = 2000;
                    if (coppePossedute[17] < 1)
                    {
                        coppePossedute[17] = 1;
                    }
                }
                if (posizione == 4)
                {
                    coinsGuadagnati = 1200;
                }
                if (posizione == 5)
                {
                    coinsGuadagnati = 700;
                }
            }


            // RALLY asian-pacific
            if (gareIndex[0] == 31)
            {
                recordDiRally = levelsTimers[67];

                if (posizione == 1)
                {
                    coinsGuadagnati = 4500;
                    coppePossedute[18] = 3;
                    EasyMobile.GameServices.UnlockAchievement("Winner of Asian-Pacific Rally");
                }
                if (posizione == 2)
                {
                    coinsGuadagnati = 3500;
                    if (coppePossedute[18] < 2)
                    {
                        coppePossedute[18] = 2;
                    }
                }
                if (posizione == 3)
                {
                    coinsGuadagnati = 2500;
                    if (coppePossedute[18] < 1)
                    {
                        coppePossedute[18] = 1;
                    }
                }
                if (posizione == 4)
                {
                    coinsGuadagnati = 1500;
                }
                if (posizione == 5)
                {
                    coinsGuadagnati = 1000;
                }
            }


            // RALLY europe
            if (gareIndex[0] == 40)
            {
                recordDiRally = levelsTimers[68];

                if (posizione == 1)
                {
                    coinsGuadagnati = 4500;
                    coppePossedute[19] = 3;
                    EasyMobile.GameServices.UnlockAchievement("Winner of Northern Europe Rally");
                }
                if (posizione == 2)
                {
                    coinsGuadagnati = 3500;
                    if (coppePossedute[19] < 2)
                    {
                        coppePossedute[19] = 2;
                    }
                }
                if (posizione == 3)
                {
                    coinsGuadagnati = 2500;
                    if (coppePossedute[19] < 1)
                    {
                        coppePossedute[19] = 1;
                    }
                }
                if (posizione == 4)
                {
                    coinsGuadagnati = 1500;
                }
                if (posizione == 5)
                {
                    coinsGuadagnati = 1000;
                }
            }
        }
        if (tipoRallySelected == 2)
        {
            // The world rally has a single record slot, 69, and cup slot 20, and pays for
            // positions 1–9 from 15000 down to 1000; no base amount is set in this branch.
            recordDiRally = levelsTimers[69];
            // SEARCH FOR RECORD WORLD

            if (posizione == 1)
            {
                coinsGuadagnati = 15000;
                coppePossedute[20] = 3;
                EasyMobile.GameServices.UnlockAchievement("Winner of World Rally");
            }
            if (posizione == 2)
            {
                coinsGuadagnati = 12000;
                if (coppePossedute[20] < 2)
                {
                    coppePossedute[20] = 2;
                }
            }
            if (posizione == 3)
            {
                coinsGuadagnati = 10000;
                if (coppePossedute[20] < 1)
                {
                    coppePossedute[20] = 1;
                }
            }
            if (posizione == 4)
            {
                coinsGuadagnati = 8000;
            }
            if (posizione == 5)
            {
                coinsGuadagnati = 6500;
            }
            if (posizione == 6)
            {
                coinsGuadagnati = 5000;
            }
            if (posizione == 7)
            {
                coinsGuadagnati = 3500;
            }
            if (posizione == 8)
            {
                coinsGuadagnati = 2000;
            }
            if (posizione == 9)
            {
                coinsGuadagnati = 1000;
            }
        }
        // The cups are saved before the coins are shown, ahead of the mostraCoppe call further
        // down.
        PlayerPrefsX.SetIntArray("coppeArray", coppePossedute);

        // riempio i campi dei coins guadagnati
        coinsGuadagnati_text.text = coinsGuadagnati.ToString();

        // computo el totale dei coins
        coinsPrecedenti = EncryptedPlayerPrefs.GetInt("caid", 0);


        // riempio l'ammontare dei coins precedente
        coinsTotali_text.text = coinsPrecedenti.ToString();

        // The new balance is saved under caid straight away, before any panel closes; with 2000
        // held and 700 earned it stores 2700.
        coinsFinali = coinsPrecedenti + coinsGuadagnati;
        coinsTotaliFinali_text.text = coinsFinali.ToString();
        EncryptedPlayerPrefs.SetInt("caid", coinsFinali);

        yield return new WaitForSeconds(0.2f);

        // faccio apparire il rettangolo che contiene la posizione finale
        posizioneFinaleObj.SetActive(true);

        // Position, coins earned and totals appear one after another with 0.2 s and 0.8 s pauses.
        yield return new WaitForSeconds(0.8f);

        coinsGuadagnatiObj.SetActive(true);

        yield return new WaitForSeconds(0.8f);

        coinsTotaliObj.SetActive(true);


        // dovrei mostrare le coppe vinte nell'header

        MMC_script.mostraCoppe();

        // Waits until the results panel is closed, then lets MM_script update the coin display and
        // opens pannelloFinale for rally time and stars.
        yield return new WaitUntil(() => pannelloRisultatoFinaleChiuso);

        // diamo i coins
        MM_script.updateCoinsAmount();

        // FACCIO APPARIRE IL SUCCESSIVO PANNELLO E QUELLI DOVED VOGLIO
        pannelloFinale.SetActive(true);

        // siamo i primi al mondo???
        yield return new WaitForSeconds(0.3f);

        // riempio il campo del tempo della gara appena fatta
        minutes = Mathf.Floor(levelsTimerCache / 60);
        // The rally time shown is the running total, split like the stage times.
        seconds = Mathf.Floor(levelsTimerCache % 60);
        fraction = Mathf.Floor((levelsTimerCache * 1000) % 1000);

        currentRallyTimeDataText.text = string.Format("{0:0}:{1:00}:{2:000}", minutes, seconds, fraction);

        currentRallyTimeObj.SetActive(true);

        yield return new WaitForSeconds(0.3f);

        // riempio il campo del miglior tempo
        bestRallyTimeObj.SetActive(true);

        // The saved record of this rally; a record of 0 shows as 0:00:000.
        minutes = Mathf.Floor(recordDiRally / 60);
        seconds = Mathf.Floor(recordDiRally % 60);
        fraction = Mathf.Floor((recordDiRally * 1000) % 1000);
        bestRallyTimeDataText.text = string.Format("{0:0}:{1:00}:{2:000}", minutes, seconds, fraction);

        // verifico se il tempo che ho fatto è il nuovo record
        if (levelsTimerCache < recordDiRally || recordDiRally == 0)
        {
            // A new best is any total below the saved record, or any total while the record is 0.
            // OSdetect sets the score scale: 1 reports thousandths and any other value hundredths,
            // so 185.237 s goes out as 185237 or 18523.
            int os = EncryptedPlayerPrefs.GetInt("OSdetect", 0);

            yield return new WaitForSeconds(0.5f);
            // faccio apparire
            newBestTime.SetActive(true);

            // aggiorno il tempo del record
            if (tipoRallySelected == 0)
            {
                // ITALY
                if (gareIndex[0] == 4)
                {
                    // The record slot written matches the slot recordDiRally was read from, and
                    // the leaderboard is named after the rally; the score is reported only for a
                    // new best.
                    levelsTimers[49] = levelsTimerCache;

                    if (os == 1)
                    {
                        EasyMobile.GameServices.ReportScore(((long)(levelsTimerCache * 1000)), "Rally of Italy", null);
                    }
                    else
                    {
                        EasyMobile.GameServices.ReportScore(((long)(levelsTimerCache * 100)), "Rally of Italy", null);
                    }
                }
                // Francia
                if (gareIndex[0] == 7)
                {
                    levelsTimers[50] = levelsTimerCache;

                    if (os == 1)
                    {
                        EasyMobile.GameServices.ReportScore(((long)(levelsTimerCache * 1000)), "Rally of France", null);
                    }
                    else
                    {
                        EasyMobile.GameServices.ReportScore(((long)(levelsTimerCache * 100)), "Rally of France", null);
                    }
                }
                // Grecia
                if (gareIndex[0] == 10)
                {
                    levelsTimers[51] = levelsTimerCache;

                    if (os == 1)
                    {
                        EasyMobile.GameServices.ReportScore(((long)(levelsTimerCache * 1000)), "Rally of Greece", null);
                    }
                    else
                    {
                        EasyMobile.GameServices.ReportScore(((long)(levelsTimerCache * 100)), "Rally of Greece", null);
                    }
                }
                // Canada
                if (gareIndex[0] == 13)
                {
                    levelsTimers[52] = levelsTimerCache;

                    if (os == 1)
                    {
                        EasyMobile.GameServices.ReportScore(((long)(levelsTimerCache * 1000)), "Rally of Canada", null);
                    }
                    else
                    {
                        EasyMobile.GameServices.ReportScore(((long)(levelsTimerCache * 100)), "Rally of Canada", null);
                    }
                }
                // Michigan
                if (gareIndex[0] == 16)
                {
                    levelsTimers[53] = levelsTimerCache;

                    if (os == 1)
                    {
                        EasyMobile.GameServices.ReportScore(((long)(levelsTimerCache * 1000)), "Rally of Michigan", null);
                    }
                    else
                    {
                        EasyMobile.GameServices.ReportScore(((long)(levelsTimerCache * 100)), "Rally of Michigan", null);
                    }
                }
                // Colorado
                if (gareIndex[0] == 19)
                {
                    levelsTimers[54] = levelsTimerCache;

                    if (os == 1)
                    {
                        EasyMobile.GameServices.ReportScore(((long)(levelsTimerCache * 1000)), "Rally of Colorado", null);
                    }
                    else
                    {
                        EasyMobile.GameServices.ReportScore(((long)(levelsTimerCache * 100)), "Rally of Colorado", null);
                    }
                }
                // Kenya
                if (gareIndex[0] == 22)
                {
                    levelsTimers[55] = levelsTimerCache;

                    if (os == 1)
                    {
                        EasyMobile.GameServices.ReportScore(((long)(levelsTimerCache * 1000)), "Rally of Kenya", null);
                    }
                    else
                    {
                        EasyMobile.GameServices.ReportScore(((long)(levelsTimerCache * 100)), "Rally of Kenya", null);
                    }
                }
                // Tanzania
                if (gareIndex[0] == 25)
                {
                    levelsTimers[56] = levelsTimerCache;

                    if (os == 1)
                    {
                        EasyMobile.GameServices.ReportScore(((long)(levelsTimerCache * 1000)), "Rally of Tanzania", null);
                    }
                    else
                    {
                        EasyMobile.GameServices.ReportScore(((long)(levelsTimerCache * 100)), "Rally of Tanzania", null);
                    }
                }
                // Rwanda
                if (gareIndex[0] == 28)
                {
                    levelsTimers[57] = levelsTimerCache;

                    if (os == 1)
                    {
                        EasyMobile.GameServices.ReportScore(((long)(levelsTimerCache * 1000)), "Rally of Rwanda", null);
                    }
                    else
                    {
                        EasyMobile.GameServices.ReportScore(((long)(levelsTimerCache * 100)), "Rally of Rwanda", null);
                    }
                }
                // Australia
                if (gareIndex[0] == 31)
                {
                    levelsTimers[58] = levelsTimerCache;

                    if (os == 1)
                    {
                        EasyMobile.GameServices.ReportScore(((long)(levelsTimerCache * 1000)), "Rally of Australia", null);
                    }
                    else
                    {
                        EasyMobile.GameServices.ReportScore(((long)(levelsTimerCache * 100)), "Rally of Australia", null);
                    }
                }
                // NewZealand
                if (gareIndex[0] == 34)
                {
                    levelsTimers[59] = levelsTimerCache;

                    if (os == 1)
                    {
                        EasyMobile.GameServices.ReportScore(((long)(levelsTimerCache * 1000)), "Rally of New Zealand", null);
                    }
                    else
                    {
                        EasyMobile.GameServices.ReportScore(((long)(levelsTimerCache * 100)), "Rally of New Zealand", null);
                    }
                }
                // Indonesia
                if (gareIndex[0] == 37)
                {
                    levelsTimers[60] = levelsTimerCache;

                    if (os == 1)
                    {
                        EasyMobile.GameServices.ReportScore(((long)(levelsTimerCache * 1000)), "Rally of Indonesia", null);
                    }
                    else
                    {
                        EasyMobile.GameServices.ReportScore(((long)(levelsTimerCache * 100)), "Rally of Indonesia", null);
                    }
                }
                // Scozia
                if (gareIndex[0] == 40)
                {
                    levelsTimers[61] = levelsTimerCache;

                    if (os == 1)
                    {
                        EasyMobile.GameServices.ReportScore(((long)(levelsTimerCache * 1000)), "Rally of Scotland", null);
                    }
                    else
                    {
                        EasyMobile.GameServices.ReportScore(((long)(levelsTimerCache * 100)), "Rally of Scotland", null);
                    }
                }
                // Finlandia
                if (gareIndex[0] == 43)
                {
                    levelsTimers[62] = levelsTimerCache;

                    if (os == 1)
                    {
                        EasyMobile.GameServices.ReportScore(((long)(levelsTimerCache * 1000)), "Rally of Finland", null);
                    }
                    else
                    {
                        EasyMobile.GameServices.ReportScore(((long)(levelsTimerCache * 100)), "Rally of Finland", null);
                    }
                }
                // Norvegia
                if (gareIndex[0] == 46)
                {
                    levelsTimers[63] = levelsTimerCache;

                    if (os == 1)
                    {
                        EasyMobile.GameServices.ReportScore(((long)(levelsTimerCache * 1000)), "Rally of Norway", null);
                    }
                    else
                    {
                        EasyMobile.GameServices.ReportScore(((long)(levelsTimerCache * 100)), "Rally of Norway", null);
                    }
                }
            }
            if (tipoRallySelected == 1)
            {
                // Mediterraneaneuropeo
                if (gareIndex[0] == 4)
                {
                    // Continental records use slots 64–68, keyed by the same gareIndex[0] values
                    // as the coin step.
                    levelsTimers[64] = levelsTimerCache;

                    if (os == 1)
                    {
                        EasyMobile.GameServices.ReportScore(((long)(levelsTimerCache * 1000)), "Mediterranean Europe Rally", null);
                    }
                    else
                    {
                        EasyMobile.GameServices.ReportScore(((long)(levelsTimerCache * 100)), "Mediterranean Europe Rally", null);
                    }
                }
                // USA
                if (gareIndex[0] == 13)
                {
                    levelsTimers[65] = levelsTimerCache;

                    if (os == 1)
                    {
                        EasyMobile.GameServices.ReportScore(((long)(levelsTimerCache * 1000)), "American Rally", null);
                    }
                    else
                    {
                        EasyMobile.GameServices.ReportScore(((long)(levelsTimerCache * 100)), "American Rally", null);
                    }
                }
                // AFRICA
                if (gareIndex[0] == 22)
                {
                    levelsTimers[66] = levelsTimerCache;

                    if (os == 1)
                    {
                        EasyMobile.GameServices.ReportScore(((long)(levelsTimerCache * 1000)), "African Rally", null);
                    }
                    else
                    {
                        EasyMobile.GameServices.ReportScore(((long)(levelsTimerCache * 100)), "African Rally", null);
                    }
                }
                // Asia Pacifico
                if (gareIndex[0] == 31)
                {
                    levelsTimers[67] = levelsTimerCache;

                    if (os == 1)
                    {
                        EasyMobile.GameServices.ReportScore(((long)(levelsTimerCache * 1000)), "Asian-Pacific Rally", null);
                    }
                    else
                    {
                        EasyMobile.GameServices.ReportScore(((long)(levelsTimerCache * 100)), "Asian-Pacific Rally", null);
                    }
                }
                // scozia
                if (gareIndex[0] == 40)
                {
                    levelsTimers[68] = levelsTimerCache;

                    if (os == 1)
                    {
                        EasyMobile.GameServices.ReportScore(((long)(levelsTimerCache * 1000)), "Northern Europe Rally", null);
                    }
                    else
                    {
                        EasyMobile.GameServices.ReportScore(((long)(levelsTimerCache * 100)), "Northern Europe Rally", null);
                    }
                }
            }
            if (tipoRallySelected == 2)
            {
                // The world record has its single slot 69.
                levelsTimers[69] = levelsTimerCache;

                if (os == 1)
                {
                    EasyMobile.GameServices.ReportScore(((long)(levelsTimerCache * 1000)), "World Rally", null);
                }
                else
                {
                    EasyMobile.GameServices.ReportScore(((long)(levelsTimerCache * 100)), "World Rally", null);
                }
            }

            // Saved once after the branches; a combination with no branch saves the array
            // unchanged.
            PlayerPrefsX.SetFloatArray("levelsTimers", levelsTimers);

        }

        // QUI FACCIO PARTIRE IN BASSO LE STELLINE
        // e modifico quelle colorate
        int[] levelStarsStore = PlayerPrefsX.GetIntArray("levelsStarsStore", 0, 100);

        // Stage stars come from levelsStarsStore, 100 slots defaulting to zero, which
        // retireYes_button zeroes. The three-stage panel shows stages gareIndex[0], gareIndex[0]+1
        // and gareIndex[1].
        if (tipoRallySelected == 0)
        {
            stelleStati.SetActive(true);
            stelleContinenti.SetActive(false);
            stelleWorld.SetActive(false);

            // Which three-stage rally this is, 0–14; it picks levelsStars slot 49 plus the page in
            // the experience step and the unlock flag below.
            int rallyStatiCoverPage = EncryptedPlayerPrefs.GetInt("rallyStatiCover", 0);

            int[] stellineStati = new int[3];
            stellineStati[0] = levelStarsStore[gareIndex[0]];
            stellineStati[1] = levelStarsStore[gareIndex[0] + 1];
            stellineStati[2] = levelStarsStore[gareIndex[1]];

            // per fare la media tra le tre stelline
            int mediaStelle = 0;

            //aspetto a far partire le stelle per dare effetto ritmo
            yield return new WaitForSeconds(0.3f);

            // Each switch fills 0–3 of the three images for that stage; a value above 3 leaves
            // them as the scene set them.
            stage1Stelle.SetActive(true);

            // stella 1
            switch (stellineStati[0])
            {
                case 0:
                    {
                        stage1Stella1.sprite = stellaVuota;
                        stage1Stella2.sprite = stellaVuota;
                        stage1Stella3.sprite = stellaVuota;
                    }
                    break;

                case 1:
                    {
                        stage1Stella1.sprite = stellaPiena;
                        stage1Stella2.sprite = stellaVuota;
                        stage1Stella3.sprite = stellaVuota;
                    }
                    break;

                case 2:
                    {
                        stage1Stella1.sprite = stellaPiena;
                        stage1Stella2.sprite = stellaPiena;
                        stage1Stella3.sprite = stellaVuota;
                    }
                    break;

                case 3:
                    {
                        stage1Stella1.sprite = stellaPiena;
                        stage1Stella2.sprite = stellaPiena;
                        stage1Stella3.sprite = stellaPiena;
                    }
                    break;
            }

            yield return new WaitForSeconds(0.3f);

            // The 0.3 s waits between rows reveal the stages one after another.
            stage2Stelle.SetActive(true);

            // stella 2
            switch (stellineStati[1])
            {
                case 0:
                    {
                        stage2Stella1.sprite = stellaVuota;
                        stage2Stella2.sprite = stellaVuota;
                        stage2Stella3.sprite = stellaVuota;
                    }
                    break;

                case 1:
                    {
                        stage2Stella1.sprite = stellaPiena;
                        stage2Stella2.sprite = stellaVuota;
                        stage2Stella3.sprite = stellaVuota;
                    }
                    break;

                case 2:
                    {
                        stage2Stella1.sprite = stellaPiena;
                        stage2Stella2.sprite = stellaPiena;
                        stage2Stella3.sprite = stellaVuota;
                    }
                    break;

                case 3:
                    {
                        stage2Stella1.sprite = stellaPiena;
                        stage2Stella2.sprite = stellaPiena;
                        stage2Stella3.sprite = stellaPiena;
                    }
                    break;
            }

            yield return new WaitForSeconds(0.3f);

            stage3Stelle.SetActive(true);

            // stella 3
            switch (stellineStati[2])
            {
                case 0:
                    {
                        stage3Stella1.sprite = stellaVuota;
                        stage3Stella2.sprite = stellaVuota;
                        stage3Stella3.sprite = stellaVuota;
                    }
                    break;

                case 1:
                    {
                        stage3Stella1.sprite = stellaPiena;
                        stage3Stella2.sprite = stellaVuota;
                        stage3Stella3.sprite = stellaVuota;
                    }
                    break;

                case 2:
                    {
                        stage3Stella1.sprite = stellaPiena;
                        stage3Stella2.sprite = stellaPiena;
                        stage3Stella3.sprite = stellaVuota;
                    }
                    break;

                case 3:
                    {
                        stage3Stella1.sprite = stellaPiena;
                        stage3Stella2.sprite = stellaPiena;
                        stage3Stella3.sprite = stellaPiena;
                    }
                    break;
            }

            yield return new WaitForSeconds(0.3f);

            overallStelle.SetActive(true);


            // stella completa
            mediaStelle = stellineStati[0] + stellineStati[1] + stellineStati[2];
            // Integer division rounds down: stages with 2, 3 and 3 stars sum to 8, and 8 / 3 is 2,
            // so two stars; Mathf.Floor and RoundToInt keep that value.
            mediaStelle = Mathf.RoundToInt(Mathf.Floor(mediaStelle / 3));

            // stella 1
            switch (mediaStelle)
            {
                case 0:
                    {
                        overallStella1.sprite = stellaVuota;
                        overallStella2.sprite = stellaVuota;
                        overallStella3.sprite = stellaVuota;
                    }
                    break;

                case 1:
                    {
                        overallStella1.sprite = stellaPiena;
                        overallStella2.sprite = stellaVuota;
                        overallStella3.sprite = stellaVuota;
                    }
                    break;

                case 2:
                    {
                        overallStella1.sprite = stellaPiena;
                        overallStella2.sprite = stellaPiena;
                        overallStella3.sprite = stellaVuota;
                    }
                    break;

                case 3:
                    {
                        overallStella1.sprite = stellaPiena;
                        overallStella2.sprite = stellaPiena;
                        overallStella3.sprite = stellaPiena;
                    }
                    break;
            }

            // FACCIO PARTIRE EXP AGGIUNTA, SOLO SE HO MIGLIORATO C
            // SONO MAPS SPECIFICHE, LA GARACURRENTINDEX PER EVITARE CONFUSIONE
            switch (rallyStatiCoverPage)
            {
                // italy
                case 0:
                    {
                        // Pays only when the average is above 0 and at least the saved stars. A
                        // rise of one (0→1, 1→2, 2→3) pays espBeginner1, two pays espBeginner2,
                        // three pays espBeginner3, and an equal result pays espBeginnerMin; saved
                        // 1 and now 3 pays 4. The saved stars then take the new average.
                        if (mediaStelle >= levelsStars[49] && mediaStelle > 0)
                        {
                            if (mediaStelle == 1 && levelsStars[49] == 0 || mediaStelle == 2 && levelsStars[49] == 1 || mediaStelle == 3 && levelsStars[49] == 2)
                            {
                                EncryptedPlayerPrefs.SetInt("playerExpAggiunta", espBeginner1);
                            }
                            else if (mediaStelle == 2 && levelsStars[49] == 0 || mediaStelle == 3 && levelsStars[49] == 1)
                            {
                                EncryptedPlayerPrefs.SetInt("playerExpAggiunta", espBeginner2);
                            }
                            else if (mediaStelle == 3 && levelsStars[49] == 0)
                            {
                                EncryptedPlayerPrefs.SetInt("playerExpAggiunta", espBeginner3);
                            }
                            else
                            {
                                EncryptedPlayerPrefs.SetInt("playerExpAggiunta", espBeginnerMin);
                            }

                            // Written inside the check, so a lower result neither pays nor lowers
                            // the saved stars, and playerExpAggiunta is not written in that case.
                            levelsStars[49] = mediaStelle;
                            PlayerPrefsX.SetIntArray("levelsStars", levelsStars);
                        }
                    }
                    break;
                // france
                case 1:
                    {
                        if (mediaStelle >= levelsStars[50] && mediaStelle > 0)
                        {
                            if (mediaStelle == 1 && levelsStars[50] == 0 || mediaStelle == 2 && levelsStars[50] == 1 || mediaStelle == 3 && levelsStars[50] == 2)
                            {
                                EncryptedPlayerPrefs.SetInt("playerExpAggiunta", espBeginner1);
                            }
                            else if (mediaStelle == 2 && levelsStars[50] == 0 || mediaStelle == 3 && levelsStars[50] == 1)
                            {
                                EncryptedPlayerPrefs.SetInt("playerExpAggiunta", espBeginner2);
                            }
                            else if (mediaStelle == 3 && levelsStars[50] == 0)
                            {
                                EncryptedPlayerPrefs.SetInt("playerExpAggiunta", espBeginner3);
                            }
                            else
                            {
                                EncryptedPlayerPrefs.SetInt("playerExpAggiunta", espBeginnerMin);
                            }

                            levelsStars[50] = mediaStelle;
                            PlayerPrefsX.SetIntArray("levelsStars", levelsStars);
                        }
                    }
                    break;
                // greece
                case 2:
                    {
                        if (mediaStelle >= levelsStars[51] && mediaStelle > 0)
                        {
                            if (mediaStelle == 1 && levelsStars[51] == 0 || mediaStelle == 2 && levelsStars[51] == 1 || mediaStelle == 3 && levelsStars[51] == 2)
                            {
                                // Same rule with the Amateur amounts, used here and in cases 4 and
                                // 6.
                                EncryptedPlayerPrefs.SetInt("playerExpAggiunta", espAmateur1);
                            }
                            else if (mediaStelle == 2 && levelsStars[51] == 0 || mediaStelle == 3 && levelsStars[51] == 1)
                            {
                                EncryptedPlayerPrefs.SetInt("playerExpAggiunta", espAmateur2);
                            }
                            else if (mediaStelle == 3 && levelsStars[51] == 0)
                            {
                                EncryptedPlayerPrefs.SetInt("playerExpAggiunta", espAmateur3);
                            }
                            else
                            {
                                EncryptedPlayerPrefs.SetInt("playerExpAggiunta", espAmateurMin);
                            }

                            levelsStars[51] = mediaStelle;
                            PlayerPrefsX.SetIntArray("levelsStars", levelsStars);
                        }
                    }
                    break;
                // canada
                case 3:
                    {
                        if (mediaStelle >= levelsStars[52] && mediaStelle > 0)
                        {
                            if (mediaStelle == 1 && levelsStars[52] == 0 || mediaStelle == 2 && levelsStars[52] == 1 || mediaStelle == 3 && levelsStars[52] == 2)
                            {
                                EncryptedPlayerPrefs.SetInt("playerExpAggiunta", espBeginner1);
                            }
                            else if (mediaStelle == 2 && levelsStars[52] == 0 || mediaStelle == 3 && levelsStars[52] == 1)
                            {
                                EncryptedPlayerPrefs.SetInt("playerExpAggiunta", espBeginner2);
                            }
                            else if (mediaStelle == 3 && levelsStars[52] == 0)
                            {
                                EncryptedPlayerPrefs.SetInt("playerExpAggiunta", espBeginner3);
                            }
                            else
                            {
                                EncryptedPlayerPrefs.SetInt("playerExpAggiunta", espBeginnerMin);
                            }

                            levelsStars[52] = mediaStelle;
                            PlayerPrefsX.SetIntArray("levelsStars", levelsStars);
                        }
                    }
                    break;
                // michigan
                case 4:
                    {
                        if (mediaStelle >= levelsStars[53] && mediaStelle > 0)
                        {
                            if (mediaStelle == 1 && levelsStars[53] == 0 || mediaStelle == 2 && levelsStars[53] == 1 || mediaStelle == 3 && levelsStars[53] == 2)
                            {
                                EncryptedPlayerPrefs.SetInt("playerExpAggiunta", espAmateur1);
                            }
                            else if (mediaStelle == 2 && levelsStars[53] == 0 || mediaStelle == 3 && levelsStars[53] == 1)
                            {
                                EncryptedPlayerPrefs.SetInt("playerExpAggiunta", espAmateur2);
                            }
                            else if (mediaStelle == 3 && levelsStars[53] == 0)
                            {
                                EncryptedPlayerPrefs.SetInt("playerExpAggiunta", espAmateur3);
                            }
                            else
                            {
                                EncryptedPlayerPrefs.SetInt("playerExpAggiunta", espAmateurMin);
                            }

                            levelsStars[53] = mediaStelle;
                            PlayerPrefsX.SetIntArray("levelsStars", levelsStars);
                        }
                    }
                    break;
                // colorado
                case 5:
                    {
                        if (mediaStelle >= levelsStars[54] && mediaStelle > 0)
                        {
                            if (mediaStelle == 1 && levelsStars[54] == 0 || mediaStelle == 2 && levelsStars[54] == 1 || mediaStelle == 3 && levelsStars[54] == 2)
                            {
                                // Same rule with the Expert amounts, used here and in cases 7, 8,
                                // 9, 10 and 12.
                                EncryptedPlayerPrefs.SetInt("playerExpAggiunta", espExpert1);
                            }
                            else if (mediaStelle == 2 && levelsStars[54] == 0 || mediaStelle == 3 && levelsStars[54] == 1)
                            {
                                EncryptedPlayerPrefs.SetInt("playerExpAggiunta", espExpert2);
                            }
                            else if (mediaStelle == 3 && levelsStars[54] == 0)
                            {
                                EncryptedPlayerPrefs.SetInt("playerExpAggiunta", espExpert3);
                            }
                            else
                            {
                                EncryptedPlayerPrefs.SetInt("playerExpAggiunta", espExpertMin);
                            }

                            levelsStars[54] = mediaStelle;
                            PlayerPrefsX.SetIntArray("levelsStars", levelsStars);
                        }
                    }
                    break;
                // kenya
                case 6:
                    {
                        if (mediaStelle >= levelsStars[55] && mediaStelle > 0)
                        {
                            if (mediaStelle == 1 && levelsStars[55] == 0 || mediaStelle == 2 && levelsStars[55] == 1 || mediaStelle == 3 && levelsStars[55] == 2)
                            {
                                EncryptedPlayerPrefs.SetInt("playerExpAggiunta", espAmateur1);
                            }
                            else if (mediaStelle == 2 && levelsStars[55] == 0 || mediaStelle == 3 && levelsStars[55] == 1)
                            {
                                EncryptedPlayerPrefs.SetInt("playerExpAggiunta", espAmateur2);
                            }
                            else if (mediaStelle == 3 && levelsStars[55] == 0)
                            {
                                EncryptedPlayerPrefs.SetInt("playerExpAggiunta", espAmateur3);
                            }
                            else
                            {
                                EncryptedPlayerPrefs.SetInt("playerExpAggiunta", espAmateurMin);
                            }

                            levelsStars[55] = mediaStelle;
                            PlayerPrefsX.SetIntArray("levelsStars", levelsStars);
                        }
                    }
                    break;
                // tanzania
                case 7:
                    {
                        if (mediaStelle >= levelsStars[56] && mediaStelle > 0)
                        {
                            if (mediaStelle == 1 && levelsStars[56] == 0 || mediaStelle == 2 && levelsStars[56] == 1 || mediaStelle == 3 && levelsStars[56] == 2)
                            {
                                EncryptedPlayerPrefs.SetInt("playerExpAggiunta", espExpert1);
                            }
                            else if (mediaStelle == 2 && levelsStars[56] == 0 || mediaStelle == 3 && levelsStars[56] == 1)
                            {
                                EncryptedPlayerPrefs.SetInt("playerExpAggiunta", espExpert2);
                            }
                            else if (mediaStelle == 3 && levelsStars[56] == 0)
                            {
                                EncryptedPlayerPrefs.SetInt("playerExpAggiunta", espExpert3);
                            }
                            else
                            {
                                EncryptedPlayerPrefs.SetInt("playerExpAggiunta", espExpertMin);
                            }

                            levelsStars[56] = mediaStelle;
                            PlayerPrefsX.SetIntArray("levelsStars", levelsStars);
                        }
                    }
                    break;
                // rwanda
                case 8:
                    {
                        if (mediaStelle >= levelsStars[57] && mediaStelle > 0)
                        {
                            if (mediaStelle == 1 && levelsStars[57] == 0 || mediaStelle == 2 && levelsStars[57] == 1 || mediaStelle == 3 && levelsStars[57] == 2)
                            {
                                EncryptedPlayerPrefs.SetInt("playerExpAggiunta", espExpert1);
                            }
                            else if (mediaStelle == 2 && levelsStars[57] == 0 || mediaStelle == 3 && levelsStars[57] == 1)
                            {
                                EncryptedPlayerPrefs.SetInt("playerExpAggiunta", espExpert2);
                            }
                            else if (mediaStelle == 3 && levelsStars[57] == 0)
                            {
                                EncryptedPlayerPrefs.SetInt("playerExpAggiunta", espExpert3);
                            }
                            else
                            {
                                EncryptedPlayerPrefs.SetInt("playerExpAggiunta", espExpertMin);
                            }

                            levelsStars[57] = mediaStelle;
                            PlayerPrefsX.SetIntArray("levelsStars", levelsStars);
                        }
                    }
                    break;
                // australia
                case 9:
                    {
                        if (mediaStelle >= levelsStars[58] && mediaStelle > 0)
                        {
                            if (mediaStelle == 1 && levelsStars[58] == 0 || mediaStelle == 2 && levelsStars[58] == 1 || mediaStelle == 3 && levelsStars[58] == 2)
                            {
                                EncryptedPlayerPrefs.SetInt("playerExpAggiunta", espExpert1);
                            }
                            else if (mediaStelle == 2 && levelsStars[58] == 0 || mediaStelle == 3 && levelsStars[58] == 1)
                            {
                                EncryptedPlayerPrefs.SetInt("playerExpAggiunta", espExpert2);
                            }
                            else if (mediaStelle == 3 && levelsStars[58] == 0)
                            {
                                EncryptedPlayerPrefs.SetInt("playerExpAggiunta", espExpert3);
                            }
                            else
                            {
                                EncryptedPlayerPrefs.SetInt("playerExpAggiunta", espExpertMin);
                            }

                            levelsStars[58] = mediaStelle;
                            PlayerPrefsX.SetIntArray("levelsStars", levelsStars);
                        }
                    }
                    break;
                // newzealand
                case 10:
                    {
                        if (mediaStelle >= levelsStars[59] && mediaStelle > 0)
                        {
                            if (mediaStelle == 1 && levelsStars[59] == 0 || mediaStelle == 2 && levelsStars[59] == 1 || mediaStelle == 3 && levelsStars[59] == 2)
                            {
                                EncryptedPlayerPrefs.SetInt("playerExpAggiunta", espExpert1);
                            }
                            else if (mediaStelle == 2 && levelsStars[59] == 0 || mediaStelle == 3 && levelsStars[59] == 1)
                            {
                                EncryptedPlayerPrefs.SetInt("playerExpAggiunta", espExpert2);
                            }
                            else if (mediaStelle == 3 && levelsStars[59] == 0)
                            {
                                EncryptedPlayerPrefs.SetInt("playerExpAggiunta", espExpert3);
                            }
                            else
                            {
                                EncryptedPlayerPrefs.SetInt("playerExpAggiunta", espExpertMin);
                            }

                            levelsStars[59] = mediaStelle;
                            PlayerPrefsX.SetIntArray("levelsStars", levelsStars);
                        }
                    }
                    break;
                // indonesia
                case 11:
                    {
                        if (mediaStelle >= levelsStars[60] && mediaStelle > 0)
                        {
                            if (mediaStelle == 1 && levelsStars[60] == 0 || mediaStelle == 2 && levelsStars[60] == 1 || mediaStelle == 3 && levelsStars[60] == 2)
                            {
                                // Same rule with the Pro amounts, used here and in cases 13 and
                                // 14.
                                EncryptedPlayerPrefs.SetInt("playerExpAggiunta", espPro1);
                            }
                            else if (mediaStelle == 2 && levelsStars[60] == 0 || mediaStelle == 3 && levelsStars[60] == 1)
                            {
                                EncryptedPlayerPrefs.SetInt("playerExpAggiunta", espPro2);
                            }
                            else if (mediaStelle == 3 && levelsStars[60] == 0)
                            {
                                EncryptedPlayerPrefs.SetInt("playerExpAggiunta", espPro3);
                            }
                            else
                            {
                                EncryptedPlayerPrefs.SetInt("playerExpAggiunta", espProMin);
                            }

                            levelsStars[60] = mediaStelle;
                            PlayerPrefsX.SetIntArray("levelsStars", levelsStars);
                        }
                    }
                    break;
                // scotland
                case 12:
                    {
                        if (mediaStelle >= levelsStars[61] && mediaStelle > 0)
                        {
                            if (mediaStelle == 1 && levelsStars[61] == 0 || mediaStelle == 2 && levelsStars[61] == 1 || mediaStelle == 3 && levelsStars[61] == 2)
                            {
                                EncryptedPlayerPrefs.SetInt("playerExpAggiunta", espExpert1);
                            }
                            else if (mediaStelle == 2 && levelsStars[61] == 0 || mediaStelle == 3 && levelsStars[61] == 1)
                            {
                                EncryptedPlayerPrefs.SetInt("playerExpAggiunta", espExpert2);
                            }
                            else if (mediaStelle == 3 && levelsStars[61] == 0)
                            {
                                EncryptedPlayerPrefs.SetInt("playerExpAggiunta", espExpert3);
                            }
                            else
                            {
                                EncryptedPlayerPrefs.SetInt("playerExpAggiunta", espExpertMin);
                            }

                            levelsStars[61] = mediaStelle;
                            PlayerPrefsX.SetIntArray("levelsStars", levelsStars);
                        }
                    }
                    break;
                // finland
                case 13:
                    {
                        if (mediaStelle >= levelsStars[62] && mediaStelle > 0)
                        {
                            if (mediaStelle == 1 && levelsStars[62] == 0 || mediaStelle == 2 && levelsStars[62] == 1 || mediaStelle == 3 && levelsStars[62] == 2)
                            {
                                EncryptedPlayerPrefs.SetInt("playerExpAggiunta", espPro1);
                            }
                            else if (mediaStelle == 2 && levelsStars[62] == 0 || mediaStelle == 3 && levelsStars[62] == 1)
                            {
                                EncryptedPlayerPrefs.SetInt("playerExpAggiunta", espPro2);
                            }
                            else if (mediaStelle == 3 && levelsStars[62] == 0)
                            {
                                EncryptedPlayerPrefs.SetInt("playerExpAggiunta", espPro3);
                            }
                            else
                            {
                                EncryptedPlayerPrefs.SetInt("playerExpAggiunta", espProMin);
                            }

                            levelsStars[62] = mediaStelle;
                            PlayerPrefsX.SetIntArray("levelsStars", levelsStars);
                        }
                    }
                    break;
                // norway
                case 14:
                    {
                        if (mediaStelle >= levelsStars[63] && mediaStelle > 0)
                        {
                            if (mediaStelle == 1 && levelsStars[63] == 0 || mediaStelle == 2 && levelsStars[63] == 1 || mediaStelle == 3 && levelsStars[63] == 2)
                            {
                                EncryptedPlayerPrefs.SetInt("playerExpAggiunta", espPro1);
                            }
                            else if (mediaStelle == 2 && levelsStars[63] == 0 || mediaStelle == 3 && levelsStars[63] == 1)
                            {
                                EncryptedPlayerPrefs.SetInt("playerExpAggiunta", espPro2);
                            }
                            else if (mediaStelle == 3 && levelsStars[63] == 0)
                            {
                                EncryptedPlayerPrefs.SetInt("playerExpAggiunta", espPro3);
                            }
                            else
                            {
                                EncryptedPlayerPrefs.SetInt("playerExpAggiunta", espProMin);
                            }

                            levelsStars[63] = mediaStelle;
                            PlayerPrefsX.SetIntArray("levelsStars", levelsStars);
                        }
                    }
                    break;
            }

            // SBLOCCO indovina quale cosa, se ho reso le stelle di stati !=0
            if (mediaStelle > 0 && statiSbloccati[rallyStatiCoverPage] == 0)
            {
                // Runs only the first time this rally scores any stars. The reward panel then
                // shows if the rally's group of three pages (0–2, 3–5, 6–8, 9–11 or 12–14) is now
                // all unlocked; page 4 with pages 3 and 5 already at 1 shows it.
                statiSbloccati[rallyStatiCoverPage] = 1;
                PlayerPrefsX.SetIntArray("timeTrialRallyUnlocked", statiSbloccati);

                // faccio comparire il pannello di sblocco continente a seconda del continente di appartenenza
                if (rallyStatiCoverPage >= 0 && rallyStatiCoverPage <= 2 &&
                    statiSbloccati[0] == 1 && statiSbloccati[1] == 1 && statiSbloccati[2] == 1)
                {
                    continentalRallyUnlocked.SetActive(true);
                }
                if (rallyStatiCoverPage >= 3 && rallyStatiCoverPage <= 5 &&
                    statiSbloccati[3] == 1 && statiSbloccati[4] == 1 && statiSbloccati[5] == 1)
                {
                    continentalRallyUnlocked.SetActive(true);
                }
                if (rallyStatiCoverPage >= 6 && rallyStatiCoverPage <= 8 &&
                    statiSbloccati[6] == 1 && statiSbloccati[7] == 1 && statiSbloccati[8] == 1)
                {
                    continentalRallyUnlocked.SetActive(true);
                }
                if (rallyStatiCoverPage >= 9 && rallyStatiCoverPage <= 11 &&
                    statiSbloccati[9] == 1 && statiSbloccati[10] == 1 && statiSbloccati[11] == 1)
                {
                    continentalRallyUnlocked.SetActive(true);
                }
                if (rallyStatiCoverPage >= 12 && rallyStatiCoverPage <= 14 &&
                    statiSbloccati[12] == 1 && statiSbloccati[13] == 1 && statiSbloccati[14] == 1)
                {
                    continentalRallyUnlocked.SetActive(true);
                }


                // Called on every new unlock of a three-stage rally, whether or not its group is
                // complete.
                MM_script.contaLivelli();
            }
        }

        // continentale
        if (tipoRallySelected == 1)
        {
            // Continental rallies show nine stage rows, one every 0.1 s, and sum their stars for
            // the average.
            stelleStati.SetActive(false);
            stelleContinenti.SetActive(true);
            stelleWorld.SetActive(false);

            // Which continental rally this is, 0–4; it picks levelsStars slot 64 plus the page and
            // the continental unlock flag.
            int rallyContinentiCoverPage = EncryptedPlayerPrefs.GetInt("rallyContinentiCover", 0);


            int[] stellineStati = new int[9];
            // per fare la media tra le tre stelline
            int mediaStelle = 0;
            int j = 0;

            for (int i = gareIndex[0]; i <= gareIndex[1]; i++)
            {
                // j counts from 0 alongside i, so the stage range must span at most nine stages to
                // fit stellineStati and the row keys 0–8.
                stellineStati[j] = levelStarsStore[i];

                //aspetto a far partire le stelle per dare effetto ritmo
                yield return new WaitForSeconds(0.1f);

                continentiStageStellineDictionary[j].SetActive(true);

                // stella 1
                switch (stellineStati[j])
                {
                    case 0:
                        {
                            // Row j's images sit at keys j*3 to j*3+2; j 2 uses keys 6, 7 and 8.
                            continentiStellineDictionary[j * 3].sprite = stellaVuota;
                            continentiStellineDictionary[(j * 3) + 1].sprite = stellaVuota;
                            continentiStellineDictionary[(j * 3) + 2].sprite = stellaVuota;
                        }
                        break;

                    case 1:
                        {
                            continentiStellineDictionary[j * 3].sprite = stellaPiena;
                            continentiStellineDictionary[(j * 3) + 1].sprite = stellaVuota;
                            continentiStellineDictionary[(j * 3) + 2].sprite = stellaVuota;
                        }
                        break;

                    case 2:
                        {
                            continentiStellineDictionary[j * 3].sprite = stellaPiena;
                            continentiStellineDictionary[(j * 3) + 1].sprite = stellaPiena;
                            continentiStellineDictionary[(j * 3) + 2].sprite = stellaVuota;
                        }
                        break;

                    case 3:
                        {
                            continentiStellineDictionary[j * 3].sprite = stellaPiena;
                            continentiStellineDictionary[(j * 3) + 1].sprite = stellaPiena;
                            continentiStellineDictionary[(j * 3) + 2].sprite = stellaPiena;
                        }
                        break;
                }

                mediaStelle += stellineStati[j];

                j++;
            }

            yield return new WaitForSeconds(0.3f);

            // The average is the star sum divided by nine, rounded down: sums of 20 and 26 both
            // give 2, and only 27 gives 3.
            continenti_overallStelle.SetActive(true);

            // stella completa
            mediaStelle = Mathf.RoundToInt(Mathf.Floor(mediaStelle / 9));

            // stella mediata
            switch (mediaStelle)
            {
                case 0:
                    {
                        continenti_overallStella1.sprite = stellaVuota;
                        continenti_overallStella2.sprite = stellaVuota;
                        continenti_overallStella3.sprite = stellaVuota;
                    }
                    break;

                case 1:
                    {
                        continenti_overallStella1.sprite = stellaPiena;
                        continenti_overallStella2.sprite = stellaVuota;
                        continenti_overallStella3.sprite = stellaVuota;
                    }
                    break;

                case 2:
                    {
                        continenti_overallStella1.sprite = stellaPiena;
                        continenti_overallStella2.sprite = stellaPiena;
                        continenti_overallStella3.sprite = stellaVuota;
                    }
                    break;

                case 3:
                    {
                        continenti_overallStella1.sprite = stellaPiena;
                        continenti_overallStella2.sprite = stellaPiena;
                        continenti_overallStella3.sprite = stellaPiena;
                    }
                    break;
            }

            // SONO MAPS SPECIFICHE, LA GARACURRENTINDEX PER EVITARE CONFUSIONE
            switch (rallyContinentiCoverPage)
            {
                // missingEurope
                case 0:
                    {
                        // Same experience rule as the three-stage rallies with the Cont amounts 7,
                        // 14 and 21, or 4 for an equal result, for slots 64–68.
                        if (mediaStelle >= levelsStars[64] && mediaStelle > 0)
                        {
                            if (mediaStelle == 1 && levelsStars[64] == 0 || mediaStelle == 2 && levelsStars[64] == 1 || mediaStelle == 3 && levelsStars[64] == 2)
                            {
                                EncryptedPlayerPrefs.SetInt("playerExpAggiunta", espCont1);
                            }
                            else if (mediaStelle == 2 && levelsStars[64] == 0 || mediaStelle == 3 && levelsStars[64] == 1)
                            {
                                EncryptedPlayerPrefs.SetInt("playerExpAggiunta", espCont2);
                            }
                            else if (mediaStelle == 3 && levelsStars[64] == 0)
                            {
                                EncryptedPlayerPrefs.SetInt("playerExpAggiunta", espCont3);
                            }
                            else
                            {
                                EncryptedPlayerPrefs.SetInt("playerExpAggiunta", espContMin);
                            }

                            levelsStars[64] = mediaStelle;
                            PlayerPrefsX.SetIntArray("levelsStars", levelsStars);
                        }
                    }
                    break;
                // america
                case 1:
                    {
                        if (mediaStelle >= levelsStars[65] && mediaStelle > 0)
                        {
                            if (mediaStelle == 1 && levelsStars[65] == 0 || mediaStelle == 2 && levelsStars[65] == 1 || mediaStelle == 3 && levelsStars[65] == 2)
                            {
                                EncryptedPlayerPrefs.SetInt("playerExpAggiunta", espCont1);
                            }
                            else if (mediaStelle == 2 && levelsStars[65] == 0 || mediaStelle == 3 && levelsStars[65] == 1)
                            {
                                EncryptedPlayerPrefs.SetInt("playerExpAggiunta", espCont2);
                            }
                            else if (mediaStelle == 3 && levelsStars[65] == 0)
                            {
                                EncryptedPlayerPrefs.SetInt("playerExpAggiunta", espCont3);
                            }
                            else
                            {
                                EncryptedPlayerPrefs.SetInt("playerExpAggiunta", espContMin);
                            }

                            levelsStars[65] = mediaStelle;
                            PlayerPrefsX.SetIntArray("levelsStars", levelsStars);
                        }
                    }
                    break;
                // africa
                case 2:
                    {
                        if (mediaStelle >= levelsStars[66] && mediaStelle > 0)
                        {
                            if (mediaStelle == 1 && levelsStars[66] == 0 || mediaStelle == 2 && levelsStars[66] == 1 || mediaStelle == 3 && levelsStars[66] == 2)
                            {
                                EncryptedPlayerPrefs.SetInt("playerExpAggiunta", espCont1);
                            }
                            else if (mediaStelle == 2 && levelsStars[66] == 0 || mediaStelle == 3 && levelsStars[66] == 1)
                            {
                                EncryptedPlayerPrefs.SetInt("playerExpAggiunta", espCont2);
                            }
                            else if (mediaStelle == 3 && levelsStars[66] == 0)
                            {
                                EncryptedPlayerPrefs.SetInt("playerExpAggiunta", espCont3);
                            }
                            else
                            {
                                EncryptedPlayerPrefs.SetInt("playerExpAggiunta", espContMin);
                            }

                            levelsStars[66] = mediaStelle;
                            PlayerPrefsX.SetIntArray("levelsStars", levelsStars);
                        }
                    }
                    break;
                // asiaPacific
                case 3:
                    {
                        if (mediaStelle >= levelsStars[67] && mediaStelle > 0)
                        {
                            if (mediaStelle == 1 && levelsStars[67] == 0 || mediaStelle == 2 && levelsStars[67] == 1 || mediaStelle == 3 && levelsStars[67] == 2)
                            {
                                EncryptedPlayerPrefs.SetInt("playerExpAggiunta", espCont1);
                            }
                            else if (mediaStelle == 2 && levelsStars[67] == 0 || mediaStelle == 3 && levelsStars[67] == 1)
                            {
                                EncryptedPlayerPrefs.SetInt("playerExpAggiunta", espCont2);
                            }
                            else if (mediaStelle == 3 && levelsStars[67] == 0)
                            {
                                EncryptedPlayerPrefs.SetInt("playerExpAggiunta", espCont3);
                            }
                            else
                            {
                                EncryptedPlayerPrefs.SetInt("playerExpAggiunta", espContMin);
                            }

                            levelsStars[67] = mediaStelle;
                            PlayerPrefsX.SetIntArray("levelsStars", levelsStars);
                        }
                    }
                    break;
                // numberEurope
                case 4:
                    {
                        if (mediaStelle >= levelsStars[68] && mediaStelle > 0)
                        {
                            if (mediaStelle == 1 && levelsStars[68] == 0 || mediaStelle == 2 && levelsStars[68] == 1 || mediaStelle == 3 && levelsStars[68] == 2)
                            {
                                EncryptedPlayerPrefs.SetInt("playerExpAggiunta", espCont1);
                            }
                            else if (mediaStelle == 2 && levelsStars[68] == 0 || mediaStelle == 3 && levelsStars[68] == 1)
                            {
                                EncryptedPlayerPrefs.SetInt("playerExpAggiunta", espCont2);
                            }
                            else if (mediaStelle == 3 && levelsStars[68] == 0)
                            {
                                EncryptedPlayerPrefs.SetInt("playerExpAggiunta", espCont3);
                            }
                            else
                            {
                                EncryptedPlayerPrefs.SetInt("playerExpAggiunta", espContMin);
                            }

                            levelsStars[68] = mediaStelle;
                            PlayerPrefsX.SetIntArray("levelsStars", levelsStars);
                        }
                    }
                    break;
                }

            // SBLOCCO indovina quale cosa
            if (mediaStelle > 0 && continentiSbloccati[rallyContinentiCoverPage] == 0)
            {
                // The world reward panel appears, and contaLivelli is called, only when this
                // unlock completes all five continental flags.
                continentiSbloccati[rallyContinentiCoverPage] = 1;
                PlayerPrefsX.SetIntArray("continentiRallyUnlocked", continentiSbloccati);

                // faccio comparire il pannello di sblocco continente a seconda del continente di appartenenza

                if (continentiSbloccati[0] == 1 &&
                    continentiSbloccati[1] == 1 && continentiSbloccati[2] == 1
                    && continentiSbloccati[3] == 1 && continentiSbloccati[4] == 1)
                {
                    worldRallyUnlocked.SetActive(true);
                    MM_script.contaLivelli();
                }
            }
        }

        // world
        if (tipoRallySelected == 2)
        {
            // The world rally shows 45 stage rows, one every 0.03 s, and sums their stars.
            stelleStati.SetActive(false);
            stelleContinenti.SetActive(false);
            stelleWorld.SetActive(true);

            int[] stellineWorld = new int[45];
            // per fare la media tra le tre stelline
            int mediaStelle = 0;
            int j = 0;

            for (int i = gareIndex[0]; i <= gareIndex[1]; i++)
            {
                // stellineWorld and the row keys 0–44 bound the stage range to at most 45 stages.
                stellineWorld[j] = levelStarsStore[i];


                //aspetto a far partire le stelle per dare effetto ritmo
                yield return new WaitForSeconds(0.03f);

                worldStageStellineDictionary[j].SetActive(true);

                // stella 1
                switch (stellineWorld[j])
                {
                    case 0:
                        {
                            // Row j's images sit at keys j*3 to j*3+2, so the last stage, j 44,
                            // uses keys 132 to 134.
                            worldStellineDictionary[j * 3].sprite = stellaVuota;
                            worldStellineDictionary[(j * 3) + 1].sprite = stellaVuota;
                            worldStellineDictionary[(j * 3) + 2].sprite = stellaVuota;
                        }
                        break;

                    case 1:
                        {
                            worldStellineDictionary[j * 3].sprite = stellaPiena;
                            worldStellineDictionary[(j * 3) + 1].sprite = stellaVuota;
                            worldStellineDictionary[(j * 3) + 2].sprite = stellaVuota;
                        }
                        break;

                    case 2:
                        {
                            worldStellineDictionary[j * 3].sprite = stellaPiena;
                            worldStellineDictionary[(j * 3) + 1].sprite = stellaPiena;
                            worldStellineDictionary[(j * 3) + 2].sprite = stellaVuota;
                        }
                        break;

                    case 3:
                        {
                            worldStellineDictionary[j * 3].sprite = stellaPiena;
                            worldStellineDictionary[(j * 3) + 1].sprite = stellaPiena;
                            worldStellineDictionary[(j * 3) + 2].sprite = stellaPiena;
                        }
                        break;
                }

                mediaStelle += stellineWorld[j];

                j++;
            }

            yield return new WaitForSeconds(0.3f);

            world_overallStelle.SetActive(true);

            // stella mediata
            mediaStelle = Mathf.RoundToInt(Mathf.Floor(mediaStelle / 45));
            // The average is the star sum divided by 45, rounded down, so a sum of 100 gives 2.
            switch (mediaStelle)
            {
                case 0:
                    {
                        world_overallStella1.sprite = stellaVuota;
                        world_overallStella2.sprite = stellaVuota;
                        world_overallStella3.sprite = stellaVuota;
                    }
                    break;

                case 1:
                    {
                        world_overallStella1.sprite = stellaPiena;
                        world_overallStella2.sprite = stellaVuota;
                        world_overallStella3.sprite = stellaVuota;
                    }
                    break;

                case 2:
                    {
                        world_overallStella1.sprite = stellaPiena;
                        world_overallStella2.sprite = stellaPiena;
                        world_overallStella3.sprite = stellaVuota;
                    }
                    break;

                case 3:
                    {
                        world_overallStella1.sprite = stellaPiena;
                        world_overallStella2.sprite = stellaPiena;
                        world_overallStella3.sprite = stellaPiena;
                    }
                    break;
            }

            // Same experience rule with the World amounts 20, 40 and 60, or 10 for an equal
            // result, on slot 69.
            if (mediaStelle >= levelsStars[69] && mediaStelle > 0)
            {
                // exp aggiunta
                if (mediaStelle == 1 && levelsStars[69] == 0 || mediaStelle == 2 && levelsStars[69] == 1 || mediaStelle == 3 && levelsStars[69] == 2)
                {
                    EncryptedPlayerPrefs.SetInt("playerExpAggiunta", espWorld1);
                }
                else if (mediaStelle == 2 && levelsStars[69] == 0 || mediaStelle == 3 && levelsStars[69] == 1)
                {
                    EncryptedPlayerPrefs.SetInt("playerExpAggiunta", espWorld2);
                }
                else if (mediaStelle == 3 && levelsStars[69] == 0)
                {
                    EncryptedPlayerPrefs.SetInt("playerExpAggiunta", espWorld3);
                }
                else
                {
                    EncryptedPlayerPrefs.SetInt("playerExpAggiunta", espWorldMin);
                }

                levelsStars[69] = mediaStelle;
                PlayerPrefsX.SetIntArray("levelsStars", levelsStars);
            }

        }

        // The exit button appears only after the star step has finished.
        yield return new WaitForSeconds(0.3f);
        // fa apparire il pulsante uscita
        pannelloExit.SetActive(true);

        // aggiunta dell'esperienza
        int esp = EncryptedPlayerPrefs.GetInt("playerExpAggiunta", 0);

        // The amount is read back from storage rather than from the branches above, so any
        // positive value the key holds triggers aggiungiEsperienzaPlayer.
        if (esp >= 1)
        {
            MM_script.aggiungiEsperienzaPlayer();
        }
    }

    // apri il pannello del car setup
    public void carSetupButton_pressed()
    {
        // Hands the screen to car setup: sets page 6 and the camera-move flag on MMC_script, then
        // deactivates this GameObject, which runs OnDisable and stops any running coroutine here,
        // before showing the setup panel.
        MMC_script.playClick();

        MMC_script.paginaVisualizzata = 6;
        MMC_script.spostoCamera = true;
        // nascondo il menu dei pattern
        this.gameObject.SetActive(false);
        // faccio apparire il pannello del car setup
        carSetup_panel.SetActive(true);
    }

    //apri la gara rally
    public void raceButton_pressed()
    {
        // Race button: checks the car level, then either offers the tyre suggestion or goes
        // straight to raceButtonFin_pressed.
        MMC_script.playClick();

        // verifico se come auto ho un bastone che è troppo fico
        int livelloAutoDaVisualizzare = EncryptedPlayerPrefs.GetInt("livelloAutoDaVisualizzare", 0);
        // Level 5 accepts a current level below 3, level 6 below 4, level 0 accepts any, and any
        // level also passes when it equals the current one. Level 5 with current 2 passes; with
        // current 3 it fails.
        int livelloAutoCorrente = EncryptedPlayerPrefs.GetInt("livelloAutoCorrente", 1);

        if ((livelloAutoDaVisualizzare == 5 && livelloAutoCorrente < 3) // toAmateur
            || (livelloAutoDaVisualizzare == 6 && livelloAutoCorrente < 4) // toExpert
            || (livelloAutoDaVisualizzare == livelloAutoCorrente) || livelloAutoDaVisualizzare == 0) // beginner, amateur, expert, pro e toPro
        {
            // With timeTrialGomme at 0, the value resetCarSettings writes, stage indices 11, 13,
            // 16, 22, 25, 28, 31, 37 and 43 open the tyre suggestion instead of starting the race.
            int gomme = EncryptedPlayerPrefs.GetInt("timeTrialGomme", 0);

            if ((gomme == 0 && garaCurrentIndex == 11) || (gomme == 0 && garaCurrentIndex == 13) || (gomme == 0 && garaCurrentIndex == 16)
                || (gomme == 0 && garaCurrentIndex == 22) || (gomme == 0 && garaCurrentIndex == 25) || (gomme == 0 && garaCurrentIndex == 28)
                || (gomme == 0 && garaCurrentIndex == 31) || (gomme == 0 && garaCurrentIndex == 37) || (gomme == 0 && garaCurrentIndex == 43))
            {
                suggerimentoPanel.SetActive(true);
            }
            else
            {
                raceButtonFin_pressed();
            }
        }

        else
        {
            //word desc a seconda della cosa
            string[] levelsPossession_all = PlayerPrefsX.GetStringArray("livelloAuto_string");

            // The warning text is picked by the required level, so livelloAuto_string needs
            // entries for levels 0–6.
            selectProperAuto_panelText.text = levelsPossession_all[livelloAutoDaVisualizzare];


            selectProperAuto_panel.SetActive(true);
        }
    }

    // BOTTONI DEL PANNELLO
    // risposta NO
    public void suggerimentoNoButton_pressed()
    {
        // No to the suggestion: start the race with the current options.
        raceButtonFin_pressed();
    }
    // risposta SI
    public void suggerimentoSiButton_pressed()
    {
        // Yes to the suggestion: open car setup and save garaDiretta as 1; this class only writes
        // that flag.
        carSetupButton_pressed();
        EncryptedPlayerPrefs.SetInt("garaDiretta", 1);

        suggerimentoPanel.SetActive(false);
    }

    // apri la gara rally (fisico)
    public void raceButtonFin_pressed()
    {
        // Repeats the car level check because suggerimentoNoButton_pressed calls it directly, then
        // loads the scene of the current stage; playClick plays again on this path.
        MMC_script.playClick();

        // verifico se come auto ho un bastone che è troppo fico
        int livelloAutoDaVisualizzare = EncryptedPlayerPrefs.GetInt("livelloAutoDaVisualizzare", 0);
        int livelloAutoCorrente = EncryptedPlayerPrefs.GetInt("livelloAutoCorrente", 1);

        Debug.Log("livelloAutoAmmesso " + livelloAutoDaVisualizzare);

        if ((livelloAutoDaVisualizzare == 5 && livelloAutoCorrente < 3) // toAmateur
            || (livelloAutoDaVisualizzare == 6 && livelloAutoCorrente < 4) // toExpert
            || (livelloAutoDaVisualizzare == livelloAutoCorrente) || livelloAutoDaVisualizzare == 0) // beginner, amateur, expert, pro e toPro
        {
            // faccio partire effettivamente la gara
            // MAPPA PER APRIRE LA GARA CORRETTA

            // italy
            if (garaCurrentIndex == 4)
            {
                // Stage index i in 4–48 loads the scene of place block (i − 4) / 3 with stage
                // number (i − 4) % 3 + 1; 14 gives block 3, stage 2, timeTrial_canada2. Index 49
                // and anything outside 4–48 load nothing.
                SceneManager.LoadScene("timeTrial_italia1");
            }

            if (garaCurrentIndex == 5)
            {
                SceneManager.LoadScene("timeTrial_italia2");
            }

            if (garaCurrentIndex == 6)
            {
                SceneManager.LoadScene("timeTrial_italia3");
            }

            // francea
            if (garaCurrentIndex == 7)
            {
                SceneManager.LoadScene("timeTrial_francia1");
            }

            if (garaCurrentIndex == 8)
            {
                SceneManager.LoadScene("timeTrial_francia2");
            }

            if (garaCurrentIndex == 9)
            {
                SceneManager.LoadScene("timeTrial_francia3");
            }

            // greceaaa
            if (garaCurrentIndex == 10)
            {
                SceneManager.LoadScene("timeTrial_grecia1");
            }

            if (garaCurrentIndex == 11)
            {
                SceneManager.LoadScene("timeTrial_grecia2");
            }

            if (garaCurrentIndex == 12)
            {
                SceneManager.LoadScene("timeTrial_grecia3");
            }

            // CANADAA
            if (garaCurrentIndex == 13)
            {
                SceneManager.LoadScene("timeTrial_canada1");
            }

            if (garaCurrentIndex == 14)
            {
                SceneManager.LoadScene("timeTrial_canada2");
            }

            if (garaCurrentIndex == 15)
            {
                SceneManager.LoadScene("timeTrial_canada3");
            }

            // MICHIGAN
            if (garaCurrentIndex == 16)
            {
                SceneManager.LoadScene("timeTrial_michigan1");
            }

            if (garaCurrentIndex == 17)
            {
                SceneManager.LoadScene("timeTrial_michigan2");
            }

            if (garaCurrentIndex == 18)
            {
                SceneManager.LoadScene("timeTrial_michigan3");
            }

            // COLORADO
            if (garaCurrentIndex == 19)
            {
                SceneManager.LoadScene("timeTrial_colorado1");
            }

            if (garaCurrentIndex == 20)
            {
                SceneManager.LoadScene("timeTrial_colorado2");
            }

            if (garaCurrentIndex == 21)
            {
                SceneManager.LoadScene("timeTrial_colorado3");
            }

            // KENYA
            if (garaCurrentIndex == 22)
            {
                SceneManager.LoadScene("timeTrial_kenya1");
            }

            if (garaCurrentIndex == 23)
            {
                SceneManager.LoadScene("timeTrial_kenya2");
            }

            if (garaCurrentIndex == 24)
            {
                SceneManager.LoadScene("timeTrial_kenya3");
            }

            // TANZANIA
            if (garaCurrentIndex == 25)
            {
                SceneManager.LoadScene("timeTrial_tanzania1");
            }

            if (garaCurrentIndex == 26)
            {
                SceneManager.LoadScene("timeTrial_tanzania2");
            }

            if (garaCurrentIndex == 27)
            {
                SceneManager.LoadScene("timeTrial_tanzania3");
            }

            // RWANDA
            if (garaCurrentIndex == 28)
            {
                SceneManager.LoadScene("timeTrial_rwanda1");
            }

            if (garaCurrentIndex == 29)
            {
                SceneManager.LoadScene("timeTrial_rwanda2");
            }

            if (garaCurrentIndex == 30)
            {
                SceneManager.LoadScene("timeTrial_rwanda3");
            }

            // AUSTRALIA
            if (garaCurrentIndex == 31)
            {
                SceneManager.LoadScene("timeTrial_australia1");
            }

            if (garaCurrentIndex == 32)
            {
                SceneManager.LoadScene("timeTrial_australia2");
            }

            if (garaCurrentIndex == 33)
            {
                SceneManager.LoadScene("timeTrial_australia3");
            }

            // NEW ZEALAND
            if (garaCurrentIndex == 34)
            {
                SceneManager.LoadScene("timeTrial_nuovaZelanda1");
            }

            if (garaCurrentIndex == 35)
            {
                SceneManager.LoadScene("timeTrial_nuovaZelanda2");
            }

            if (garaCurrentIndex == 36)
            {
                SceneManager.LoadScene("timeTrial_nuovaZelanda3");
            }

            // INDONESIA
            if (garaCurrentIndex == 37)
            {
                SceneManager.LoadScene("timeTrial_indonesia1");
            }

            if (garaCurrentIndex == 38)
            {
                SceneManager.LoadScene("timeTrial_indonesia2");
            }

            if (garaCurrentIndex == 39)
            {
                SceneManager.LoadScene("timeTrial_indonesia3");
            }

            // SCOZIA
            if (garaCurrentIndex == 40)
            {
                SceneManager.LoadScene("timeTrial_scozia1");
            }

            if (garaCurrentIndex == 41)
            {
                SceneManager.LoadScene("timeTrial_scozia2");
            }

            if (garaCurrentIndex == 42)
            {
                SceneManager.LoadScene("timeTrial_scozia3");
            }

            // FINLANDIA
            if (garaCurrentIndex == 43)
            {
                SceneManager.LoadScene("timeTrial_finlandia1");
            }

            if (garaCurrentIndex == 44)
            {
                SceneManager.LoadScene("timeTrial_finlandia2");
            }

            if (garaCurrentIndex == 45)
            {
                SceneManager.LoadScene("timeTrial_finlandia3");
            }

            // NORVEGIA
            if (garaCurrentIndex == 46)
            {
                SceneManager.LoadScene("timeTrial_norvegia1");
            }

            if (garaCurrentIndex == 47)
            {
                SceneManager.LoadScene("timeTrial_norvegia2");
            }

            if (garaCurrentIndex == 48)
            {
                SceneManager.LoadScene("timeTrial_norvegia3");
            }
        }
        else
        {
            //word desc a seconda della cosa
            string[] levelsPossession_all = PlayerPrefsX.GetStringArray("livelloAuto_string");

            // The same warning as raceButton_pressed, with the same need for a text per level.
            selectProperAuto_panelText.text = levelsPossession_all[livelloAutoDaVisualizzare];


            selectProperAuto_panel.SetActive(true);
        }

    }


    // per generare la miniclassifica
    public void apriPannelloClassifica()
    {
        // Rebuilds the standing on demand. The player takes slot 9, added on the first call and
        // given a new name and car later; rival totals and cars are reloaded; then the list is
        // sorted and drawn as in fillFields. A player added here gets timer 0, and later calls
        // keep whatever timer slot 9 holds.
        MMC_script.playClick();

        // creo la lista dei piloti da mettewre in classifica
        playerName = EncryptedPlayerPrefs.GetString("playerName", "PLAYER");
        Debug.Log("nome --> " + playerName);
        // cancello tutti i piloti da pilotiList tranne i 9 degli avversari
        int count = pilotiList.Count;

        // se ho già il player nella lista devo solo cambiare i suoi parametri
        carSelectedId = PlayerPrefs.GetInt("carSelId");

        // A count of 9 means only the rivals are present; any other count is taken to mean slot 9
        // is the player.
        if (count == 9)
        {
            Debug.Log("AGGIUNGO IL PLAYER");
            pilotiList.Add(new pilotClass(playerName, carSelectedId, 0f));
        }
        else
        {
            pilotiList[9].name = playerName;
            pilotiList[9].auto = carSelectedId;
        }
        
        //POI AGGIORNO TUTTO LO STATO DEGLI AVVERSARI
        levelsTimersAvversari = PlayerPrefsX.GetFloatArray("levelsTimersAvversari", 0f, 9);

        // Rival totals are refreshed by slot, so slots 0–8 must still be the rivals in the order
        // Start added them.
        pilotiList[0].timer = levelsTimersAvversari[0];
        pilotiList[1].timer = levelsTimersAvversari[1];
        pilotiList[2].timer = levelsTimersAvversari[2];
        pilotiList[3].timer = levelsTimersAvversari[3];
        pilotiList[4].timer = levelsTimersAvversari[4];
        pilotiList[5].timer = levelsTimersAvversari[5];
        pilotiList[6].timer = levelsTimersAvversari[6];
        pilotiList[7].timer = levelsTimersAvversari[7];
        pilotiList[8].timer = levelsTimersAvversari[8];

        livelloAutoDaVisualizzare = EncryptedPlayerPrefs.GetInt("livelloAutoDaVisualizzare");

        // Same seven-way table choice as Start; a level outside 0–6 keeps the previous autoPiloti.
        if (livelloAutoDaVisualizzare == 1)
        {
            autoPiloti = PlayerPrefsX.GetIntArray("autoPilotiBeginner");
        }
        if (livelloAutoDaVisualizzare == 2)
        {
            autoPiloti = PlayerPrefsX.GetIntArray("autoPilotiAmateur");
        }
        if (livelloAutoDaVisualizzare == 3)
        {
            autoPiloti = PlayerPrefsX.GetIntArray("autoPilotiExpert");
        }
        if (livelloAutoDaVisualizzare == 4)
        {
            autoPiloti = PlayerPrefsX.GetIntArray("autoPilotiPro");
        }
        if (livelloAutoDaVisualizzare == 5)
        {
            autoPiloti = PlayerPrefsX.GetIntArray("autoPilotiToAmateur");
        }
        if (livelloAutoDaVisualizzare == 6)
        {
            autoPiloti = PlayerPrefsX.GetIntArray("autoPilotiToExpert");
        }
        if (livelloAutoDaVisualizzare == 0)
        {
            autoPiloti = PlayerPrefsX.GetIntArray("autoPilotiToPro");
        }
        pilotiList[0].auto = autoPiloti[0];
        pilotiList[1].auto = autoPiloti[1];
        pilotiList[2].auto = autoPiloti[2];
        pilotiList[3].auto = autoPiloti[3];
        pilotiList[4].auto = autoPiloti[4];
        pilotiList[5].auto = autoPiloti[5];
        pilotiList[6].auto = autoPiloti[6];
        pilotiList[7].auto = autoPiloti[7];
        pilotiList[8].auto = autoPiloti[8];


        // ordina i piloti a seconda del timer
        pilotiListOrdered = pilotiList.OrderBy(pilotClass => pilotClass.timer).ToList();

        // riempi il campo dei nomi in classifica
        pannelloClassificaPiloti.text = pilotiListOrdered[0].name + "\n" +
            pilotiListOrdered[1].name + "\n" +
            pilotiListOrdered[2].name + "\n" +
            pilotiListOrdered[3].name + "\n" +
            pilotiListOrdered[4].name + "\n" +
            pilotiListOrdered[5].name + "\n" +
            pilotiListOrdered[6].name + "\n" +
            pilotiListOrdered[7].name + "\n" +
            pilotiListOrdered[8].name + "\n" +
            pilotiListOrdered[9].name;

        // riempi il campo dei timer in classifica
        string conversionToT = string.Empty;
        string timesList = string.Empty;
        // Rows use the same time split as fillFields; each row ends in a newline so the three
        // columns line up.
        for (int i = 0; i < pilotiListOrdered.Count(); i++)
        {
            minutes = Mathf.Floor(pilotiListOrdered[i].timer / 60);
            seconds = Mathf.Floor(pilotiListOrdered[i].timer % 60);
            fraction = Mathf.Floor((pilotiListOrdered[i].timer * 1000) % 1000);

            conversionToT = string.Format("{0:0}:{1:00}:{2:000}", minutes, seconds, fraction);

            timesList = timesList + conversionToT + "\n";
        }
        pannelloClassificaTimer.text = timesList;


        // riempi il campo dei distacchi in classifica
        string correctListText = "\n";
        string conversionCorrect = string.Empty;
        float correctSum = 0f;

        // Same gap text as fillFields: a blank first row, then each driver's time behind the
        // leader.
        for (int j = 1; j < pilotiListOrdered.Count(); j++)
        {
            correctSum = pilotiListOrdered[j].timer - pilotiListOrdered[0].timer;
            minutes = Mathf.Floor(correctSum / 60);
            seconds = Mathf.Floor(correctSum % 60);
            fraction = Mathf.Floor((correctSum * 1000) % 1000);

            conversionCorrect = string.Format("{0:0}:{1:00}:{2:000}", minutes, seconds, fraction);

            correctListText = correctListText + conversionCorrect + "\n";
        }
        pannelloClassificaGap.text = correctListText;

        // mettere le immagini delle auto alla giusta posizione
        for (int j = 0; j < pilotiListOrdered.Count(); j++)
        {
            // Row j shows the car of the driver ranked j; the list must hold at most ten entries.
            Image mini_myImmage = pannelloClassificaImageDictionary[j];
            mini_myImmage.sprite = pannelloClassificaSpriteDictionary[pilotiListOrdered[j].auto];
        }


        // apri il pannello della classifica
        pannelloClassifica.SetActive(true);
        // Cleared so a later wait in aperturaPannelloFineRally blocks until the close button sets
        // it again.
        pannelloClassificaChiuso = false;
    }

    // chiudo il pannello della classifica
    public void chiudiPannelloClassifica()
    {
        MMC_script.playClick();
        // Closing sets the flag the coroutine waits on, letting the summary move on to the results
        // panel.
        pannelloClassifica.SetActive(false);

        pannelloClassificaChiuso = true;
    }

    // quando finisce il rally, invece..
    public void chiudiPannelloRisultatoFinale()
    {
        // Closing sets the flag the coroutine waits on before it shows the rally time and stars.
        pannelloRisultatoFinale.SetActive(false);

        pannelloRisultatoFinaleChiuso = true;
    }

    //--------- RADDOPPIA COINS SITUATION-----------
    public void raddoppioCoins()
    {
        // Shows a rewarded ad only when EasyMobile reports one ready; otherwise the press does
        // nothing. The payout happens in RewardedAdCompletedHandler.
        bool check = EasyMobile.Advertising.IsRewardedAdReady();

        if (check)
        {
            EasyMobile.Advertising.ShowRewardedAd();
        }
    }

    /// <summary>
    /// Paired with OnDisable, so the handler is attached only while this object is active and is
    /// not attached twice after re-enabling.
    /// </summary>
    void OnEnable()
    {
        EasyMobile.Advertising.RewardedAdCompleted += RewardedAdCompletedHandler;
    }

    /// <summary>
    /// Adds the bonus for the rally type to this rally's coins and saves caid again as
    /// coinsPrecedenti plus the new sum. With 2000 held and 700 earned, a three-stage rally gives
    /// 1200 and a balance of 3200. Hiding the button keeps it from paying again on this screen.
    /// </summary>
    void RewardedAdCompletedHandler(EasyMobile.RewardedAdNetwork network, EasyMobile.AdLocation location)
    {
        Debug.Log("Rewarded ad has completed. The user should be rewarded now.");

        if (tipoRallySelected == 0)
        {
            coinsGuadagnati = coinsGuadagnati + 500;
        }
        if (tipoRallySelected == 1)
        {
            coinsGuadagnati = coinsGuadagnati + 800;
        }
        if (tipoRallySelected == 2)
        {
            coinsGuadagnati = coinsGuadagnati + 1000;
        }

        // riempio i campi dei coins guadagnati
        coinsGuadagnati_text.text = coinsGuadagnati.ToString();

        // Recomputed from the balance read before payment, so the earlier save of the same rally
        // is replaced rather than added to.
        coinsFinali = coinsPrecedenti + coinsGuadagnati;
        coinsTotaliFinali_text.text = coinsFinali.ToString();
        EncryptedPlayerPrefs.SetInt("caid", coinsFinali);

        pulsanteRaddoppiaCoins.SetActive(false);

    }
    void OnDisable()
    {
        // Detaches the handler whenever this object is deactivated, including by the car setup,
        // options and retire handlers.
        EasyMobile.Advertising.RewardedAdCompleted -= RewardedAdCompletedHandler;
    }


    // pulsante uscita
    public void exitButton_pressed()
    {
        // Exit only opens the confirmation; leaving happens in retireYes_button.
        MMC_script.playClick();
        retirePanel.SetActive(true);
    }

    // sei sicuro di uscire?
    public void retireYes_button()
    {
        // Leaves the rally: hides this screen and the summary pieces, returns the menu controller
        // to page 1 with blur on, clears the end and forced-time flags, sets
        // livelloAutoDaVisualizzare to 0, refreshes the rally cover and best time, zeroes the
        // stage stars, resets the car options and raises the pollo counter before checking
        // achievements.
        MMC_script.playClick();
        retirePanel.SetActive(false);
        // Deactivating this object runs OnDisable at once and stops any running coroutine here;
        // the rest of this method still runs.
        this.gameObject.SetActive(false);
        timeTrialMenu.SetActive(true);

        pannelloFinale.SetActive(false);
        currentRallyTimeObj.SetActive(false);
        bestRallyTimeObj.SetActive(false);
        newBestTime.SetActive(false);
        stelleStati.SetActive(false);
        stelleContinenti.SetActive(false);
        stelleWorld.SetActive(false);
        stage1Stelle.SetActive(false);
        stage2Stelle.SetActive(false);
        stage3Stelle.SetActive(false);
        overallStelle.SetActive(false);
        continentalRallyUnlocked.SetActive(false);

        pannelloExit.SetActive(false);

        // metto pagina almenu
        MMC_script.paginaVisualizzata = 1;
        // Same page and blur values the coroutine writes, plus the camera-move and blur toggles on
        // MMC_script.
        MMC_script.spostoCamera = true;

        MMC_script.toBlurCameraOff = false;
        MMC_script.toBlurCamera = true;
        EncryptedPlayerPrefs.SetInt("paginaAperta", 2);
        EncryptedPlayerPrefs.SetInt("cameraWithBlur", 1);

        // metto checkFineRally a 0
        EncryptedPlayerPrefs.SetInt("fineRallyTimeTrial", 0);

        // Both flags are cleared so the next fillFields run neither starts the summary nor books a
        // forced time.
        EncryptedPlayerPrefs.SetInt("uscitaCoattaTT", 0);

        // riaprilo sotto forma di cover
        EncryptedPlayerPrefs.SetInt("livelloAutoDaVisualizzare", 0);

        // The cover is set to level 0 before CTTR_script refreshes the cover and the best time.
        CTTR_script.showRallyCover();
        //aggiorno il total time
        CTTR_script.updateBestTime();
        // resetto le stelle memorizzate del rally che ho appena fatto
        int[] levelsStarsStore = new int[100];
        // A new array of 100 zeros clears every stage's saved stars before the next rally.
        PlayerPrefsX.SetIntArray("levelsStarsStore", levelsStarsStore);


        //resetta i to della macchina
        resetCarSettings();

        EncryptedPlayerPrefs.SetInt("pannelloOpzioniDaPreGara", 0);

        // The counter is raised and saved before checkAchievements runs.
        int polloval = EncryptedPlayerPrefs.GetInt("pollo", 0);
        polloval = polloval + 1;
        EncryptedPlayerPrefs.SetInt("pollo", polloval);
        MMC_script.checkAchievements();
    }

    // effettivamente "uscire" dalla finestra
    public void retireNo_button()
    {
        MMC_script.playClick();
        // Closes only the confirmation and leaves the rally state untouched.
        retirePanel.SetActive(false);
    }

    // rsetset degli accessori
    public void resetCarSettings()
    {
        // Writes the default car options, 0 for lights and tyres and 1 for the other three, then
        // lets MM_CS_script refresh its display. The tyre value 0 is what makes raceButton_pressed
        // offer the tyre suggestion.
        EncryptedPlayerPrefs.SetInt("timeTrialFanali", 0);
        EncryptedPlayerPrefs.SetInt("timeTrialGomme", 0);
        EncryptedPlayerPrefs.SetInt("timeTrialCambio", 1);
        EncryptedPlayerPrefs.SetInt("timeTrialSospRigidita", 1);
        EncryptedPlayerPrefs.SetInt("timeTrialSospAltezza", 1);

        // modifico la visualizzazione in base ai numeri di to reimpostati
        MM_CS_script.checkSettaggi();
    }


    // pannello opzioni
    // apri pannello opzioni
    public void apriPannelloOpzioni()
    {
        MMC_script.playClick();
        // The pannelloOpzioniDaPreGara flag is saved as 1 here and as 0 by retireYes_button.
        this.gameObject.SetActive(false);
        pannelloOpzioni.SetActive(true);
        EncryptedPlayerPrefs.SetInt("pannelloOpzioniDaPreGara", 1);
    }

    //-------- PANNELLO DESCRIZIONE INFORMAZIONE-------

    public void infoButton_pressed()
    {
        // Opens the tutorial at page 1; each page handler hides its page and shows the next, and
        // infoPanel7_pressed closes the whole set.
        MMC_script.playClick();
        infoPanelGeneral.SetActive(true);

        Debug.Log("CHECK PV");

        infoPanel1.SetActive(true);
    }

    public void infoPanel1_pressed()
    {
        infoPanel1.SetActive(false);
        infoPanel2.SetActive(true);
    }

    public void infoPanel2_pressed()
    {
        infoPanel2.SetActive(false);
        infoPanel3.SetActive(true);
    }

    public void infoPanel3_pressed()
    {
        infoPanel3.SetActive(false);
        // Page 4 appears only while the car select button is shown, meaning the first stage;
        // otherwise the tutorial jumps to page 5.
        if (selectCarButton.activeInHierarchy == true)
        {
            infoPanel4.SetActive(true);
        } else
        {
            infoPanel5.SetActive(true);
        }
    }

    public void infoPanel4_pressed()
    {
        infoPanel4.SetActive(false);
        infoPanel5.SetActive(true);
    }

    public void infoPanel5_pressed()
    {
        infoPanel5.SetActive(false);
        infoPanel6.SetActive(true);
    }

    public void infoPanel6_pressed()
    {
        infoPanel6.SetActive(false);
        infoPanel7.SetActive(true);
    }

    public void infoPanel7_pressed()
    {
        infoPanel7.SetActive(false);
        // The last page also hides the common backdrop, ending the tutorial.
        infoPanelGeneral.SetActive(false);
    }


}
