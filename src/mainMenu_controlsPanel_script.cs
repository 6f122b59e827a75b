/*
 * Controls choice panel: each of the six buttons writes its index 0–5 to the controlli key,
 * recolours the buttons, hides the panel, refreshes the options icon and clears the blur.
 * cambioColoriPulsantiControlli is the shared step that marks the stored choice, and Start runs it
 * so the panel opens showing the saved value.
 */
using UnityEngine;
using UnityEngine.UI;


public class mainMenu_controlsPanel_script : MonoBehaviour {

    // script ed editor
    public mainMenu_OPTION_script MMO_script;
    public mainMenu_script MM_script;
    public mainMenu_controller_script MMC_script;
    public Button pulsanti;
    public Button pulsantiInvertito;
    public Button volante;
    public Button volanteInvertito;
    public Button accelerometro;
    public Button accelerometroInvertito;
    /// <summary>
    /// Last value read from controlli, only used inside the recolour method.
    /// </summary>
    private int controlliSettati;
    public Color selectedColor;


    // Use this for initialization
    void Start()
    {

        // Marks the saved choice when the panel is first enabled.
        cambioColoriPulsantiControlli();
    }

    public void pulsantiPressed()
    {
        // Index 0–5 follows the order of the six handlers; changeControlliIco is called after the
        // key is written.
        EncryptedPlayerPrefs.SetInt("controlli", 0);
        // Recolouring before this panel is hidden matters if the tagged buttons sit inside it,
        // since FindGameObjectsWithTag only returns active objects.
        cambioColoriPulsantiControlli();
        this.gameObject.SetActive(false);
        MMO_script.changeControlliIco();
        // Only the blur flags change; the cameraWithBlur key is left as it is here.
        MMC_script.toBlurCamera = false;
        MMC_script.toBlurCameraOff = true;
    }

    public void pulsantiInvertitoPressed()
    {
        EncryptedPlayerPrefs.SetInt("controlli", 1);
        cambioColoriPulsantiControlli();
        this.gameObject.SetActive(false);
        MMO_script.changeControlliIco();
        MMC_script.toBlurCamera = false;
        MMC_script.toBlurCameraOff = true;
    }

    public void volantePressed()
    {
        EncryptedPlayerPrefs.SetInt("controlli", 2);
        cambioColoriPulsantiControlli();
        this.gameObject.SetActive(false);
        MMO_script.changeControlliIco();
        MMC_script.toBlurCamera = false;
        MMC_script.toBlurCameraOff = true;
    }

    public void volanteInvertitoPressed()
    {
        EncryptedPlayerPrefs.SetInt("controlli", 3);
        cambioColoriPulsantiControlli();
        this.gameObject.SetActive(false);
        MMO_script.changeControlliIco();
        MMC_script.toBlurCamera = false;
        MMC_script.toBlurCameraOff = true;
    }

    public void accelerometroPressed()
    {
        EncryptedPlayerPrefs.SetInt("controlli", 4);
        cambioColoriPulsantiControlli();
        this.gameObject.SetActive(false);
        MMO_script.changeControlliIco();
        MMC_script.toBlurCamera = false;
        MMC_script.toBlurCameraOff = true;
    }

    public void accelerometroInvertitoPressed()
    {
        EncryptedPlayerPrefs.SetInt("controlli", 5);
        cambioColoriPulsantiControlli();
        this.gameObject.SetActive(false);
        MMO_script.changeControlliIco();
        MMC_script.toBlurCamera = false;
        MMC_script.toBlurCameraOff = true;
    }

    /// <summary>
    /// Resets the normalColor of every active object tagged pulsantiControlli to white, then tints
    /// only the button for the stored controlli value. Each tagged object needs a Button component.
    /// A value outside 0–5 matches no case and leaves every button white. Example: controlli 3
    /// tints volanteInvertito.
    /// </summary>
    public void cambioColoriPulsantiControlli()
    {
        ColorBlock colorBlock;//editor colori bottone

        GameObject[] pulsantiControlli = GameObject.FindGameObjectsWithTag("pulsantiControlli");
        foreach (GameObject o in pulsantiControlli)
        {
            // ColorBlock is a struct: copy, change, assign back.
            colorBlock = o.GetComponent<Button>().colors;
            colorBlock.normalColor = Color.white;
            o.GetComponent<Button>().colors = colorBlock;
        }
        controlliSettati = EncryptedPlayerPrefs.GetInt("controlli");
        switch (controlliSettati)
        {
            // Only normalColor changes; highlighted and pressed colours keep their current values.
            case 0:
                colorBlock = pulsanti.GetComponent<Button>().colors;
                colorBlock.normalColor = selectedColor;
                pulsanti.GetComponent<Button>().colors = colorBlock;
                break;
            case 1:
                colorBlock = pulsantiInvertito.GetComponent<Button>().colors;
                colorBlock.normalColor = selectedColor;
                pulsantiInvertito.GetComponent<Button>().colors = colorBlock;
                break;
            case 2:
                colorBlock = volante.GetComponent<Button>().colors;
                colorBlock.normalColor = selectedColor;
                volante.GetComponent<Button>().colors = colorBlock;
                break;
            case 3:
                colorBlock = volanteInvertito.GetComponent<Button>().colors;
                colorBlock.normalColor = selectedColor;
                volanteInvertito.GetComponent<Button>().colors = colorBlock;
                break;
            case 4:
                colorBlock = accelerometro.GetComponent<Button>().colors;
                colorBlock.normalColor = selectedColor;
                accelerometro.GetComponent<Button>().colors = colorBlock;
                break;
            case 5:
                colorBlock = accelerometroInvertito.GetComponent<Button>().colors;
                colorBlock.normalColor = selectedColor;
                accelerometroInvertito.GetComponent<Button>().colors = colorBlock;
                break;

        }

    }
}
