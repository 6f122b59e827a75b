using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Rally.Tests
{
    /// <summary>Race jobs 13-17 and a whole championship, driven with frames and triggers.</summary>
    public class RaceTests
    {
        /// <summary>Through the countdown after the start line, up to the frame that shows "GO!".</summary>
        static void UntilGo(Game g)
        {
            // Crossing checkPoint0 starts the countdown. The loop stops after 300 frames of 0.05 s
            // (15 s), so a countdown that never reaches GO! fails the assert below instead of
            // hanging the test.
            g.Run("trigger checkPoint0");
            for (int i = 0; i < 300 && g.Text("toDo_text") != "GO!"; i++) g.Run("frames 1 0.05");
            Assert.Equal("GO!", g.Text("toDo_text"));
        }

        /// <summary>The next stage of the rally chosen in the pre-race panel.</summary>
        static void RaceFromPreRace(Game g)
        {
            // The button's result names the scene it loads. The extra frame lets that scene run
            // its first update before anything is asserted.
            Assert.Contains("scene: timeTrial_", g.Run("controller_PREGARA_script.raceButton_pressed"));
            g.Run("frames 1");
        }

        /// <summary>The first stage of the Italian rally, from the main menu.</summary>
        static Game ItalyStage()
        {
            var g = new Game();
            // Single rally list, race on the first cover (Italy), then one frame for the pre-race
            // panel to fill in.
            g.Run("mainMenu_DRIVE_script.rallyStatiButton_pressed", "controller_TimeTrialRally_cript.raceButton_pressed", "frames 1");
            RaceFromPreRace(g);
            return g;
        }

        /// <summary>Start, drive for that long, cross the finish, close the standings and wait for the results.</summary>
        static void DriveToFinish(Game g, int seconds)
        {
            UntilGo(g);
            // The second number of "frames" is the length of each frame, so "seconds" one-second
            // frames are driven between the clutch and the finish line.
            g.Run("gameController_script.clutchReleased", "frames " + seconds + " 1", "trigger checkPoint9", "frames 100 0.1");
            Assert.True(g.Active("pannelloClassifica"));
            // The standings panel must be closed before the results with stars and coins are
            // shown.
            g.Run("gameController_script.chiudiPannelloClassifica", "frames 100 0.1");
        }

        /// <summary>
        /// Elapsed stage time kept by the timer script; it stops counting while the exit panel is
        /// open.
        /// </summary>
        static float Timer(Game g) { return g.Script<timer_script>().time; }

        [Fact]
        public void Start_lesson_grades_the_reaction_time()
        {
            var g = new Game();
            g.Run("mainMenu_DRIVE_script.drivingSchoolButton_pressed", "mainMenu_DRIVINGSCHOOL_script.drivingSchoolPartenza_pressed", "frames 70");
            Assert.True(g.Active("suggerimentoPartenza1"));
            // The hint pauses the game with timeScale 0 until its last page is closed.
            Assert.Equal(0f, Time.timeScale);
            g.Run("gameController_script.mostraSuggerimentoPartenza2", "gameController_script.chiudiSuggerimentoPartenza2");
            Assert.Equal(1f, Time.timeScale);

            UntilGo(g);
            Assert.True(g.Script<timer_script>().startTimer);
            g.Run("gameController_script.clutchReleased");
            var car = GameObject.FindGameObjectWithTag("Player").GetComponent<RCC_CarControllerV3>();
            Assert.True(car.releasedClutch);
            // Releasing the clutch hands the car body to physics (no longer kinematic) and hides
            // the clutch button.
            Assert.False(car.rigid.isKinematic);
            Assert.False(g.Active("clutchButton"));

            g.Run("frames 5 0.05", "trigger checkPoint1", "frames 100 0.1");
            // A 0.270 reaction with no earlier record is a new record worth two of three stars,
            // 150 coins and 2 school experience.
            Assert.Equal("0:00:270", g.Text("risultato_text"));
            Assert.Equal("-:--:---", g.Text("recordPrecedente_text"));
            Assert.True(g.Active("nuovoRecordObj"));
            Assert.Equal(new[] { "stellaPiena", "stellaPiena", "stellaVuota" }, new[] { 1, 2, 3 }.Select(i => g.Sprite("stellina" + i + "_sprite")));
            Assert.Equal("150", g.Text("coinsGuadagnati_text"));
            Assert.Equal("150", g.Pref("caid"));
            Assert.Equal("2", g.Pref("playerExpScuola"));
            // Slot 1 of the per-stage arrays is the start lesson; the signs lesson uses 2, the
            // first rally 3 and Italy's first stage 4.
            Assert.Equal(2, PlayerPrefsX.GetIntArray("levelsStars")[1]);
            Assert.Equal(0.27f, PlayerPrefsX.GetFloatArray("levelsTimers")[1], 3);

            Assert.Contains("scene: main_menu", g.Run("gameController_script.returnToMainMenu"));
            Assert.True(g.Active("drivingSchool_list"));
            // School experience reaches playerExp only after these menu frames have passed.
            g.Run("frames 400");
            Assert.Equal("2", g.Pref("playerExp"));
        }

        [Fact]
        public void Start_lesson_keeps_the_best_reaction_as_record()
        {
            var g = new Game();
            foreach (var frames in new[] { 5, 10, 2 })
            {
                // The lesson scene is loaded again for each run, so every run starts from the hint
                // pages.
                g.Run("load scuolaGuida_partenza", "frames 70", "gameController_script.mostraSuggerimentoPartenza2", "gameController_script.chiudiSuggerimentoPartenza2");
                UntilGo(g);
                g.Run("frames " + frames + " 0.05", "trigger checkPoint1", "frames 100 0.1");
            }
            // The record shown is the best before the last run. The 2-frame run beats it, is
            // stored as 0.1 and earns three stars.
            Assert.Equal("0:00:250", g.Text("recordPrecedente_text"));
            Assert.True(g.Active("nuovoRecordObj"));
            Assert.Equal(3, PlayerPrefsX.GetIntArray("levelsStars")[1]);
            Assert.Equal(0.1f, PlayerPrefsX.GetFloatArray("levelsTimers")[1], 3);
        }

        [Fact]
        public void Crossing_the_line_during_the_countdown_is_a_false_start()
        {
            var g = new Game();
            g.Run("load scuolaGuida_partenza", "frames 70", "gameController_script.mostraSuggerimentoPartenza2", "gameController_script.chiudiSuggerimentoPartenza2");
            // Twenty 0.05 s frames (1 s) are not enough to reach GO!, so the car crosses
            // checkPoint1 during the countdown.
            g.Run("trigger checkPoint0", "frames 20 0.05", "trigger checkPoint1");
            Assert.Equal("FALSE START!", g.Text("toDo_text"));
            g.Run("frames 100 0.1");
            Assert.Equal("FALSE START!", g.Text("risultato_text"));
            Assert.Equal(new[] { "stellaVuota", "stellaVuota", "stellaVuota" }, new[] { 1, 2, 3 }.Select(i => g.Sprite("stellina" + i + "_sprite")));
            Assert.Equal("0", g.Text("coinsGuadagnati_text"));
            // With a default and a size, this overload returns 100 zeros when the key was never
            // written, so it holds whether or not a false start saves anything.
            Assert.Equal(0, PlayerPrefsX.GetIntArray("levelsStars", 0, 100)[1]);
        }

        [Fact]
        public void Signs_lesson_shows_each_sign_for_two_seconds_and_ends_with_stars()
        {
            var g = new Game();
            g.Run("load scuolaGuida_segnali", "frames 70");
            Assert.True(g.Active("suggerimentoSegnali1"));
            // Each hint page replaces the one before it, so only one page is active at a time.
            for (int page = 2; page <= 5; page++)
            {
                g.Run("gameController_script.mostraSuggerimentoSegnali" + page);
                Assert.True(g.Active("suggerimentoSegnali" + page));
                Assert.False(g.Active("suggerimentoSegnali" + (page - 1)));
            }
            g.Run("gameController_script.chiudiSuggerimentoSegnali5");
            Assert.Equal(1f, Time.timeScale);

            UntilGo(g);
            g.Run("gameController_script.clutchReleased", "trigger checkPoint1", "trigger segnale_orange");
            var image = g.Find("indicazioni_immagine").GetComponent<Image>();
            var background = g.Find("indicazioni_immagineFondo").GetComponent<Image>();
            Assert.True(image.enabled && background.enabled);
            Assert.Equal("curva_orange", image.sprite.name);
            Assert.Equal("fondo_orange", background.sprite.name);
            // Each sign sets its own sprite colour. The green one flips the image horizontally
            // through an x scale of -1.
            Assert.Equal(new Color(0.92f, 0.7f, 0f), image.color);
            Assert.Equal(new Vector3(1, 1, 1), image.rectTransform.localScale);
            // After 1 s the sign is still shown; after 2 s both the image and its background are
            // hidden.
            g.Run("frames 10 0.1");
            Assert.True(image.enabled);
            g.Run("frames 10 0.1");
            Assert.False(image.enabled || background.enabled);

            g.Run("trigger segnale_green");
            Assert.Equal(new Color(0.2f, 0.85f, 0f), image.color);
            Assert.Equal(new Vector3(-1, 1, 1), image.rectTransform.localScale);
            g.Run("trigger segnale_red");
            Assert.Equal(new Color(0.86f, 0f, 0f), image.color);

            // A 60 s finish gives all three stars. This game has earned nothing else, so the whole
            // 600 coins come from this lesson.
            g.Run("frames 60 1", "trigger checkPoint9", "frames 100 0.1", "gameController_script.chiudiPannelloClassifica", "frames 100 0.1");
            Assert.Equal(3, PlayerPrefsX.GetIntArray("levelsStars")[2]);
            Assert.Equal("600", g.Pref("caid"));
        }

        [Fact]
        public void First_rally_pauses_for_hints_and_grades_the_beginner_class()
        {
            var g = new Game();
            g.Run("mainMenu_DRIVE_script.drivingSchoolButton_pressed");
            Assert.Contains("scene: scuolaGuida_primoRally", g.Run("mainMenu_DRIVINGSCHOOL_script.drivingSchoolRally_pressed"));
            g.Run("frames 70");
            Assert.True(g.Active("suggerimentoPrimoRally1"));
            Assert.Equal(0f, Time.timeScale);
            g.Run("gameController_script.mostraSuggerimentoPrimoRally2");
            Assert.True(g.Active("suggerimentoPrimoRally2"));
            g.Run("gameController_script.chiudiSuggerimentoPrimoRally2");
            Assert.Equal(1f, Time.timeScale);

            // 105 s with the beginner class: one star
            DriveToFinish(g, 105);
            // Only the first star is filled, worth 100 coins and 1 school experience.
            Assert.Equal(new[] { "stellaPiena", "stellaVuota", "stellaVuota" }, new[] { 1, 2, 3 }.Select(i => g.Sprite("stellina" + i + "_sprite")));
            Assert.Equal(1, PlayerPrefsX.GetIntArray("levelsStars")[3]);
            Assert.Equal("100", g.Pref("caid"));
            Assert.Equal("1", g.Pref("playerExpScuola"));
            Assert.True(g.Active("pannelloFineGara"));
        }

        [Fact]
        public void Rally_stage_splits_finish_coins_record_and_back_to_the_pre_race_panel()
        {
            var g = ItalyStage();
            UntilGo(g);
            // A green split starting with "-" is ahead of the reference time; red with "+" is
            // behind it.
            g.Run("gameController_script.clutchReleased", "frames 10 1", "trigger checkPoint3");
            Assert.StartsWith("0:10:", g.Text("intertempo1"));
            Assert.Equal(Color.green, g.Find("parziale1").GetComponent<Text>().color);
            Assert.StartsWith("-", g.Text("parziale1"));
            g.Run("frames 50 1", "trigger checkPoint5");
            Assert.Equal(Color.red, g.Find("parziale2").GetComponent<Text>().color);
            Assert.StartsWith("+", g.Text("parziale2"));
            g.Run("frames 10 1", "trigger checkPoint7");
            Assert.Equal(Color.red, g.Find("parziale3").GetComponent<Text>().color);

            // 75 s with the beginner class: three stars, first-time prizes
            g.Run("frames 5 1", "trigger checkPoint9", "frames 100 0.1");
            Assert.False(g.Script<timer_script>().startTimer);
            Assert.True(g.Active("pannelloClassifica"));
            var drivers = g.Text("pannelloClassificaPiloti").Split('\n');
            // The standings list ten drivers, one of them PLAYER.
            Assert.Equal(10, drivers.Length);
            Assert.Contains("PLAYER", drivers);
            g.Run("gameController_script.chiudiPannelloClassifica", "frames 100 0.1");
            Assert.Equal(Enumerable.Repeat("stellaPiena", 3), new[] { 1, 2, 3 }.Select(i => g.Sprite("stellina" + i + "_sprite")));
            Assert.Equal("600", g.Text("coinsGuadagnati_text"));
            Assert.Equal("600", g.Pref("caid"));
            Assert.Equal(3, PlayerPrefsX.GetIntArray("levelsStars")[4]);
            var record = PlayerPrefsX.GetFloatArray("levelsTimers")[4];
            // 10 + 50 + 10 + 5 = 75 s of driving. The timer is stopped at the finish, so the
            // frames after checkPoint9 do not add to it.
            Assert.InRange(record, 75f, 76f);

            // The bonus adds 300 to the 600 earned and hides its button, so it can be claimed only
            // once.
            g.Run("gameController_script.raddoppioCoins");
            Assert.Equal("900", g.Pref("caid"));
            Assert.Equal("900", g.Text("coinsGuadagnati_text"));
            Assert.False(g.Active("pulsanteRaddoppiaCoins"));

            Assert.Contains("scene: main_menu", g.Run("gameController_script.returnToMainMenu"));
            Assert.True(g.Active("preGara_list"));
            // Back in the menu, the pre-race panel is already on stage 2 with the standings open.
            Assert.Equal("2", g.Text("raceNumberDataText"));
            Assert.True(g.Active("pannelloClassifica"));
        }

        [Fact]
        public void Replaying_a_stage_pays_forty_coins_per_star_already_held()
        {
            var g = ItalyStage();
            // 110 s earns one star and 100 coins on a first run.
            DriveToFinish(g, 110);
            Assert.Equal("100", g.Pref("caid"));
            g.Run("gameController_script.reloadCurrentScene", "frames 1");
            DriveToFinish(g, 110);
            // The replay earns no new star, so it pays 40 for the one star already held: 100 + 40
            // = 140.
            Assert.Equal("140", g.Pref("caid"));
            Assert.Equal(1, PlayerPrefsX.GetIntArray("levelsStars")[4]);
        }

        [Fact]
        public void Exit_panel_pauses_and_reset_puts_the_car_back_with_a_penalty()
        {
            var g = ItalyStage();
            UntilGo(g);
            g.Run("gameController_script.clutchReleased", "frames 5 1");
            g.Run("gameController_script.openPannelloUscita");
            Assert.True(g.Active("pannelloUscita"));
            // Fifty one-second frames pass with the exit panel open, yet the timer must not move.
            var paused = Timer(g);
            g.Run("frames 50 1");
            Assert.Equal(paused, Timer(g));
            g.Run("gameController_script.closePannelloUscita");
            Assert.False(g.Active("pannelloUscita"));
            Assert.Equal(1f, Time.timeScale);

            g.Run("trigger checkPoint5");
            var car = GameObject.FindGameObjectWithTag("Player");
            // The car is moved away after checkPoint5 was crossed. The reset puts it at (0, 0,
            // 500) and adds 10 s to the timer.
            car.transform.position = new Vector3(30, 0, 620);
            var before = Timer(g);
            g.Run("gameController_script.resetCar");
            Assert.Equal(new Vector3(0, 0, 500), car.transform.position);
            Assert.InRange(Timer(g) - before, 10f, 10.1f);
            // Upper-cased so the assert does not depend on how the label is cased.
            Assert.Equal("PENALTY +10:000", g.Text("parzialeTotale").ToUpperInvariant());

            // Language 3 gives the German texts, as the "Ja" below and the graphics test show.
            EncryptedPlayerPrefs.SetInt("lingua", 3);
            g.Run("gameController_script.traduzioneTesti", "gameController_script.openPannelloUscita");
            Assert.Equal("Ja", g.Text("yes_text"));
        }

        [Fact]
        public void Retire_restart_and_quit_leave_the_stage()
        {
            var g = ItalyStage();
            UntilGo(g);
            Assert.Contains("scene: timeTrial_italia1", g.Run("gameController_script.reloadCurrentScene"));
            g.Run("frames 1");
            // A restart resets the stage timer to zero.
            Assert.Equal(0f, Timer(g));
            // the rivals' beginner times of this stage (80 + 0..30 s), counted once however often it restarts
            Assert.All(PlayerPrefsX.GetFloatArray("levelsTimersAvversari"), t => Assert.InRange(t, 80f, 110f));

            g.Run("gameController_script.openPannelloUscita");
            Assert.Contains("scene: main_menu", g.Run("gameController_script.retireReturnToMainMenu"));
            Assert.Equal(1f, Time.timeScale);
            // Retiring counts one "pollo" and sets paginaAperta 3, so the menu opens on the
            // pre-race list.
            Assert.Equal("1", g.Pref("pollo"));
            Assert.Equal("3", g.Pref("paginaAperta"));
            Assert.True(g.Active("preGara_list"));
        }

        [Fact]
        public void Enough_damage_destroys_the_car_and_ends_the_stage()
        {
            var g = ItalyStage();
            UntilGo(g);
            var car = GameObject.FindGameObjectWithTag("Player").GetComponent<RCC_CarControllerV3>();
            var smoke = GameObject.FindGameObjectWithTag("fumo").GetComponent<ParticleSystem>();
            // 0.3 damage leaves the 2000 torque and no smoke. The next 0.6 scales torque by 0.55
            // to 1100 and starts the smoke.
            g.Run("gameController_script.clutchReleased", "gameController_script.damage 0.3");
            Assert.Equal(2000f, car.engineTorque);
            Assert.False(smoke.emission.enabled);
            g.Run("gameController_script.damage 0.6");
            Assert.Equal(2000f * 0.55f, car.engineTorque, 1);
            Assert.True(smoke.emission.enabled);
            g.Run("gameController_script.damage 0.2");
            // 1100 × 0.45 = 495; the following hit leaves 480.
            Assert.Equal(1100f * 0.45f, car.engineTorque, 1);
            g.Run("gameController_script.damage 0.2");
            Assert.Equal(480f, car.engineTorque);
            Assert.False(g.Script<gameController_script>().garaFinita);
            g.Run("gameController_script.damage 0.8");
            // The last hit ends the stage, stores crash = 1 and puts the brake on.
            Assert.True(g.Script<gameController_script>().garaFinita);
            Assert.Equal("1", g.Pref("crash"));
            Assert.True(car.freno);
        }

        [Fact]
        public void A_stage_ends_by_itself_at_180_seconds()
        {
            var g = ItalyStage();
            UntilGo(g);
            // At 179 s the stage is still running; by 181 s it has ended on its own and the timer
            // has stopped.
            g.Run("gameController_script.clutchReleased", "frames 179 1");
            Assert.False(g.Script<gameController_script>().garaFinita);
            g.Run("frames 2 1");
            Assert.True(g.Script<gameController_script>().garaFinita);
            Assert.False(g.Script<timer_script>().startTimer);
        }

        [Fact]
        public void Graphics_test_drive_frees_the_car_with_the_chosen_settings()
        {
            var g = new Game();
            // Shadows 1 gives a shadow distance of 95 and shadows 0 gives 0. Language 1 gives the
            // Italian labels.
            EncryptedPlayerPrefs.SetInt("shadows", 1);
            EncryptedPlayerPrefs.SetInt("lingua", 1);
            g.Run("load grafica");
            Assert.Equal(95f, QualitySettings.shadowDistance);
            Assert.True(g.Active("pannelloSuggerimenti"));
            Assert.Equal("Risoluzione video", g.Text("risoluzioneVideo"));
            Assert.Equal("Ombre", g.Text("ombre"));
            var car = GameObject.FindGameObjectWithTag("Player").GetComponent<RCC_CarControllerV3>();
            Assert.True(car.releasedClutch && car.engineRunning);
            Assert.False(car.rigid.isKinematic);
            // The graphics scene frees the car: clutch released on the car and on every wheel,
            // engine running and no longer kinematic.
            Assert.All(car.Wheels(), w => Assert.True(w.releasedClutch));
            var rain = g.Find("rainSystem").GetComponent<ParticleSystem>();
            Assert.True(rain.emission.enabled);
            Assert.Equal(600, rain.maxParticles);
            g.Run("frames 30");
            // The black overlay is still shown after 30 frames and gone after 45.
            Assert.True(g.Active("fondoNero_Sup"));
            g.Run("frames 15");
            Assert.False(g.Active("fondoNero_Sup"));
            g.Run("gameControllerGrafica_script.closePannelloSuggerimenti");
            Assert.False(g.Active("pannelloSuggerimenti"));

            EncryptedPlayerPrefs.SetInt("shadows", 0);
            EncryptedPlayerPrefs.SetInt("lingua", 3);
            g.Run("load grafica");
            Assert.Equal(0f, QualitySettings.shadowDistance);
            Assert.Equal("Videoauflösung", g.Text("risoluzioneVideo"));
            Assert.Equal("Schatten", g.Text("ombre"));
        }

        [Fact]
        public void A_single_rally_championship_from_the_first_stage_to_the_cup_even_on_the_last_stages()
        {
            var g = new Game();
            EncryptedPlayerPrefs.SetInt("carSelId", 28);     // a pro car, as Norway asks
            EncryptedPlayerPrefs.SetInt("livelloAutoCorrente", 4);
            // One left press from the first cover (Italy) reaches Norway.
            g.Run("mainMenu_DRIVE_script.rallyStatiButton_pressed", "controller_TimeTrialRally_cript.frecciaSinistra_pressed", "controller_TimeTrialRally_cript.raceButton_pressed", "frames 1");
            Assert.Equal("Norway", g.Text("raceWhereText"));
            var preRace = g.Script<controller_PREGARA_script>();
            foreach (var (stage, seconds) in new[] { (1, 60), (2, 62), (3, 61) })
            {
                Assert.Equal(stage.ToString(), g.Text("raceNumberDataText"));
                // The standings panel appears only from the second stage of a rally.
                Assert.Equal(stage > 1, g.Active("pannelloClassifica"));
                RaceFromPreRace(g);
                DriveToFinish(g, seconds);
                Assert.Contains("scene: main_menu", g.Run("gameController_script.returnToMainMenu"));
                // The main menu scene is loaded again after each stage, so the script is fetched
                // from the new scene.
                preRace = g.Script<controller_PREGARA_script>();
            }
            // The rally prize is checked against the coins held before it, so stage prizes do not
            // matter here.
            var coinsBefore = EncryptedPlayerPrefs.GetInt("caid");

            // the standings first, then the end-of-rally results
            Assert.True(g.Active("pannelloClassifica"));
            Assert.False(g.Active("pannelloDati"));
            g.Run("controller_PREGARA_script.chiudiPannelloClassifica", "frames 100 0.1");
            Assert.True(g.Active("pannelloRisultatoFinale"));
            // First place pays 1600. Norway's cup is kept in slot 14 and shown as coppa15.
            Assert.Equal("1", preRace.posizioneFinaleText.text);
            Assert.Equal("1600", preRace.coinsGuadagnati_text.text);
            Assert.Equal((coinsBefore + 1600).ToString(), preRace.coinsTotaliFinali_text.text);
            Assert.Equal(coinsBefore + 1600, EncryptedPlayerPrefs.GetInt("caid"));
            Assert.Equal(3, PlayerPrefsX.GetIntArray("coppeArray")[14]);
            Assert.True(g.Active("coppa15"));
            Assert.False(g.Active("coppa1"));
            // The bonus here adds 500, taking 1600 to 2100.
            g.Run("controller_PREGARA_script.raddoppioCoins");
            Assert.Equal(coinsBefore + 2100, EncryptedPlayerPrefs.GetInt("caid"));
            Assert.Equal("2100", preRace.coinsGuadagnati_text.text);

            g.Run("controller_PREGARA_script.chiudiPannelloRisultatoFinale", "frames 50 0.1");
            Assert.True(g.Active("pannelloFinale"));
            Assert.True(g.Active("stelleStati"));
            Assert.Equal(1, PlayerPrefsX.GetIntArray("timeTrialRallyUnlocked")[14]);
            Assert.Equal("1/15", g.Text("statiRallyResult"));
            // Experience still to be added plus the current total; after the frames below the
            // whole sum is in playerExp.
            var earned = EncryptedPlayerPrefs.GetInt("playerExpAggiunta") + EncryptedPlayerPrefs.GetInt("playerExp");
            g.Run("frames 200 0.1");
            Assert.True(EncryptedPlayerPrefs.GetInt("playerExp") > 0);
            Assert.Equal(earned, EncryptedPlayerPrefs.GetInt("playerExp"));
        }
    }
}
