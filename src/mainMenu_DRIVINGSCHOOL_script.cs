/*
 * Driving school menu: the three lesson buttons clear the blur key and replace the whole scene
 * with the lesson's scene, and the exit button restores the drive list and ends the blur.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Linq;


public class mainMenu_DRIVINGSCHOOL_script : MonoBehaviour {

    // script ed editor
    public mainMenu_script MM_script;
    public mainMenu_controller_script MMC_script;
    public Sprite stellinaVuota;
    public Sprite stellinaPiena;

    public void drivingSchoolPartenza_pressed()
    {
        MMC_script.playClick();
        EncryptedPlayerPrefs.SetInt("cameraWithBlur", 0);
        SceneManager.LoadScene("scuolaGuida_partenza", LoadSceneMode.Single);
        
    }

     public void drivingSchoolSegnali_pressed()
    {
        MMC_script.playClick();
        EncryptedPlayerPrefs.SetInt("cameraWithBlur", 0);
        SceneManager.LoadScene("scuolaGuida_segnali", LoadSceneMode.Single);
        

    }


    public void drivingSchoolRally_pressed()
    {
        MMC_script.playClick();
        EncryptedPlayerPrefs.SetInt("cameraWithBlur", 0);
        // Stored before the scene change so it outlasts it; in the garage, value 1 limits
        // selecting and buying to cars with livelloAuto 1.
        EncryptedPlayerPrefs.SetInt("livelloAutoDaVisualizzare", 1);
        Debug.Log("PRIMO RALLY");
        SceneManager.LoadScene("scuolaGuida_primoRally", LoadSceneMode.Single);
        
    }


    public void drivingSchoolExitButton_pressed()
    {
        MMC_script.playClick();
        MM_script.mainMenu_drive_list.SetActive(true);
        MM_script.drivingSchool_list.SetActive(false);
        MMC_script.toBlurCameraOff = true;
        MMC_script.toBlurCamera = false;
        EncryptedPlayerPrefs.SetInt("cameraWithBlur", 0);
        EncryptedPlayerPrefs.SetInt("paginaAperta", 4);
        // Back to 0, the garage's unfiltered mode.
        EncryptedPlayerPrefs.SetInt("livelloAutoDaVisualizzare", 0);

    }




}
