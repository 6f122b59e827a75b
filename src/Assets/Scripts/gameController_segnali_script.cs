/*
 * Holds Inspector-set level data: links to the game controller and timer, final-time limits for
 * one, two and three stars with a reward for each, and a victory value.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

public class gameController_segnali_script : MonoBehaviour
{
    public gameController_script gameController;
    public timer_script timer;
    public float tempoFinale1Stella;
    public float tempoFinale2Stelle;
    public float tempoFinale3Stelle;
    public int premio1Stella;
    public int premio2Stelle;
    public int premio3Stelle;

    private float minutes;
    private float seconds;
    private float milli;
    private bool eseguo1Volta;

    public int valoreVittoria;


}
