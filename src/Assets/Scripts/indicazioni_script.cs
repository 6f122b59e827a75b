/*
 * Shows a direction sign on the HUD when an object tagged Player enters this trigger. On entry it
 * puts its two sprites into two shared images, tints the front image and mirrors it for left
 * turns. It then adds time to each image's indicazioniImmagineCountDown_script, which keeps the
 * image visible while its countdown is above zero.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class indicazioni_script : MonoBehaviour
{
    //VARIABILI PUBBLICHE
    public Sprite sprite;
    public Sprite spriteFondo;
    public IndicazioneColor indicazioneColore;
    public GameObject indicazioni_immagine;     //INDICAZIONE IMMAGINE
    private Image indicazioniImage;
    private indicazioniImmagineCountDown_script indicazioniScript;
    public GameObject indicazioni_immagineFondo;     //INDICAZIONE IMMAGINE
    private Image indicazioniImageFondo;
    private indicazioniImmagineCountDown_script indicazioniScriptFondo;
    public bool sinistra;

        
    // Start is called before the first frame update
    void Start()
    {
        
        // Both target objects need an Image and an indicazioniImmagineCountDown_script, because
        // OnTriggerEnter uses all four references.
        indicazioniImage = indicazioni_immagine.GetComponent<Image>();
        indicazioniScript = indicazioni_immagine.GetComponent<indicazioniImmagineCountDown_script>();
        indicazioniImageFondo = indicazioni_immagineFondo.GetComponent<Image>();
        indicazioniScriptFondo = indicazioni_immagineFondo.GetComponent<indicazioniImmagineCountDown_script>();

        

    }


    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {

            indicazioniImage.sprite = sprite;
            indicazioniImageFondo.sprite = spriteFondo;
            // Only the front image is tinted; the background image keeps its own color.
            if (indicazioneColore == IndicazioneColor.green)
            {
                indicazioniImage.color = new Color(0.2f, 0.85f, 0f);
            }
            if (indicazioneColore == IndicazioneColor.orange)
            {
                indicazioniImage.color = new Color(0.92f, 0.7f, 0f);
            }
            if (indicazioneColore == IndicazioneColor.red)
            {
                indicazioniImage.color = new Color(0.86f, 0f, 0f);
            }
            // The countdown script clamps its value to 0–2 s every frame, so a new sign resets the
            // time instead of adding to it: 0.5 s left becomes 2.5, then 2.
            indicazioniScript.countDown += 2f;
            indicazioniScriptFondo.countDown += 2f;

            //ORIENTAMENTO SINISTRA O DESTRA DEL SEGNALE
            if (sinistra)
            {
                // A negative X scale flips the sprite horizontally, so one arrow serves both
                // directions. Because the image is shared, the else branch must set the scale back
                // to 1 after an earlier left sign.
                indicazioniImage.rectTransform.localScale = new Vector3(-1f, 1f, 1f);
            }
            else
            {
                indicazioniImage.rectTransform.localScale = new Vector3(1f, 1f, 1f);
            }

            
        }
    }

    public enum IndicazioneColor
    {
        green,
        orange,
        red
    }

}
