/*
 * Runs the car setup screen of the main menu, where the player picks headlights, tyre type,
 * gearbox, suspension stiffness and suspension height across four pages browsed with left and
 * right arrows. Each choice button writes its value to EncryptedPlayerPrefs at once and restyles
 * its group so only the chosen button shows the pressed sprite and color; tyre and headlight
 * choices also switch objects on the car tagged Player, and height choices set its suspension
 * distances. checkSettaggi loads the stored values into fields, which then hold the settings as
 * they were when the screen was shown, and replays the matching handlers. Leaving without saving
 * writes those fields back and replays them, while Done keeps the live values and returns to the
 * pre-race list or goes on to the race.
 */
using UnityEngine;
using UnityEngine.UI;

public class mainMenu_CARSETUP_script : MonoBehaviour
{

    /// <summary>
    /// Pre-race list shown again whenever this screen is closed by Done or by a confirmed exit.
    /// </summary>
    public GameObject preGara_list;
    /// <summary>
    /// Main menu controller: plays the click sounds, and its clickSospeso, paginaVisualizzata and
    /// spostoCamera fields are set from here.
    /// </summary>
    public mainMenu_controller_script MMC_script;
    /// <summary>
    /// Used only when Done is pressed during the pre-race shortcut, to go straight on to the race.
    /// </summary>
    public controller_PREGARA_script C_pregara_script;
    private carAttribute_script CA_script;
    /// <summary>
    /// Receives the suspension distances from the height handlers; it is read from the Player car
    /// in checkSettaggi, so that must run before any height handler.
    /// </summary>
    private RCC_CarControllerV3 carController;
    private GameObject car;

    /// <summary>
    /// Car parts switched by the headlight and tyre handlers, filled from carAttribute_script in
    /// checkSettaggi. After any tyre handler, exactly one of the three tyre arrays has its objects
    /// active.
    /// </summary>
    private GameObject fanaliObj;
    private GameObject[] gommeTarmacObj;
    private GameObject[] gommeGravelObj;
    private GameObject[] gommeMudObj;

    /// <summary>
    /// Values loaded by the last checkSettaggi. The button handlers never update them, so while the
    /// screen is open they keep the settings it was shown with, which exitNoSaveYes_pressed writes
    /// back.
    /// </summary>
    private int fanali;
    private int gomme;
    private int cambio;
    private int sospRigidita;
    private int sospAltezza;

    [Header("Pagine del setup")]
    public GameObject paginaGomme;
    public GameObject paginaCambio;
    public GameObject paginaSospensioniRigidita;
    public GameObject paginaSospensioniAltezza;
    /// <summary>
    /// Confirmation prompt for leaving without saving; hidden in Start and shown by
    /// exitButton_pressed.
    /// </summary>
    public GameObject exitNoSavePanel;

    [Header("Roba pulsanti")]
    public Sprite bottoni;
    public Color bottoniColor;
    public Sprite bottoniPremuti;
    public Color bottoniColorPremuti;

    [Header("Pulsanti")]
    public Button gommeTarmac;
    public Button gommeGravel;
    public Button gommeSnow;
    public Button cambioLong;
    public Button cambioMedium;
    public Button cambioShort;
    public Button sospensioniHard;
    public Button sospensioniMedium;
    public Button sospensioniSoft;
    public Button sospensioniAltezzaHigh;
    public Button sospensioniAltezzaMedium;
    public Button sospensioniAltezzaLow;
    public Button headLights;


    /// <summary>
    /// Scratch copy of a button's ColorBlock. ColorBlock is a struct, so each handler reads
    /// button.colors, edits the copy and assigns it back; without the assignment nothing would
    /// change on screen. Normal, highlighted and pressed colors are set alike so hovering or
    /// clicking does not alter a button's look.
    /// </summary>
    private ColorBlock cb;


    /// <summary>
    /// Current page, kept in 0..3 by the arrow handlers: 0 tyres, 1 gearbox, 2 stiffness, 3 height.
    /// It starts at 0 and OnEnable does not reset it, so the screen reopens on the last page shown.
    /// </summary>
    private int paginaNumber;

    [Header("PANNELLI INFO")]
    public GameObject carInfo1;
    public GameObject carInfo2;
    public GameObject carInfo3;
    public GameObject carInfo4;
    public GameObject headlightInfo;

    /// <summary>
    /// Shows the page for paginaNumber and hides the prompt and info panels. In Unity OnEnable runs
    /// before Start on first activation, so checkSettaggi runs twice then; the second pass reads
    /// the same stored values and gives the same result.
    /// </summary>
    void Start()
    {
        visualizzaPagina();
        exitNoSavePanel.SetActive(false);

        carInfo1.SetActive(false);
        carInfo2.SetActive(false);
        carInfo3.SetActive(false);
        carInfo4.SetActive(false);
        headlightInfo.SetActive(false);

        checkSettaggi();
    }

    /// <summary>
    /// Re-reads the stored settings each time the screen is shown, so the buttons and the car match
    /// what is saved.
    /// </summary>
    void OnEnable()
    {
        checkSettaggi();
    }


    /// <summary>
    /// Loads the five settings, defaulting on a first run to lights off, tarmac tyres and the
    /// middle option for gearbox, stiffness and height, then finds the Player car and replays the
    /// handlers for those values. The handlers write back the same values they were given, so the
    /// fields and the stored prefs agree afterwards.
    /// </summary>
    public void checkSettaggi()
    {
        fanali = EncryptedPlayerPrefs.GetInt("timeTrialFanali", 0);
        gomme = EncryptedPlayerPrefs.GetInt("timeTrialGomme", 0);
        cambio = EncryptedPlayerPrefs.GetInt("timeTrialCambio", 1);
        sospRigidita = EncryptedPlayerPrefs.GetInt("timeTrialSospRigidita", 1);
        sospAltezza = EncryptedPlayerPrefs.GetInt("timeTrialSospAltezza", 1);

        // The car is looked up on every call, so a car that replaced the previous Player object is
        // picked up the next time the screen is shown.
        car = GameObject.FindGameObjectWithTag("Player");

        // When no object has the Player tag, the part references are cleared instead of keeping
        // parts of an earlier car.
        if (car != null)
        {
            CA_script = car.GetComponent<carAttribute_script>();
            fanaliObj = CA_script.fanali;
            gommeTarmacObj = CA_script.gommeTarmac;
            gommeGravelObj = CA_script.gommeGravel;
            gommeMudObj = CA_script.gommeMud;

            carController = car.GetComponent<RCC_CarControllerV3>();

        }

        else
        {
            fanaliObj = null;
            gommeTarmacObj = null;
            gommeGravelObj = null;
            gommeMudObj = null;

        }
       






        // Headlights are applied directly here rather than through headLights_pressed, which
        // toggles instead of setting a value. A stored value other than 0 or 1 matches neither
        // branch and leaves the button and lights as they were.
        if (fanali == 0)
        {
            cb = headLights.colors;
            cb.normalColor = bottoniColor;
            cb.highlightedColor = bottoniColor;
            cb.pressedColor = bottoniColor;
            headLights.colors = cb;
            headLights.GetComponent<Image>().sprite = bottoni;
            fanaliObj.SetActive(false);
        }
        if (fanali == 1)
        {
            cb = headLights.colors;
            cb.normalColor = bottoniColorPremuti;
            cb.highlightedColor = bottoniColorPremuti;
            cb.pressedColor = bottoniColorPremuti;
            headLights.colors = cb;
            headLights.GetComponent<Image>().sprite = bottoniPremuti;
            fanaliObj.SetActive(true);
        }




        // i pulsanti riapplicano i settaggi salvati: nessun click senza pressione
        MMC_script.clickSospeso = true;
        // Each switch calls the same handler a click would, so the stored value, the button styles
        // and the car are set in one step. A value outside 0..2 matches no case and leaves that
        // group as it was.
        switch (gomme)
        {
            case 0:
                gommeTarmac_pressed();
                break;
            case 1:
                gommeGravel_pressed();
                break;
            case 2:
                gommeSnow_pressed();
                break;


        }

        switch (cambio)
        {
            case 0:
                cambioShort_pressed();
                break;
            case 1:
                cambioMedium_pressed();
                break;
            case 2:
                cambioLong_pressed();
                break;


        }

        switch (sospRigidita)
        {
            case 0:
                sospensioniSoft_pressed();
                break;
            case 1:
                sospensioniMedium_pressed();
                break;
            case 2:
                sospensioniHard_pressed();
                break;


        }

        // Height is the only group here that also moves the car's suspension; the gearbox and
        // stiffness handlers only store and restyle.
        switch (sospAltezza)
        {
            case 0:
                sospensioniAltezzaLow_pressed();
                break;
            case 1:
                sospensioniAltezzaMedium_pressed();
                break;
            case 2:
                sospensioniAltezzaHigh_pressed();
                break;


        }
        // Cleared after the replay so that later real presses play their click.
        MMC_script.clickSospeso = false;

    }


    ///<summary>
    ///PAGINE CAMBIO E GOMME
    ///</summary>
    public void leftButton_pressed()
    {
        // Steps back one page with wrap-around: from 0 the value becomes -1, is reset to 3, and
        // the height page is shown.
        MMC_script.playClick();
        paginaNumber--;

        if (paginaNumber < 0)
        {
            paginaNumber = 3;
        }

        visualizzaPagina();
    }

    public void rightButton_pressed()
    {
        MMC_script.playClick();
        // Steps forward with wrap-around: from 3 the value becomes 4, is reset to 0, and the tyres
        // page is shown.
        paginaNumber++;

        if (paginaNumber > 3)
        {
            paginaNumber = 0;
        }

        visualizzaPagina();
    }

    public void visualizzaPagina()
    {
        // Activates only the page for paginaNumber; any other value matches no case and leaves the
        // pages as they were.
        switch (paginaNumber)
        {
            //GOMME
            case 0:
                paginaGomme.SetActive(true);
                paginaCambio.SetActive(false);
                paginaSospensioniRigidita.SetActive(false);
                paginaSospensioniAltezza.SetActive(false);
                break;

            //CAMBIO
            case 1:
                paginaGomme.SetActive(false);
                paginaCambio.SetActive(true);
                paginaSospensioniRigidita.SetActive(false);
                paginaSospensioniAltezza.SetActive(false);
                break;

            //SOSPENSIONI RIGIDITA
            case 2:
                paginaGomme.SetActive(false);
                paginaCambio.SetActive(false);
                paginaSospensioniRigidita.SetActive(true);
                paginaSospensioniAltezza.SetActive(false);
                break;

            //SOSPENSIONI ALTEZZA
            case 3:
                paginaGomme.SetActive(false);
                paginaCambio.SetActive(false);
                paginaSospensioniRigidita.SetActive(false);
                paginaSospensioniAltezza.SetActive(true);
                break;
        }
    }



    ///<summary>
    ///PULSANTI ESCI E FATTO
    ///</summary>
    public void exitButton_pressed()
    {
        // Only asks for confirmation; nothing is reverted until exitNoSaveYes_pressed.
        MMC_script.playClick();
        exitNoSavePanel.SetActive(true);
    }

    public void doneButton_pressed()
    {
        // garaDiretta is 1 when the screen was reached through the pre-race shortcut. The flag is
        // cleared before handing over so a later Done takes the normal path, and that branch
        // neither plays a click nor returns to the list. No settings are written here because each
        // handler has already stored its value.
        int garaDiretta = EncryptedPlayerPrefs.GetInt("garaDiretta", 0);

        //serve alla scorciatoia che porta dalla pre-gara al setup e poi di nuovo alla pre-gara
        if (garaDiretta == 1)
        {

            EncryptedPlayerPrefs.SetInt("garaDiretta", 0);
            C_pregara_script.raceButtonFin_pressed();
        }

        else
        {
            // Normal path: hide this screen, show the pre-race list, then set paginaVisualizzata
            // to 5 and spostoCamera on the main controller.
            MMC_script.playClick();
            this.gameObject.SetActive(false);
            preGara_list.SetActive(true);

            MMC_script.paginaVisualizzata = 5;
            MMC_script.spostoCamera = true;


        }

       

    }

    /// <summary>
    /// Confirmed exit without saving. The fields still hold the values read when the screen was
    /// shown, so writing them back undoes every change made since, and checkSettaggi then replays
    /// them onto the buttons and the car. It is a direct call, so it runs even though this object
    /// was just deactivated. The shortcut flag is cleared last so the next visit takes the normal
    /// Done path.
    /// </summary>
    public void exitNoSaveYes_pressed()
    {
        MMC_script.playClick();
        exitNoSavePanel.SetActive(false);

        this.gameObject.SetActive(false);
        preGara_list.SetActive(true);

        MMC_script.paginaVisualizzata = 5;
        MMC_script.spostoCamera = true;

        EncryptedPlayerPrefs.SetInt("timeTrialFanali", fanali);
        EncryptedPlayerPrefs.SetInt("timeTrialGomme", gomme);
        EncryptedPlayerPrefs.SetInt("timeTrialCambio", cambio);
        EncryptedPlayerPrefs.SetInt("timeTrialSospRigidita", sospRigidita);
        EncryptedPlayerPrefs.SetInt("timeTrialSospAltezza", sospAltezza);

        checkSettaggi();
        EncryptedPlayerPrefs.SetInt("garaDiretta", 0);
    }

    public void exitNoSaveNo_pressed()
    {
        // Closes the prompt and stays on the screen; the changes already stored remain.
        MMC_script.playClick();
        exitNoSavePanel.SetActive(false);
    }




    ///<summary>
    ///FANALI
    ///</summary>
    public void headLights_pressed()
    {
        // Toggles based on the stored value rather than the fanali field, so the field keeps its
        // snapshot. The second test uses the local read taken before the write, so a press from 0
        // sets 1 and does not fall through to set 0 again; with a stored value other than 0 or 1 a
        // press only plays the click.
        MMC_script.playClick();

        int statoFanali = EncryptedPlayerPrefs.GetInt("timeTrialFanali", 0);
        if (statoFanali == 0)
        {
            EncryptedPlayerPrefs.SetInt("timeTrialFanali", 1);

            cb = headLights.colors;
            cb.normalColor = bottoniColorPremuti;
            cb.highlightedColor = bottoniColorPremuti;
            cb.pressedColor = bottoniColorPremuti;
            headLights.colors = cb;
            headLights.GetComponent<Image>().sprite = bottoniPremuti;

            fanaliObj.SetActive(true);


        }
        if (statoFanali == 1)
        {
            EncryptedPlayerPrefs.SetInt("timeTrialFanali", 0);

            cb = headLights.colors;
            cb.normalColor = bottoniColor;
            cb.highlightedColor = bottoniColor;
            cb.pressedColor = bottoniColor;
            headLights.colors = cb;
            headLights.GetComponent<Image>().sprite = bottoni;

            fanaliObj.SetActive(false);


        }
    }




    ///<summary>
    ///CONTROLLO GOMME 
    ///</summary>
    public void gommeTarmac_pressed()
    {
        // Stores 0, marks Tarmac as selected and the other two as unselected, then enables only
        // the tarmac tyre objects and disables the gravel and mud sets.
        MMC_script.playClick();
        EncryptedPlayerPrefs.SetInt("timeTrialGomme", 0);

        cb = gommeTarmac.colors;
        cb.normalColor = bottoniColorPremuti;
        cb.highlightedColor = bottoniColorPremuti;
        cb.pressedColor = bottoniColorPremuti;
        gommeTarmac.colors = cb;
        gommeTarmac.GetComponent<Image>().sprite = bottoniPremuti;

        cb = gommeGravel.colors;
        cb.normalColor = bottoniColor;
        cb.highlightedColor = bottoniColor;
        cb.pressedColor = bottoniColor;
        gommeGravel.colors = cb;
        gommeGravel.GetComponent<Image>().sprite = bottoni;

        cb = gommeSnow.colors;
        cb.normalColor = bottoniColor;
        cb.highlightedColor = bottoniColor;
        cb.pressedColor = bottoniColor;
        gommeSnow.colors = cb;
        gommeSnow.GetComponent<Image>().sprite = bottoni;


        // Each loop covers its whole array, so an empty array is simply skipped and the order of
        // the three loops does not matter.
        for (int i = 0; i < gommeTarmacObj.Length; i++)
        {
            gommeTarmacObj[i].SetActive(true);
        }

        for (int i = 0; i < gommeGravelObj.Length; i++)
        {
            gommeGravelObj[i].SetActive(false);
        }

        for (int i = 0; i < gommeMudObj.Length; i++)
        {
            gommeMudObj[i].SetActive(false);
        }

    }

    /// <summary>
    /// Same pattern with value 1: Gravel is marked selected and only the gravel tyre objects stay
    /// active.
    /// </summary>
    public void gommeGravel_pressed()
    {
        MMC_script.playClick();
        EncryptedPlayerPrefs.SetInt("timeTrialGomme", 1);

        cb = gommeTarmac.colors;
        cb.normalColor = bottoniColor;
        cb.highlightedColor = bottoniColor;
        cb.pressedColor = bottoniColor;
        gommeTarmac.colors = cb;
        gommeTarmac.GetComponent<Image>().sprite = bottoni;

        cb = gommeGravel.colors;
        cb.normalColor = bottoniColorPremuti;
        cb.highlightedColor = bottoniColorPremuti;
        cb.pressedColor = bottoniColorPremuti;
        gommeGravel.colors = cb;
        gommeGravel.GetComponent<Image>().sprite = bottoniPremuti;

        cb = gommeSnow.colors;
        cb.normalColor = bottoniColor;
        cb.highlightedColor = bottoniColor;
        cb.pressedColor = bottoniColor;
        gommeSnow.colors = cb;
        gommeSnow.GetComponent<Image>().sprite = bottoni;

        for (int i = 0; i < gommeTarmacObj.Length; i++)
        {
            gommeTarmacObj[i].SetActive(false);
        }

        for (int i = 0; i < gommeGravelObj.Length; i++)
        {
            gommeGravelObj[i].SetActive(true);
        }

        for (int i = 0; i < gommeMudObj.Length; i++)
        {
            gommeMudObj[i].SetActive(false);
        }
    }

    /// <summary>
    /// Value 2 pairs the Snow button with the gommeMud objects, which are the only set left active.
    /// </summary>
    public void gommeSnow_pressed()
    {
        MMC_script.playClick();
        EncryptedPlayerPrefs.SetInt("timeTrialGomme", 2);

        cb = gommeTarmac.colors;
        cb.normalColor = bottoniColor;
        cb.highlightedColor = bottoniColor;
        cb.pressedColor = bottoniColor;
        gommeTarmac.colors = cb;
        gommeTarmac.GetComponent<Image>().sprite = bottoni;

        cb = gommeGravel.colors;
        cb.normalColor = bottoniColor;
        cb.highlightedColor = bottoniColor;
        cb.pressedColor = bottoniColor;
        gommeGravel.colors = cb;
        gommeGravel.GetComponent<Image>().sprite = bottoni;

        cb = gommeSnow.colors;
        cb.normalColor = bottoniColorPremuti;
        cb.highlightedColor = bottoniColorPremuti;
        cb.pressedColor = bottoniColorPremuti;
        gommeSnow.colors = cb;
        gommeSnow.GetComponent<Image>().sprite = bottoniPremuti;

        for (int i = 0; i < gommeTarmacObj.Length; i++)
        {
            gommeTarmacObj[i].SetActive(false);
        }

        for (int i = 0; i < gommeGravelObj.Length; i++)
        {
            gommeGravelObj[i].SetActive(false);
        }

        for (int i = 0; i < gommeMudObj.Length; i++)
        {
            gommeMudObj[i].SetActive(true);
        }
    }



    ///<summary>
    ///CONTROLLO CAMBIO
    ///</summary>
    public void cambioShort_pressed()
    {
        // Gearbox choice stores 0 for short, 1 for medium, 2 for long and restyles the three
        // buttons; this class passes nothing to the car for it.
        MMC_script.playClick();
        EncryptedPlayerPrefs.SetInt("timeTrialCambio", 0);

        cb = cambioShort.colors;
        cb.normalColor = bottoniColorPremuti;
        cb.highlightedColor = bottoniColorPremuti;
        cb.pressedColor = bottoniColorPremuti;
        cambioShort.colors = cb;
        cambioShort.GetComponent<Image>().sprite = bottoniPremuti;

        cb = cambioMedium.colors;
        cb.normalColor = bottoniColor;
        cb.highlightedColor = bottoniColor;
        cb.pressedColor = bottoniColor;
        cambioMedium.colors = cb;
        cambioMedium.GetComponent<Image>().sprite = bottoni;

        cb = cambioLong.colors;
        cb.normalColor = bottoniColor;
        cb.highlightedColor = bottoniColor;
        cb.pressedColor = bottoniColor;
        cambioLong.colors = cb;
        cambioLong.GetComponent<Image>().sprite = bottoni;


    }

    /// <summary>
    /// Stores 1 and marks Medium as the only selected gearbox button.
    /// </summary>
    public void cambioMedium_pressed()
    {
        MMC_script.playClick();
        EncryptedPlayerPrefs.SetInt("timeTrialCambio", 1);

        cb = cambioShort.colors;
        cb.normalColor = bottoniColor;
        cb.highlightedColor = bottoniColor;
        cb.pressedColor = bottoniColor;
        cambioShort.colors = cb;
        cambioShort.GetComponent<Image>().sprite = bottoni;

        cb = cambioMedium.colors;
        cb.normalColor = bottoniColorPremuti;
        cb.highlightedColor = bottoniColorPremuti;
        cb.pressedColor = bottoniColorPremuti;
        cambioMedium.colors = cb;
        cambioMedium.GetComponent<Image>().sprite = bottoniPremuti;

        cb = cambioLong.colors;
        cb.normalColor = bottoniColor;
        cb.highlightedColor = bottoniColor;
        cb.pressedColor = bottoniColor;
        cambioLong.colors = cb;
        cambioLong.GetComponent<Image>().sprite = bottoni;

    }

    /// <summary>
    /// Stores 2 and marks Long as the only selected gearbox button.
    /// </summary>
    public void cambioLong_pressed()
    {
        MMC_script.playClick();
        EncryptedPlayerPrefs.SetInt("timeTrialCambio", 2);

        cb = cambioShort.colors;
        cb.normalColor = bottoniColor;
        cb.highlightedColor = bottoniColor;
        cb.pressedColor = bottoniColor;
        cambioShort.colors = cb;
        cambioShort.GetComponent<Image>().sprite = bottoni;

        cb = cambioMedium.colors;
        cb.normalColor = bottoniColor;
        cb.highlightedColor = bottoniColor;
        cb.pressedColor = bottoniColor;
        cambioMedium.colors = cb;
        cambioMedium.GetComponent<Image>().sprite = bottoni;

        cb = cambioLong.colors;
        cb.normalColor = bottoniColorPremuti;
        cb.highlightedColor = bottoniColorPremuti;
        cb.pressedColor = bottoniColorPremuti;
        cambioLong.colors = cb;
        cambioLong.GetComponent<Image>().sprite = bottoniPremuti;

    }


    ///<summary>
    ///CONTROLLO SOSPENSIONI
    ///</summary>
    public void sospensioniSoft_pressed()
    {
        // Stiffness, like the gearbox, is only stored (0 soft, 1 medium, 2 hard) and shown; this
        // class passes nothing to the car controller for it.
        MMC_script.playClick();
        EncryptedPlayerPrefs.SetInt("timeTrialSospRigidita", 0);

        cb = sospensioniSoft.colors;
        cb.normalColor = bottoniColorPremuti;
        cb.highlightedColor = bottoniColorPremuti;
        cb.pressedColor = bottoniColorPremuti;
        sospensioniSoft.colors = cb;
        sospensioniSoft.GetComponent<Image>().sprite = bottoniPremuti;

        cb = sospensioniMedium.colors;
        cb.normalColor = bottoniColor;
        cb.highlightedColor = bottoniColor;
        cb.pressedColor = bottoniColor;
        sospensioniMedium.colors = cb;
        sospensioniMedium.GetComponent<Image>().sprite = bottoni;

        cb = sospensioniHard.colors;
        cb.normalColor = bottoniColor;
        cb.highlightedColor = bottoniColor;
        cb.pressedColor = bottoniColor;
        sospensioniHard.colors = cb;
        sospensioniHard.GetComponent<Image>().sprite = bottoni;


    }

    /// <summary>
    /// Stores 1 and marks Medium as the only selected stiffness button.
    /// </summary>
    public void sospensioniMedium_pressed()
    {
        MMC_script.playClick();
        EncryptedPlayerPrefs.SetInt("timeTrialSospRigidita", 1);

        cb = sospensioniSoft.colors;
        cb.normalColor = bottoniColor;
        cb.highlightedColor = bottoniColor;
        cb.pressedColor = bottoniColor;
        sospensioniSoft.colors = cb;
        sospensioniSoft.GetComponent<Image>().sprite = bottoni;

        cb = sospensioniMedium.colors;
        cb.normalColor = bottoniColorPremuti;
        cb.highlightedColor = bottoniColorPremuti;
        cb.pressedColor = bottoniColorPremuti;
        sospensioniMedium.colors = cb;
        sospensioniMedium.GetComponent<Image>().sprite = bottoniPremuti;

        cb = sospensioniHard.colors;
        cb.normalColor = bottoniColor;
        cb.highlightedColor = bottoniColor;
        cb.pressedColor = bottoniColor;
        sospensioniHard.colors = cb;
        sospensioniHard.GetComponent<Image>().sprite = bottoni;


    }

    /// <summary>
    /// Stores 2 and marks Hard as the only selected stiffness button.
    /// </summary>
    public void sospensioniHard_pressed()
    {
        MMC_script.playClick();
        EncryptedPlayerPrefs.SetInt("timeTrialSospRigidita", 2);

        cb = sospensioniSoft.colors;
        cb.normalColor = bottoniColor;
        cb.highlightedColor = bottoniColor;
        cb.pressedColor = bottoniColor;
        sospensioniSoft.colors = cb;
        sospensioniSoft.GetComponent<Image>().sprite = bottoni;

        cb = sospensioniMedium.colors;
        cb.normalColor = bottoniColor;
        cb.highlightedColor = bottoniColor;
        cb.pressedColor = bottoniColor;
        sospensioniMedium.colors = cb;
        sospensioniMedium.GetComponent<Image>().sprite = bottoni;

        cb = sospensioniHard.colors;
        cb.normalColor = bottoniColorPremuti;
        cb.highlightedColor = bottoniColorPremuti;
        cb.pressedColor = bottoniColorPremuti;
        sospensioniHard.colors = cb;
        sospensioniHard.GetComponent<Image>().sprite = bottoniPremuti;


    }





    /// <summary>
    /// Height 0 (low) stores the choice, restyles the three height buttons and applies a suspension
    /// distance to the car.
    /// </summary>
    public void sospensioniAltezzaLow_pressed()
    {
        MMC_script.playClick();
        EncryptedPlayerPrefs.SetInt("timeTrialSospAltezza", 0);

        cb = sospensioniAltezzaLow.colors;
        cb.normalColor = bottoniColorPremuti;
        cb.highlightedColor = bottoniColorPremuti;
        cb.pressedColor = bottoniColorPremuti;
        sospensioniAltezzaLow.colors = cb;
        sospensioniAltezzaLow.GetComponent<Image>().sprite = bottoniPremuti;

        cb = sospensioniAltezzaMedium.colors;
        cb.normalColor = bottoniColor;
        cb.highlightedColor = bottoniColor;
        cb.pressedColor = bottoniColor;
        sospensioniAltezzaMedium.colors = cb;
        sospensioniAltezzaMedium.GetComponent<Image>().sprite = bottoni;

        cb = sospensioniAltezzaHigh.colors;
        cb.normalColor = bottoniColor;
        cb.highlightedColor = bottoniColor;
        cb.pressedColor = bottoniColor;
        sospensioniAltezzaHigh.colors = cb;
        sospensioniAltezzaHigh.GetComponent<Image>().sprite = bottoni;



        // The same distance goes to the front and rear axles, and it grows with the choice: 0.3
        // low, 0.35 medium, 0.42 high. It uses carController as found by the last checkSettaggi.
        RCC_Customization.SetFrontSuspensionsDistances(carController, 0.3f);
        RCC_Customization.SetRearSuspensionsDistances(carController, 0.3f);

    }

    public void sospensioniAltezzaMedium_pressed()
    {
        MMC_script.playClick();
        EncryptedPlayerPrefs.SetInt("timeTrialSospAltezza", 1);

        cb = sospensioniAltezzaLow.colors;
        cb.normalColor = bottoniColor;
        cb.highlightedColor = bottoniColor;
        cb.pressedColor = bottoniColor;
        sospensioniAltezzaLow.colors = cb;
        sospensioniAltezzaLow.GetComponent<Image>().sprite = bottoni;

        cb = sospensioniAltezzaMedium.colors;
        cb.normalColor = bottoniColorPremuti;
        cb.highlightedColor = bottoniColorPremuti;
        cb.pressedColor = bottoniColorPremuti;
        sospensioniAltezzaMedium.colors = cb;
        sospensioniAltezzaMedium.GetComponent<Image>().sprite = bottoniPremuti;

        cb = sospensioniAltezzaHigh.colors;
        cb.normalColor = bottoniColor;
        cb.highlightedColor = bottoniColor;
        cb.pressedColor = bottoniColor;
        sospensioniAltezzaHigh.colors = cb;
        sospensioniAltezzaHigh.GetComponent<Image>().sprite = bottoni;


        // Medium height: 0.35 on both axles, matching the default stored value 1.
        RCC_Customization.SetFrontSuspensionsDistances(carController, 0.35f);
        RCC_Customization.SetRearSuspensionsDistances(carController, 0.35f);
    }

    public void sospensioniAltezzaHigh_pressed()
    {
        MMC_script.playClick();
        EncryptedPlayerPrefs.SetInt("timeTrialSospAltezza", 2);

        cb = sospensioniAltezzaLow.colors;
        cb.normalColor = bottoniColor;
        cb.highlightedColor = bottoniColor;
        cb.pressedColor = bottoniColor;
        sospensioniAltezzaLow.colors = cb;
        sospensioniAltezzaLow.GetComponent<Image>().sprite = bottoni;

        cb = sospensioniAltezzaMedium.colors;
        cb.normalColor = bottoniColor;
        cb.highlightedColor = bottoniColor;
        cb.pressedColor = bottoniColor;
        sospensioniAltezzaMedium.colors = cb;
        sospensioniAltezzaMedium.GetComponent<Image>().sprite = bottoni;

        cb = sospensioniAltezzaHigh.colors;
        cb.normalColor = bottoniColorPremuti;
        cb.highlightedColor = bottoniColorPremuti;
        cb.pressedColor = bottoniColorPremuti;
        sospensioniAltezzaHigh.colors = cb;
        sospensioniAltezzaHigh.GetComponent<Image>().sprite = bottoniPremuti;

        // High height: 0.42 on both axles, the largest of the three distances.
        RCC_Customization.SetFrontSuspensionsDistances(carController, 0.42f);
        RCC_Customization.SetRearSuspensionsDistances(carController, 0.42f);
    }



    ///<summary>
    ///INFO BUTTON
    ///</summary>
    public void infoButton_pressed()
    {
        MMC_script.playClick();

        // Opens the info panel for the current page; on page 2, for example, carInfo3 is shown and
        // the other three are hidden. headlightInfo is shown with every page.
        switch (paginaNumber)
        {
            //GOMME
            case 0:
                carInfo1.SetActive(true);
                carInfo2.SetActive(false);
                carInfo3.SetActive(false);
                carInfo4.SetActive(false);
                headlightInfo.SetActive(true);

                break;

            //CAMBIO
            case 1:
                carInfo1.SetActive(false);
                carInfo2.SetActive(true);
                carInfo3.SetActive(false);
                carInfo4.SetActive(false);
                headlightInfo.SetActive(true);
                break;

            //SOSPENSIONI RIGIDITA
            case 2:
                carInfo1.SetActive(false);
                carInfo2.SetActive(false);
                carInfo3.SetActive(true);
                carInfo4.SetActive(false);
                headlightInfo.SetActive(true);
                break;

            //SOSPENSIONI ALTEZZA
            case 3:
                carInfo1.SetActive(false);
                carInfo2.SetActive(false);
                carInfo3.SetActive(false);
                carInfo4.SetActive(true);
                headlightInfo.SetActive(true);
                break;
        }



    }

    public void closeInfoPanel()
    {
        // Hides every info panel, whichever page opened them.
        carInfo1.SetActive(false);
        carInfo2.SetActive(false);
        carInfo3.SetActive(false);
        carInfo4.SetActive(false);
        headlightInfo.SetActive(false);
    }


}
