/*
 * Grades a start reaction time as 0 to 3 stars and shows the time on screen. risultatoPartenza
 * does nothing while gameController reports a false start. It returns the grade, which is also
 * kept in valoreVittoria.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class gameController_partenza_script : MonoBehaviour
{
	public gameController_script gameController;
	public timer_script timer;

	public float fraction;
	public float tempoReazione1Stella;
	public float tempoReazione2Stelle;
	public float tempoReazione3Stelle;
	public int premio1Stella;
	public int premio2Stelle;
	public int premio3Stelle;

	private float minutes;
	private float seconds;
	private float milli;

	private bool eseguo1Volta;
	public int valoreVittoria;


	public int risultatoPartenza(float timer)
	{
		// Getting timer output in different format
		if (!gameController.falseStartPublic) 
		{
			minutes = Mathf.Floor(timer / 60);
			seconds = Mathf.Floor(timer % 60);
			// The milliseconds are the fractional part, so 1.25 gives 0 minutes, 1 second and 250
			// ms, shown as 0:01:250.
			milli = Mathf.Floor(timer * 1000 % 1000);

			gameController.showParzialeTextPublic(string.Format("{0:0}:{1:00}:{2:000}", minutes, seconds, milli), Color.white);


			// From here on, timer holds only the millisecond part, and the reaction thresholds are
			// compared against it.
			timer = Mathf.Floor(timer * 1000 % 1000);
			Debug.Log (timer);
			Debug.Log ("QUIII");
			// Grading runs only for times under one second. Otherwise, as on a false start, the
			// earlier valoreVittoria is returned.
			if (minutes < 1 && seconds < 1) 
			{
				if (timer >= tempoReazione1Stella) 
				{
					valoreVittoria = 0;
				}
				if (timer <= tempoReazione1Stella && timer > tempoReazione2Stelle) 
				{
					valoreVittoria = 1;
				}
				if (timer <= tempoReazione2Stelle && timer > tempoReazione3Stelle) 
				{
					valoreVittoria = 2;
				}
				if (timer <= tempoReazione3Stelle) 
				{
					valoreVittoria = 3;
				}
			} 
		}


		return valoreVittoria;
	}
}
