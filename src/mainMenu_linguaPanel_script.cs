/*
 * Language picker panel: each of the five buttons stores its lingua value 0–4, hides the panel,
 * asks the options and main menu scripts to refresh the icon, texts and player level, and ends the
 * blur. On the first run, when primoAvvio is not yet 1, it also opens the name popup once. When
 * pannelloOpzioniDaPreGara is 1, it refreshes the pre-race script's fields.
 */
using UnityEngine;


public class mainMenu_linguaPanel_script : MonoBehaviour {

    // script ed editor
    public mainMenu_OPTION_script MMO_script;
    public mainMenu_script MM_script;
    public mainMenu_controller_script MMC_script;
    public controller_PREGARA_script c_PREGARA_script;

    /// <summary>
    /// Read fresh from EncryptedPlayerPrefs on each press; the field holds no state between calls.
    /// </summary>
    private int primoAvvio;


    public void inglesePressed()
    {
        MMC_script.playClick();
        // lingua is written before the refresh calls below, so they run with the new value already
        // saved.
        EncryptedPlayerPrefs.SetInt("lingua", 0);
        this.gameObject.SetActive(false);
        MMO_script.changeLinguaIco();
        MM_script.traduzioneTesti();
        MM_script.updateLivelloPlayer();
        MMC_script.toBlurCamera = false;
        MMC_script.toBlurCameraOff = true;
        primoAvvio = EncryptedPlayerPrefs.GetInt("primoAvvio", 0); //apro popup nome
        // Any value other than 1, including the default 0 when the key is missing, counts as the
        // first run.
        if (primoAvvio != 1)
        {
            // The flag is set before the popup opens, so later language changes skip it.
            EncryptedPlayerPrefs.SetInt("primoAvvio", 1);
            MMO_script.nomeButtonPressed();
        }
        int apertoOpzioni = EncryptedPlayerPrefs.GetInt("pannelloOpzioniDaPreGara", 0);
        // Only when pannelloOpzioniDaPreGara is 1 does the pre-race script refresh its filled
        // fields; the flag is read here, not cleared.
        if (apertoOpzioni == 1)
        {
            c_PREGARA_script.updateFilledFields();
        }
    }

    public void italianoPressed()
    {
        MMC_script.playClick();
        // Same sequence as inglesePressed with lingua 1; the five handlers differ only in this
        // value.
        EncryptedPlayerPrefs.SetInt("lingua", 1);
        this.gameObject.SetActive(false);
        MMO_script.changeLinguaIco();
        MM_script.traduzioneTesti();
        MM_script.updateLivelloPlayer();
        MMC_script.toBlurCamera = false;
        MMC_script.toBlurCameraOff = true;
        primoAvvio = EncryptedPlayerPrefs.GetInt("primoAvvio", 0); //apro popup nome
        if (primoAvvio != 1)
        {
            EncryptedPlayerPrefs.SetInt("primoAvvio", 1);
            MMO_script.nomeButtonPressed();
        }
        int apertoOpzioni = EncryptedPlayerPrefs.GetInt("pannelloOpzioniDaPreGara", 0);
        if (apertoOpzioni == 1)
        {
            c_PREGARA_script.updateFilledFields();
        }
    }

    public void francesePressed()
    {
        MMC_script.playClick();
        // lingua 2; fillTexts in the garage maps this to the French level labels.
        EncryptedPlayerPrefs.SetInt("lingua", 2);
        this.gameObject.SetActive(false);
        MMO_script.changeLinguaIco();
        MM_script.traduzioneTesti();
        MM_script.updateLivelloPlayer();
        MMC_script.toBlurCamera = false;
        MMC_script.toBlurCameraOff = true;
        primoAvvio = EncryptedPlayerPrefs.GetInt("primoAvvio", 0); //apro popup nome
        if (primoAvvio != 1)
        {
            EncryptedPlayerPrefs.SetInt("primoAvvio", 1);
            MMO_script.nomeButtonPressed();
        }
        int apertoOpzioni = EncryptedPlayerPrefs.GetInt("pannelloOpzioniDaPreGara", 0);
        if (apertoOpzioni == 1)
        {
            c_PREGARA_script.updateFilledFields();
        }
    }

    public void tedescoPressed()
    {
        MMC_script.playClick();
        // lingua 3, German labels in the garage.
        EncryptedPlayerPrefs.SetInt("lingua", 3);
        this.gameObject.SetActive(false);
        MMO_script.changeLinguaIco();
        MM_script.traduzioneTesti();
        MM_script.updateLivelloPlayer();
        MMC_script.toBlurCamera = false;
        MMC_script.toBlurCameraOff = true;
        primoAvvio = EncryptedPlayerPrefs.GetInt("primoAvvio", 0); //apro popup nome
        if (primoAvvio != 1)
        {
            EncryptedPlayerPrefs.SetInt("primoAvvio", 1);
            MMO_script.nomeButtonPressed();
        }
        int apertoOpzioni = EncryptedPlayerPrefs.GetInt("pannelloOpzioniDaPreGara", 0);
        if (apertoOpzioni == 1)
        {
            c_PREGARA_script.updateFilledFields();
        }
    }

    public void spagnoloPressed()
    {
        MMC_script.playClick();
        // lingua 4, Spanish labels in the garage.
        EncryptedPlayerPrefs.SetInt("lingua", 4);
        this.gameObject.SetActive(false);
        MMO_script.changeLinguaIco();
        MM_script.traduzioneTesti();
        MM_script.updateLivelloPlayer();
        MMC_script.toBlurCamera = false;
        MMC_script.toBlurCameraOff = true;
        primoAvvio = EncryptedPlayerPrefs.GetInt("primoAvvio", 0); //apro popup nome
        if (primoAvvio != 1)
        {
            EncryptedPlayerPrefs.SetInt("primoAvvio", 1);
            MMO_script.nomeButtonPressed();
        }
        int apertoOpzioni = EncryptedPlayerPrefs.GetInt("pannelloOpzioniDaPreGara", 0);
        if (apertoOpzioni == 1)
        {
            c_PREGARA_script.updateFilledFields();
        }
    }

}
