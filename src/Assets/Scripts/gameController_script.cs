/*
 * Runs one stage scene of a rally driving game on Unity. Awake applies saved graphics and steering
 * settings and spawns the selected car prefab; Start places and freezes it, builds nine simulated
 * opponents with random times, and sets light and weather for time-trial stages. Checkpoint
 * triggers call enterCheckPoint, which arms the countdown, detects a false start, shows split gaps
 * against the fastest opponent and ends the stage at the finish. fineGara starts fineGaraCoroutine
 * once, which scores stars through the connected controllers, fills the ranking and results panels
 * step by step, pays coins and saves records, stars and progress flags. The fields indiceGara,
 * startingStage, countDownStart, falseStart and garaFinita carry the stage state between Update,
 * the coroutines and the button handlers.
 */
using EasyMobile;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class gameController_script : MonoBehaviour
{
    /// <summary>
    /// Gates every pause of the results sequence: while it is false each WaitForSeconds there runs,
    /// and while it is true they are skipped.
    /// </summary>
    bool debugVar;

    /// <summary>
    /// AudioSource on this GameObject, fetched in Start; CountDown plays it at pitch 0.3 for the
    /// numbers and at pitch 0.4 for the go signal.
    /// </summary>
    AudioSource beep;

    public int cambio_debug = 1;
    public int sospensioniRigidita_debug = 1;
    public int sospensioneAltezza_debug = 1;

    /// <summary>
    /// Latch for fineGara: once true, later calls still stop the timer and mark the stage finished,
    /// but they do not start fineGaraCoroutine a second time.
    /// </summary>
    bool eseguiUnaSolaVolta;

    public GameObject restartButton;
    public GameObject clutchButton;

    /// <summary>
    /// Set when the start line is crossed during the countdown; Update then starts
    /// falseStart_Coroutine, which clears it before its first yield.
    /// </summary>
    bool falseStart;
    /// <summary>
    /// Copy of the false-start state that stays set for the rest of the scene; fineGaraCoroutine
    /// reads it to show the false-start label instead of a time and to pay no coins.
    /// </summary>
    public bool falseStartPublic;

    public Text toDo_text;

    public GameObject imageFondoNero1;
    public GameObject imageFondoNero2;

    int rallyIndex;
    int numeroDellaTappa;

    /// <summary>
    /// Chosen per scene in the inspector; Awake casts it to int to get indiceGara, so the enum
    /// order is the stage numbering used by every saved array.
    /// </summary>
    public VariabileTempi variabileTempi;

    public Transform spawn_point;

    /// <summary>
    /// Stage index: 1 to 3 are the driving-school scenes and 4 to 48 the time-trial stages; it
    /// indexes the 100-slot saved arrays and the hour and weather arrays.
    /// </summary>
    public int indiceGara;

    int[] numeroStelle;

    public Light sunLight;
    /// <summary>
    /// Hour and weather arrays read in Start only for stages above 3, each indexed by indiceGara.
    /// </summary>
    int[] oreDelGiorno;
    int oraDelGiornoCorrente;
    int[] meteoDelGiorno;
    int meteoDelGiornoCorrente;

    public Color sunLightMattino;
    public Color sunLightGiorno;
    public Color sunLightSera;
    public Color ambientMattino;
    public Color ambientGiorno;
    public Color ambientSera;
    public Color ambientNotte;

    public ParticleSystem rainSystem;

    /// <summary>
    /// Filled in Start with every object tagged CheckPoints, ordered by name as strings, so the
    /// array position follows string order: a name ending in 10 sorts before one ending in 2.
    /// enterCheckPoint reads positions 0, 1, 3, 5, 7 and 9, so a stage needs at least ten
    /// checkpoints.
    /// </summary>
    public GameObject[] checkPoints;
    /// <summary>
    /// Scratch reference reused by enterCheckPoint and resetCar for each checkpoint's script in
    /// turn.
    /// </summary>
    checkPoint_script checkPoint_scriptV;

    /// <summary>
    /// Selects which saved opponent-car array Start loads: values 1 to 6 and 0 each map to one key;
    /// any other value leaves autoPiloti null.
    /// </summary>
    int livelloAutoDaVisualizzare;
    /// <summary>
    /// Nine opponent names, paired by position with the car indices in autoPiloti and the times
    /// generated in Start.
    /// </summary>
    string[] piloti;
    int[] autoPiloti;
    /// <summary>
    /// Label for the player's row in the ranking.
    /// </summary>
    string playerName;

    /// <summary>
    /// 0 shows km/h and 1 shows mph; any other value leaves the unit label as it is in the scene.
    /// </summary>
    int speedType;
    public Text speedUnit;

    ParticleSystem.EmissionModule emission;
    GameObject fumoObj;

    public Text timer_text;
    timer_script timer_script;

    /// <summary>
    /// Set when the stage is run for the first time or the run beats the saved best;
    /// fineGaraCoroutine then shows the record label and saves the time as best.
    /// </summary>
    bool newRecord;

    public Image fondoNero_Sup;

    /// <summary>
    /// The car instance spawned in Awake, found in Start by the Player tag.
    /// </summary>
    GameObject player;
    public RCC_CarControllerV3 carController;
    RCC_Settings RCCSettingsInstance;
    Rigidbody playerRigidBody;
    /// <summary>
    /// Wheel colliders of the car; clutchReleased tells each of them that the clutch is out.
    /// </summary>
    RCC_WheelCollider[] wheelColliders;

    /// <summary>
    /// True from Start until the countdown reaches zero, the start line is crossed or a false start
    /// is handled; the countdown loop runs only while it holds.
    /// </summary>
    public bool startingStage;
    /// <summary>
    /// Set when checkpoint 0 is entered during the starting stage; Update starts CountDown while it
    /// is true, and resetCar refuses to move the car while it is.
    /// </summary>
    bool countDownStart;

    /// <summary>
    /// Indices of the current time-trial run; slot 1 is compared in Start with the next stage index
    /// to flag the last stage.
    /// </summary>
    int[] gareIndex;

    /// <summary>
    /// Marks that the stage has ended; after it is set Update stops forcing the time limit and
    /// damage no longer declares the car destroyed.
    /// </summary>
    public bool garaFinita;

    /// <summary>
    /// Stars earned this run, 0 to 3, from the gara or partenza controller; it picks the star
    /// sprites, the coin premiums and the saved star counts.
    /// </summary>
    int tipoVittoria;
    /// <summary>
    /// Stars saved for this stage before the run; the saved count is overwritten only when
    /// tipoVittoria exceeds it.
    /// </summary>
    int stellePrecedenti;
    /// <summary>
    /// Coins paid for this run, built in fineGaraCoroutine and raised by 300 in the rewarded-ad
    /// handler.
    /// </summary>
    int coinsGuadagnatiTotali;
    int coinsTotali;
    /// <summary>
    /// Balance read from "caid" before this run's coins are added; kept so the ad handler can
    /// recompute the total from the same base.
    /// </summary>
    int coinsPrecedenti;
    int coinsFinali;

    /// <summary>
    /// Set by damage when the car is destroyed; fineGaraCoroutine then records tempoMax instead of
    /// the clock value.
    /// </summary>
    bool autoDistrutta;

    int timeTrialResults;

    [Header("Tempi")]
    public Text intertempo1;
    public Text intertempo2;
    public Text intertempo3;
    public Text parziale1;
    public Text parziale2;
    public Text parziale3;
    public Text parzialeTotale;

    /// <summary>
    /// Best time per stage, loaded in fineGaraCoroutine; a slot holding 0 means no time was ever
    /// set for that stage.
    /// </summary>
    public float[] levelsTimers;
    /// <summary>
    /// Last time per stage, written at every finish regardless of whether it is a record.
    /// </summary>
    float[] levelsTimersStore;

    /// <summary>
    /// Split targets: one, two and three quarters of the fastest opponent's total time, set in
    /// Start.
    /// </summary>
    float parzialeAvversario1;
    float parzialeAvversario2;
    float parzialeAvversario3;

    /// <summary>
    /// Copy of the rally time just stored for this stage in fineGaraCoroutine.
    /// </summary>
    public float rallyTimer;
    /// <summary>
    /// Start-practice best read before this run may overwrite it, so the results panel can still
    /// show the earlier record.
    /// </summary>
    float timerPartenzaPrec;

    /// <summary>
    /// Shared minute, second and millisecond scratch used by every time formatter in this class;
    /// each formatter sets all three before building its string.
    /// </summary>
    float seconds;
    float minutes;
    float fraction;

    /// <summary>
    /// Counts the splits shown so far; pariziali shows split n only when this equals n, so splits
    /// appear once each and strictly in order.
    /// </summary>
    int parzialeUpdate;

    /// <summary>
    /// Saved star counts read at scoring time; its slot for this stage is overwritten with
    /// tipoVittoria when the run improves on stellePrecedenti.
    /// </summary>
    int[] temp_stelline;

    [Header("Pannelli suggerimenti PARTENZA")]
    public GameObject suggerimentoPartenza1;
    public GameObject suggerimentoPartenza2;
    public Text suggerimentoPartenza1text;
    public Text suggerimentoPartenza2text;

    [Header("Pannelli suggerimenti SEGNALI")]
    public GameObject suggerimentoSegnali1;
    public GameObject suggerimentoSegnali2;
    public GameObject suggerimentoSegnali3;
    public GameObject suggerimentoSegnali4;
    public GameObject suggerimentoSegnali5;
    public Text suggerimentoSegnali1text;
    public Text suggerimentoSegnali2text;
    public Text suggerimentoSegnali3text;
    public Text suggerimentoSegnali4text;
    public Text suggerimentoSegnali5text;

    [Header("Pannelli suggerimenti PRIMO RALLY")]
    public GameObject suggerimentoPrimoRally1;
    public GameObject suggerimentoPrimoRally2;
    public Text suggerimentoPrimoRally1text;
    public Text suggerimentoPrimoRally2text;

    [Header("Pannello uscita")]
    public GameObject pannelloUscita;
    public Text uscitaText_text;
    public Text yes_text;
    public Text no_text;

    [Header("Pannello fine gara")]
    public GameObject pannelloFineGara;
    public Text risultatoText_text;
    public Text risultato_text;
    public Text recordPrecedenteText_text;
    public Text recordPrecedente_text;
    public Text nuovoRecord_text;
    public Image stellina1_sprite;
    public Image stellina2_sprite;
    public Image stellina3_sprite;
    public Sprite stellaVuota;
    public Sprite stellaPiena;
    public Text coinsGuadagnatiText_text;
    public Text coinsGuadagnatiSomma_text;
    public Text coinsGuadagnati_text;
    public Text coinsTotaliText_text;
    public Text coinsTotali_text;
    public Text coinsTotaliFinali_text;
    public GameObject risultatoObj;
    public GameObject recordPrecedenteObj;
    public GameObject nuovoRecordObj;
    public GameObject stelleObj;
    public GameObject coinsOttenutiObj;
    public GameObject coinsGuadagnatiTotaliObj;
    public GameObject coinsTotaliObj;
    public GameObject pulsanteRaddoppiaCoins;

    [Header("Pannello classifica")]
    public GameObject pannelloClassifica;
    public Text pannelloClassificaPiloti;
    public Text pannelloClassificaTimer;
    public Text pannelloClassificaGap;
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

    [Header("Script Connessi")]
    public gameController_partenza_script controllerPartenza;
    public gameController_gara_script controllerGara;

    /// <summary>
    /// Time limit in timer seconds: Update ends the stage when the clock reaches it, and a
    /// destroyed car is recorded with this time.
    /// </summary>
    float tempoMax = 180;

    /// <summary>
    /// Lazily caches RCC_Settings.Instance on first access, so every control setting in Awake goes
    /// to the same settings object.
    /// </summary>
    RCC_Settings RCCSettings
    {
        get
        {
            if (RCCSettingsInstance == null)
                RCCSettingsInstance = RCC_Settings.Instance;

            return RCCSettingsInstance;
        }
    }

    /// <summary>
    /// Runs before Start, so the car prefab spawned here already exists when Start looks it up by
    /// tag.
    /// </summary>
    void Awake()
    {
        // Shadows keep the inspector distance only when the saved "shadows" value is 1; every
        // other value sets the shadow distance to 0.
        if (EncryptedPlayerPrefs.GetInt("shadows") == 1)
            QualitySettings.shadowDistance = shadowDistance;
        else
            QualitySettings.shadowDistance = 0;

        //-----------CONTROLLI-----------
        int controlliIndex = EncryptedPlayerPrefs.GetInt("controlli");

        //bottoni + gas/brake
        if (controlliIndex == 0 || controlliIndex == 1)
        {
            // Saved control modes come in pairs: 0 and 1 use buttons, 2 and 3 the steering wheel,
            // 4 and 5 the accelerometer; both members of a pair set steering identically, and any
            // other value leaves both settings unchanged.
            RCCSettings.useAccelerometerForSteering = false;
            RCCSettings.useSteeringWheelForSteering = false;
        }

        //volante + gas/brake
        if (controlliIndex == 2 || controlliIndex == 3)
        {
            RCCSettings.useAccelerometerForSteering = false;
            RCCSettings.useSteeringWheelForSteering = true;
        }

        //accelerometro + gas/brake
        if (controlliIndex == 4 || controlliIndex == 5)
        {
            RCCSettings.useAccelerometerForSteering = true;
            RCCSettings.useSteeringWheelForSteering = false;
        }
        //-------------------------------

        //----------DICTIONARY-----------
        carDictionary.Add(0, miniCooperS);
        // Keys are car ids as stored in "carSelId"; they skip 3 to 6, 12 to 14 and 20 to 23, and
        // looking up an id without an entry throws KeyNotFoundException.
        carDictionary.Add(1, lanciaFulvia1600FH);
        carDictionary.Add(2, renaultAlpineA110);
        carDictionary.Add(7, fiat131Abarth);
        carDictionary.Add(8, fordEscortRS1800);
        carDictionary.Add(9, bmwE30);
        carDictionary.Add(10, porsche954ScRs);
        carDictionary.Add(11, lanciaStratos);
        carDictionary.Add(15, fordEscortRSCosworth);
        carDictionary.Add(16, lanciaDeltaHFIntegrale);
        carDictionary.Add(17, toyotaCelicaST185);
        carDictionary.Add(18, subaruImpresaGC8);
        carDictionary.Add(19, mitsubishiLancerEvoVIII);
        carDictionary.Add(24, renaultR5MaxiTurbo);
        carDictionary.Add(25, fordRS200);
        carDictionary.Add(26, peugeot205T16Evo2);
        carDictionary.Add(27, lanciaDeltaS4);
        carDictionary.Add(28, audiQuattroS1E2);
        //-------------------------------

        //--------------------------------------------------------------------

        pannelloClassificaImageDictionary.Add(0, pannelloClassificaAuto0);
        // Ranking rows 0 to 9, one per finishing position: nine opponents plus the player.
        pannelloClassificaImageDictionary.Add(1, pannelloClassificaAuto1);
        pannelloClassificaImageDictionary.Add(2, pannelloClassificaAuto2);
        pannelloClassificaImageDictionary.Add(3, pannelloClassificaAuto3);
        pannelloClassificaImageDictionary.Add(4, pannelloClassificaAuto4);
        pannelloClassificaImageDictionary.Add(5, pannelloClassificaAuto5);
        pannelloClassificaImageDictionary.Add(6, pannelloClassificaAuto6);
        pannelloClassificaImageDictionary.Add(7, pannelloClassificaAuto7);
        pannelloClassificaImageDictionary.Add(8, pannelloClassificaAuto8);
        pannelloClassificaImageDictionary.Add(9, pannelloClassificaAuto9);

        // Car thumbnails keyed by car index 0 to 30, the same index stored in autoPiloti and in
        // carSelectedId.
        pannelloClassificaSpriteDictionary.Add(0, autoSprite0);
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
        //--------------------------------------------------------------------

        restartButton.SetActive(true);
        // Hides every results, ranking, hint and exit panel so the stage opens with only the
        // driving HUD; fineGaraCoroutine reveals the result rows one at a time later.
        pannelloFineGara.SetActive(false);

        risultatoObj.SetActive(false);
        recordPrecedenteObj.SetActive(false);
        nuovoRecordObj.SetActive(false);
        stelleObj.SetActive(false);
        coinsOttenutiObj.SetActive(false);
        coinsGuadagnatiTotaliObj.SetActive(false);
        coinsTotaliObj.SetActive(false);
        pannelloClassifica.SetActive(false);

        suggerimentoPartenza1.SetActive(false);
        suggerimentoPartenza2.SetActive(false);

        suggerimentoSegnali1.SetActive(false);
        suggerimentoSegnali2.SetActive(false);
        suggerimentoSegnali3.SetActive(false);
        suggerimentoSegnali4.SetActive(false);
        suggerimentoSegnali5.SetActive(false);

        suggerimentoPrimoRally1.SetActive(false);
        suggerimentoPrimoRally2.SetActive(false);

        pannelloUscita.SetActive(false);

        // The enum's ordinal is the stage index, e.g. scuolaGuidaSegnali gives 2 and
        // timeTrial_italia1 gives 4.
        indiceGara = (int)variabileTempi;

        if (debugMode == false)
        {
            // Outside debug mode the saved selection is used, then overridden for the first three
            // stages.
            carSelectedId = PlayerPrefs.GetInt("carSelId");

            if (indiceGara == 1 || indiceGara == 2)     //la Scuola Guida e il primo rally                  
                carSelectedId = 0;                      //devono sempre usare la Mini Cooper

            if (indiceGara == 3)                        //per il secondo rally si può scegliere l'auto                     
                carSelectedId = 7;                      //si inizia con la Fiat 131
        }
        else
        {
            carSelectedId = autoID_debug;
        }

        // The prefab is spawned at the origin; Start moves it onto spawn_point after finding it by
        // tag.
        carToInstantiate = carDictionary[carSelectedId];
        Instantiate(carToInstantiate, new Vector3(0, 0, 0), Quaternion.identity);





        playerName = EncryptedPlayerPrefs.GetString("playerName", "PLAYER");
    }

    /// <summary>
    /// Countdown value: 5 and 4 show the get-ready text, 3 to 1 show the number, and 0 gives the go
    /// signal.
    /// </summary>
    int countDown = 5;
    /// <summary>
    /// Coins paid for a star level already earned in an earlier run, in place of that level's
    /// premium.
    /// </summary>
    int coinsBase = 40;

    public Dictionary<int, Image> pannelloClassificaImageDictionary = new Dictionary<int, Image>();
    public Dictionary<int, Sprite> pannelloClassificaSpriteDictionary = new Dictionary<int, Sprite>();

    /// <summary>
    /// Car id to prefab, filled in Awake and read once to pick carToInstantiate.
    /// </summary>
    public Dictionary<int, GameObject> carDictionary = new Dictionary<int, GameObject>();

    void Start()
    {
        Advertising.HideBannerAd();

        beep = GetComponent<AudioSource>();
        // Keeps the countdown beep quiet.
        beep.volume = 0.1f;

        // Localises the strings first, since the countdown, hints and result texts all read the
        // fields it sets.
        traduzioneTesti();

        parzialeTotale.text = string.Empty;

        // Opens the starting stage; the countdown itself is armed only when checkpoint 0 is
        // entered.
        startingStage = true;
        falseStart = false;

        // Black overlay shown now and faded out by fadeFondoNero_Sup further down.
        fondoNero_Sup.gameObject.SetActive(true);




        speedType = EncryptedPlayerPrefs.GetInt("velocitaType");
        if (speedType == 0)
            speedUnit.text = "km/h";
        if (speedType == 1)
            speedUnit.text = "mph";



        // Finds the car spawned in Awake; the prefab must carry the Player tag, or the lookups
        // that follow fail on null.
        player = GameObject.FindGameObjectWithTag("Player");
        carController = player.GetComponent<RCC_CarControllerV3>();

        carController.enabled = true;
        carController.StartEngine();
        // Wheel colliders are kept for clutchReleased, which tells each one that the clutch is
        // out.
        wheelColliders = player.GetComponentsInChildren<RCC_WheelCollider>(); //per le gomme
        playerRigidBody = player.GetComponent<Rigidbody>();




        // The smoke object is optional: when nothing carries the fumo tag, both this setup and the
        // smoke in damage are skipped.
        fumoObj = GameObject.FindGameObjectWithTag("fumo");

        if (fumoObj != null)
        {
            fumo = fumoObj.GetComponent<ParticleSystem>();
            emission = fumo.GetComponent<ParticleSystem>().emission;
            emission.enabled = false;
        }




        //metto la macchina sullo spawn point
        var startCarPosition = spawn_point.position;
        var startCarRotation = spawn_point.rotation;

        // The car is placed on the spawn point and then made kinematic, so it stays still until
        // clutchReleased turns physics back on.
        player.transform.position = startCarPosition;
        player.transform.rotation = startCarRotation;




        //blocco la macchina   
        carController.rigid.isKinematic = true;





        // Time-trial stages set this flag here and clear it at the very end of fineGaraCoroutine,
        // so a saved value of 1 means the scene was left before the results finished.
        if (indiceGara >= 4 && indiceGara <= 48)
        {
            EncryptedPlayerPrefs.SetInt("uscitaCoattaTT", 1);

            // Saves the next stage index for the run.
            EncryptedPlayerPrefs.SetInt("garaCurrentIndex", indiceGara + 1);

            gareIndex = PlayerPrefsX.GetIntArray("gareIndex", 0, 2);

            Debug.Log("indiceGara ------> " + indiceGara);
            Debug.Log("fineIndiceGara --> " + gareIndex[1]);

            // Flags the last stage of the run: with gareIndex[1] = 6, stage 6 gives 7 > 6 and sets
            // fineRallyTimeTrial.
            if (indiceGara + 1 > gareIndex[1])
            {
                EncryptedPlayerPrefs.SetInt("fineRallyTimeTrial", 1);
            }
        }

        // Stages 46 to 48 are the norvegia block of the enum.
        if (indiceGara >= 46 && indiceGara <= 48) //rally norvegia
        {
            imageFondoNero1.SetActive(true);
            imageFondoNero2.SetActive(true);
        }
        else
        {
            imageFondoNero1.SetActive(false);
            imageFondoNero2.SetActive(false);
        }

        //mi salvo tutti i checkpoint della gara in ordine crescente nell'array
        checkPoints = GameObject.FindGameObjectsWithTag("CheckPoints").OrderBy(go => go.name).ToArray();

        //prendo lo script del timer
        timer_script = timer_text.GetComponent<timer_script>();

        //metto le informazioni dei piloti in un array
        piloti = PlayerPrefsX.GetStringArray("piloti");

        //array con le auto assegnate ai piloti
        livelloAutoDaVisualizzare = EncryptedPlayerPrefs.GetInt("livelloAutoDaVisualizzare", 0);

        // Each value below picks one saved opponent-car array; 0 maps to the "ToPro" key.
        Debug.Log("AUTO DA VISUALIZZARE ---> " + livelloAutoDaVisualizzare);

        if (livelloAutoDaVisualizzare == 1)
            autoPiloti = PlayerPrefsX.GetIntArray("autoPilotiBeginner");

        if (livelloAutoDaVisualizzare == 2)
            autoPiloti = PlayerPrefsX.GetIntArray("autoPilotiAmateur");

        if (livelloAutoDaVisualizzare == 3)
            autoPiloti = PlayerPrefsX.GetIntArray("autoPilotiExpert");

        if (livelloAutoDaVisualizzare == 4)
            autoPiloti = PlayerPrefsX.GetIntArray("autoPilotiPro");

        if (livelloAutoDaVisualizzare == 5)
            autoPiloti = PlayerPrefsX.GetIntArray("autoPilotiToAmateur");

        if (livelloAutoDaVisualizzare == 6)
            autoPiloti = PlayerPrefsX.GetIntArray("autoPilotiToExpert");

        if (livelloAutoDaVisualizzare == 0)
            autoPiloti = PlayerPrefsX.GetIntArray("autoPilotiToPro");

        //tempi degli avversari 
        for (int i = 0; i < 9; i++)
        {
            // Per opponent, a random value in [-4000, 6000) is cut to an int and used to reseed
            // Unity's generator with i + iTimes * iTimes, so the Random calls that follow draw
            // from that seed.
            int iTimes = (int)UnityEngine.Random.Range(-4000f, 6000f);
            UnityEngine.Random.InitState(i + iTimes * iTimes);

            // autoPiloti must hold at least nine entries; each opponent's car index sets its skill
            // tier.
            int currentCarIndex = autoPiloti[i];

            // Tiers by car index: 0–4 beginner, 5–12 amateur, 13–21 expert, 22–30 pro, each based
            // on that tier's three-star time from controllerGara. Opponents 0–2 add 0–8 s, 3–5 add
            // 0–20 s, 6–8 add 4–30 s; e.g. a beginner base of 120 gives opponent 7 a time between
            // 124 and 150. An index outside 0–30 leaves that slot at 0.
            if (currentCarIndex >= 0 && currentCarIndex <= 4)            //livello principiante
            {
                if (i >= 0 && i <= 2)
                    levelsTimersAvversariStore[i] = controllerGara.beginner_tempoFinale3Stelle + UnityEngine.Random.Range(0f, 8f);

                else if (i >= 3 && i <= 5)
                    levelsTimersAvversariStore[i] = controllerGara.beginner_tempoFinale3Stelle + UnityEngine.Random.Range(0f, 20f);

                else if (i >= 6 && i <= 8)
                    levelsTimersAvversariStore[i] = controllerGara.beginner_tempoFinale3Stelle + UnityEngine.Random.Range(4f, 30f);
            }

            if (currentCarIndex >= 5 && currentCarIndex <= 12)              //livello amatoriale
            {
                if (i >= 0 && i <= 2)
                    levelsTimersAvversariStore[i] = controllerGara.amateur_tempoFinale3Stelle + UnityEngine.Random.Range(0f, 8f);

                else if (i >= 3 && i <= 5)
                    levelsTimersAvversariStore[i] = controllerGara.amateur_tempoFinale3Stelle + UnityEngine.Random.Range(0f, 20f);

                else if (i >= 6 && i <= 8)
                    levelsTimersAvversariStore[i] = controllerGara.amateur_tempoFinale3Stelle + UnityEngine.Random.Range(4f, 30f);
            }

            if (currentCarIndex >= 13 && currentCarIndex <= 21)             //livello esperto
            {
                if (i >= 0 && i <= 2)
                    levelsTimersAvversariStore[i] = controllerGara.expert_tempoFinale3Stelle + UnityEngine.Random.Range(0f, 8f);

                else if (i >= 3 && i <= 5)
                    levelsTimersAvversariStore[i] = controllerGara.expert_tempoFinale3Stelle + UnityEngine.Random.Range(0f, 20f);

                else if (i >= 6 && i <= 8)
                    levelsTimersAvversariStore[i] = controllerGara.expert_tempoFinale3Stelle + UnityEngine.Random.Range(4f, 30f);
            }

            if (currentCarIndex >= 22 && currentCarIndex <= 30)             //livello pro
            {
                if (i >= 0 && i <= 2)
                    levelsTimersAvversariStore[i] = controllerGara.pro_tempoFinale3Stelle + UnityEngine.Random.Range(0f, 8f);

                else if (i >= 3 && i <= 5)
                    levelsTimersAvversariStore[i] = controllerGara.pro_tempoFinale3Stelle + UnityEngine.Random.Range(0f, 20f);

                else if (i >= 6 && i <= 8)
                    levelsTimersAvversariStore[i] = controllerGara.pro_tempoFinale3Stelle + UnityEngine.Random.Range(4f, 30f);
            }
        }

        // Each opponent becomes a pilotClass with name, car index and generated time; the player
        // is added only in fineGaraCoroutine.
        pilotiList.Add(new pilotClass(piloti[0], autoPiloti[0], levelsTimersAvversariStore[0]));
        pilotiList.Add(new pilotClass(piloti[1], autoPiloti[1], levelsTimersAvversariStore[1]));
        pilotiList.Add(new pilotClass(piloti[2], autoPiloti[2], levelsTimersAvversariStore[2]));
        pilotiList.Add(new pilotClass(piloti[3], autoPiloti[3], levelsTimersAvversariStore[3]));
        pilotiList.Add(new pilotClass(piloti[4], autoPiloti[4], levelsTimersAvversariStore[4]));
        pilotiList.Add(new pilotClass(piloti[5], autoPiloti[5], levelsTimersAvversariStore[5]));
        pilotiList.Add(new pilotClass(piloti[6], autoPiloti[6], levelsTimersAvversariStore[6]));
        pilotiList.Add(new pilotClass(piloti[7], autoPiloti[7], levelsTimersAvversariStore[7]));
        pilotiList.Add(new pilotClass(piloti[8], autoPiloti[8], levelsTimersAvversariStore[8]));

        //stelline. logica per aumentare il tempo del rally tutto. per determinare, usato per sbloccare auto di fine rally
        float[] temp_levelsTimersAvversari = PlayerPrefsX.GetFloatArray("levelsTimersAvversari", 0, 9);

        // Adds this stage's opponent times to running totals saved across stages;
        // reloadCurrentScene subtracts them again on restart.
        temp_levelsTimersAvversari[0] = temp_levelsTimersAvversari[0] + levelsTimersAvversariStore[0];
        temp_levelsTimersAvversari[1] = temp_levelsTimersAvversari[1] + levelsTimersAvversariStore[1];
        temp_levelsTimersAvversari[2] = temp_levelsTimersAvversari[2] + levelsTimersAvversariStore[2];
        temp_levelsTimersAvversari[3] = temp_levelsTimersAvversari[3] + levelsTimersAvversariStore[3];
        temp_levelsTimersAvversari[4] = temp_levelsTimersAvversari[4] + levelsTimersAvversariStore[4];
        temp_levelsTimersAvversari[5] = temp_levelsTimersAvversari[5] + levelsTimersAvversariStore[5];
        temp_levelsTimersAvversari[6] = temp_levelsTimersAvversari[6] + levelsTimersAvversariStore[6];
        temp_levelsTimersAvversari[7] = temp_levelsTimersAvversari[7] + levelsTimersAvversariStore[7];
        temp_levelsTimersAvversari[8] = temp_levelsTimersAvversari[8] + levelsTimersAvversariStore[8];

        PlayerPrefsX.SetFloatArray("levelsTimersAvversari", temp_levelsTimersAvversari);

        //riordino l'array in ordine crescente dei tempi, in modo che levelsTimersAvversari[0] sia il vincitore
        pilotiListOrdered = pilotiList.OrderBy(pilotClass => pilotClass.timer).ToList();

        //calcolo le parziali
        parzialeAvversario1 = pilotiListOrdered[0].timer / 4;
        // Split targets from the fastest opponent: with a winning time of 200, the targets are 50,
        // 100 and 150 seconds.
        parzialeAvversario2 = (pilotiListOrdered[0].timer / 4) * 2;
        parzialeAvversario3 = (pilotiListOrdered[0].timer / 4) * 3;

        //////////////////////////////////////////////////////////////////////////////






        //pannelli informativi
        StartCoroutine(fadeFondoNero_Sup());

        // Driving-school stages 1 to 3 each start their own hint chain, which pauses the game.
        if (indiceGara == 1)
            StartCoroutine(mostraSuggerimentoPartenza1());

        if (indiceGara == 2)
            StartCoroutine(mostraSuggerimentoSegnali1());

        if (indiceGara == 3)
            StartCoroutine(mostraSuggerimentoPrimoRally1());





        //meteo e ora del giorno
        if (indiceGara > 3)
        {
            // Light and weather only for time-trial stages; the saved arrays must be longer than
            // indiceGara.
            oreDelGiorno = PlayerPrefsX.GetIntArray("oraDelGiornoTimeTrial");
            oraDelGiornoCorrente = oreDelGiorno[indiceGara];

            meteoDelGiorno = PlayerPrefsX.GetIntArray("weatherTimeTrial");

            // In debug mode meteo_debug replaces the saved weather, while the saved hour is still
            // used.
            if (debugMode == false)
                meteoDelGiornoCorrente = meteoDelGiorno[indiceGara];
            else
                meteoDelGiornoCorrente = meteo_debug;

            //----------------------

            Vector3 currentRotation = sunLight.transform.rotation.eulerAngles;
            // Sun pitch by hour: 5 and 20 give 20 degrees, rising 7 per hour towards midday to 69
            // at 12 and 13; hours below 5 keep 0. Hours above 20 ignore it and point the light
            // straight down.
            float degreesToRotate = 0;

            if (oraDelGiornoCorrente == 5 || oraDelGiornoCorrente == 20)
                degreesToRotate = 20;

            if (oraDelGiornoCorrente == 6 || oraDelGiornoCorrente == 19)
                degreesToRotate = 27;

            if (oraDelGiornoCorrente == 7 || oraDelGiornoCorrente == 18)
                degreesToRotate = 34;

            if (oraDelGiornoCorrente == 8 || oraDelGiornoCorrente == 17)
                degreesToRotate = 41;

            if (oraDelGiornoCorrente == 9 || oraDelGiornoCorrente == 16)
                degreesToRotate = 48;

            if (oraDelGiornoCorrente == 10 || oraDelGiornoCorrente == 15)
                degreesToRotate = 55;

            if (oraDelGiornoCorrente == 11 || oraDelGiornoCorrente == 14)
                degreesToRotate = 62;

            if (oraDelGiornoCorrente == 12 || oraDelGiornoCorrente == 13)
                degreesToRotate = 69;

            //----------------------

            if (oraDelGiornoCorrente > 20)
                sunLight.transform.rotation = Quaternion.Euler(90, 0, 0);
            else
                sunLight.transform.rotation = Quaternion.Euler(degreesToRotate, Random.Range(0, 360), currentRotation.z);

            if (degreesToRotate >= 180)
            {
                sunLight.intensity = 0f;
            }

            // Colour bands: up to 8 is morning, 9 to 16 day, 17 to 20 evening, and above 20 night,
            // which also dims the light to 0.4.
            if (oraDelGiornoCorrente <= 8)
            {
                sunLight.color = sunLightMattino;
                RenderSettings.ambientLight = ambientMattino;
            }

            if (oraDelGiornoCorrente > 8 && oraDelGiornoCorrente <= 16)
            {
                sunLight.color = sunLightGiorno;
                RenderSettings.ambientLight = ambientGiorno;
            }

            if (oraDelGiornoCorrente > 16 && oraDelGiornoCorrente <= 20)
            {
                sunLight.color = sunLightSera;
                RenderSettings.ambientLight = ambientSera;
            }

            if (oraDelGiornoCorrente > 20)
            {
                RenderSettings.ambientLight = ambientNotte;
                sunLight.color = ambientNotte;
                sunLight.intensity = 0.4f;
            }

            //------------------------------------------------------

            if (meteoDelGiornoCorrente == 1) //pioggia
            {
                // Weather runs after the hour settings, so rain's 0.5 or snow's 0.1 intensity
                // replaces any intensity set above, including the night value.
                sunLight.intensity = 0.5f;

                var emissionRain = rainSystem.emission;
                emissionRain.enabled = true;
                rainSystem.maxParticles = 100;
                rainSystem.emissionRate = 200;
            }
            else
            if (meteoDelGiornoCorrente == 2) //neve
            {
                // Snow also points the light straight down at any hour and reuses the rain
                // particle system with a higher particle cap.
                sunLight.intensity = 0.1f;
                sunLight.transform.rotation = Quaternion.Euler(90, 0, 0);

                var emissionRain = rainSystem.emission;
                emissionRain.enabled = true;
                rainSystem.maxParticles = 600;
            }
        }
    }

    /// <summary>
    /// Fades the black overlay to transparent in 0.8 s, then deactivates it once the fade has had
    /// time to finish.
    /// </summary>
    IEnumerator fadeFondoNero_Sup()
    {
        fondoNero_Sup.CrossFadeAlpha(0, 0.8f, false);
        yield return new WaitForSeconds(0.8f);
        fondoNero_Sup.gameObject.SetActive(false);
    }

    /// <summary>
    /// Waits 1.2 s of scaled time, then freezes time with timeScale 0 and shows the first hint; the
    /// hint buttons advance the chain and the closing one restores timeScale 1.
    /// </summary>
    IEnumerator mostraSuggerimentoPartenza1()
    {
        yield return new WaitForSeconds(1.2f);

        Time.timeScale = 0f;

        suggerimentoPartenza1.SetActive(true);
    }

    /// <summary>
    /// Button handler: swaps the first start hint for the second while time stays frozen.
    /// </summary>
    public void mostraSuggerimentoPartenza2()
    {
        suggerimentoPartenza1.SetActive(false);
        suggerimentoPartenza2.SetActive(true);
    }

    /// <summary>
    /// Closing the last start hint is the only place this chain resumes time.
    /// </summary>
    public void chiudiSuggerimentoPartenza2()
    {
        suggerimentoPartenza2.SetActive(false);

        Time.timeScale = 1f;
    }

    /// <summary>
    /// Same pattern for the signals tutorial, five panels long.
    /// </summary>
    IEnumerator mostraSuggerimentoSegnali1()
    {
        yield return new WaitForSeconds(1.2f);

        Time.timeScale = 0f;

        suggerimentoSegnali1.SetActive(true);
    }

    /// <summary>
    /// Each of these handlers hides the current signals panel and shows the next, with time still
    /// frozen.
    /// </summary>
    public void mostraSuggerimentoSegnali2()
    {
        suggerimentoSegnali1.SetActive(false);
        suggerimentoSegnali2.SetActive(true);
    }

    public void mostraSuggerimentoSegnali3()
    {
        suggerimentoSegnali2.SetActive(false);
        suggerimentoSegnali3.SetActive(true);
    }

    public void mostraSuggerimentoSegnali4()
    {
        suggerimentoSegnali3.SetActive(false);
        suggerimentoSegnali4.SetActive(true);
    }

    public void mostraSuggerimentoSegnali5()
    {
        suggerimentoSegnali4.SetActive(false);
        suggerimentoSegnali5.SetActive(true);
    }

    /// <summary>
    /// Closes the signals chain and resumes time.
    /// </summary>
    public void chiudiSuggerimentoSegnali5()
    {
        suggerimentoSegnali5.SetActive(false);

        Time.timeScale = 1f;
    }

    /// <summary>
    /// First-rally tutorial, same pattern with two panels.
    /// </summary>
    IEnumerator mostraSuggerimentoPrimoRally1()
    {
        yield return new WaitForSeconds(1.2f);

        Time.timeScale = 0f;

        suggerimentoPrimoRally1.SetActive(true);
    }

    public void mostraSuggerimentoPrimoRally2()
    {
        suggerimentoPrimoRally1.SetActive(false);
        suggerimentoPrimoRally2.SetActive(true);
    }

    /// <summary>
    /// Closes the first-rally chain and resumes time.
    /// </summary>
    public void chiudiSuggerimentoPrimoRally2()
    {
        suggerimentoPrimoRally2.SetActive(false);

        Time.timeScale = 1f;
    }

    //ogni volta che si passa per un checkpoint si chiama questa funzione
    public void enterCheckPoint(string currentCheckPoint)
    {
        // The entered name decides the action by its position in the name-sorted checkPoints: 0
        // arms the countdown, 1 is the start line, 3, 5 and 7 give splits 0 to 2, and 9 is the
        // finish.
        Debug.Log(currentCheckPoint);

        //disabilitxare il collider di tutti gli altri checkpoints
        foreach (GameObject thisCheckPoint in checkPoints)
        {
            // Every checkpoint except the one entered gets activation 0, which is the value
            // resetCar checks when picking a checkpoint to return to.
            if (thisCheckPoint.name != currentCheckPoint)
            {
                checkPoint_scriptV = thisCheckPoint.GetComponent<checkPoint_script>();
                checkPoint_scriptV.activation = 0;
            }
        }





        // Entering checkpoint 0 during the starting stage arms the countdown and sets CounterToDo,
        // so Update starts CountDown on the next frame.
        if (currentCheckPoint == checkPoints[0].name)
        {
            if (startingStage == true)
            {
                countDownStart = true;
                CounterToDo = true;
            }
        }

        //se si passa dalla linea di partenza prima di aver raggiunto quella d'arrivo, si fa partire il controllo di falso start
        if (currentCheckPoint == checkPoints[1].name)
        {
            // Reaching the start line while the countdown is still running is a false start; in
            // every case the starting stage ends here, which also makes the CountDown loop exit at
            // its next check.
            if (countDownStart == true && startingStage == true)
            {
                falseStart = true;
                falseStartPublic = true;
            }

            //disabilita il countdown
            startingStage = false;
            countDownStart = false;

            if (indiceGara == 1) //si ferma il tempo se si sta facendo la pratica di partenza, in quanto il giocatore arriva direttamente al traguardo 
            {
                fineGara(1);
            }
        }



        if (currentCheckPoint == checkPoints[3].name)
        {
            // Reads the running clock and copies its label into the first intermediate-time field
            // before comparing against the first target.
            float temp_timer = timer_script.time;
            intertempo1.text = timer_script.timerLabel.text;

            pariziali(temp_timer, 0);
        }

        if (currentCheckPoint == checkPoints[5].name)
        {
            float temp_timer = timer_script.time;
            intertempo2.text = timer_script.timerLabel.text;

            pariziali(temp_timer, 1);
        }

        if (currentCheckPoint == checkPoints[7].name)
        {
            float temp_timer = timer_script.time;
            intertempo3.text = timer_script.timerLabel.text;

            pariziali(temp_timer, 2);
        }

        if (currentCheckPoint == checkPoints[9].name)
        {
            // Stops the clock so the finish time stays fixed before it is read.
            timer_script.startTimer = false; //stoppa il cronometro

            toDo_text.text = arrivo;

            float temp_timer = timer_script.time;

            pariziali(temp_timer, 3);

            // fineGara(0) selects the rally results branch.
            fineGara(0);
        }
    }

    /// <summary>
    /// Shows the gap between the player's time at a split and the matching opponent target as a
    /// signed m:ss:mmm string: green with a minus when equal or faster, red with a plus when
    /// slower. Each split shows once, in order, gated by parzialeUpdate; if split n is never shown,
    /// all later ones stay hidden too. A zero target shows nothing.
    /// </summary>
    public void pariziali(float timerParziali, int numeroParziale)
    {
        float resultTime;
        bool parzialeNegativo = false;

        if (numeroParziale == 0 && parzialeUpdate == 0)
        {
            if (parzialeAvversario1 != 0)          //non è la prima volta giocata
            {
                parzialeUpdate = parzialeUpdate + 1;

                // Example: at 52.25 s against a target of 50, the gap is 2.25, giving minutes 0,
                // seconds 2 and fraction 250, shown as +0:02:250 in red.
                resultTime = timerParziali - parzialeAvversario1;

                Debug.Log("mio tempo --> " + timerParziali + " tempo avversario --> " + parzialeAvversario1);

                // A tie counts as a better split: a gap of zero takes the green minus branch.
                if (resultTime <= 0)  //parziale migliore
                {
                    parzialeNegativo = true;
                    resultTime = Mathf.Abs(resultTime);
                }

                minutes = Mathf.Floor(resultTime / 60);
                seconds = Mathf.Floor(resultTime % 60);
                fraction = Mathf.Floor(resultTime * 1000 % 1000);

                if (parzialeNegativo == true)
                {
                    parziale1.text = string.Format("-{0:0}:{1:00}:{2:000}", minutes, seconds, fraction);
                    parziale1.color = Color.green;

                    // The same text is also flashed in the central label for 2.5 s by
                    // show_parzialeText.
                    StartCoroutine(show_parzialeText(string.Format("-{0:0}:{1:00}:{2:000}", minutes, seconds, fraction), Color.green));
                }
                else
                {
                    parziale1.text = string.Format("+{0:0}:{1:00}:{2:000}", minutes, seconds, fraction);
                    parziale1.color = Color.red;

                    StartCoroutine(show_parzialeText(string.Format("+{0:0}:{1:00}:{2:000}", minutes, seconds, fraction), Color.red));
                }
            }
        }

        if (numeroParziale == 1 && parzialeUpdate == 1)
        {
            if (parzialeAvversario2 != 0)          //non è la prima volta giocata
            {
                parzialeUpdate = parzialeUpdate + 1;

                resultTime = timerParziali - parzialeAvversario2;

                if (resultTime <= 0)  //parziale migliore
                {
                    parzialeNegativo = true;
                    resultTime = Mathf.Abs(resultTime);
                }

                minutes = Mathf.Floor(resultTime / 60);
                seconds = Mathf.Floor(resultTime % 60);
                fraction = Mathf.Floor(resultTime * 1000 % 1000);

                if (parzialeNegativo == true)
                {
                    parziale2.text = string.Format("-{0:0}:{1:00}:{2:000}", minutes, seconds, fraction);
                    parziale2.color = Color.green;

                    StartCoroutine(show_parzialeText(string.Format("-{0:0}:{1:00}:{2:000}", minutes, seconds, fraction), Color.green));
                }
                else
                {
                    parziale2.text = string.Format("+{0:0}:{1:00}:{2:000}", minutes, seconds, fraction);
                    parziale2.color = Color.red;

                    StartCoroutine(show_parzialeText(string.Format("+{0:0}:{1:00}:{2:000}", minutes, seconds, fraction), Color.red));
                }
            }
        }

        if (numeroParziale == 2 && parzialeUpdate == 2)
        {
            if (parzialeAvversario3 != 0)          //non è la prima volta giocata
            {
                parzialeUpdate = parzialeUpdate + 1;

                resultTime = timerParziali - parzialeAvversario3;

                if (resultTime <= 0)  //parziale migliore
                {
                    parzialeNegativo = true;
                    resultTime = Mathf.Abs(resultTime);
                }

                minutes = Mathf.Floor(resultTime / 60);
                seconds = Mathf.Floor(resultTime % 60);
                fraction = Mathf.Floor(resultTime * 1000 % 1000);

                if (parzialeNegativo == true)
                {
                    parziale3.text = string.Format("-{0:0}:{1:00}:{2:000}", minutes, seconds, fraction);
                    parziale3.color = Color.green;

                    StartCoroutine(show_parzialeText(string.Format("-{0:0}:{1:00}:{2:000}", minutes, seconds, fraction), Color.green));
                }
                else
                {
                    parziale3.text = string.Format("+{0:0}:{1:00}:{2:000}", minutes, seconds, fraction);
                    parziale3.color = Color.red;

                    StartCoroutine(show_parzialeText(string.Format("+{0:0}:{1:00}:{2:000}", minutes, seconds, fraction), Color.red));
                }
            }
        }

        // The fourth comparison is against the fastest opponent's full time and only flashes in
        // the central label, with no fixed split field.
        if (numeroParziale == 3 && parzialeUpdate == 3)
        {
            if (pilotiListOrdered[0].timer != 0) //non è la prima volta giocata
            {
                parzialeUpdate = parzialeUpdate + 1;

                resultTime = timerParziali - pilotiListOrdered[0].timer;

                if (resultTime <= 0)  //parziale migliore
                {
                    parzialeNegativo = true;
                    resultTime = Mathf.Abs(resultTime);
                }

                minutes = Mathf.Floor(resultTime / 60);
                seconds = Mathf.Floor(resultTime % 60);
                fraction = Mathf.Floor(resultTime * 1000 % 1000);

                if (parzialeNegativo == true)
                    StartCoroutine(show_parzialeText(string.Format("-{0:0}:{1:00}:{2:000}", minutes, seconds, fraction), Color.green));
                else
                    StartCoroutine(show_parzialeText(string.Format("+{0:0}:{1:00}:{2:000}", minutes, seconds, fraction), Color.red));
            }
        }
    }

    /// <summary>
    /// Set by chiudiPannelloClassifica; fineGaraCoroutine waits on it before continuing past the
    /// ranking.
    /// </summary>
    public bool pannelloClassificaChiuso;

    /// <summary>
    /// This run's nine opponent times by opponent position; zero for any opponent whose car index
    /// fell outside every tier.
    /// </summary>
    float[] levelsTimersAvversariStore = new float[9];

    /// <summary>
    /// Opponents in input order; fineGaraCoroutine appends the player, making ten entries.
    /// </summary>
    List<pilotClass> pilotiList = new List<pilotClass>();
    /// <summary>
    /// pilotiList sorted by time, so index 0 is the fastest; built in Start and rebuilt with the
    /// player at the finish.
    /// </summary>
    List<pilotClass> pilotiListOrdered = new List<pilotClass>();

    /// <summary>
    /// Called by the finish checkpoint, the start-practice line, the time limit and the
    /// car-destroyed path. Each call stops the clock and marks the stage finished, but only the
    /// first starts the results coroutine, passing tipoGara: 0 for a rally stage, 1 for start
    /// practice.
    /// </summary>
    public void fineGara(int tipoGara)
    {
        timer_script.startTimer = false; //stoppa il cronometro

        garaFinita = true;

        if (eseguiUnaSolaVolta == false)
        {
            eseguiUnaSolaVolta = true;
            StartCoroutine(fineGaraCoroutine(tipoGara));
        }
    }

    /// <summary>
    /// Lets Update start CountDown once; CountDown clears it, and entering checkpoint 0 during the
    /// starting stage sets it again.
    /// </summary>
    bool CounterToDo = true;
    /// <summary>
    /// Car id in use, from prefs, the stage rules or autoID_debug; it is also the player's car
    /// index in the ranking.
    /// </summary>
    public int carSelectedId;
    [Header("Auto")]
    public GameObject miniCooperS, lanciaFulvia1600FH, fiat131Abarth, fordEscortRS1800, lanciaStratos, renaultAlpineA110, porsche954ScRs, audiQuattroS1E2, fordRS200,
        peugeot205T16Evo2, lanciaDeltaS4, renaultR5MaxiTurbo, fordEscortRSCosworth, subaruImpresaGC8, lanciaDeltaHFIntegrale, toyotaCelicaST185, mitsubishiLancerEvoVIII, bmwE30;

    /// <summary>
    /// Prefab chosen from carDictionary and spawned in Awake.
    /// </summary>
    public GameObject carToInstantiate;

    /// <summary>
    /// Shadow distance applied in Awake when shadows are enabled in prefs.
    /// </summary>
    public float shadowDistance;

    WheelCollider[] WCS;

    [Header("DEBUG")]
    public bool debugMode;
    public int autoID_debug;
    public int gomme_debug;
    public int fanali_debug;
    public int meteo_debug;

    /// <summary>
    /// Runs the results sequence once per scene: records the time, scores stars, fills the ranking
    /// for stages 3 to 48, reveals the result rows with short pauses, pays coins and saves stars,
    /// best times and rally-end flags. tipoGara 0 is a rally stage scored by controllerGara; 1 is
    /// the start-practice stage scored by controllerPartenza.
    /// </summary>
    IEnumerator fineGaraCoroutine(int tipoGara)
    {
        Debug.Log("FINE GARA");

        if (tipoGara == 0) //rally
        {
            //metto la macchina in frenata
            carController.freno = true;
            // Rally stage: brake on and engine torque set to 0, so the car cannot keep driving
            // while the results start.
            RCC_Customization.SetMaximumTorque(carController, 0);
        }

        levelsTimers = PlayerPrefsX.GetFloatArray("levelsTimers", 0f, 100);                 //array delle parziali massimi. Lo unico a non venir resettato mai (i parziali migliori personali)
        levelsTimersStore = PlayerPrefsX.GetFloatArray("levelsTimersStore", 0f, 100);       //parziali dell'ultima partita

        if (tipoGara == 0) //se si sta facendo un rally
        {
            bool parzialeNegativo = false;
            // The clock value is this run's time; it is replaced just below when the car was
            // destroyed.
            levelsTimersStore[indiceGara] = timer_script.time;






            if (autoDistrutta == true)
            {
                // A destroyed car is recorded at the time limit, 180 s, and the sequence waits 2 s
                // while the destroyed-car message stays visible.
                levelsTimersStore[indiceGara] = tempoMax;
                yield return new WaitForSeconds(2);
            }





            rallyTimer = levelsTimersStore[indiceGara];

            // The last time is saved at once, before stars or coins are computed.
            PlayerPrefsX.SetFloatArray("levelsTimersStore", levelsTimersStore);

            //--------------------------

            float levelsTimerCache = EncryptedPlayerPrefs.GetFloat("levelsTimerCache", 0);
            // Adds this stage's time, or 180 for a destroyed car, to a running total saved across
            // stages.
            levelsTimerCache += levelsTimersStore[indiceGara];
            EncryptedPlayerPrefs.SetFloat("levelsTimerCache", levelsTimerCache);

            //------------------------

            if (levelsTimers[indiceGara] == 0)
            {
                // A best of 0 means no earlier time exists, so any finish counts as a record.
                Debug.Log("PRIMA VOLTA");
                newRecord = true;
            }
            else
            {
                // When a best time exists, for every stage but 2, the total gap to the fastest
                // opponent goes to the central label with the same sign and colour rule as
                // pariziali.
                if (indiceGara != 2)
                {
                    float currentParziale = levelsTimersStore[indiceGara] - pilotiListOrdered[0].timer;

                    if (currentParziale <= 0)  //parziale migliore
                    {
                        parzialeNegativo = true;
                        currentParziale = Mathf.Abs(currentParziale);
                    }

                    minutes = Mathf.Floor(currentParziale / 60);
                    seconds = Mathf.Floor(currentParziale % 60);
                    fraction = Mathf.Floor(currentParziale * 1000 % 1000);

                    if (parzialeNegativo == true)
                    {
                        parzialeTotale.text = string.Format("-{0:0}:{1:00}:{2:000}", minutes, seconds, fraction);
                        parzialeTotale.color = Color.green;
                    }
                    else
                    {
                        parzialeTotale.text = string.Format("+{0:0}:{1:00}:{2:000}", minutes, seconds, fraction);
                        parzialeTotale.color = Color.red;
                    }
                }
            }

            // Only a strictly faster time sets the record flag; the best itself is written later,
            // when the record label appears.
            if (levelsTimersStore[indiceGara] < levelsTimers[indiceGara])
            {
                Debug.Log("NUOVO RECORD PERSONALE");
                newRecord = true;
            }

            // Waits one frame before scoring.
            yield return new WaitForEndOfFrame();

            // Stars come from controllerGara after controllerGara_fine runs; without a controller,
            // tipoVittoria stays at 0.
            if (controllerGara != false)
            {
                controllerGara.controllerGara_fine();
                tipoVittoria = controllerGara.valoreVittoria;

                // Stars saved before this run, kept in stellePrecedenti to decide whether to
                // overwrite them.
                temp_stelline = PlayerPrefsX.GetIntArray("levelsStars", 0, 100);
                stellePrecedenti = temp_stelline[indiceGara];

                // 0 to 3 stars map to that many filled sprites, left to right; the other slots get
                // the empty sprite.
                if (tipoVittoria == 0)
                {
                    Debug.Log("VITTORIA 0");

                    stellina1_sprite.sprite = stellaVuota;
                    stellina2_sprite.sprite = stellaVuota;
                    stellina3_sprite.sprite = stellaVuota;
                }

                if (tipoVittoria == 1)
                {
                    Debug.Log("VITTORIA 1");

                    stellina1_sprite.sprite = stellaPiena;
                    stellina2_sprite.sprite = stellaVuota;
                    stellina3_sprite.sprite = stellaVuota;
                }

                if (tipoVittoria == 2)
                {
                    Debug.Log("VITTORIA 2");

                    stellina1_sprite.sprite = stellaPiena;
                    stellina2_sprite.sprite = stellaPiena;
                    stellina3_sprite.sprite = stellaVuota;
                }

                if (tipoVittoria == 3)
                {
                    Debug.Log("VITTORIA 3");

                    stellina1_sprite.sprite = stellaPiena;
                    stellina2_sprite.sprite = stellaPiena;
                    stellina3_sprite.sprite = stellaPiena;
                }
            }
        }
        else if (tipoGara == 1)
        {
            // Start practice: the clock value when the line was reached is this run's result.
            levelsTimersStore[indiceGara] = timer_script.time;

            // A result of exactly 0 is raised to 0.012 because 0 in the saved bests means no time
            // yet.
            if (levelsTimersStore[indiceGara] == 0 && falseStartPublic == false) //pilota è molto bravo e si è fermato giusto al cronometro quando il tempo inizia a contare
            {
                levelsTimersStore[indiceGara] = 0.012f;
            }

            // The previous best is kept before it may be overwritten below, so the results panel
            // can still show it.
            timerPartenzaPrec = levelsTimers[indiceGara];

            if (falseStartPublic == false)
            {
                //mostra il risultato finale all'interno del timer
                minutes = Mathf.Floor(levelsTimersStore[indiceGara] / 60);
                // Shows the final time in the clock label, e.g. 0.5 s as 0:00:500.
                seconds = Mathf.Floor(levelsTimersStore[indiceGara] % 60);
                fraction = Mathf.Floor(levelsTimersStore[indiceGara] * 1000 % 1000);

                timer_text.text = string.Format("{0:0}:{1:00}:{2:000}", minutes, seconds, fraction);

                //se il timer è lo 0 (quindi è la prima volta che gioca la parziale) oppure se il valore del timer è inferiore a quello già salvato .
                if (timerPartenzaPrec == 0 || (timerPartenzaPrec >= 0 && levelsTimersStore[indiceGara] < timerPartenzaPrec))
                {
                    // A first time, or one faster than the previous best, is written as best right
                    // away and sets the record flag.
                    levelsTimers[indiceGara] = levelsTimersStore[indiceGara];

                    PlayerPrefsX.SetFloatArray("levelsTimers", levelsTimers);

                    newRecord = true;
                }
            }

            yield return new WaitForEndOfFrame();

            if (controllerPartenza != false)
            {
                // Stars come from controllerPartenza scoring this run's time.
                tipoVittoria = controllerPartenza.risultatoPartenza(levelsTimersStore[indiceGara]);

                temp_stelline = PlayerPrefsX.GetIntArray("levelsStars", 0, 100);
                stellePrecedenti = temp_stelline[indiceGara];

                if (tipoVittoria == 0)
                {
                    Debug.Log("VITTORIA 0");

                    stellina1_sprite.sprite = stellaVuota;
                    stellina2_sprite.sprite = stellaVuota;
                    stellina3_sprite.sprite = stellaVuota;
                }

                if (tipoVittoria == 1)
                {
                    Debug.Log("VITTORIA 1");

                    stellina1_sprite.sprite = stellaPiena;
                    stellina2_sprite.sprite = stellaVuota;
                    stellina3_sprite.sprite = stellaVuota;
                }

                if (tipoVittoria == 2)
                {
                    Debug.Log("VITTORIA 2");

                    stellina1_sprite.sprite = stellaPiena;
                    stellina2_sprite.sprite = stellaPiena;
                    stellina3_sprite.sprite = stellaVuota;
                }

                if (tipoVittoria == 3)
                {
                    Debug.Log("VITTORIA 3");

                    stellina1_sprite.sprite = stellaPiena;
                    stellina2_sprite.sprite = stellaPiena;
                    stellina3_sprite.sprite = stellaPiena;
                }
            }
        }

        // Two-second pause before the car is disabled and the panels appear.
        if (debugVar == false)
            yield return new WaitForSeconds(2);

        // Brakes and removes control, because the car may still be moving after the finish.
        carController.freno = true;
        carController.canControl = false; //azzoppo la macchina perchè finendo la gara è cmq in movimento
        carController.KillOrStartEngine(); //si spegne il motore

        // Stages 3 to 48 show the ranking first, and 4 to 48 also hide the restart button; every
        // other stage goes straight to the end panel.
        if (indiceGara >= 3 && indiceGara <= 48)
        {
            if (indiceGara >= 4 && indiceGara <= 48)
            {
                restartButton.SetActive(false);
            }

            pannelloClassifica.SetActive(true);

            // Appends the player with this run's time, making ten entries, then re-sorts; the
            // ranking texts and the ten row images expect exactly ten.
            pilotiList.Add(new pilotClass(playerName, carSelectedId, levelsTimersStore[indiceGara]));
            pilotiListOrdered = pilotiList.OrderBy(pilotClass => pilotClass.timer).ToList();

            // Names one per line, fastest first.
            pannelloClassificaPiloti.text = pilotiListOrdered[0].name + "\n" + pilotiListOrdered[1].name + "\n" + pilotiListOrdered[2].name + "\n" + pilotiListOrdered[3].name + "\n"
                + pilotiListOrdered[4].name + "\n" + pilotiListOrdered[5].name + "\n" + pilotiListOrdered[6].name + "\n" + pilotiListOrdered[7].name + "\n" + pilotiListOrdered[8].name + "\n"
                + pilotiListOrdered[9].name;

            // Times one per line in the same order, each as m:ss:mmm.
            string tempiString = string.Empty;
            string tempTempiString = string.Empty;
            for (int i = 0; i < pilotiListOrdered.Count(); i++)
            {
                minutes = Mathf.Floor(pilotiListOrdered[i].timer / 60);
                seconds = Mathf.Floor(pilotiListOrdered[i].timer % 60);
                fraction = Mathf.Floor(pilotiListOrdered[i].timer * 1000 % 1000);

                tempTempiString = string.Format("{0:0}:{1:00}:{2:000}", minutes, seconds, fraction);

                tempiString = tempiString + tempTempiString + "\n";
            }
            pannelloClassificaTimer.text = tempiString;

            // The gap column starts with a blank line, so row 0, the winner, shows no gap and each
            // later gap lines up with its name; e.g. 205.5 against a winner at 200 gives 0:05:500.
            string gapString = "\n";
            string tempGapString = string.Empty;
            float gap = 0;

            for (int i = 1; i < pilotiListOrdered.Count(); i++)
            {
                gap = pilotiListOrdered[i].timer - pilotiListOrdered[0].timer;

                minutes = Mathf.Floor(gap / 60);
                seconds = Mathf.Floor(gap % 60);
                fraction = Mathf.Floor(gap * 1000 % 1000);

                tempGapString = string.Format("{0:0}:{1:00}:{2:000}", minutes, seconds, fraction);

                gapString = gapString + tempGapString + "\n";
            }
            pannelloClassificaGap.text = gapString;

            // Row image i gets the thumbnail for that driver's car index.
            for (int i = 0; i < pilotiListOrdered.Count(); i++)
            {
                Image image = pannelloClassificaImageDictionary[i];
                image.sprite = pannelloClassificaSpriteDictionary[pilotiListOrdered[i].auto];
            }

            // Holds the sequence until the ranking is closed; chiudiPannelloClassifica also
            // activates the end panel.
            yield return new WaitUntil(() => pannelloClassificaChiuso == true);
        }
        else
        {
            pannelloFineGara.SetActive(true);
        }

        if (debugVar == false)
            yield return new WaitForSeconds(0.2f);

        // Result row: the stored time for a rally; for start practice, the time or the localised
        // false-start label.
        if (tipoGara == 0)
        {
            minutes = Mathf.Floor(levelsTimersStore[indiceGara] / 60);
            seconds = Mathf.Floor(levelsTimersStore[indiceGara] % 60);
            fraction = Mathf.Floor(levelsTimersStore[indiceGara] * 1000 % 1000);

            risultato_text.text = string.Format("{0:0}:{1:00}:{2:000}", minutes, seconds, fraction);
        }

        if (tipoGara == 1)
        {
            if (falseStartPublic == false)
            {
                minutes = Mathf.Floor(levelsTimersStore[indiceGara] / 60);
                seconds = Mathf.Floor(levelsTimersStore[indiceGara] % 60);
                fraction = Mathf.Floor(levelsTimersStore[indiceGara] * 1000 % 1000);

                risultato_text.text = string.Format("{0:0}:{1:00}:{2:000}", minutes, seconds, fraction);
            }
            else
            {
                risultato_text.text = falsaPartenza;
            }
        }

        risultatoObj.SetActive(true);

        if (debugVar == false)
            yield return new WaitForSeconds(0.5f);

        // Previous-record row: for rallies levelsTimers still holds the old best here; for start
        // practice the best may already be overwritten, so timerPartenzaPrec is used. A 0 prints
        // as -:--:---.
        if (tipoGara == 0)
        {
            minutes = Mathf.Floor(levelsTimers[indiceGara] / 60);
            seconds = Mathf.Floor(levelsTimers[indiceGara] % 60);
            fraction = Mathf.Floor(levelsTimers[indiceGara] * 1000 % 1000);

            if (levelsTimers[indiceGara] == 0)
            {
                recordPrecedente_text.text = "-:--:---";
            }
            else
            {
                recordPrecedente_text.text = string.Format("{0:0}:{1:00}:{2:000}", minutes, seconds, fraction);
            }
        }

        if (tipoGara == 1)
        {
            minutes = Mathf.Floor(timerPartenzaPrec / 60);
            seconds = Mathf.Floor(timerPartenzaPrec % 60);
            fraction = Mathf.Floor(timerPartenzaPrec * 1000 % 1000);

            if (timerPartenzaPrec == 0)
            {
                recordPrecedente_text.text = "-:--:---";
            }
            else
            {
                recordPrecedente_text.text = string.Format("{0:0}:{1:00}:{2:000}", minutes, seconds, fraction);
            }
        }

        recordPrecedenteObj.SetActive(true);

        if (debugVar == false)
            yield return new WaitForSeconds(0.5f);

        // Shows the record label and saves this run's time as best; for start practice this
        // repeats the earlier save with the same value.
        if (newRecord == true)
        {
            nuovoRecordObj.SetActive(true);

            levelsTimers[indiceGara] = levelsTimersStore[indiceGara];

            PlayerPrefsX.SetFloatArray("levelsTimers", levelsTimers);
        }

        if (debugVar == false)
            yield return new WaitForSeconds(0.5f);

        stelleObj.SetActive(true);

        if (debugVar == false)
            yield return new WaitForSeconds(0.5f);

        // Premiums for each star level: a run with n stars takes the first n of premio1Stella,
        // premio2Stelle and premio3Stelle from the matching controller.
        int coins1 = 0;
        int coins2 = 0;
        int coins3 = 0;

        if (tipoGara == 0)      //rally
        {
            if (tipoVittoria == 1)
            {
                coins1 = controllerGara.premio1Stella;
            }

            if (tipoVittoria == 2)
            {
                coins1 = controllerGara.premio1Stella; ;
                coins2 = controllerGara.premio2Stelle;
            }

            if (tipoVittoria == 3)
            {
                coins1 = controllerGara.premio1Stella;
                coins2 = controllerGara.premio2Stelle;
                coins3 = controllerGara.premio3Stelle;
            }
        }

        if (tipoGara == 1)      //partenza
        {
            if (tipoVittoria == 1)
            {
                coins1 = controllerPartenza.premio1Stella;
            }

            if (tipoVittoria == 2)
            {
                coins1 = controllerPartenza.premio1Stella; ;
                coins2 = controllerPartenza.premio2Stelle;
            }

            if (tipoVittoria == 3)
            {
                coins1 = controllerPartenza.premio1Stella;
                coins2 = controllerPartenza.premio2Stelle;
                coins3 = controllerPartenza.premio3Stelle;
            }
        }

        // Clears the coin labels before the row is revealed.
        coinsGuadagnatiSomma_text.text = "";
        coinsGuadagnati_text.text = "";
        coinsOttenutiObj.SetActive(true);

        if (debugVar == false)
            yield return new WaitForSeconds(0.5f);

        //calcolo dei coins guadagnati sommati nel tempo ------------------------------

        numeroStelle = PlayerPrefsX.GetIntArray("levelsStars", 0, 100);

        // Coins and stars are paid unless start practice ended in a false start, which pays 0 and
        // saves no stars in this branch.
        if (falseStartPublic == false || tipoGara == 0) //non c'è stata falsa partenza
        {
            // Zero stars still pays a flat 20.
            if (tipoVittoria == 0)
            {
                coinsGuadagnatiSomma_text.text = 20.ToString();
                coinsGuadagnatiTotali = 20;
            }

            if (tipoVittoria == 1)
            {
                // Star levels already earned in an earlier run pay coinsBase instead of their
                // premium.
                if (numeroStelle[indiceGara] >= 1)      //vittoria con 1 stella ma l'hai già fatta 2 volte o più
                {
                    coinsGuadagnatiSomma_text.text = coinsBase.ToString();
                    coinsGuadagnatiTotali = coinsBase;
                }
                else
                {
                    coinsGuadagnatiSomma_text.text = coins1.ToString();
                    coinsGuadagnatiTotali = coins1;
                    // For start practice or stages 2 and 3, playerExpScuola receives the number of
                    // stars newly gained: one here, and in the branches below 2 or 1 for two stars
                    // and 3, 2 or 1 for three.
                    if (tipoGara == 1 || indiceGara == 2 || indiceGara == 3)
                        EncryptedPlayerPrefs.SetInt("playerExpScuola", 1);
                }
            }

            // Two stars: from 0 saved pays coins1 + coins2; from 1, 40 + coins2; from 2 or more,
            // 40 + 40. The sum is revealed one term at a time with 0.3 s pauses.
            if (tipoVittoria == 2)
            {
                if (numeroStelle[indiceGara] == 0)      //vittoria con 2 stelle ma non le avevi ancora
                {
                    coinsGuadagnatiSomma_text.text = coins1.ToString();

                    if (debugVar == false)
                        yield return new WaitForSeconds(0.3f);

                    coinsGuadagnatiSomma_text.text = coinsGuadagnatiSomma_text.text + " + " + coins2.ToString();

                    coinsGuadagnatiTotali = coins1 + coins2;

                    if (tipoGara == 1 || indiceGara == 2 || indiceGara == 3)
                        EncryptedPlayerPrefs.SetInt("playerExpScuola", 2);
                }

                if (numeroStelle[indiceGara] == 1)      //vittoria con 2 stelle ma avevi già fatto 1 stella
                {
                    coinsGuadagnatiSomma_text.text = coinsBase.ToString();

                    if (debugVar == false)
                        yield return new WaitForSeconds(0.3f);

                    coinsGuadagnatiSomma_text.text = coinsGuadagnatiSomma_text.text + " + " + coins2.ToString();

                    coinsGuadagnatiTotali = coinsBase + coins2;
                    if (tipoGara == 1 || indiceGara == 2 || indiceGara == 3)
                        EncryptedPlayerPrefs.SetInt("playerExpScuola", 1);
                }

                if (numeroStelle[indiceGara] >= 2)      //vittoria con 2 stelle ma hai già fatto 2 volte o più
                {
                    coinsGuadagnatiSomma_text.text = coinsBase.ToString();

                    if (debugVar == false)
                        yield return new WaitForSeconds(0.3f);

                    coinsGuadagnatiSomma_text.text = coinsGuadagnatiSomma_text.text + " + " + coinsBase.ToString();

                    coinsGuadagnatiTotali = coinsBase + coinsBase;
                }
            }

            // Three stars: from 0 saved pays coins1 + coins2 + coins3; from 1, 40 + coins2 +
            // coins3; from 2, 40 + 40 + coins3; from 3, 120. E.g. premiums 50, 100 and 150 with 1
            // star saved pay 40 + 100 + 150 = 290.
            if (tipoVittoria == 3)
            {
                if (numeroStelle[indiceGara] == 0)      //vittoria con 3 stelle ma non le avevi ancora
                {
                    coinsGuadagnatiSomma_text.text = coins1.ToString();

                    if (debugVar == false)
                        yield return new WaitForSeconds(0.3f);

                    coinsGuadagnatiSomma_text.text = coinsGuadagnatiSomma_text.text + " + " + coins2.ToString();

                    if (debugVar == false)
                        yield return new WaitForSeconds(0.3f);

                    coinsGuadagnatiSomma_text.text = coinsGuadagnatiSomma_text.text + " + " + coins3.ToString();

                    coinsGuadagnatiTotali = coins1 + coins2 + coins3;

                    if (tipoGara == 1 || indiceGara == 2 || indiceGara == 3)
                        EncryptedPlayerPrefs.SetInt("playerExpScuola", 3);
                }

                if (numeroStelle[indiceGara] == 1)      //vittoria con 3 stelle ma hai già fatto 1 stella
                {
                    coinsGuadagnatiSomma_text.text = coinsBase.ToString();

                    if (debugVar == false)
                        yield return new WaitForSeconds(0.3f);

                    coinsGuadagnatiSomma_text.text = coinsGuadagnatiSomma_text.text + " + " + coins2.ToString();

                    if (debugVar == false)
                        yield return new WaitForSeconds(0.3f);

                    coinsGuadagnatiSomma_text.text = coinsGuadagnatiSomma_text.text + " + " + coins3.ToString();

                    coinsGuadagnatiTotali = coinsBase + coins2 + coins3;

                    if (tipoGara == 1 || indiceGara == 2 || indiceGara == 3)
                        EncryptedPlayerPrefs.SetInt("playerExpScuola", 2);
                }

                if (numeroStelle[indiceGara] == 2)      //vittoria con 3 stelle ma hai già fatto 2 stelle
                {
                    coinsGuadagnatiSomma_text.text = coinsBase.ToString();

                    if (debugVar == false)
                        yield return new WaitForSeconds(0.3f);

                    coinsGuadagnatiSomma_text.text = coinsGuadagnatiSomma_text.text + " + " + coinsBase.ToString();

                    if (debugVar == false)
                        yield return new WaitForSeconds(0.3f);

                    coinsGuadagnatiSomma_text.text = coinsGuadagnatiSomma_text.text + " + " + coins3.ToString();

                    coinsGuadagnatiTotali = coinsBase + coinsBase + coins3;

                    if (tipoGara == 1 || indiceGara == 2 || indiceGara == 3)
                        EncryptedPlayerPrefs.SetInt("playerExpScuola", 1);
                }

                if (numeroStelle[indiceGara] == 3)          //vittoria con 3 stelle ma hai già fatto 3 stelle O PIU' in una precedente occasione
                {
                    coinsGuadagnatiSomma_text.text = coinsBase.ToString();

                    if (debugVar == false)
                        yield return new WaitForSeconds(0.3f);

                    coinsGuadagnatiSomma_text.text = coinsGuadagnatiSomma_text.text + " + " + coinsBase.ToString();

                    if (debugVar == false)
                        yield return new WaitForSeconds(0.3f);

                    coinsGuadagnatiSomma_text.text = coinsGuadagnatiSomma_text.text + " + " + coinsBase.ToString();

                    coinsGuadagnatiTotali = coinsBase + coinsBase + coinsBase;
                }
            }

            //salvo le stelle -------------------------------------
            if (stellePrecedenti < tipoVittoria)
            {
                // The best star count for the stage rises only when this run beats it.
                temp_stelline[indiceGara] = tipoVittoria;
                PlayerPrefsX.SetIntArray("levelsStars", temp_stelline);
            }

            // Last-run star count per stage, overwritten on every finish.
            int[] levelStarsStore = PlayerPrefsX.GetIntArray("levelsStarsStore", 0, 100);
            levelStarsStore[indiceGara] = tipoVittoria;
            PlayerPrefsX.SetIntArray("levelsStarsStore", levelStarsStore);
            //--------------------------------------------------------
        }
        else
        {
            // False start: no coins and no star saves in this branch.
            coinsGuadagnatiSomma_text.text = 0.ToString();
            coinsGuadagnatiTotali = 0;
        }

        if (debugVar == false)
            yield return new WaitForSeconds(0.5f);

        coinsGuadagnati_text.text = coinsGuadagnatiTotali.ToString();
        coinsGuadagnatiTotaliObj.SetActive(true);

        if (debugVar == false)
            yield return new WaitForSeconds(0.5f);

        // Balance from "caid", plus this run's coins, shown as the previous and the new total and
        // then saved.
        coinsPrecedenti = EncryptedPlayerPrefs.GetInt("caid");

        coinsTotali_text.text = coinsPrecedenti.ToString();
        coinsFinali = coinsPrecedenti + coinsGuadagnatiTotali;
        coinsTotaliFinali_text.text = coinsFinali.ToString();

        coinsTotaliObj.SetActive(true);

        EncryptedPlayerPrefs.SetInt("caid", coinsFinali);

        // Runs on both branches, so even a false-start run raises the saved stars if tipoVittoria
        // exceeds them; numeroStelle was read before the writes above.
        if (tipoVittoria > numeroStelle[indiceGara])
        {
            numeroStelle[indiceGara] = tipoVittoria;
            PlayerPrefsX.SetIntArray("levelsStars", numeroStelle);
        }

        // Clearing the flag set in Start marks that the results sequence reached its end.
        if (indiceGara >= 4 && indiceGara <= 48)
            EncryptedPlayerPrefs.SetInt("uscitaCoattaTT", 0);

        if (indiceGara >= 4 && indiceGara <= 48)
        {
            // Rally-end checks by run type: 0 ends every three stages, 1 ends at 12, 21, 30, 39
            // and 48, and 2 ends only at 48.
            int tipoRallySelected = EncryptedPlayerPrefs.GetInt("tipoRallySelected", 0);

            Debug.Log("tipo rally ---> " + tipoRallySelected);
            Debug.Log("indice gara ---> " + indiceGara);

            if (tipoRallySelected == 0) //italia
            {
                // Three-stage rallies from 4: stages 4, 5 and 6 form one, and 6 % 3 == 0 ends it.
                int resto = indiceGara % 3;
                if (resto == 0) //fine rally
                {
                    EncryptedPlayerPrefs.SetInt("fineRallyTimeTrial", 1);
                    resto = 3;
                }
            }

            if (tipoRallySelected == 1) //continente
            {
                // Nine-stage blocks starting at 4, each ending at 12, 21, 30, 39 or 48.
                if (indiceGara == 12 || indiceGara == 21 || indiceGara == 30 || indiceGara == 39 || indiceGara == 48)
                {
                    EncryptedPlayerPrefs.SetInt("fineRallyTimeTrial", 1);
                    int resto = 9;
                    Debug.Log("CHECK DI FINE RALLY CONTINENTE PASSATO. indiceGara ---> " + indiceGara);
                }
            }

            if (tipoRallySelected == 2) //world
            {
                if (indiceGara == 48)
                {
                    EncryptedPlayerPrefs.SetInt("fineRallyTimeTrial", 1);
                    int resto = 45;
                    Debug.Log("CHECK DI FINE RALLY WORLD. indiceGara ---> " + indiceGara);
                }
            }
        }
    }

    /// <summary>
    /// Restarts the stage scene. It first subtracts this run's opponent times from the saved
    /// totals, since the reloaded Start adds fresh ones; the menu exits keep the added times.
    /// </summary>
    public void reloadCurrentScene()
    {
        //si ricomincia la prova: tolgo i tempi degli avversari che lo Start di questa prova aveva sommato
        float[] temp_levelsTimersAvversari = PlayerPrefsX.GetFloatArray("levelsTimersAvversari", 0, 9);
        for (int i = 0; i < 9; i++)
            temp_levelsTimersAvversari[i] = temp_levelsTimersAvversari[i] - levelsTimersAvversariStore[i];
        PlayerPrefsX.SetFloatArray("levelsTimersAvversari", temp_levelsTimersAvversari);

        // Reloading by name runs Awake and Start again, with a new car instance, new opponents and
        // newly applied light and weather.
        string currentSceneName = SceneManager.GetActiveScene().name;
        SceneManager.LoadScene(currentSceneName);
    }

    /// <summary>
    /// Toggles between paused and running; the exit panel calls it on open and on close, so a pause
    /// already in force when the panel opens is lifted by opening it.
    /// </summary>
    public void stopTime()
    {
        if (Time.timeScale == 0)
        {
            Time.timeScale = 1;
        }
        else
        {
            Time.timeScale = 0;
        }
    }

    /// <summary>
    /// Each frame: forces the finish at the time limit, starts the false-start handler, and starts
    /// the countdown once armed.
    /// </summary>
    void Update()
    {
        //se la gara dovesse andare avanti più di tempoMax, si forza la fine gara
        if (timer_script != false && garaFinita == false && timer_script.time >= tempoMax)
        {
            // e.g. a clock at 180.01 ends the stage as a rally; garaFinita stops this from
            // repeating on later frames.
            fineGara(0);
        }






        // falseStart_Coroutine clears falseStart before its first yield, so only one instance
        // starts.
        if (falseStart == true)
        {
            StartCoroutine(falseStart_Coroutine());
        }

        // CountDown clears CounterToDo at once, so this starts a single instance.
        if (falseStart == false && countDownStart == true && CounterToDo == true)
        {
            StartCoroutine(CountDown());
        }
    }

    /// <summary>
    /// Puts the car back on the checkpoint whose activation is 1, stopped and with a penalty;
    /// ignored while the countdown is armed. If several held 1, the car ends on the last in array
    /// order with one penalty per match.
    /// </summary>
    public void resetCar()
    {
        if (countDownStart != true)
        {
            foreach (GameObject checkPoint in checkPoints)
            {
                checkPoint_scriptV = checkPoint.GetComponent<checkPoint_script>();

                if (checkPoint_scriptV.activation == 1)
                {
                    // Zeroing both velocities stops the car at once, so it does not carry speed or
                    // spin onto the checkpoint.
                    playerRigidBody.velocity = new Vector3(0, 0, 0);   //azzera la velocità attuale in quel secondo, fa fermare la macchina all'istante
                    playerRigidBody.angularVelocity = new Vector3(0, 0, 0);

                    var startCarPosition = checkPoint.transform.position;
                    var startCarRotation = checkPoint.transform.rotation;

                    player.transform.position = startCarPosition;
                    player.transform.rotation = startCarRotation;

                    // Penalty flag for the timer script; the central label announces it.
                    timer_script.penalty = true;
                    StartCoroutine(show_penaltyText());
                }
            }
        }
    }

    /// <summary>
    /// The exit panel pauses through stopTime when opened and toggles again when closed.
    /// </summary>
    public void openPannelloUscita()
    {
        stopTime();
        pannelloUscita.SetActive(true);
    }

    public void closePannelloUscita()
    {
        stopTime();
        pannelloUscita.SetActive(false);
    }

    /// <summary>
    /// Back to the menu. timeScale is global and survives scene loads, so it is reset to 1 first;
    /// paginaAperta is saved as 1 for school stages and 3 for time trials.
    /// </summary>
    public void returnToMainMenu()
    {
        if (Time.timeScale == 0)
        {
            Time.timeScale = 1;
        }

        if (indiceGara == 1 || indiceGara == 2 || indiceGara == 3)  //schermate create per il rally quindi devo tornare in pagina
        {
            EncryptedPlayerPrefs.SetInt("paginaAperta", 1);
            EncryptedPlayerPrefs.SetInt("cameraWithBlur", 1);
        }

        if (indiceGara >= 4 && indiceGara <= 48)  //schermate del campionato quindi devo tornare in pagina
        {
            EncryptedPlayerPrefs.SetInt("paginaAperta", 3);
        }

        SceneManager.LoadScene("main_menu");
    }

    /// <summary>
    /// Same as returnToMainMenu, and it also increments the saved "pollo" counter by one.
    /// </summary>
    public void retireReturnToMainMenu()
    {
        if (Time.timeScale == 0)
        {
            Time.timeScale = 1;
        }

        if (indiceGara == 1 || indiceGara == 2 || indiceGara == 3)  //schermate create per il rally quindi devo tornare in pagina
        {
            EncryptedPlayerPrefs.SetInt("paginaAperta", 1);
            EncryptedPlayerPrefs.SetInt("cameraWithBlur", 1);
        }

        if (indiceGara >= 4 && indiceGara <= 48)  //schermate del campionato quindi devo tornare in pagina
        {
            EncryptedPlayerPrefs.SetInt("paginaAperta", 3);
        }

        int pollo = EncryptedPlayerPrefs.GetInt("pollo", 0);
        pollo++;
        EncryptedPlayerPrefs.SetInt("pollo", pollo);

        SceneManager.LoadScene("main_menu");
    }


    /// <summary>
    /// False start: shows the message, ends the countdown stage, starts the clock at once and sets
    /// a penalty, then clears the message after 2.5 s.
    /// </summary>
    IEnumerator falseStart_Coroutine()
    {
        toDo_text.text = falsaPartenza;

        //disabilita il countdown
        countDownStart = false;
        startingStage = false;

        // The clock starts immediately, so the run is timed from the false start.
        timer_script.startTimer = true; //fa partire il cronometro

        //disabilita il controllo sulla falsa partenza
        falseStart = false;   //il giocatore ha provato a partire prima del countdown quindi il controllo della falsa partenza termina

        //penalizzazione
        timer_script.penalty = true;
        StartCoroutine(show_penaltyText());

        yield return new WaitForSeconds(2.5f);
        toDo_text.text = string.Empty;
    }

    /// <summary>
    /// Flashes the localised penalty text in red for 2.5 s in the central label. show_parzialeText
    /// uses the same label, so a later message replaces this one, and whichever coroutine finishes
    /// first clears the label.
    /// </summary>
    IEnumerator show_penaltyText()
    {
        parzialeTotale.text = penalita + " +10:000";
        parzialeTotale.color = Color.red;

        yield return new WaitForSeconds(2.5f);

        parzialeTotale.text = string.Empty;
    }

    /// <summary>
    /// Public wrapper that starts show_parzialeText.
    /// </summary>
    public void showParzialeTextPublic(string stringText, Color color)
    {
        StartCoroutine(show_parzialeText(stringText, color));
    }

    IEnumerator show_parzialeText(string stringText, Color color)
    {
        parzialeTotale.text = stringText;
        parzialeTotale.color = color;

        yield return new WaitForSeconds(2.5f);

        parzialeTotale.text = string.Empty;
    }

    /// <summary>
    /// Clutch button handler: enables automatic gears, turns physics back on by clearing
    /// isKinematic, hides the button and tells the controller and every wheel the clutch is out. If
    /// no gas is held, a hint to press the accelerator is flashed.
    /// </summary>
    public void clutchReleased()
    {
        RCC_Settings.Instance.useAutomaticGear = true;

        carController.rigid.useGravity = true;
        carController.rigid.isKinematic = false;

        clutchButton.SetActive(false);
        carController.releasedClutch = true;
        for (int i = 0; i < wheelColliders.Length; i++)
            wheelColliders[i].releasedClutch = true;

        if (carController.gasInput == 0)
        {
            StartCoroutine(show_parzialeText(premiGas, Color.white));
        }
    }

    /// <summary>
    /// Health factor starting at 1; each hit removes half of its reported value.
    /// </summary>
    float damageTotale = 1f;    //valore mimino consentito: 0.25
    ParticleSystem fumo = new ParticleSystem();

    /// <summary>
    /// Example: two hits of 0.3 give 0.85, then 0.70. Below 0.75 the maximum torque becomes
    /// engineTorque times the factor, at least 480, and smoke turns on; below 0.25 while the stage
    /// runs, the car is destroyed, "crash" is saved as 1 and the stage ends.
    /// </summary>
    public void damage(float damageSubito)      //danno subito dalla collision detection
    {
        damageTotale = damageTotale - (damageSubito / 2);

        Debug.Log("DANNO TOTALE --> " + damageTotale);

        if (damageTotale < 0.75f)
        {
            float torqueValue = carController.engineTorque;
            torqueValue = torqueValue * damageTotale;

            // Floor so a damaged car keeps some pulling power.
            if (torqueValue < 480)
            {
                torqueValue = 480;
            }

            RCC_Customization.SetMaximumTorque(carController, torqueValue);

            if (fumoObj != null)
            {
                fumo = fumoObj.GetComponent<ParticleSystem>();
                emission = fumo.GetComponent<ParticleSystem>().emission;
                emission.enabled = true;
            }

            if (damageTotale < 0.25f && garaFinita == false)
            {
                autoDistrutta = true;
                toDo_text.text = carCrashed;
                EncryptedPlayerPrefs.SetInt("crash", 1); //serve per non garantire gli WIN 
                fineGara(0);
            }
        }
    }

    /// <summary>
    /// Ticks once per second from countDown: 5 and 4 show the get-ready text, 3 to 1 the number
    /// with a low beep, 0 the go text with a higher beep, ending the starting stage and starting
    /// the clock. The loop exits early when the starting stage ends or a false start is flagged.
    /// </summary>
    IEnumerator CountDown()
    {
        // Cleared first so Update does not start a second instance on the next frame.
        CounterToDo = false;
        while (startingStage == true && falseStart == false)
        {
            if (countDown == 0 && falseStart == false)
            {
                beep.pitch = 0.4f;
                beep.Play();
                toDo_text.text = vai;

                //disabilita il countdown
                countDownStart = false;
                startingStage = false;

                timer_script.startTimer = true; //fa partire il cronometro

                // The go text stays for 2.5 s before the label is cleared.
                yield return new WaitForSeconds(2.5f);
                toDo_text.text = string.Empty;
                break;
            }

            if (countDown > 3)
            {
                toDo_text.text = preparati;
            }
            else
            {
                toDo_text.text = countDown.ToString();
                beep.pitch = 0.3f;
                beep.Play();
            }

            yield return new WaitForSeconds(1);
            countDown = countDown - 1;
        }
    }

    /// <summary>
    /// Shows a rewarded ad only when one is ready; the payout arrives through
    /// RewardedAdCompletedHandler.
    /// </summary>
    public void raddoppioCoins()
    {
        bool isRewarded = Advertising.IsRewardedAdReady();
        if (isRewarded)
            Advertising.ShowRewardedAd();
    }

    /// <summary>
    /// Subscribed here and unsubscribed in OnDisable, so the handler is detached whenever this
    /// object is disabled or destroyed.
    /// </summary>
    void OnEnable()
    {
        Advertising.RewardedAdCompleted += RewardedAdCompletedHandler;
    }

    /// <summary>
    /// Adds 300 coins to this run's payout, recomputes the total from the balance read before the
    /// run, saves it to "caid" and hides the button.
    /// </summary>
    void RewardedAdCompletedHandler(RewardedAdNetwork network, AdLocation location)
    {
        Debug.Log("Rewarded ad has completed. The user should be rewarded now.");

        coinsGuadagnatiTotali = coinsGuadagnatiTotali + 300;
        coinsGuadagnati_text.text = coinsGuadagnatiTotali.ToString();

        coinsTotali_text.text = coinsPrecedenti.ToString();
        coinsFinali = coinsPrecedenti + coinsGuadagnatiTotali;
        coinsTotaliFinali_text.text = coinsFinali.ToString();

        EncryptedPlayerPrefs.SetInt("caid", coinsFinali);

        pulsanteRaddoppiaCoins.SetActive(false);
    }

    void OnDisable()
    {
        Advertising.RewardedAdCompleted -= RewardedAdCompletedHandler;
    }

    /// <summary>
    /// Ranking close button: hides the ranking, shows the end panel and releases the wait in
    /// fineGaraCoroutine.
    /// </summary>
    public void chiudiPannelloClassifica()
    {
        pannelloClassifica.SetActive(false);
        pannelloFineGara.SetActive(true);
        pannelloClassificaChiuso = true;
    }

    /// <summary>
    /// Localised strings filled by traduzioneTesti and read by the countdown, the messages and the
    /// results.
    /// </summary>
    string arrivo, falsaPartenza, penalita, carCrashed, vai, premiGas, preparati;
    /// <summary>
    /// Picks strings by the plain PlayerPrefs "lingua": 0 English, 1 Italian, 2 French, 3 German, 4
    /// Spanish. Any other value sets none of them, leaving these fields null and the labels as they
    /// are in the scene.
    /// </summary>
    public void traduzioneTesti()
    {
        int languageDataTemp = PlayerPrefs.GetInt("lingua");

        switch (languageDataTemp)
        {
            case 0: //inglese
                arrivo = "ARRIVED!";
                falsaPartenza = "FALSE START!";
                penalita = "PENALTY";
                carCrashed = "CAR DESTROYED";
                vai = "GO!";
                premiGas = "Press accelerator!";
                preparati = "Get Ready";

                risultatoText_text.text = "Result:";
                recordPrecedenteText_text.text = "Previous record:";
                nuovoRecord_text.text = "NEW RECORD!";
                coinsGuadagnatiText_text.text = "Earned coins:";
                coinsTotaliText_text.text = "Total coins:";

                suggerimentoPartenza1text.text = "Keep the accelerator pressed";
                suggerimentoPartenza2text.text = "When the countdown is over, press the \"Release Clutch\" button to start";

                suggerimentoSegnali1text.text = "There are several signals, divided by colors.\nHere some examples:";
                suggerimentoSegnali2text.text = "Easy Right Curve\n\n" + "Difficult Left Curve" + "\n\n" + "Medium Right Shrink" + "\n\n" + "Easy Jump";
                suggerimentoSegnali3text.text = "With this button you modify the camera position";
                suggerimentoSegnali4text.text = "With this button you reset the car at the center of the track on the closest checkpoint";
                suggerimentoSegnali5text.text = "With this button you exit from the competition";

                suggerimentoPrimoRally1text.text = "Welcome to your first Rally!";
                suggerimentoPrimoRally2text.text = "Try to reach the finish line as fast as you can with the previously learned techniques.";

                uscitaText_text.text = "Do you want to exit?";
                yes_text.text = "Yes";
                no_text.text = "No";
                break;
            case 1: //italiano
                arrivo = "ARRIVATO!";
                falsaPartenza = "FALSA PARTENZA!";
                penalita = "PENALITA'";
                carCrashed = "AUTO DISTRUTTA";
                vai = "VAI!";
                premiGas = "Premi l'acceleratore!";
                preparati = "Preparati";

                risultatoText_text.text = "Risultato:";
                recordPrecedenteText_text.text = "Record precedente:";
                nuovoRecord_text.text = "NUOVO RECORD!";
                coinsGuadagnatiText_text.text = "Coins ottenuti:";
                coinsTotaliText_text.text = "Coins totali:";

                suggerimentoPartenza1text.text = "Tieni premuto l'acceleratore";
                suggerimentoPartenza2text.text = "Quando finisce il countdown, premi il pulsante \"Rilascio Frizione\" per partire";

                suggerimentoSegnali1text.text = "Ci sono diversi segnali divisi per colore.\nEcco alcuni esempi:";
                suggerimentoSegnali2text.text = "Curva Facile Destra\n\n" + "Curva Difficile Sinistra" + "\n\n" + "Restringimento Medio Destra" + "\n\n" + "Salto Facile";
                suggerimentoSegnali3text.text = "Con questo pulsante modifichi la posizione della camera";
                suggerimentoSegnali4text.text = "Con questo pulsante ripristini l'auto al centro del tracciato sul checkpoint più vicino";
                suggerimentoSegnali5text.text = "Con questo pulsante esci dalla competizione";

                suggerimentoPrimoRally1text.text = "Benvenuto al tuo primo Rally!";
                suggerimentoPrimoRally2text.text = "Cerca di raggiungere il traguardo nel minor tempo possibile con le tecniche apprese in precedenza.";

                uscitaText_text.text = "Vuoi uscire?";
                yes_text.text = "Si";
                no_text.text = "No";
                break;
            case 2: //francese
                arrivo = "ARRIVÉ!";
                falsaPartenza = "FAUX DÉPART!";
                penalita = "PÉNALITÉ";
                carCrashed = "VOITURE DÉTRUITE";
                vai = "ALLEZ!";
                premiGas = "Appuyez sur l'accélérateur!";
                preparati = "Prépare-toi";

                risultatoText_text.text = "résultat:";
                recordPrecedenteText_text.text = "record précédent:";
                nuovoRecord_text.text = "NOUVEAU RECORD!";
                coinsGuadagnatiText_text.text = "Coins obtenues:";
                coinsTotaliText_text.text = "Coins totales:";

                suggerimentoPartenza1text.text = "Tenez l'accélérateur";
                suggerimentoPartenza2text.text = "Lorsque le compte à rebours se termine, appuyez sur le bouton \"Libération de l'embrayage\" pour démarrer";

                suggerimentoSegnali1text.text = "Il y a plusieurs signaux divisés par couleur.\nVoici quelques exemples:";
                suggerimentoSegnali2text.text = "virage à droite facile\n\n" + "Virage gauche difficile" + "\n\n" + "Rétrécissement moyenne droit" + "\n\n" + "Saut facile";
                suggerimentoSegnali3text.text = "Avec ce bouton, changez la position de la caméra";
                suggerimentoSegnali4text.text = "Avec ce bouton, réinitialiser la voiture au centre de la piste sur le point de contrôle le plus proche";
                suggerimentoSegnali5text.text = "Avec ce bouton, quittez la compétition";

                suggerimentoPrimoRally1text.text = "Bienvenue à votre premier Rallye!";
                suggerimentoPrimoRally2text.text = "Essayez d'atteindre la ligne d'arrivée dans les plus brefs délais avec les techniques précédemment apprises.";

                uscitaText_text.text = "Voulez-vous partir?";
                yes_text.text = "Oui";
                no_text.text = "Non";
                break;
            case 3: //tedesco
                arrivo = "ANGEKOMMEN!";
                falsaPartenza = "FALSCHE ABFAHRT!";
                penalita = "STRAFE";
                carCrashed = "AUTO ZERSTÖRT";
                vai = "GO!";
                premiGas = "Drücke auf das Gaspedal!";
                preparati = "Fertig machen";

                risultatoText_text.text = "Ergebnis:";
                recordPrecedenteText_text.text = "Vorheriger Datensatz:";
                nuovoRecord_text.text = "NEUER REKORD!";
                coinsGuadagnatiText_text.text = "Coins erhalten:";
                coinsTotaliText_text.text = "Gesamtcoins:";

                suggerimentoPartenza1text.text = "Halte das Gaspedal";
                suggerimentoPartenza2text.text = "Wenn der Countdown abgelaufen ist, drücken Sie die Taste \"Kupplungsfreigabe\" um zu gehen";

                suggerimentoSegnali1text.text = "Es gibt verschiedene Signale, die durch die Farbe geteilt sind.\nHier sind einige Beispiele:";
                suggerimentoSegnali2text.text = "Einfache rechte Kurve\n\n" + "Schwierige Kurve links " + "\n\n" + "Medium rechts schrumpfen" + "\n\n" + "Einfacher Sprung";
                suggerimentoSegnali3text.text = "Ändern Sie mit dieser Taste die Position der Kamera";
                suggerimentoSegnali4text.text = "Mit dieser Taste setzen Sie das Fahrzeug am nächsten Kontrollpunkt in die Mitte der Spur zurück";
                suggerimentoSegnali5text.text = "Mit dieser Schaltfläche verlassen Sie den Wettbewerb";

                suggerimentoPrimoRally1text.text = "Willkommen zu Ihrer ersten Rallye!";
                suggerimentoPrimoRally2text.text = "Versuchen Sie, mit den zuvor erlernten Techniken die Ziellinie in kürzester Zeit zu erreichen.";

                uscitaText_text.text = "Willst du gehen?";
                yes_text.text = "Ja";
                no_text.text = "Nein";
                break;
            case 4: //spagnolo
                arrivo = "LLEGADO!";
                falsaPartenza = "SALIDA EN FALSO!";
                penalita = "PENALIZACION";
                carCrashed = "COCHE DESTRUIDO";
                vai = "VAMOS!";
                premiGas = "Presione el acelerador!";
                preparati = "Prepararse";

                risultatoText_text.text = "Resultado:";
                recordPrecedenteText_text.text = "Registro anterior:";
                nuovoRecord_text.text = "NUEVO REGISTRO!";
                coinsGuadagnatiText_text.text = "Coins obtenidas:";
                coinsTotaliText_text.text = "Coins totales:";

                suggerimentoPartenza1text.text = "Mantenga el acelerador";
                suggerimentoPartenza2text.text = "Cuando la cuenta regresiva finaliza, presione el botón \"soltar el embrague\" para partir";

                suggerimentoSegnali1text.text = "Hay diferentes señales divididas por color.\nAquí hay algunos ejemplos:";
                suggerimentoSegnali2text.text = "Curva derecha fácil\n\n" + "Curva difícil izquierda" + "\n\n" + "Estrechamiento de la derecha media" + "\n\n" + "Salto fácil";
                suggerimentoSegnali3text.text = "Con este botón, cambie la posición de la cámara";
                suggerimentoSegnali4text.text = "Con este botón, restablece el automóvil al centro de la pista en el checkpoint más cercano";
                suggerimentoSegnali5text.text = "Con este botón, salga de la competencia";

                suggerimentoPrimoRally1text.text = "¡Bienvenido a tu primer Rally!";
                suggerimentoPrimoRally2text.text = "Trate de llegar a la línea de llegada en el menor tiempo posible con las técnicas aprendidas previamente.";

                uscitaText_text.text = "¿Quieres irte?";
                yes_text.text = "Si";
                no_text.text = "No";
                break;
        }
    }

    /// <summary>
    /// Stage list: each member's ordinal is the index used in the saved arrays, so adding or moving
    /// a member shifts the saved times and stars of every later stage.
    /// </summary>
    public enum VariabileTempi
    {
        /// <summary>
        /// 0 is a test level, 1 to 3 the driving school, and 4 to 48 fifteen regions of three
        /// stages each.
        /// </summary>
        level_test_time,

        //scuola guida
        scuolaGuidaPartenza, scuolaGuidaSegnali, scuolaGuidaPrimoRally,

        //italia
        timeTrial_italia1, timeTrial_italia2, timeTrial_italia3,

        //francia
        timeTrial_francia1, timeTrial_francia2, timeTrial_francia3,

        //grecia
        timeTrial_grecia1, timeTrial_grecia2, timeTrial_grecia3,

        //canada
        timeTrial_canada1, timeTrial_canada2, timeTrial_canada3,

        //michigan
        timeTrial_michigan1, timeTrial_michigan2, timeTrial_michigan3,

        //colorado
        timeTrial_colorado1, timeTrial_colorado2, timeTrial_colorado3,

        //kenya
        timeTrial_kenya1, timeTrial_kenya2, timeTrial_kenya3,

        //tanzania
        timeTrial_tanzania1, timeTrial_tanzania2, timeTrial_tanzania3,

        //rwanda
        timeTrial_rwanda1, timeTrial_rwanda2, timeTrial_rwanda3,

        //australia
        timeTrial_australia1, timeTrial_australia2, timeTrial_australia3,

        //nuova Zelanda
        timeTrial_nuovaZelanda1, timeTrial_nuovaZelanda2, timeTrial_nuovaZelanda3,

        //indonesia
        timeTrial_indonesia1, timeTrial_indonesia2, timeTrial_indonesia3,

        //scozia
        timeTrial_scozia1, timeTrial_scozia2, timeTrial_scozia3,

        //finlandia
        timeTrial_finlandia1, timeTrial_finlandia2, timeTrial_finlandia3,

        //norvegia
        timeTrial_norvegia1, timeTrial_norvegia2, timeTrial_norvegia3,
        
        /// <summary>
        /// Ordinals 49 to 63, outside the 4 to 48 ranges this class checks.
        /// </summary>
        timeTrial_rallyItalia, timeTrial_rallyFrancia, timeTrial_rallyGrecia, timeTrial_rallyCanada, timeTrial_rallyMichigan, timeTrial_rallyColorado, timeTrial_rallyKenya, timeTrial_rallyTanzania, timeTrial_rallyRwanda, timeTrial_rallyAustralia, timeTrial_rallyNuovaZelanda, timeTrial_rallyindonesia, timeTrial_rallyScozia, timeTrial_rallyFinlandia, timeTrial_rallyNorvegia
    };
}
