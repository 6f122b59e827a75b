  /*
   * Lets players change resolution and shadows from an options screen, saving each choice to
   * player prefs and applying it at once. The shadow buttons store a 0 or 1 flag under "shadows",
   * and changeShadowButtonColor reads that flag back to highlight the active button. The
   * resolution buttons reload the saved width and height, step the width by 80 within the
   * inspector limits, and derive the height from a stored ratio.
   */
  using UnityEngine;
  using UnityEngine.UI;
  using UnityEngine.SceneManagement;
  using UnityEngine.Rendering;


  public class grafica_script : MonoBehaviour
  {
    [Space(10)]
    [Header("Grafica")]
    public int risoluzioneXmin; 
    public int risoluzioneXmax;
    public Button menoResButton;
    public Button piuResButton;
    public Text risText;
    public Button shadowsYesButton;
    public Button shadowsNoButton;
    public Color selectedColor;
    

    /// <summary>
    /// Index 0 is width and index 1 is height; each resolution handler reloads it from prefs before
    /// changing it.
    /// </summary>
    int[] risoluzione = new int[2];
    Resolution tempRes;


    void Start ()
    {
        risoluzione = PlayerPrefsX.GetIntArray("risoluzione");
        // The label shows the current screen resolution, not the saved array, until a resolution
        // button is pressed.
        tempRes = Screen.currentResolution;
        risText.text = tempRes.width + " x " + tempRes.height;
        changeShadowButtonColor();

    }
 
    public void shadowYesButton_pressed()
    {
        // The flag is saved before the highlight is refreshed, because changeShadowButtonColor
        // reads it back from prefs.
        EncryptedPlayerPrefs.SetInt("shadows", 1);
        changeShadowButtonColor();
        QualitySettings.shadowDistance = 95;
    }

    public void shadowNoButton_pressed()
    {
        EncryptedPlayerPrefs.SetInt("shadows", 0);
        changeShadowButtonColor();
        // A shadow distance of 0 stops Unity from rendering shadows.
        QualitySettings.shadowDistance = 0;
    }

    public void changeShadowButtonColor()
    {
        // ColorBlock is a struct, so each edited copy must be assigned back to the button to take
        // effect.
        var colors = shadowsNoButton.GetComponent<Button>().colors;

        if(EncryptedPlayerPrefs.GetInt("shadows") == 0)
        {
            colors.normalColor = selectedColor;
            colors.highlightedColor = selectedColor;
            colors.pressedColor = selectedColor;
            shadowsNoButton.GetComponent<Button>().colors = colors;

            colors = shadowsYesButton.GetComponent<Button>().colors;
            colors.normalColor = Color.black;
            colors.highlightedColor = Color.black;
            colors.pressedColor = Color.black;
            shadowsYesButton.GetComponent<Button>().colors = colors;
        }

        // A stored value other than 0 or 1 leaves both buttons unchanged.
        if(EncryptedPlayerPrefs.GetInt("shadows") == 1)
        {
            colors = shadowsYesButton.GetComponent<Button>().colors;
            colors.normalColor = selectedColor;
            colors.highlightedColor = selectedColor;
            colors.pressedColor = selectedColor;
            shadowsYesButton.GetComponent<Button>().colors = colors;

            colors = shadowsNoButton.GetComponent<Button>().colors;
            colors.normalColor = Color.black;
            colors.highlightedColor = Color.black;
            colors.pressedColor = Color.black;
            shadowsNoButton.GetComponent<Button>().colors = colors;
        }


    }

    
   public void menoResButton_pressed()
   {
       risoluzione = PlayerPrefsX.GetIntArray("risoluzione");
       float risRatio = EncryptedPlayerPrefs.GetFloat("risoluzioneRatio");
       int newRes;
       float testRes;
       float testRatio;
       int newRatioRes;
       newRes = risoluzione[0]-80;
       if(newRes <= risoluzioneXmin){newRes = risoluzioneXmin;}
       testRes = newRes;
       // The height is the width divided by the ratio, truncated by the cast; for example, width
       // 1280 and ratio 1.6 step down to 1200 and 750.
       testRatio = testRes/risRatio;
       newRatioRes = (int)testRatio;
       risoluzione[0] = newRes;
       risoluzione[1] = newRatioRes;
       PlayerPrefsX.SetIntArray ("risoluzione",risoluzione);
       // The last argument requests fullscreen mode.
       Screen.SetResolution(risoluzione[0],risoluzione[1],true);
       risText.text = risoluzione[0] + " x " + risoluzione[1];
   }

   public void piuResButton_pressed()
   {
       risoluzione = PlayerPrefsX.GetIntArray("risoluzione");
       float risRatio = EncryptedPlayerPrefs.GetFloat("risoluzioneRatio");
       int newRes;
       float testRes;
       float testRatio;
       int newRatioRes;
       newRes = risoluzione[0]+80;
       // The width is clamped so that it never goes above risoluzioneXmax.
       if(newRes >= risoluzioneXmax){newRes = risoluzioneXmax;}
       testRes = newRes;
       testRatio = testRes/risRatio;
       newRatioRes = (int)testRatio;
       risoluzione[0] = newRes;
       risoluzione[1] = newRatioRes;
       PlayerPrefsX.SetIntArray ("risoluzione",risoluzione);
       Screen.SetResolution(risoluzione[0],risoluzione[1],true);
       risText.text = risoluzione[0] + " x " + risoluzione[1];
   }



    public void optionExitButton_pressed ()
    {
        SceneManager.LoadScene("main_menu");
    }

  }
