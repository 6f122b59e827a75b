/*
 * While startTimer is set, adds each frame's time, adds ten seconds once whenever penalty is
 * raised, and writes the total as minutes:seconds:milliseconds.
 */
using UnityEngine;
using UnityEngine.UI;

public class timer_script : MonoBehaviour
{
    public Text timerLabel;
    public float time;
    public bool startTimer;
    public bool penalty;

    private float minutes;
    private float seconds;
    private float fraction;

    void Update()
    {
        if (startTimer)
        {
            time += Time.deltaTime;

            //penalità di 10 secondi, una volta sola
            if (penalty)
            {
                time += 10;
                penalty = false;
            }

            minutes = Mathf.Floor(time / 60);
            seconds = Mathf.Floor(time % 60);
            // For example, time 75.4321 gives minutes 1, seconds 15 and fraction 432, shown as
            // 1:15:432.
            fraction = Mathf.Floor(time * 1000 % 1000);

            timerLabel.text = string.Format("{0:0}:{1:00}:{2:000}", minutes, seconds, fraction);
        }
    }
}
