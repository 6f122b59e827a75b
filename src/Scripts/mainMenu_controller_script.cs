/*
 * Drives the main menu scene. Awake maps car ids to prefabs and seeds first-run defaults in player
 * prefs. Start shows the selected car frozen at the origin and, after a race, reopens the page
 * saved in paginaAperta. Other menu scripts steer it through public flags that Update applies,
 * most of them once and then cleared. Ownership, stars and cups are reread from prefs on each
 * call, so buyCar and checkAchievements always see the latest stored values.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class mainMenu_controller_script : MonoBehaviour
{
    // script ed editor
    public mainMenu_script MM_script;
    public mainMenu_DRIVE_script MMD_script;
    public mainMenu_CARSETUP_script CS_script;
    public AudioSource clickSound;
    public bool clickSospeso;               //true mentre il car setup riapplica i settaggi salvati
    public GameObject blurObj;
    public Transform[] posizioniCamera;     //una posizione della camera per ogni paginaVisualizzata
    public GameObject[] coppe;              //le 21 coppe di coppeArray
    public Text debugText;

    [Header("Auto")]
    public GameObject miniCooperS, lanciaFulvia1600FH, fiat131Abarth, fordEscortRS1800, lanciaStratos, renaultAlpineA110, porsche954ScRs, audiQuattroS1E2, fordRS200,
        peugeot205T16Evo2, lanciaDeltaS4, renaultR5MaxiTurbo, fordEscortRSCosworth, subaruImpresaGC8, lanciaDeltaHFIntegrale, toyotaCelicaST185, mitsubishiLancerEvoVIII, bmwE30;

    /// <summary>
    /// Its keys are the car ids used as carSelId and as indexes into the 29-slot autoPossedute
    /// array. Ids 3–6, 12–14 and 20–23 have no prefab.
    /// </summary>
    public Dictionary<int, GameObject> carDictionary = new Dictionary<int, GameObject>();
    public int carSelectedId;
    public GameObject carToInstantiate;
    public GameObject carInstantiated;

    [Header("Camera")]
    public int paginaVisualizzata;
    public bool spostoCamera;
    public bool toBlurCamera;
    public bool toBlurCameraOff;
    public bool carRotate;
    public bool resetRotation;
    public float velocitaRotazione = 10f;

    void Awake()
    {
        //----------DICTIONARY-----------
        carDictionary.Add(0, miniCooperS);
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

        //----------PRIMO AVVIO-----------
        if (!PlayerPrefs.HasKey("piloti"))
            PlayerPrefsX.SetStringArray("piloti", new string[] { "Rossi", "Bianchi", "Ferrari", "Colombo", "Ricci", "Marino", "Greco", "Bruno", "Gallo" });

        // The seven opponent lists are written together but checked only on autoPilotiBeginner, so
        // if that key exists all seven are skipped.
        if (!PlayerPrefs.HasKey("autoPilotiBeginner"))
        {
            PlayerPrefsX.SetIntArray("autoPilotiBeginner", autoPilotiTra(0, 4));
            PlayerPrefsX.SetIntArray("autoPilotiAmateur", autoPilotiTra(5, 12));
            PlayerPrefsX.SetIntArray("autoPilotiExpert", autoPilotiTra(13, 21));
            PlayerPrefsX.SetIntArray("autoPilotiPro", autoPilotiTra(22, 30));
            PlayerPrefsX.SetIntArray("autoPilotiToAmateur", autoPilotiTra(0, 12));
            PlayerPrefsX.SetIntArray("autoPilotiToExpert", autoPilotiTra(0, 21));
            PlayerPrefsX.SetIntArray("autoPilotiToPro", autoPilotiTra(0, 30));
        }

        if (!PlayerPrefs.HasKey("autoPossedute"))
        {
            int[] autoPossedute = new int[29];
            autoPossedute[0] = 1;       //la Mini c'è dal primo avvio
            PlayerPrefsX.SetIntArray("autoPossedute", autoPossedute);
        }

        if (!PlayerPrefs.HasKey("risoluzione"))
        {
            // Saved only on the first run. For 1920×1080 the ratio is 1.778; the float cast keeps
            // the division from truncating to 1.
            Resolution res = Screen.currentResolution;
            PlayerPrefsX.SetIntArray("risoluzione", new int[] { res.width, res.height });
            EncryptedPlayerPrefs.SetFloat("risoluzioneRatio", (float)res.width / res.height);
        }
    }

    // 9 auto per i piloti avversari, distribuite tra primo e ultimo id
    int[] autoPilotiTra(int primo, int ultimo)
    {
        int[] auto = new int[9];
        for (int i = 0; i < 9; i++)
            auto[i] = primo + i * (ultimo - primo) / 8;
        return auto;
    }

    void Start()
    {
        // carSelId reads 0 (the Mini) when unset; an id that is not a dictionary key makes the
        // indexer throw, and Start stops here.
        carSelectedId = EncryptedPlayerPrefs.GetInt("carSelId");
        carToInstantiate = carDictionary[carSelectedId];
        carInstantiated = Instantiate(carToInstantiate, new Vector3(0, 0, 0), Quaternion.identity);
        playerCar();

        //ritorno da una gara: riapro la pagina da cui si era partiti
        switch (EncryptedPlayerPrefs.GetInt("paginaAperta", 0))
        {
            case 1:
                MM_script.mainMenu_list.SetActive(false);
                MMD_script.drivingSchoolButton_pressed();
                break;
            case 2:
            case 5:
            case 6:
                MM_script.mainMenu_list.SetActive(false);
                // Pages 2, 5 and 6 reopen the list for the stored rally type; a type outside 0–2
                // only hides the main menu.
                int tipoRally = EncryptedPlayerPrefs.GetInt("tipoRallySelected", 0);
                if (tipoRally == 0) MMD_script.rallyStatiButton_pressed();
                if (tipoRally == 1) MMD_script.rallyContinentiButton_pressed();
                if (tipoRally == 2) MMD_script.worldRallyButton_pressed();
                break;
            case 3:
                MM_script.mainMenu_list.SetActive(false);
                MM_script.preGara_list.SetActive(true);
                paginaVisualizzata = 5;
                spostoCamera = true;
                break;
            case 4:
                MM_script.driveButton_pressed();
                break;
        }

        // Exactly one of the two one-shot flags is set, so the first Update switches the blur
        // object on or off to match the saved setting.
        bool conBlur = EncryptedPlayerPrefs.GetInt("cameraWithBlur", 0) == 1;
        toBlurCamera = conBlur;
        toBlurCameraOff = !conBlur;
    }

    void Update()
    {
        if (toBlurCamera)
        {
            blurObj.SetActive(true);
            toBlurCamera = false;
        }
        if (toBlurCameraOff)
        {
            blurObj.SetActive(false);
            toBlurCameraOff = false;
        }

        if (spostoCamera)
        {
            // paginaVisualizzata must be a valid index into posizioniCamera; the camera is found
            // by tag each time the flag is raised.
            Transform posizione = posizioniCamera[paginaVisualizzata];
            Transform mainCamera = GameObject.FindGameObjectWithTag("MainCamera").transform;
            mainCamera.position = posizione.position;
            mainCamera.rotation = posizione.rotation;
            spostoCamera = false;
        }

        if (carInstantiated != null)
        {
            if (carRotate)
            {
                Vector3 rotazione = carInstantiated.transform.rotation.eulerAngles;
                // velocitaRotazione is in degrees per second around y: at 10, a 1/60 s frame turns
                // the car about 0.17°.
                carInstantiated.transform.rotation = Quaternion.Euler(rotazione.x, rotazione.y + velocitaRotazione * Time.deltaTime, rotazione.z);
            }
            if (resetRotation)
            {
                // The reset comes after the rotation step, so for that frame the reset wins;
                // carRotate keeps turning the car from identity afterwards.
                carInstantiated.transform.rotation = Quaternion.identity;
                resetRotation = false;
            }
        }
    }

    // l'auto mostrata nel menu resta ferma
    public void playerCar()
    {
        // The prefab must carry RCC_CarControllerV3 with rigid set. Turning off canControl and
        // making the body kinematic without gravity keep the car where Start placed it.
        RCC_CarControllerV3 carController = carInstantiated.GetComponent<RCC_CarControllerV3>();
        carController.canControl = false;
        carController.rigid.isKinematic = true;
        carController.rigid.useGravity = false;
    }

    public void playClick()
    {
        if (!clickSospeso) clickSound.Play();
    }

    public bool carMine(int carId)
    {
        // A missing key reads as 29 zeros (nothing owned), and carId must fall in 0 to 28.
        int[] autoPossedute = PlayerPrefsX.GetIntArray("autoPossedute", 0, 29);
        return autoPossedute[carId] == 1;
    }

    public void buyCar(int carId)
    {
        int[] autoPossedute = PlayerPrefsX.GetIntArray("autoPossedute", 0, 29);
        // Buying an owned car writes the same 1 again; the achievement check runs afterwards, so
        // tutteAuto counts the new car.
        autoPossedute[carId] = 1;
        PlayerPrefsX.SetIntArray("autoPossedute", autoPossedute);
        checkAchievements();
    }

    /// <summary>
    /// tutteAuto becomes 1 only when all 18 dictionary ids are owned; slots with no prefab are
    /// ignored.
    /// </summary>
    public void checkAchievements()
    {
        // tutte le auto possedute
        EncryptedPlayerPrefs.SetInt("tutteAuto", carDictionary.Keys.All(carMine) ? 1 : 0);

        // media delle stelle delle prove rally giocate
        int[] levelsStars = PlayerPrefsX.GetIntArray("levelsStars", 0, 100);
        float[] levelsTimers = PlayerPrefsX.GetFloatArray("levelsTimers", 0f, 100);
        int stelle = 0;
        int proveGiocate = 0;
        // Stages 4 to 48 are the rally stages, and a stage counts as played when its time is above
        // 0. Mathf.RoundToInt rounds halves to even: stars 3 and 2 average 2.5 and store 2, while
        // 3, 3 and 2 average 2.67 and store 3.
        for (int i = 4; i <= 48; i++)
        {
            if (levelsTimers[i] > 0)
            {
                stelle += levelsStars[i];
                proveGiocate++;
            }
        }
        // With no played stage, 0 is stored instead of dividing by zero.
        EncryptedPlayerPrefs.SetInt("stelleAchie", proveGiocate == 0 ? 0 : Mathf.RoundToInt((float)stelle / proveGiocate));
    }

    public void mostraCoppe()
    {
        int[] coppeArray = PlayerPrefsX.GetIntArray("coppeArray", 0, 21);
        // A missing key reads as 21 zeros, so all cups start hidden; coppe must not be longer than
        // the stored array.
        for (int i = 0; i < coppe.Length; i++)
            coppe[i].SetActive(coppeArray[i] != 0);
    }
}
