/*
 * Runs the options panel: language and control icons, a km/h or mph toggle, the player name, and
 * cloud save and load through EasyMobile game services. Start shows the saved choices and opens
 * the language panel on first launch. Saving writes the listed integer and array preferences as
 * tab-separated lines to a single named saved game. Loading parses those lines back into
 * preferences and then has the main menu refresh its values. Each save or load outcome is stored
 * as a number and shown through the main menu's text refresh.
 */
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using EasyMobile;

public class mainMenu_OPTION_script : MonoBehaviour {

    // script ed editor
    public mainMenu_script MM_script;
    public mainMenu_controller_script MMC_script;
    public GameObject linguaPanel;
    public Image linguaIco;
    public Sprite[] bandiere;               //una per lingua: 0 inglese, 1 italiano, 2 francese, 3 tedesco, 4 spagnolo
    public Image controlliIco;
    public Sprite[] controlliSprites;       //una per modalità di controllo (0-5)
    public Text velocitaText;
    public GameObject nomePanel;
    public InputField nomeInput;
    public GameObject waitDataPanel;
    public GameObject loadSaveDataPanel;

    // valori salvati nel cloud
    string[] chiaviInt = { "caid", "playerExp", "carSelId", "livelloAutoCorrente", "license", "crash", "pollo", "tutteAuto", "stelleAchie" };
    /// <summary>
    /// These array values are kept as plain PlayerPrefs strings, while the chiaviInt values go
    /// through EncryptedPlayerPrefs.
    /// </summary>
    string[] chiaviArray = { "levelsStars", "levelsTimers", "timeTrialRallyUnlocked", "continentiRallyUnlocked", "coppeArray", "autoPossedute" };
    const string nomeSalvataggio = "rallySave";

    void Start()
    {
        changeLinguaIco();
        changeControlliIco();
        mostraVelocita();
        nomePanel.SetActive(false);
        waitDataPanel.SetActive(false);
        loadSaveDataPanel.SetActive(false);

        //primo avvio: si sceglie la lingua
        if (EncryptedPlayerPrefs.GetInt("primoAvvio", 0) == 0)
        {
            // primoAvvio still at 0 means first launch: the language panel opens over a blurred
            // camera.
            linguaPanel.SetActive(true);
            MMC_script.toBlurCamera = true;
            MMC_script.toBlurCameraOff = false;
        }
        else
        {
            linguaPanel.SetActive(false);
        }
    }

    public void changeLinguaIco()
    {
        // The saved language index picks the flag, 0 to 4 in the order of bandiere.
        linguaIco.sprite = bandiere[PlayerPrefs.GetInt("lingua")];
    }

    public void changeControlliIco()
    {
        // The control mode, 0 to 5, picks its icon.
        controlliIco.sprite = controlliSprites[EncryptedPlayerPrefs.GetInt("controlli")];
    }

    public void linguaButtonPressed()
    {
        MMC_script.playClick();
        linguaPanel.SetActive(true);
        MMC_script.toBlurCamera = true;
        MMC_script.toBlurCameraOff = false;
    }

    public void controlliButtonPressed()
    {
        MMC_script.playClick();
        MM_script.controlsPanel.SetActive(true);
        MMC_script.toBlurCamera = true;
        MMC_script.toBlurCameraOff = false;
    }

    public void graficaButtonPressed()
    {
        MMC_script.playClick();
        MM_script.graphicsPanel.SetActive(true);
    }

    // ---------- VELOCITA
    public void velocitaButtonPressed()
    {
        MMC_script.playClick();
        // Toggles between 0 and 1; any stored value other than 0 becomes 0.
        EncryptedPlayerPrefs.SetInt("velocitaType", EncryptedPlayerPrefs.GetInt("velocitaType") == 0 ? 1 : 0);
        mostraVelocita();
    }

    void mostraVelocita()
    {
        // 0 shows km/h; any other value shows mph.
        velocitaText.text = EncryptedPlayerPrefs.GetInt("velocitaType") == 0 ? "km/h" : "mph";
    }

    // ---------- NOME
    public void nomeButtonPressed()
    {
        nomeInput.text = EncryptedPlayerPrefs.GetString("playerName", "");
        nomePanel.SetActive(true);
    }

    public void nomeConfermaButtonPressed()
    {
        // A blank or all-space name returns early, with no click sound, and leaves the panel open.
        string nome = nomeInput.text.Trim();
        if (nome.Length == 0)
            return;     //il nome vuoto non si accetta

        MMC_script.playClick();
        EncryptedPlayerPrefs.SetString("playerName", nome);
        nomePanel.SetActive(false);
    }

    // ---------- SERVIZI DI GIOCO
    public void connectToService()
    {
        GameServices.Init();
    }

    public void saveDataButtonYES_pressed()
    {
        waitDataPanel.SetActive(true);
        // Opens the named saved game; an open error ends as 2, otherwise the text from
        // datiDaSalvare is written as UTF-8, ending as 3 on success or 2 on a write error.
        GameServices.SavedGames.OpenWithAutomaticConflictResolution(nomeSalvataggio, (savedGame, error) =>
        {
            if (error != null)
            {
                fineLoadSave(2);
                return;
            }
            GameServices.SavedGames.WriteSavedGameData(savedGame, Encoding.UTF8.GetBytes(datiDaSalvare()), (game, writeError) =>
            {
                fineLoadSave(writeError == null ? 3 : 2);
            });
        });
    }

    public void loadDataButtonYES_pressed()
    {
        waitDataPanel.SetActive(true);
        GameServices.SavedGames.OpenWithAutomaticConflictResolution(nomeSalvataggio, (savedGame, error) =>
        {
            if (error != null)
            {
                fineLoadSave(0);
                return;
            }
            // A read error ends as 0 and empty data as 4. Otherwise the data is applied before the
            // result is shown and before the menu refreshes, so the refresh sees the loaded
            // values.
            GameServices.SavedGames.ReadSavedGameData(savedGame, (game, data, readError) =>
            {
                if (readError != null)
                {
                    fineLoadSave(0);
                }
                else if (data.Length == 0)
                {
                    fineLoadSave(4);
                }
                else
                {
                    caricaDati(Encoding.UTF8.GetString(data));
                    fineLoadSave(1);
                    MM_script.loadDataUpdateValues();
                }
            });
        });
    }

    // loadSaveData: 0 caricamento fallito, 1 caricamento riuscito, 2 salvataggio fallito, 3 salvataggio riuscito, 4 nessun dato
    void fineLoadSave(int risultato)
    {
        // The outcome is stored as loadSaveData before MM_script.traduzioneTesti refreshes the
        // texts.
        EncryptedPlayerPrefs.SetInt("loadSaveData", risultato);
        waitDataPanel.SetActive(false);
        loadSaveDataPanel.SetActive(true);
        MM_script.traduzioneTesti();
    }

    string datiDaSalvare()
    {
        StringBuilder dati = new StringBuilder();
        foreach (string chiave in chiaviInt)
            dati.Append(chiave).Append('\t').Append(EncryptedPlayerPrefs.GetInt(chiave, 0)).Append('\n');
        foreach (string chiave in chiaviArray)
            if (PlayerPrefs.HasKey(chiave))
                dati.Append(chiave).Append('\t').Append(PlayerPrefs.GetString(chiave)).Append('\n');
        return dati.ToString();
    }

    void caricaDati(string dati)
    {
        foreach (string riga in dati.Split('\n'))
        {
            // Lines without a tab are skipped, including the empty piece after the final line
            // break; the key ends at the first tab.
            int tab = riga.IndexOf('\t');
            if (tab < 0)
                continue;
            string chiave = riga.Substring(0, tab);
            string valore = riga.Substring(tab + 1);
            // Keys that appear in neither list are ignored; int.Parse throws if an integer key's
            // value is not a whole number.
            if (System.Array.IndexOf(chiaviInt, chiave) >= 0)
                EncryptedPlayerPrefs.SetInt(chiave, int.Parse(valore));
            else if (System.Array.IndexOf(chiaviArray, chiave) >= 0)
                PlayerPrefs.SetString(chiave, valore);
        }
    }
}
