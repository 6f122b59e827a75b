/*
 * Menu handlers for the drive screen: each button plays the click sound, swaps which menu lists
 * are active, sets the controller's blur flags and writes page and mode keys to
 * EncryptedPlayerPrefs. The three rally buttons differ only in which rally sublist is shown, the
 * tipoRallySelected value and whether the arrows appear. Each of them writes tipoRallySelected
 * before calling showRallyCover and updateBestTime. The exit button returns to the main menu and
 * clears livelloAutoDaVisualizzare, which the garage reads as its car filter.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class mainMenu_DRIVE_script : MonoBehaviour {

    // script ed editor
    public mainMenu_script MM_script;
    public mainMenu_controller_script MMC_script;
    public controller_TimeTrialRally_cript CTT_script;


    public void drivingSchoolButton_pressed()
    {
        MMC_script.playClick();
        MM_script.drivingSchool_list.SetActive(true);
        MM_script.mainMenu_drive_list.SetActive(false);
        // Both blur flags are set together, as opposites, here and in every other handler shown.
        MMC_script.toBlurCamera = true;
        MMC_script.toBlurCameraOff = false;
        EncryptedPlayerPrefs.SetInt("cameraWithBlur", 1);
        EncryptedPlayerPrefs.SetInt("paginaAperta", 1);
    }

    public void rallyStatiButton_pressed()
    {
        MMC_script.playClick();
        MM_script.RALLY_menu_list.SetActive(true);
        MM_script.RALLY_statiSingoli_list.SetActive(true);
        MM_script.RALLY_continenti_list.SetActive(false);
        MM_script.RALLY_WORLD_list.SetActive(false);

        MM_script.mainMenu_drive_list.SetActive(false);
        MMC_script.toBlurCamera = true;
        MMC_script.toBlurCameraOff = false;
        EncryptedPlayerPrefs.SetInt("cameraWithBlur", 1);
        EncryptedPlayerPrefs.SetInt("paginaAperta", 2);
        EncryptedPlayerPrefs.SetInt("tipoRallySelected", 0);
        CTT_script.showRallyCover();
        CTT_script.frecciaDestra.SetActive(true);
        CTT_script.frecciaSinistra.SetActive(true);
        CTT_script.updateBestTime();

    }

    public void rallyContinentiButton_pressed()
    {
        MMC_script.playClick();
        MM_script.RALLY_menu_list.SetActive(true);
        MM_script.RALLY_statiSingoli_list.SetActive(false);
        MM_script.RALLY_continenti_list.SetActive(true);
        MM_script.RALLY_WORLD_list.SetActive(false);
        MM_script.mainMenu_drive_list.SetActive(false);
        MMC_script.toBlurCamera = true;
        MMC_script.toBlurCameraOff = false;
        EncryptedPlayerPrefs.SetInt("cameraWithBlur", 1);
        EncryptedPlayerPrefs.SetInt("paginaAperta", 5);
        EncryptedPlayerPrefs.SetInt("tipoRallySelected", 1);
        CTT_script.showRallyCover();
        CTT_script.frecciaDestra.SetActive(true);
        CTT_script.frecciaSinistra.SetActive(true);
        CTT_script.updateBestTime();

    }

    public void worldRallyButton_pressed()
    {
        MMC_script.playClick();
        MM_script.RALLY_menu_list.SetActive(true);
        MM_script.RALLY_statiSingoli_list.SetActive(false);
        MM_script.RALLY_continenti_list.SetActive(false);
        MM_script.RALLY_WORLD_list.SetActive(true);
        MM_script.mainMenu_drive_list.SetActive(false);
        MMC_script.toBlurCamera = true;
        MMC_script.toBlurCameraOff = false;
        EncryptedPlayerPrefs.SetInt("cameraWithBlur", 1);
        EncryptedPlayerPrefs.SetInt("paginaAperta", 6);
        EncryptedPlayerPrefs.SetInt("tipoRallySelected", 2);
        CTT_script.showRallyCover();
        // The world rally hides the left and right arrows, which the other two rally modes show.
        CTT_script.frecciaDestra.SetActive(false);
        CTT_script.frecciaSinistra.SetActive(false);
        CTT_script.updateBestTime();


        //CICLO DI DEBUG DEI LIVELLI
        int[] sceneDict = PlayerPrefsX.GetIntArray("levelsStars", 0, 100);
        // Logs each entry of the levelsStars array with its index; nothing else is done with the
        // values.
        for (int j = 0; j < sceneDict.Length; j++)
            Debug.Log("LEVEL STAR " + j + " --> " + sceneDict[j]);


    }

    public void driveExitButton_pressed()
    {
        MMC_script.playClick();
        MM_script.mainMenu_list.SetActive(true);
        MM_script.mainMenu_drive_list.SetActive(false);
        // paginaAperta 0 is one of the two values the garage exit routes on: it sends the player
        // back to the main menu list.
        MMC_script.paginaVisualizzata = 0;
        EncryptedPlayerPrefs.SetInt("paginaAperta", 0);
        MMC_script.spostoCamera = true;
        // Resetting to 0 makes the garage show every car with no level filter.
        EncryptedPlayerPrefs.SetInt("livelloAutoDaVisualizzare", 0);

    }



}
