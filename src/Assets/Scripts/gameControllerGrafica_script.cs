/*
 * Sets up a rainy driving scene and the hints about graphics settings. Awake applies the saved
 * shadow setting before anything renders. Start then translates the hint texts, shows the hint
 * panel and makes the Player-tagged car drivable. It also fades out a black overlay, dims and
 * tilts the sun and turns the rain on. The car setup needs exactly one object tagged Player, with
 * an RCC_CarControllerV3 and RCC_WheelCollider children; closePannelloSuggerimenti hides the panel
 * that Start showed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class gameControllerGrafica_script : MonoBehaviour
{
    public GameObject pannelloSuggerimenti;
    public Transform spawn_point;
    private GameObject player;
    private RCC_CarControllerV3 carController;
    private RCC_WheelCollider[] wheelColliders;
    public Text risoluzioneVideo;
    public Text ombre;
    public Text spiegone;
    public Light sunLight;
    /// <summary>
    /// Distance used when the saved shadow setting is on; a value of 0 here gives the same result
    /// as the off setting.
    /// </summary>
    public float shadowDistance;
    public Image fondoNero_Sup;
    public ParticleSystem rainSystem;

    private void Awake()
    {
        // Only a stored value of exactly 1 turns shadows on; any other value sets the distance to
        // 0, so no shadows are drawn.
        if (EncryptedPlayerPrefs.GetInt("shadows") == 1)
        {
            QualitySettings.shadowDistance = shadowDistance;
        }
        else
        {
            QualitySettings.shadowDistance = 0.0f;
        }
    }

    // Start is called before the first frame update
    void Start()
    {
        // The texts are translated before the hint panel is shown, so it appears in the right
        // language from the first frame.
        traduzioneTesti();

        pannelloSuggerimenti.SetActive(true);




        //dichiaro player
        player = GameObject.FindGameObjectWithTag("Player");
        // If nothing is tagged Player, FindGameObjectWithTag returns null and GetComponent throws,
        // which stops the rest of Start.
        carController = player.GetComponent<RCC_CarControllerV3>();

        
        
        

        // Makes the car drivable: the engine starts, automatic gears are set on the shared
        // RCC_Settings instance, the rigidbody gets gravity and stops being kinematic, and the
        // clutch is released.
        carController.StartEngine();
        RCC_Settings.Instance.useAutomaticGear = true;
        carController.rigid.useGravity = true;
        carController.rigid.isKinematic = false;
        carController.releasedClutch = true;

        //associo alla variabile wheelColliders i 4 wheel colliders contenuti in player
        wheelColliders = player.GetComponentsInChildren<RCC_WheelCollider>();

        // The released-clutch flag is set on every wheel collider under the player as well as on
        // the controller.
        for (int a = 0; a < wheelColliders.Length; a++)
        {
            wheelColliders[a].releasedClutch = true;
        }

        //FONDO NERO ANIMAZIONE
        fondoNero_Sup.gameObject.SetActive(true);
        // The overlay is switched on before the coroutine starts, so the fade begins from a
        // visible black screen.
        StartCoroutine(fadeFondoNero_Sup());



        //grafica
        sunLight.intensity = 0.2f;
        // Tilts the sun 45° downward around X and keeps it at low intensity.
        sunLight.transform.rotation = Quaternion.Euler(45.0f, 0.0f, 0.0f);

        // EmissionModule is a struct that points at the particle system, so enabling it on this
        // copy still changes the system; the rain is capped at 600 live particles.
        ParticleSystem.EmissionModule rainSystemEmission = rainSystem.emission;
        rainSystemEmission.enabled = true;
        rainSystem.maxParticles = 600;

    }

    IEnumerator fadeFondoNero_Sup()
    {
        // Alpha falls to 0 over 0.8 s in scaled time, because the last argument is false. The wait
        // has the same length, so the overlay is switched off only once it is fully transparent.
        fondoNero_Sup.CrossFadeAlpha(0, 0.8f, false);
        yield return new WaitForSeconds(0.8f);
        fondoNero_Sup.gameObject.SetActive(false);
    }

    public void closePannelloSuggerimenti()
    {
        pannelloSuggerimenti.SetActive(false);
    }

    public void traduzioneTesti()
    {
        // The language index is read from the plain PlayerPrefs key lingua: 0 English, 1 Italian,
        // 2 French, 3 German, 4 Spanish. Any other value matches no case, and the texts keep their
        // Inspector values.
        switch (PlayerPrefs.GetInt("lingua"))
        {
            //ENGLISH
            case (0):
                risoluzioneVideo.text = "Video resolution";
                ombre.text = "Shadow";
                spiegone.text = "Try to mantain a frame rate superior to 25 fps, changing video resolution and enabling or not the shadows.";
                break;
            //ITALIANO
            case (1):
                risoluzioneVideo.text = "Risoluzione video";
                ombre.text = "Ombre";
                spiegone.text = "Cerca di matenere un frame rate superiore ai 25 fps, modificando risoluzione video e attivando o meno le ombre.";
                break;
            //FRANCAIS
            case (2):
                risoluzioneVideo.text = "Résolutions vidéo";
                ombre.text = "Ombre";
                spiegone.text = "Essayez de maintenir une fréquence d'images supérieure à 25 fps, en modifiant la résolution vidéo et en activant ou non les ombres.";
                break;
            //DEUTSCH
            case (3):
                risoluzioneVideo.text = "Videoauflösung";
                ombre.text = "Schatten";
                spiegone.text = "Versuchen Sie, eine Bildrate über 25 fps zu halten, indem Sie die Videoauflösung ändern und die Schatten ein- oder ausschalten.";
                break;
            //SPANISH
            case (4):
                risoluzioneVideo.text = "Resolución de Vídeo";
                ombre.text = "Sombras";
                spiegone.text = "Intenta mantener una velocidad de fotogramas superior a 25 fps, cambiando la resolución de vídeo y activando o no las sombras.";
                break;
        }
    }
}
