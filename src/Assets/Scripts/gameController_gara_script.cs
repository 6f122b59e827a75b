/*
 * Grades a finished rally as 0 to 3 stars. controllerGara_fine takes the rally time from the
 * shared gameController and floors it. It then reads the stored car level from
 * EncryptedPlayerPrefs, which picks one of four threshold sets set in the Inspector. The grade is
 * left in the public valoreVittoria field for other code to read after the call.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class gameController_gara_script : MonoBehaviour
{
	public gameController_script gameController;
	public timer_script timer;

	public float fraction;

	/// <summary>
	/// For each level, a rally time at or under a field earns that many stars. The grading below
	/// assumes 1Stella is greater than 2Stelle, which is greater than 3Stelle.
	/// </summary>
	[Header("LIVELLO BEGINNER")]
	public float beginner_tempoFinale1Stella;
	public float beginner_tempoFinale2Stelle;
	public float beginner_tempoFinale3Stelle;

	[Header("LIVELLO AMATEUR")]
	public float amateur_tempoFinale1Stella;
	public float amateur_tempoFinale2Stelle;
	public float amateur_tempoFinale3Stelle;

	[Header("LIVELLO EXPERT")]
	public float expert_tempoFinale1Stella;
	public float expert_tempoFinale2Stelle;
	public float expert_tempoFinale3Stelle;

	[Header("LIVELLO PRO")]
	public float pro_tempoFinale1Stella;
	public float pro_tempoFinale2Stelle;
	public float pro_tempoFinale3Stelle;

	[Header("ALTRO")]
	public int premio1Stella;
	public int premio2Stelle;
	public int premio3Stelle;

	private float minutes;
	private float seconds;
	private float milli;

	private int livelloAutoDaVisualizzare;

	private bool eseguo1Volta;
	/// <summary>
	/// Keeps its last value when a call assigns nothing, for example when the stored level is
	/// outside 0 to 6.
	/// </summary>
	public int valoreVittoria;


	

	
	public void controllerGara_fine()
	{
		// Check timer
		fraction = gameController.rallyTimer;
		// Flooring drops the fraction, so a time of 95.7 is graded as 95.
		fraction = Mathf.Floor (fraction);

		// The default of 0 applies when no key is stored, and 0 selects the pro thresholds below.
		livelloAutoDaVisualizzare = EncryptedPlayerPrefs.GetInt ("livelloAutoDaVisualizzare", 0);
		// The four checks run in order, and a later match overwrites an earlier one, so a time
		// equal to a threshold gets the better grade. With 120/90/60, a time of 120 first gives 0
		// and then 1, and a time of 95 gives 1.
		if (livelloAutoDaVisualizzare == 1) {
			if (fraction >= beginner_tempoFinale1Stella) {
				valoreVittoria = 0;
			}
			if (fraction <= beginner_tempoFinale1Stella && fraction > beginner_tempoFinale2Stelle) {
				valoreVittoria = 1;
			}
			if (fraction <= beginner_tempoFinale2Stelle && fraction > beginner_tempoFinale3Stelle) {
				valoreVittoria = 2;
			}
			if (fraction <= beginner_tempoFinale3Stelle) {
				valoreVittoria = 3;
			}
		}
		// Levels 2 and 5 share the amateur thresholds.
		if (livelloAutoDaVisualizzare == 2 || livelloAutoDaVisualizzare == 5) {
			if (fraction >= amateur_tempoFinale1Stella) {
				valoreVittoria = 0;
			}
			if (fraction <= amateur_tempoFinale1Stella && fraction > amateur_tempoFinale2Stelle) {
				valoreVittoria = 1;
			}
			if (fraction <= amateur_tempoFinale2Stelle && fraction > amateur_tempoFinale3Stelle) {
				valoreVittoria = 2;
			}
			if (fraction <= amateur_tempoFinale3Stelle) {
				valoreVittoria = 3;
			}
		}
		// Levels 3 and 6 share the expert thresholds.
		if (livelloAutoDaVisualizzare == 3 || livelloAutoDaVisualizzare == 6) {
			if (fraction >= expert_tempoFinale1Stella) {
				valoreVittoria = 0;
			}
			if (fraction <= expert_tempoFinale1Stella && fraction > expert_tempoFinale2Stelle) {
				valoreVittoria = 1;
			}
			if (fraction <= expert_tempoFinale2Stelle && fraction > expert_tempoFinale3Stelle) {
				valoreVittoria = 2;
			}
			if (fraction <= expert_tempoFinale3Stelle) {
				valoreVittoria = 3;
			}
		}
		// Levels 0 and 4 share the pro thresholds.
		if (livelloAutoDaVisualizzare == 0 || livelloAutoDaVisualizzare == 4) {
			if (fraction >= pro_tempoFinale1Stella) {
				valoreVittoria = 0;
			}
			if (fraction <= pro_tempoFinale1Stella && fraction > pro_tempoFinale2Stelle) {
				valoreVittoria = 1;
			}
			if (fraction <= pro_tempoFinale2Stelle && fraction > pro_tempoFinale3Stelle) {
				valoreVittoria = 2;
			}
			if (fraction <= pro_tempoFinale3Stelle) {
				valoreVittoria = 3;
			}
		}
	}
}
