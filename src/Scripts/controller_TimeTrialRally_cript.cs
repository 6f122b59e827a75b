/*
 * Runs the time-trial rally page of the main menu. The arrow buttons step through the single-rally
 * or continental covers and wrap at both ends. The rally type, cover index and unlocks live in
 * player prefs, not in fields, so every method rereads them. An arrow press stores the new index
 * (the world rally has none), then redraws the cover and the best time. The race button writes the
 * stage range, car class, clock and weather into prefs, then hands control to the pre-race page.
 */
using UnityEngine;
using UnityEngine.UI;

public class controller_TimeTrialRally_cript : MonoBehaviour {

    // script ed editor
    public mainMenu_script MM_script;
    public mainMenu_controller_script MMC_script;
    public controller_PREGARA_script c_PREGARA_script;
    public GameObject frecciaDestra;
    public GameObject frecciaSinistra;
    public GameObject[] copertineStati;         //15 rally singoli, nell'ordine di timeTrialRallyWhere
    public GameObject[] copertineContinenti;    //5 rally continentali
    public GameObject copertinaWorld;
    public GameObject copertinaBloccata;        //continentale non ancora sbloccato
    public Text bestTimeText;

    // classe di auto richiesta (livelloAuto_string) per ogni rally
    int[] livelloAutoStati = { 1, 1, 2, 1, 2, 3, 2, 3, 3, 3, 3, 4, 3, 4, 4 };
    /// <summary>
    /// Indexed by continent cover and read only by raceButton_pressed, which saves the value as
    /// livelloAutoDaVisualizzare; the world rally saves 0.
    /// </summary>
    int[] livelloAutoContinenti = { 5, 6, 6, 0, 0 };

    /// <summary>
    /// Scratch values for the last formatted best time; only updateBestTime writes them.
    /// </summary>
    private float minutes;
    private float seconds;
    private float fraction;

    public void frecciaDestra_pressed()
    {
        MMC_script.playClick();
        cambiaCopertina(1);
    }

    public void frecciaSinistra_pressed()
    {
        MMC_script.playClick();
        cambiaCopertina(-1);
    }

    void cambiaCopertina(int verso)
    {
        // The index changes only for the current rally type (0 single, 1 continental); with type 2
        // nothing is stored, but the redraw below still runs.
        int tipoRallySelected = EncryptedPlayerPrefs.GetInt("tipoRallySelected", 0);
        if (tipoRallySelected == 0)
        {
            int pagina = EncryptedPlayerPrefs.GetInt("rallyStatiCover", 0);
            // Adding the length before the modulo keeps the result non-negative when stepping
            // back: with 15 covers, page 0 and verso -1 give (0 - 1 + 15) % 15 = 14, and page 14
            // with +1 gives 0.
            EncryptedPlayerPrefs.SetInt("rallyStatiCover", (pagina + verso + copertineStati.Length) % copertineStati.Length);
        }
        if (tipoRallySelected == 1)
        {
            int pagina = EncryptedPlayerPrefs.GetInt("rallyContinentiCover", 0);
            EncryptedPlayerPrefs.SetInt("rallyContinentiCover", (pagina + verso + copertineContinenti.Length) % copertineContinenti.Length);
        }
        showRallyCover();
        updateBestTime();
    }

    public void showRallyCover()
    {
        int tipoRallySelected = EncryptedPlayerPrefs.GetInt("tipoRallySelected", 0);
        int paginaStati = EncryptedPlayerPrefs.GetInt("rallyStatiCover", 0);
        int paginaContinenti = EncryptedPlayerPrefs.GetInt("rallyContinentiCover", 0);

        for (int i = 0; i < copertineStati.Length; i++)
            copertineStati[i].SetActive(tipoRallySelected == 0 && i == paginaStati);
        for (int i = 0; i < copertineContinenti.Length; i++)
            copertineContinenti[i].SetActive(tipoRallySelected == 1 && i == paginaContinenti);
        copertinaWorld.SetActive(tipoRallySelected == 2);
        // The lock overlay is shown together with the continental cover, on top of it, while that
        // continent's three single rallies are not all unlocked.
        copertinaBloccata.SetActive(tipoRallySelected == 1 && !continenteSbloccato(paginaContinenti));
    }

    // un continente si sblocca con i suoi tre rally singoli
    bool continenteSbloccato(int continente)
    {
        int[] statiSbloccati = PlayerPrefsX.GetIntArray("timeTrialRallyUnlocked", 0, 15);
        // Continent c owns single-rally slots 3c to 3c+2, so continent 2 needs slots 6, 7 and 8
        // set to 1; a missing key reads as 15 zeros, so every continent starts locked.
        return statiSbloccati[continente * 3] == 1 && statiSbloccati[continente * 3 + 1] == 1 && statiSbloccati[continente * 3 + 2] == 1;
    }

    int indiceRallyTotale()
    {
        int tipoRallySelected = EncryptedPlayerPrefs.GetInt("tipoRallySelected", 0);
        // Maps the selection to its slot in levelsTimers: single rallies 49–63, continents 64–68,
        // world 69; single cover 3 gives 52.
        if (tipoRallySelected == 0)
            return 49 + EncryptedPlayerPrefs.GetInt("rallyStatiCover", 0);
        if (tipoRallySelected == 1)
            return 64 + EncryptedPlayerPrefs.GetInt("rallyContinentiCover", 0);
        return 69;
    }

    public void updateBestTime()
    {
        float[] levelsTimers = PlayerPrefsX.GetFloatArray("levelsTimers", 0f, 100);
        float bestTime = levelsTimers[indiceRallyTotale()];

        // A zero time means the rally was never finished. Example: 125.4567 s gives minutes 2 and
        // seconds 5, and 125456.7 % 1000 floors to 456, so the text is 2:05:456.
        if (bestTime != 0)
        {
            minutes = Mathf.Floor(bestTime / 60);
            seconds = Mathf.Floor(bestTime % 60);
            fraction = Mathf.Floor(bestTime * 1000 % 1000);
            bestTimeText.text = string.Format("{0:0}:{1:00}:{2:000}", minutes, seconds, fraction);
        }
        else
        {
            bestTimeText.text = "-:--:---";
        }
    }

    public void raceButton_pressed()
    {
        int tipoRallySelected = EncryptedPlayerPrefs.GetInt("tipoRallySelected", 0);
        int paginaStati = EncryptedPlayerPrefs.GetInt("rallyStatiCover", 0);
        int paginaContinenti = EncryptedPlayerPrefs.GetInt("rallyContinentiCover", 0);

        // A locked continent returns before the click sound, so the press does nothing at all.
        if (tipoRallySelected == 1 && !continenteSbloccato(paginaContinenti))
            return;

        MMC_script.playClick();

        // prima e ultima prova del rally
        int[] gareIndex = new int[2];
        int livelloAutoDaVisualizzare = 0;
        if (tipoRallySelected == 0)
        {
            // A single rally takes three stages in a row, starting at 4: cover 2 gives stages 10
            // to 12. A continent takes nine: cover 1 gives 13 to 21, and cover 4 ends at 48. That
            // is the same last stage as the world rally, which runs 4 to 48.
            gareIndex[0] = 4 + 3 * paginaStati;
            gareIndex[1] = gareIndex[0] + 2;
            livelloAutoDaVisualizzare = livelloAutoStati[paginaStati];
        }
        if (tipoRallySelected == 1)
        {
            gareIndex[0] = 4 + 9 * paginaContinenti;
            gareIndex[1] = gareIndex[0] + 8;
            livelloAutoDaVisualizzare = livelloAutoContinenti[paginaContinenti];
        }
        if (tipoRallySelected == 2)
        {
            gareIndex[0] = 4;
            gareIndex[1] = 48;
        }
        PlayerPrefsX.SetIntArray("gareIndex", gareIndex);
        EncryptedPlayerPrefs.SetInt("garaCurrentIndex", gareIndex[0]);
        // Clears what a previous run left behind: the running timer cache and the nine opponent
        // times.
        EncryptedPlayerPrefs.SetFloat("levelsTimerCache", 0f);
        PlayerPrefsX.SetFloatArray("levelsTimersAvversari", new float[9]);
        EncryptedPlayerPrefs.SetInt("livelloAutoDaVisualizzare", livelloAutoDaVisualizzare);

        // ora e meteo di ogni prova
        int[] oraDelGiorno = new int[100];
        int[] minutoDelGiorno = new int[100];
        int[] meteo = new int[100];
        // Only the chosen stages get values, and the other slots of the 100-entry arrays stay 0.
        // Random.Range on ints leaves out the maximum, so hours are 5–22, minutes 0–59 and weather
        // 0–2.
        for (int i = gareIndex[0]; i <= gareIndex[1]; i++)
        {
            oraDelGiorno[i] = Random.Range(5, 23);
            minutoDelGiorno[i] = Random.Range(0, 60);
            meteo[i] = Random.Range(0, 3);
        }
        PlayerPrefsX.SetIntArray("oraDelGiornoTimeTrial", oraDelGiorno);
        PlayerPrefsX.SetIntArray("minutoDelGiornoTimeTrial", minutoDelGiorno);
        PlayerPrefsX.SetIntArray("weatherTimeTrial", meteo);

        // Page 3 tells mainMenu_controller_script.Start to reopen the pre-race list when the
        // player comes back from the race.
        EncryptedPlayerPrefs.SetInt("paginaAperta", 3);

        // apro il pregara con i dati del rally scelto
        gameObject.SetActive(false);
        MM_script.preGara_list.SetActive(true);
        c_PREGARA_script.fillFields();
        MMC_script.paginaVisualizzata = 5;
        MMC_script.spostoCamera = true;
    }
}
