/*
 * Garage screen that lets the player browse cars, view their stats, and buy or select one. The
 * arrow buttons destroy the shown car and step carSelectedId on the shared controller, wrapping
 * over 0–28. After the frame ends they instantiate the new car and call fillTexts, which reads the
 * Player-tagged object for its stats and decides which of select, price and buy are visible.
 * Buying subtracts the cost from the stored coin balance and then selects the car, and the exit
 * button restores the car saved in carSelId and routes back by the paginaAperta value.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class mainMenu_GARAGE_script : MonoBehaviour {

    // script ed editor
    public mainMenu_script MM_script;
    public mainMenu_controller_script MMC_script;
    public mainMenu_CARSETUP_script CS_script;
    public Text displacement;
    public Text weight;
    public Text gears;
    public Text maxPower;
    public Text maxPowerRPM;
    public Text maxTorque;
    public Text maxTorqueRPM;
    public Text drivenTrain;
    public Text levelDataText;
    public GameObject selectButton;
    public GameObject priceGroup;
    public Text price;
    public GameObject buyButton;
    public GameObject buyPanel;
    public GameObject notEnoughCoinsPanel;
    public GameObject shopPanel;
    public Color selectedColor;

    // altre variabili
    private GameObject car;
    /// <summary>
    /// Attributes of the car last read by fillTexts; the select and buy handlers use them, so
    /// fillTexts must have run for the current car first.
    /// </summary>
    private carAttribute_script carAttributes;
    /// <summary>
    /// Copy of livelloAutoDaVisualizzare: 0 shows every car freely, 1–6 filter which cars can be
    /// selected or bought.
    /// </summary>
    private int autoDaVisualizzare;
    /// <summary>
    /// livelloAuto of the shown car, compared against the filter in fillTexts.
    /// </summary>
    private int livelloAuto;
    /// <summary>
    /// Arrow cooldown in seconds, counted down in Update; starting at 0.2 also ignores arrow
    /// presses for the first 0.2 seconds.
    /// </summary>
    private float timerFreccia = 0.2f;
    /// <summary>
    /// Last paginaAperta value read when leaving the garage.
    /// </summary>
    private int paginaCorrenteAperta;

    // Use this for initialization
    void Start()
    {
        // Panels start hidden; fillTexts below may turn buyButton back on for an unowned car.
        buyButton.SetActive(false);
        buyPanel.SetActive(false);
        notEnoughCoinsPanel.SetActive(false);

        // fillTexts reads autoDaVisualizzare itself, so the read below only feeds the log.
        fillTexts();
        cambioColoriPulsanteSelect();
        autoDaVisualizzare = EncryptedPlayerPrefs.GetInt("livelloAutoDaVisualizzare", 0);
        Debug.Log("auto da visualizzare -->" + autoDaVisualizzare);




    }

    // Update is called once per frame
    void Update()
    {
        // Keeps decreasing below zero; the arrow handlers only compare it with 0 and reset it
        // after a press.
        timerFreccia = timerFreccia - Time.deltaTime; //down timer

    }

    public void garageLeftArrow_pressed()
    {

        // At most one step per 0.2 seconds: a press while the timer is above 0 is ignored.
        if (timerFreccia <= 0)
        {
            Destroy(MMC_script.carInstantiated);
            MMC_script.carSelectedId = MMC_script.carSelectedId - 1;
            if (MMC_script.carSelectedId < 0)
            {
                // Wraps from 0 to 28; the loop below then moves down to the nearest id present in
                // carDictionary. Example: with ids 27 and 28 missing, 0 goes to 28, then 27, then
                // 26.
                MMC_script.carSelectedId = 28;
            }
            while (!MMC_script.carDictionary.ContainsKey(MMC_script.carSelectedId))
            {
                MMC_script.carSelectedId--;
            }
            // Destroy only takes effect at the end of the frame, so the new car is created after
            // WaitForEndOfFrame, when the old one can no longer be returned by the Player tag
            // lookup in fillTexts.
            StartCoroutine(waitForFrameEnds(MMC_script.carSelectedId));
            // The select colour is recalculated at once; the car and texts only change after the
            // frame ends.
            cambioColoriPulsanteSelect();
            timerFreccia = 0.2f; //0.2 secondi di attesa dopo aver premuto freccia
        }
    }

    public void garageRightArrow_pressed()
    {

        if (timerFreccia <= 0)
        {
            Destroy(MMC_script.carInstantiated);
            MMC_script.carSelectedId = MMC_script.carSelectedId + 1;
            if (MMC_script.carSelectedId > 28)
            {
                // Wraps from 28 to 0; the loop then moves up to the next id present in
                // carDictionary.
                MMC_script.carSelectedId = 0;
            }
            while (!MMC_script.carDictionary.ContainsKey(MMC_script.carSelectedId))
            {
                MMC_script.carSelectedId++;
            }
            StartCoroutine(waitForFrameEnds(MMC_script.carSelectedId));
            cambioColoriPulsanteSelect();
            timerFreccia = 0.2f; //0.2 secondi di attesa dopo aver premuto freccia
        }
    }

    public void garageExitButton_pressed()
    {
        // SALVO ROTAZIONE
        GameObject player = GameObject.FindGameObjectWithTag("Player");
        // The rotation of the Player-tagged car is kept so the restored car faces the same way.
        Quaternion carRotation = player.transform.localRotation;

        // DEFINISCO CARID CORRETTA
        Destroy(MMC_script.carInstantiated);
        // The browsed car is dropped in favour of the last one confirmed with select, saved in
        // carSelId.
        int carId = EncryptedPlayerPrefs.GetInt("carSelId");

        // ATTENDO LA DISTRUZIONE E RIPRISTINO
        StartCoroutine(waitForFrameEndsExit(carId, carRotation));



    }

    /// <summary>
    /// Coroutine for the exit path; waits for the destroyed car to go before restoring the saved
    /// one with its kept rotation.
    /// </summary>
    public IEnumerator waitForFrameEndsExit(int carId, Quaternion rotation)
    {
        yield return new WaitForEndOfFrame();
        garageInstantiateLastCar(carId, rotation);
    }

    public void garageInstantiateLastCar(int carId, Quaternion rotation)
    {

        // DEFINISCO L'OGGETTO DA CREARE
        MMC_script.carToInstantiate = MMC_script.carDictionary[carId];
        //ISTANZIO L'OGGETTO
        MMC_script.carInstantiated = Instantiate(MMC_script.carToInstantiate, new Vector3(0, 0, 0), rotation);
        //ASTRAGGO IL SETTAGGIO
        Debug.Log(MMC_script.carInstantiated);
        CS_script.checkSettaggi();

        // Only paginaAperta 3 (to the pre-race list, paginaVisualizzata 5) and 0 (to the main
        // menu, paginaVisualizzata 0) switch screens; any other value leaves the garage lists
        // active with the restored car.
        paginaCorrenteAperta = EncryptedPlayerPrefs.GetInt("paginaAperta");
        if (paginaCorrenteAperta == 3)
        {
            MM_script.mainMenu_garage_list.SetActive(false);
            MM_script.preGara_list.SetActive(true);
            MMC_script.paginaVisualizzata = 5;
            MMC_script.spostoCamera = true;
            MM_script.fondoMainMenu.SetActive(true);
            MM_script.fondoGarage.SetActive(false);
            MMC_script.carRotate = false;
            MMC_script.resetRotation = true;
            MMC_script.playerCar();
            fillTexts();
        }

        if (paginaCorrenteAperta == 0)
        {
            MM_script.mainMenu_list.SetActive(true);
            MM_script.mainMenu_garage_list.SetActive(false);
            MMC_script.paginaVisualizzata = 0;
            MMC_script.spostoCamera = true;
            MM_script.fondoMainMenu.SetActive(true);
            MM_script.fondoGarage.SetActive(false);
            MMC_script.carRotate = false;
            MMC_script.resetRotation = true;
            MMC_script.playerCar();
            fillTexts();
        }
    }

    /// <summary>
    /// Coroutine for the arrow buttons; unlike the exit path, the new car is created with
    /// Quaternion.identity rather than a saved rotation.
    /// </summary>
    public IEnumerator waitForFrameEnds(int carId)
    {
        yield return new WaitForEndOfFrame();
        garageInstantiateNewCar(carId);
    }

    public void garageInstantiateNewCar(int carId)
    {

        // DEFINISCO L'OGGETTO DA CREARE
        MMC_script.carToInstantiate = MMC_script.carDictionary[carId];
        //ISTANZIO L'OGGETTO
        MMC_script.carInstantiated = Instantiate(MMC_script.carToInstantiate, new Vector3(0, 0, 0), Quaternion.identity);
        MMC_script.playerCar();
        Debug.Log(MMC_script.carInstantiated);
        fillTexts();
        //ASTRAGGO IL SETTAGGIO
        CS_script.checkSettaggi();


    }

    /// <summary>
    /// Fills the stat texts from the Player-tagged car and sets which of priceGroup, selectButton
    /// and buyButton show. A default owned/unowned layout is set first; the branch for
    /// autoDaVisualizzare 0–6 then decides, and any other value keeps the default.
    /// </summary>
    public void fillTexts()
    {
        autoDaVisualizzare = EncryptedPlayerPrefs.GetInt("livelloAutoDaVisualizzare", 0);
        // Reads whichever object is tagged Player, which must carry carAttribute_script.
        car = GameObject.FindGameObjectWithTag("Player");
        carAttributes = car.GetComponent<carAttribute_script>();
        displacement.text = carAttributes.displacement.ToString();
        weight.text = carAttributes.weight.ToString();
        gears.text = carAttributes.gears.ToString();
        maxPower.text = carAttributes.maxPowerHP.ToString();
        maxPowerRPM.text = carAttributes.maxPowerRPM.ToString();
        maxTorque.text = carAttributes.maxTorqueNM.ToString();
        maxTorqueRPM.text = carAttributes.maxTorqueRPM.ToString();
        drivenTrain.text = carAttributes.driventrain;
        livelloAuto = carAttributes.livelloAuto;
        int lingua = EncryptedPlayerPrefs.GetInt("lingua");
        var levelData = carAttributes.livello.ToString();
        // lingua 0–4 pick English, Italian, French, German or Spanish labels; an unknown lingua,
        // or a level string other than the four listed, is shown unchanged.
        switch (lingua)
        {
            case 0:
                if (levelData == "beginner") { levelData = "Beginner"; }
                if (levelData == "amateur") { levelData = "Amateur"; }
                if (levelData == "expert") { levelData = "Expert"; }
                if (levelData == "pro") { levelData = "Pro"; }
                break;
            case 1:
                if (levelData == "beginner") { levelData = "Principiante"; }
                if (levelData == "amateur") { levelData = "Amatore"; }
                if (levelData == "expert") { levelData = "Esperto"; }
                if (levelData == "pro") { levelData = "Pro"; }
                break;
            case 2:
                if (levelData == "beginner") { levelData = "Débutant"; }
                if (levelData == "amateur") { levelData = "Amateur"; }
                if (levelData == "expert") { levelData = "Expert"; }
                if (levelData == "pro") { levelData = "Pro"; }
                break;
            case 3:
                if (levelData == "beginner") { levelData = "Anfänger"; }
                if (levelData == "amateur") { levelData = "Amateur"; }
                if (levelData == "expert") { levelData = "Experte"; }
                if (levelData == "pro") { levelData = "Pro"; }
                break;
            case 4:
                if (levelData == "beginner") { levelData = "Principiante"; }
                if (levelData == "amateur") { levelData = "Amateur"; }
                if (levelData == "expert") { levelData = "Experto"; }
                if (levelData == "pro") { levelData = "Pro"; }
                break;
        }
        levelDataText.text = levelData;

        // Owned car: select button only. Not owned: price and buy button.
        if (MMC_script.carMine(MMC_script.carSelectedId))
        {
            priceGroup.SetActive(false);
            selectButton.SetActive(true);
            buyButton.SetActive(false);
        }

        else
        {
            priceGroup.SetActive(true);
            // The price shown is carAttributes.cost, the same value the purchase subtracts.
            price.text = carAttributes.cost.ToString();
            selectButton.SetActive(false);
            buyButton.SetActive(true);
        }

        //LIVELLI 
        if (autoDaVisualizzare == 0) //visualizzo LIBERE shop
        {
            //carMine --> TRUE --> mostro bottone selezione, NASCONDO prezzo ();
            //carMine --> FALSE --> NASCONDO bottone selezione, mostro prezzo/bottone compra
            if (MMC_script.carMine(MMC_script.carSelectedId))
            {
                priceGroup.SetActive(false);
                selectButton.SetActive(true);
                buyButton.SetActive(false);

            }

            else
            {
                priceGroup.SetActive(true);
                price.text = carAttributes.cost.ToString();
                selectButton.SetActive(false);
                buyButton.SetActive(true);
            }
        } //fine visualizza libere shop

        //VISUALIZZO TUTORIAL DI PARTENZA

        if (autoDaVisualizzare == 1) //visualizzo tutorial di partenza
        {
            //carMine --> TRUE --> mostro bottone selezione, NASCONDO prezzo ();
            //carMine --> FALSE --> NASCONDO bottone selezione, mostro prezzo/bottone compra
            if (livelloAuto == 1)
            {
                // Filters 1–4 require livelloAuto to equal the filter; a car of another level
                // hides all three controls. Example: filter 2 with a livelloAuto 3 car shows
                // nothing.
                if (MMC_script.carMine(MMC_script.carSelectedId))
                {
                    priceGroup.SetActive(false);
                    selectButton.SetActive(true);
                    buyButton.SetActive(false);

                }

                else
                {
                    priceGroup.SetActive(true);
                    price.text = carAttributes.cost.ToString();
                    selectButton.SetActive(false);
                    buyButton.SetActive(true);
                }
            }

            else
            {
                // Hiding select too means a car of the wrong level can't be chosen even when
                // owned.
                priceGroup.SetActive(false);
                selectButton.SetActive(false);
                buyButton.SetActive(false);
            }
        }//fine visualizza tutorial di partenza

        //VISUALIZZO TUTORIAL DI SEGNALI

        if (autoDaVisualizzare == 2) //visualizzo segnali
        {
            //carMine --> TRUE --> mostro bottone selezione, NASCONDO prezzo ();
            //carMine --> FALSE --> NASCONDO bottone selezione, mostro prezzo/bottone compra
            if (livelloAuto == 2)
            {
                if (MMC_script.carMine(MMC_script.carSelectedId))
                {
                    priceGroup.SetActive(false);
                    selectButton.SetActive(true);
                    buyButton.SetActive(false);

                }

                else
                {
                    priceGroup.SetActive(true);
                    price.text = carAttributes.cost.ToString();
                    selectButton.SetActive(false);
                    buyButton.SetActive(true);
                }
            }

            else
            {
                priceGroup.SetActive(false);
                selectButton.SetActive(false);
                buyButton.SetActive(false);
            }
        }


        //VISUALIZZO PRIMO RALLY

        if (autoDaVisualizzare == 3) //visualizzo PRIMO RALLY
        {
            //carMine --> TRUE --> mostro bottone selezione, NASCONDO prezzo ();
            //carMine --> FALSE --> NASCONDO bottone selezione, mostro prezzo/bottone compra
            if (livelloAuto == 3)
            {
                if (MMC_script.carMine(MMC_script.carSelectedId))
                {
                    priceGroup.SetActive(false);
                    selectButton.SetActive(true);
                    buyButton.SetActive(false);

                }

                else
                {
                    priceGroup.SetActive(true);
                    price.text = carAttributes.cost.ToString();
                    selectButton.SetActive(false);
                    buyButton.SetActive(true);
                }
            }

            else
            {
                priceGroup.SetActive(false);
                selectButton.SetActive(false);
                buyButton.SetActive(false);
            }
        }

        if (autoDaVisualizzare == 4) //visualizzo ULTIMO RALLY
        {
            //carMine --> TRUE --> mostro bottone selezione, NASCONDO prezzo ();
            //carMine --> FALSE --> NASCONDO bottone selezione, mostro prezzo/bottone compra
            if (livelloAuto == 4)
            {
                if (MMC_script.carMine(MMC_script.carSelectedId))
                {
                    priceGroup.SetActive(false);
                    selectButton.SetActive(true);
                    buyButton.SetActive(false);

                }

                else
                {
                    priceGroup.SetActive(true);
                    price.text = carAttributes.cost.ToString();
                    selectButton.SetActive(false);
                    buyButton.SetActive(true);
                }
            }

            else
            {
                priceGroup.SetActive(false);
                selectButton.SetActive(false);
                buyButton.SetActive(false);
            }
        }

        // Filter 5 accepts every car below level 3 instead of one exact level: livelloAuto 1 or 2
        // gets the usual owned/unowned controls, 3 and above get none.
        if (autoDaVisualizzare == 5) //visualizzo auto per RALLY TURCHIA
        {
            //carMine --> TRUE --> mostro bottone selezione, NASCONDO prezzo ();
            //carMine --> FALSE --> NASCONDO bottone selezione, mostro prezzo/bottone compra
            if (livelloAuto < 3)
            {
                if (MMC_script.carMine(MMC_script.carSelectedId))
                {
                    priceGroup.SetActive(false);
                    selectButton.SetActive(true);
                    buyButton.SetActive(false);

                }

                else
                {
                    priceGroup.SetActive(true);
                    price.text = carAttributes.cost.ToString();
                    selectButton.SetActive(false);
                    buyButton.SetActive(true);
                }
            }

            else
            {
                priceGroup.SetActive(false);
                selectButton.SetActive(false);
                buyButton.SetActive(false);
            }
        }

        // Filter 6 widens this to livelloAuto below 4.
        if (autoDaVisualizzare == 6) //visualizzo auto per RALLY World
        {
            //carMine --> TRUE --> mostro bottone selezione, NASCONDO prezzo ();
            //carMine --> FALSE --> NASCONDO bottone selezione, mostro prezzo/bottone compra
            if (livelloAuto < 4)
            {
                if (MMC_script.carMine(MMC_script.carSelectedId))
                {
                    priceGroup.SetActive(false);
                    selectButton.SetActive(true);
                    buyButton.SetActive(false);
                }

                else
                {
                    priceGroup.SetActive(true);
                    price.text = carAttributes.cost.ToString();
                    selectButton.SetActive(false);
                    buyButton.SetActive(true);
                }
            }

            else
            {
                priceGroup.SetActive(false);
                selectButton.SetActive(false);
                buyButton.SetActive(false);
            }
        }

    }

    /// <summary>
    /// Stores the browsed id as the confirmed car read back on garage exit, then recolours select
    /// and saves the level of the car fillTexts last read as livelloAutoCorrente.
    /// </summary>
    public void garage_SELECT_buttonPressed()
    {
        EncryptedPlayerPrefs.SetInt("carSelId", MMC_script.carSelectedId);
        cambioColoriPulsanteSelect();
        livelloAuto = carAttributes.livelloAuto;
        EncryptedPlayerPrefs.SetInt("livelloAutoCorrente", livelloAuto);
    }

    public void garage_BUY_buttonPressed()
    {
        MMC_script.playClick();
        buyPanel.SetActive(true);
        MMC_script.toBlurCamera = true;
        MMC_script.toBlurCameraOff = false;
    }

    public void buyCarPanel_button_yes_pressed()
    {
        MMC_script.playClick();
        int caid = EncryptedPlayerPrefs.GetInt("caid");
        int cost = carAttributes.cost;
        // Equal cost and balance is enough: with caid 300 and cost 300 the car is bought and caid
        // becomes 0; with cost 301 only the warning panel opens.
        if (cost > caid)
        {
            notEnoughCoinsPanel.SetActive(true);
        }
        else
        {
            caid = caid - cost;
            EncryptedPlayerPrefs.SetInt("caid", caid);
            // The balance is saved before buyCar, and fillTexts runs after it, so the refreshed
            // buttons are computed after the purchase call.
            MM_script.updateCoinsAmount();
            MMC_script.buyCar(MMC_script.carSelectedId);
            fillTexts();
            buyPanel.SetActive(false);
            // A bought car is selected straight away, which writes carSelId and
            // livelloAutoCorrente.
            garage_SELECT_buttonPressed();
            MMC_script.toBlurCamera = false;
            MMC_script.toBlurCameraOff = true;
            EncryptedPlayerPrefs.SetInt("cameraWithBlur", 0);
        }



    }

    /// <summary>
    /// Closing without buying ends the blur and clears cameraWithBlur.
    /// </summary>
    public void buyCarPanel_button_no_pressed()
    {
        MMC_script.playClick();
        buyPanel.SetActive(false);
        MMC_script.toBlurCamera = false;
        MMC_script.toBlurCameraOff = true;
        EncryptedPlayerPrefs.SetInt("cameraWithBlur", 0);
    }

    public void notEnoughCoinsPanel_button_yes_pressed()
    {
        MMC_script.playClick();
        notEnoughCoinsPanel.SetActive(false);
        // Opens the shop over the buy flow, leaving buyPanel and the blur in place.
        shopPanel.SetActive(true);
    }

    /// <summary>
    /// Closes both panels together, back to the garage without the blur.
    /// </summary>
    public void notEnoughCoinsPanel_button_no_pressed()
    {
        MMC_script.playClick();
        notEnoughCoinsPanel.SetActive(false);
        buyPanel.SetActive(false);
        MMC_script.toBlurCamera = false;
        MMC_script.toBlurCameraOff = true;
        EncryptedPlayerPrefs.SetInt("cameraWithBlur", 0);
    }

    /// <summary>
    /// Tints the select button with selectedColor when the browsed car is the saved carSelId, white
    /// otherwise. ColorBlock is a struct, so it is copied, edited and assigned back for the change
    /// to take effect.
    /// </summary>
    public void cambioColoriPulsanteSelect()
    {
        ColorBlock colorBlock;//editor colori bottone

        int carSelId = EncryptedPlayerPrefs.GetInt("carSelId");
        int mySelId = MMC_script.carSelectedId;
        if (carSelId == mySelId)
        {
            colorBlock = selectButton.GetComponent<Button>().colors;
            colorBlock.normalColor = selectedColor;
            colorBlock.highlightedColor = selectedColor;
            colorBlock.pressedColor = selectedColor;
            selectButton.GetComponent<Button>().colors = colorBlock;
        }

        else
        {
            colorBlock = selectButton.GetComponent<Button>().colors;
            colorBlock.normalColor = Color.white;
            colorBlock.highlightedColor = Color.white;
            colorBlock.pressedColor = Color.white;
            selectButton.GetComponent<Button>().colors = colorBlock;
        }
    }
}
