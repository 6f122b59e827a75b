using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class indicazioniImmagineCountDown_script : MonoBehaviour
{
    //VARIABILI PUBBLICHE
    public float countDown;

    //VARIABILI PRIVATE
    private Image indicazioniImage;

    // Start is called before the first frame update
    void Start()
    {
        indicazioniImage = GetComponent<Image>();
        // Hidden at start until a trigger adds time to countDown.
        indicazioniImage.enabled = false;
    }

    // Update is called once per frame
    void Update()
    {
        countDown -= Time.deltaTime;


        // Clamping caps stacked additions at 2 seconds of display and keeps the value from going
        // negative.
        countDown = Mathf.Clamp(countDown,0f,2f);

        if (countDown <= 0.0f)
        {
            indicazioniImage.enabled = false;
        }
        else
        {
            indicazioniImage.enabled = true;
        }
        
        

    }
}
