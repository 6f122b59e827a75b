/*
 * Drives the main menu through a Game instance by naming script handlers and commands for Run, in
 * order, then checks which objects are active, what labels read and what preferences hold. The
 * helpers build on each other. RallyList opens one of the three rally lists from the main menu.
 * PreRace presses right a given number of times on the single list, then presses race. ActiveCover
 * reports which cover is on show, and Unlock replaces the stored unlock array. Values written
 * through PlayerPrefsX or EncryptedPlayerPrefs between runs are picked up by later handlers, so
 * seeding must come before the step it should affect.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Rally.Tests
{
    /// <summary>Main menu jobs 7-12: rally lists, garage, car setup, shop, palmares, pre-race.</summary>
    public class RallyMenuTests
    {
        /// <summary>
        /// Writes a fresh 15-slot array with 1 at each given index and 0 elsewhere, so each call
        /// replaces earlier unlocks instead of adding to them. An index of 15 or more throws
        /// IndexOutOfRangeException, repeated indexes do no harm, and no arguments stores all
        /// zeros.
        /// </summary>
        static void Unlock(params int[] rallies)
        {
            var unlocked = new int[15];
            foreach (var r in rallies) unlocked[r] = 1;
            PlayerPrefsX.SetIntArray("timeTrialRallyUnlocked", unlocked);
        }

        /// <summary>Main menu on the rally list of that kind (0 single, 1 continental, 2 world).</summary>
        static Game RallyList(int kind)
        {
            var g = new Game();
            // kind picks the handler by position, so only 0 to 2 are valid; any other value throws
            // before the game is driven.
            var button = new[] { "rallyStatiButton_pressed", "rallyContinentiButton_pressed", "worldRallyButton_pressed" }[kind];
            // The list buttons sit on the drive page, so the drive button is pressed first in the
            // same Run.
            g.Run("mainMenu_script.driveButton_pressed", "mainMenu_DRIVE_script." + button);
            return g;
        }

        /// <summary>
        /// Returns the names of active objects starting with copertina_, joined by commas, or an
        /// empty string if none is active. FindObjectsOfType with false skips inactive objects, so
        /// comparing against one name also proves no other cover is showing.
        /// </summary>
        static string ActiveCover(Game g)
        {
            return string.Join(",", Object.FindObjectsOfType<GameObject>(false).Where(o => o.name.StartsWith("copertina_")).Select(o => o.name));
        }

        /// <summary>
        /// The single list opens on copertina_italia. Left from it lands on copertina_norvegia, and
        /// two rights from there reach copertina_francia, so the order runs norvegia, italia,
        /// francia.
        /// </summary>
        [Fact]
        public void Rally_lists_page_their_covers_and_race_opens_the_pre_race_panel()
        {
            var g = RallyList(0);
            Assert.True(g.Active("RALLY_statiSingoli_list"));
            Assert.Equal("copertina_italia", ActiveCover(g));
            Assert.Equal("-:--:---", g.Text("bestTimeText"));

            g.Run("controller_TimeTrialRally_cript.frecciaSinistra_pressed");
            Assert.Equal("copertina_norvegia", ActiveCover(g));
            g.Run("controller_TimeTrialRally_cript.frecciaDestra_pressed", "controller_TimeTrialRally_cript.frecciaDestra_pressed");
            Assert.Equal("copertina_francia", ActiveCover(g));

            // Race stores the rally's stage range in gareIndex and its first stage in
            // garaCurrentIndex. France spans 7 to 9, so the total is 9 - 7 + 1 = 3, shown as /3,
            // and the counter starts at 1.
            g.Run("controller_TimeTrialRally_cript.raceButton_pressed", "frames 1");
            Assert.Equal("[7, 9]", g.Pref("gareIndex"));
            Assert.Equal("7", g.Pref("garaCurrentIndex"));
            Assert.Equal("3", g.Pref("paginaAperta"));
            Assert.True(g.Active("preGara_list"));
            Assert.False(g.Active("RALLY_menu_list"));
            Assert.Equal("France", g.Text("raceWhereText"));
            Assert.Equal("1", g.Text("raceNumberDataText"));
            Assert.Equal("/3", g.Text("raceNumberTotaleDataText"));
        }

        [Fact]
        public void Best_time_follows_the_rally_and_continental_rallies_stay_locked_until_their_three_singles()
        {
            var times = new float[100];
            times[50] = 312.5f;     // France
            times[65] = 901.25f;    // America
            times[69] = 2000f;      // World

            var g = RallyList(0);
            // The times are written after the list has opened, so they only show once the arrow
            // press redraws the cover. 312.5 s is 5 minutes 12.5 seconds, which reads as 5:12:500
            // in minutes, seconds and milliseconds.
            PlayerPrefsX.SetFloatArray("levelsTimers", times);
            g.Run("controller_TimeTrialRally_cript.frecciaDestra_pressed");
            Assert.Equal("5:12:500", g.Text("bestTimeText"));

            // Singles 3, 4 and 5 are unlocked. The checks below show this leaves copertina_SEurope
            // locked, with race doing nothing, while copertina_America opens.
            Unlock(3, 4, 5);
            g.Run("mainMenu_DRIVE_script.rallyContinentiButton_pressed");
            Assert.Equal("copertina_SEurope", ActiveCover(g));
            Assert.True(g.Active("copertinaBloccata"));
            g.Run("controller_TimeTrialRally_cript.raceButton_pressed");
            Assert.False(g.Active("preGara_list"));

            g.Run("controller_TimeTrialRally_cript.frecciaDestra_pressed");
            Assert.Equal("copertina_America", ActiveCover(g));
            Assert.False(g.Active("copertinaBloccata"));
            Assert.Equal("15:01:250", g.Text("bestTimeText"));
            // Five more right presses still show America, so the arrow does not move past it on
            // this list.
            for (int i = 0; i < 5; i++) g.Run("controller_TimeTrialRally_cript.frecciaDestra_pressed");
            Assert.Equal("copertina_America", ActiveCover(g));
            g.Run("controller_TimeTrialRally_cript.raceButton_pressed", "frames 1");
            // America spans stages 13 to 21, nine in all, hence /9. Its first stage is Canada,
            // matching the single Canada rally, which later starts at garaCurrentIndex 13.
            Assert.Equal("[13, 21]", g.Pref("gareIndex"));
            Assert.Equal("6", g.Pref("livelloAutoDaVisualizzare"));
            Assert.Equal("Canada", g.Text("raceWhereText"));
            Assert.Equal("/9", g.Text("raceNumberTotaleDataText"));
            Assert.Equal("800c", g.Text("piuCoins"));

            // The race press above stored 3 in paginaAperta. Resetting it to 0 before load
            // main_menu lets the test walk in from the main menu again instead of landing back on
            // the pre-race page, as the standings test relies on.
            EncryptedPlayerPrefs.SetInt("paginaAperta", 0);
            g.Run("load main_menu", "mainMenu_script.driveButton_pressed", "mainMenu_DRIVE_script.worldRallyButton_pressed");
            Assert.Equal("copertina_World", ActiveCover(g));
            // The world list holds a single cover, so its right arrow is hidden.
            Assert.False(g.Active("frecciaDestra"));
            // 2000 s is 33 minutes 20 seconds, hence 33:20:000.
            Assert.Equal("33:20:000", g.Text("bestTimeText"));
            g.Run("controller_TimeTrialRally_cript.raceButton_pressed", "frames 1");
            // Stages 4 to 48 give 48 - 4 + 1 = 45, the same span Enumerable.Range(4, 45) walks
            // below.
            Assert.Equal("[4, 48]", g.Pref("gareIndex"));
            Assert.Equal("/45", g.Text("raceNumberTotaleDataText"));
            Assert.Equal("0", g.Pref("livelloAutoDaVisualizzare"));
            var hours = PlayerPrefsX.GetIntArray("oraDelGiornoTimeTrial");
            var weather = PlayerPrefsX.GetIntArray("weatherTimeTrial");
            // Race fills the hour and weather of every stage of the rally. InRange is inclusive,
            // so hours run from 5 to 22 and weather from 0 to 2, the three indexes the pre-race
            // test maps to labels.
            Assert.All(Enumerable.Range(4, 45), i => Assert.InRange(hours[i], 5, 22));
            Assert.All(Enumerable.Range(4, 45), i => Assert.InRange(weather[i], 0, 2));
        }

        [Fact]
        public void Garage_browses_buys_and_selects_cars()
        {
            var g = new Game();
            // The player starts with 2500 coins. The first car shown is already owned, so no price
            // group appears and select is offered.
            EncryptedPlayerPrefs.SetInt("caid", 2500);
            g.Run("mainMenu_script.garageButton_pressed", "frames 10");
            Assert.False(g.Active("priceGroup"));
            Assert.True(g.Active("selectButton"));
            Assert.Equal("1275", g.Text("displacement"));

            // Left from the starting car shows id 28, and two rights from there reach id 1, so the
            // starting car sits between 28 and 1. The frames 10 between presses matter because a
            // press that comes too soon is ignored, as the next test shows.
            g.Run("mainMenu_GARAGE_script.garageLeftArrow_pressed", "frames 10");
            Assert.Equal(28, g.Script<mainMenu_controller_script>().carSelectedId);
            Assert.Equal("Pro", g.Text("levelDataText"));
            Assert.Equal("60000", g.Text("price"));
            g.Run("mainMenu_GARAGE_script.garageRightArrow_pressed", "frames 10", "mainMenu_GARAGE_script.garageRightArrow_pressed", "frames 10");
            Assert.Equal(1, g.Script<mainMenu_controller_script>().carSelectedId);
            // Only one Player-tagged car exists after browsing, so the garage swaps the model
            // rather than adding one.
            Assert.Equal("lanciaFulvia1600FH", GameObject.FindGameObjectsWithTag("Player").Single().name);
            Assert.Equal("2000", g.Text("price"));
            Assert.Equal("Beginner", g.Text("levelDataText"));

            // Buying car 1 at 2000 leaves 2500 - 2000 = 500 coins. It also makes car 1 the
            // selected car, with livelloAutoCorrente 1 matching its Beginner level.
            g.Run("mainMenu_GARAGE_script.garage_BUY_buttonPressed", "mainMenu_GARAGE_script.buyCarPanel_button_yes_pressed");
            Assert.Equal("500", g.Pref("caid"));
            Assert.Equal("500", g.Text("coinsText"));
            Assert.Equal("1", g.Pref("carSelId"));
            Assert.Equal("1", g.Pref("livelloAutoCorrente"));
            Assert.True(g.Script<mainMenu_controller_script>().carMine(1));
            Assert.False(g.Active("buyPanel"));
            Assert.True(g.Active("selectButton"));

            // Car 2 costs more than the 500 left, so yes opens notEnoughCoinsPanel and neither the
            // coins nor the ownership change.
            g.Run("mainMenu_GARAGE_script.garageRightArrow_pressed", "frames 10");
            Assert.Equal(2, g.Script<mainMenu_controller_script>().carSelectedId);
            g.Run("mainMenu_GARAGE_script.garage_BUY_buttonPressed", "mainMenu_GARAGE_script.buyCarPanel_button_yes_pressed");
            Assert.True(g.Active("notEnoughCoinsPanel"));
            Assert.Equal("500", g.Pref("caid"));
            Assert.False(g.Script<mainMenu_controller_script>().carMine(2));
            // Accepting that panel leads on to the shop panel.
            g.Run("mainMenu_GARAGE_script.notEnoughCoinsPanel_button_yes_pressed");
            Assert.True(g.Active("mainMenu_shop_panel"));

            // exit puts back the selected car
            g.Run("mainMenu_GARAGE_script.garageExitButton_pressed", "frames 2");
            Assert.Equal("lanciaFulvia1600FH", GameObject.FindGameObjectsWithTag("Player").Single().name);
            Assert.True(g.Active("mainMenu_list"));
        }

        [Fact]
        public void Garage_arrows_wait_between_presses()
        {
            var g = new Game();
            // With no frames between the presses only the first is taken, giving id 1, the car one
            // right press reaches from the start.
            g.Run("mainMenu_script.garageButton_pressed", "frames 10", "mainMenu_GARAGE_script.garageRightArrow_pressed", "mainMenu_GARAGE_script.garageRightArrow_pressed");
            Assert.Equal(1, g.Script<mainMenu_controller_script>().carSelectedId);
        }

        [Fact]
        public void Car_setup_saves_marks_and_applies_then_exit_restores_the_settings_read_on_entry()
        {
            var g = PreRace(0);
            g.Run("controller_PREGARA_script.carSetupButton_pressed");
            Assert.True(g.Active("preGara_carSetup"));
            var setup = g.Script<mainMenu_CARSETUP_script>();
            // Every wheel collider under the Player car is checked, so a handler must set all of
            // them.
            var wheels = GameObject.FindGameObjectWithTag("Player").GetComponentsInChildren<RCC_WheelCollider>();

            // Each height handler sets every wheel's suspensionDistance at once. Medium goes last,
            // so its index 1 is what stays stored in timeTrialSospAltezza.
            foreach (var (handler, distance) in new[] { ("Low", 0.3f), ("High", 0.42f), ("Medium", 0.35f) })
            {
                g.Run("mainMenu_CARSETUP_script.sospensioniAltezza" + handler + "_pressed");
                Assert.All(wheels, w => Assert.Equal(distance, w.suspensionDistance));
            }
            Assert.Equal("1", g.Pref("timeTrialSospAltezza"));
            // Four handlers pressed in one Run store 1 for gravel, 0 for short, 2 for hard and 1
            // for headlights in their timeTrial preferences.
            g.Run("mainMenu_CARSETUP_script.gommeGravel_pressed", "mainMenu_CARSETUP_script.cambioShort_pressed",
                "mainMenu_CARSETUP_script.sospensioniHard_pressed", "mainMenu_CARSETUP_script.headLights_pressed");
            Assert.Equal("1", g.Pref("timeTrialGomme"));
            Assert.Equal("0", g.Pref("timeTrialCambio"));
            Assert.Equal("2", g.Pref("timeTrialSospRigidita"));
            Assert.Equal("1", g.Pref("timeTrialFanali"));
            // The pressed option takes bottoniColorPremuti, while tarmac, no longer chosen,
            // returns to bottoniColor.
            Assert.Equal(setup.bottoniColorPremuti, setup.gommeGravel.colors.normalColor);
            Assert.Equal(setup.bottoniColor, setup.gommeTarmac.colors.normalColor);

            // Leaving without saving puts back 0, 1, 1 and 0, the values these keys held on entry,
            // and returns to the pre-race panel.
            g.Run("mainMenu_CARSETUP_script.exitButton_pressed", "mainMenu_CARSETUP_script.exitNoSaveYes_pressed");
            Assert.Equal("0", g.Pref("timeTrialGomme"));
            Assert.Equal("1", g.Pref("timeTrialCambio"));
            Assert.Equal("1", g.Pref("timeTrialSospRigidita"));
            Assert.Equal("0", g.Pref("timeTrialFanali"));
            Assert.True(g.Active("preGara_list"));

            // Done keeps the change instead: snow stores 2 and the setup page closes.
            g.Run("controller_PREGARA_script.carSetupButton_pressed", "mainMenu_CARSETUP_script.gommeSnow_pressed", "mainMenu_CARSETUP_script.doneButton_pressed");
            Assert.Equal("2", g.Pref("timeTrialGomme"));
            Assert.True(g.Active("preGara_list"));
            Assert.False(g.Active("preGara_carSetup"));
        }

        [Fact]
        public void Car_setup_info_pages_follow_the_current_page()
        {
            var g = PreRace(0);
            g.Run("controller_PREGARA_script.carSetupButton_pressed", "frames 1");
            // The info button opens the panel of whichever page is current: carInfo1 on
            // paginaGomme, and carInfo2 once right has moved to paginaCambio, with the earlier
            // panel hidden.
            Assert.True(g.Active("paginaGomme"));
            g.Run("mainMenu_CARSETUP_script.infoButton_pressed");
            Assert.True(g.Active("carInfo1"));
            g.Run("mainMenu_CARSETUP_script.closeInfoPanel", "mainMenu_CARSETUP_script.rightButton_pressed");
            Assert.True(g.Active("paginaCambio"));
            Assert.False(g.Active("paginaGomme"));
            g.Run("mainMenu_CARSETUP_script.infoButton_pressed");
            Assert.True(g.Active("carInfo2"));
            Assert.False(g.Active("carInfo1"));
        }

        [Fact]
        public void Shop_purchases_answer_unpaid_unless_completed()
        {
            var g = new Game();
            EncryptedPlayerPrefs.SetInt("caid", 100);
            g.Run("mainMenu_script.shopButton_pressed");
            Assert.Equal("0.59€", g.Text("basePriceText"));
            Assert.Equal("5.99€", g.Text("fullPriceText"));

            // No purchase is completed in this loop, so each of the six products reports its name
            // followed by fallito. and the coin count stays at 100.
            foreach (var (button, product) in new[] { ("base", "Base"), ("plus", "Plus"), ("support", "Support us"), ("premium", "Premium"), ("full", "Full"), ("noAds", "No Ads") })
            {
                g.Run("mainMenu_SHOPpanel_script." + button + "Button_pressed");
                Assert.Equal(product + " fallito.", g.Text("debugText"));
            }
            Assert.Equal("100", g.Pref("caid"));

            foreach (var (button, coins) in new[] { ("base", 10000), ("full", 1000000) })
            {
                // CompleteNextPurchase is called before each press that should succeed. Base adds
                // 10000 and full adds 1000000, so from 100 the balance goes to 10100 and then to
                // 1010100, and both the stored value and coinsText follow.
                EasyMobile.InAppPurchasing.CompleteNextPurchase();
                var before = EncryptedPlayerPrefs.GetInt("caid");
                g.Run("mainMenu_SHOPpanel_script." + button + "Button_pressed");
                Assert.Equal(before + coins, EncryptedPlayerPrefs.GetInt("caid"));
                Assert.Equal((before + coins).ToString(), g.Text("coinsText"));
                Assert.True(g.Active("thanksPanel"));
            }

            // A completed noAds purchase stores 0 in pubad and disables pulsanteNoAds.
            EasyMobile.InAppPurchasing.CompleteNextPurchase();
            g.Run("mainMenu_SHOPpanel_script.noAdsButton_pressed");
            Assert.Equal("0", g.Pref("pubad"));
            Assert.False(g.Find("pulsanteNoAds").GetComponent<Button>().interactable);
            Assert.Equal("noAds comprato", g.Text("debugText"));

            // With OSdetect at 2, the reloaded shop shows the base price as 0.49€, and the noAds
            // button stays disabled across the reload.
            EncryptedPlayerPrefs.SetInt("OSdetect", 2);
            g.Run("load main_menu", "mainMenu_script.shopButton_pressed");
            Assert.Equal("0.49€", g.Text("basePriceText"));
            Assert.False(g.Find("pulsanteNoAds").GetComponent<Button>().interactable);
        }

        [Fact]
        public void Shop_restores_shares_and_asks_to_sign_in_for_achievements()
        {
            var g = new Game();
            // A failed restore closes both restoreDataPanel and waitDataPanel, stores 0 in
            // loadSaveData and reports Load failed.
            g.Run("mainMenu_script.shopButton_pressed", "mainMenu_SHOPpanel_script.showRestoreDataPanel", "mainMenu_SHOPpanel_script.restoreButton_pressed");
            Assert.False(g.Active("restoreDataPanel"));
            Assert.Equal("0", g.Pref("loadSaveData"));
            Assert.Equal("Load failed.", g.Text("loadSaveDataText"));
            Assert.False(g.Active("waitDataPanel"));

            // Counting Init calls before and after shows that the achievement button starts
            // exactly one sign-in.
            var signIns = EasyMobile.GameServices.calls.Count(c => c == "Init");
            g.Run("mainMenu_SHOPpanel_script.achievementButton_pressed");
            Assert.Equal(signIns + 1, EasyMobile.GameServices.calls.Count(c => c == "Init"));

            // Sharing hands one address to the sharing class, checked as the last entry of
            // sharedUrls.
            g.Run("mainMenu_SHOPpanel_script.shareButton_pressed");
            Assert.Equal("https://games-studio.example/share", EasyMobile.Sharing.sharedUrls.Last());
        }

        [Fact]
        public void Palmares_buttons_show_only_what_was_earned()
        {
            var g = new Game();
            // coppeArray has 21 slots, and button coppaN reads slot N - 1. coppa1 reads 0 and
            // opens nothing, coppa2 reads 3 and shows 1°, and coppa21 reads 1 and shows 3°.
            var cups = new int[21];
            cups[1] = 3;
            cups[20] = 1;
            PlayerPrefsX.SetIntArray("coppeArray", cups);
            // pollo is the count that retiring raises, as the last test shows. At 4 the
            // chickenButton opens no panel, at 5 it does, and with lingua set to 1 its text reads
            // Pollo!.
            EncryptedPlayerPrefs.SetInt("pollo", 4);
            g.Run("mainMenu_script.palmaresButton_pressed", "frames 1");

            g.Run("select coppa1Button", "mainMenu_palmares_script.clickPalmaresButton");
            Assert.False(g.Active("pannellinoPamares"));
            g.Run("select coppa2Button", "mainMenu_palmares_script.clickPalmaresButton");
            Assert.True(g.Active("pannellinoPamares"));
            Assert.Equal("France Rally", g.Text("placeText"));
            Assert.Equal("1°", g.Text("placementText"));
            g.Run("mainMenu_palmares_script.closePannellinoPalmares", "select coppa21Button", "mainMenu_palmares_script.clickPalmaresButton");
            Assert.Equal("World Rally", g.Text("placeText"));
            Assert.Equal("3°", g.Text("placementText"));

            // clickPalmaresButton acts on the selected button, so after select chickenButton it
            // can be pressed again without a new select.
            g.Run("mainMenu_palmares_script.closePannellinoPalmares", "select chickenButton", "mainMenu_palmares_script.clickPalmaresButton");
            Assert.False(g.Active("pannellinoPamares"));
            EncryptedPlayerPrefs.SetInt("pollo", 5);
            EncryptedPlayerPrefs.SetInt("lingua", 1);
            g.Run("mainMenu_palmares_script.clickPalmaresButton");
            Assert.Equal("Pollo!", g.Text("placeText"));
        }

        [Fact]
        public void Achievements_count_owned_cars_and_average_stars()
        {
            var g = new Game();
            // Levels 4, 5 and 6 have times and hold 3, 1 and 0 stars. From these the test expects
            // stelleAchie 1, while tutteAuto stays 0 until every car is owned.
            var stars = new int[100];
            var times = new float[100];
            (stars[4], times[4]) = (3, 100f);
            (stars[5], times[5]) = (1, 100f);
            times[6] = 100f;
            PlayerPrefsX.SetIntArray("levelsStars", stars);
            PlayerPrefsX.SetFloatArray("levelsTimers", times);
            var controller = g.Script<mainMenu_controller_script>();
            controller.checkAchievements();
            Assert.Equal("1", g.Pref("stelleAchie"));
            Assert.Equal("0", g.Pref("tutteAuto"));

            // buyCar is called directly for every key of carDictionary, and that alone sets
            // tutteAuto to 1, which the palmares auto button then reports.
            foreach (var id in controller.carDictionary.Keys) controller.buyCar(id);
            Assert.Equal("1", g.Pref("tutteAuto"));
            g.Run("mainMenu_script.palmaresButton_pressed", "select autoButton", "mainMenu_palmares_script.clickPalmaresButton");
            Assert.Equal("You own all the cars.", g.Text("placeText"));
        }
            /// <summary>The pre-race panel of the single rally on that cover.</summary>
        static Game PreRace(int cover)
        {
            // From copertina_italia each right press moves one cover along the single list, so in
            // the tests below 0 is Italy, 1 is France and 3 is Canada. One frame is run after race
            // before anything is read.
            var g = RallyList(0);
            for (int i = 0; i < cover; i++) g.Run("controller_TimeTrialRally_cript.frecciaDestra_pressed");
            g.Run("controller_TimeTrialRally_cript.raceButton_pressed", "frames 1");
            return g;
        }

        [Fact]
        public void Pre_race_panel_shows_the_stage_and_races_with_a_car_of_the_right_class()
        {
            var g = PreRace(0);
            // Italy's first stage is index 4, so its hour, minute, weather and track type are read
            // from slot 4 of the arrays race filled, and its map sprite is mappa4.
            int stage = 4;
            var hour = PlayerPrefsX.GetIntArray("oraDelGiornoTimeTrial")[stage];
            var minute = PlayerPrefsX.GetIntArray("minutoDelGiornoTimeTrial")[stage];
            var weather = new[] { "clear", "light rain", "heavy rain" }[PlayerPrefsX.GetIntArray("weatherTimeTrial")[stage]];
            Assert.Equal("Italy", g.Text("raceWhereText"));
            // Minutes get two digits and hours none, so an hour of 9 and a minute of 5 read 9:05.
            Assert.Equal(string.Format("{0:0}:{1:00}", hour, minute), g.Text("dayTimeDataText"));
            Assert.Equal(weather, g.Text("weatherDataText"));
            Assert.Equal(PlayerPrefsX.GetStringArray("tipoTracciatoA")[stage] + " " + PlayerPrefsX.GetStringArray("tipoTracciatoValueA")[stage], g.Text("tracciato1DataText"));
            Assert.Equal("-:--:---", g.Text("bestTimeDataText"));
            Assert.Equal("stellaVuota", g.Sprite("stella1"));
            Assert.Equal("mappa4", g.Sprite("mappaRiassunto"));
            // Italy awards 500c, against 800c for America.
            Assert.Equal("500c", g.Text("piuCoins"));

            // the first visit opens the info pages: 1 to 7
            Assert.True(g.Active("infoPanel1"));
            // On this first visit each infoPanel handler opens the next page, and infoPanel7
            // closes infoPanelGeneral.
            for (int page = 1; page < 7; page++)
            {
                g.Run("controller_PREGARA_script.infoPanel" + page + "_pressed");
                Assert.True(g.Active("infoPanel" + (page + 1)));
            }
            g.Run("controller_PREGARA_script.infoPanel7_pressed");
            Assert.False(g.Active("infoPanelGeneral"));

            // Italy asks for a Beginner car, so with livelloAutoCorrente at 2 race opens the
            // proper-auto panel naming BEGINNER instead of loading. At 1, the Run output names the
            // timeTrial_italia1 scene.
            EncryptedPlayerPrefs.SetInt("livelloAutoCorrente", 2);
            g.Run("controller_PREGARA_script.raceButton_pressed");
            Assert.True(g.Active("preGara_selectProperAuto_list"));
            Assert.Equal("BEGINNER", g.Text("selectProperAuto_panelText"));

            EncryptedPlayerPrefs.SetInt("livelloAutoCorrente", 1);
            Assert.Contains("scene: timeTrial_italia1", g.Run("controller_PREGARA_script.raceButton_pressed"));
        }

        [Fact]
        public void Tarmac_tyres_on_a_gravel_stage_suggest_the_car_setup()
        {
            // garaCurrentIndex 13 is Canada's first stage. Race with the default tyres shows
            // suggerimentoPanel, and No still loads timeTrial_canada1.
            var g = PreRace(3);     // Canada: its first stage is gravel
            Assert.Equal("13", g.Pref("garaCurrentIndex"));
            g.Run("controller_PREGARA_script.raceButton_pressed");
            Assert.True(g.Active("suggerimentoPanel"));
            Assert.Contains("scene: timeTrial_canada1", g.Run("controller_PREGARA_script.suggerimentoNoButton_pressed"));

            g = PreRace(3);
            // Yes opens car setup with garaDiretta at 1, so done loads the stage straight away
            // rather than returning to the pre-race panel, then sets garaDiretta back to 0.
            g.Run("controller_PREGARA_script.raceButton_pressed", "controller_PREGARA_script.suggerimentoSiButton_pressed");
            Assert.True(g.Active("preGara_carSetup"));
            Assert.Equal("1", g.Pref("garaDiretta"));
            g.Run("mainMenu_CARSETUP_script.gommeGravel_pressed");
            Assert.Contains("scene: timeTrial_canada1", g.Run("mainMenu_CARSETUP_script.doneButton_pressed"));
            Assert.Equal("0", g.Pref("garaDiretta"));

            g = PreRace(3);
            // With timeTrialGomme already at 1, the gravel choice, race skips the suggestion.
            EncryptedPlayerPrefs.SetInt("timeTrialGomme", 1);
            Assert.Contains("scene: timeTrial_canada1", g.Run("controller_PREGARA_script.raceButton_pressed"));
        }

        [Fact]
        public void From_the_second_stage_the_standings_list_ten_drivers_by_time()
        {
            var g = PreRace(0);
            EncryptedPlayerPrefs.SetString("playerName", "Mario");
            // Index 5 is Italy's second stage, one after its first at 4. paginaAperta is still 3
            // from the race press, so reloading main_menu reopens the pre-race panel, now on stage
            // 2 with the standings.
            EncryptedPlayerPrefs.SetInt("garaCurrentIndex", 5);
            EncryptedPlayerPrefs.SetFloat("levelsTimerCache", 95f);
            // Nine rival times plus the player's 95 from levelsTimerCache make ten rows. Sorted
            // ascending, 90, 95 and 100 lead, so the player's name is second at names[1] and the
            // times read 1:30:000, 1:35:000 and 1:40:000.
            PlayerPrefsX.SetFloatArray("levelsTimersAvversari", new[] { 100f, 90f, 110f, 120f, 130f, 140f, 150f, 160f, 170f });
            g.Run("load main_menu", "frames 1");
            Assert.True(g.Active("preGara_list"));
            Assert.Equal("2", g.Text("raceNumberDataText"));
            Assert.True(g.Active("pannelloClassifica"));
            var names = g.Text("pannelloClassificaPiloti").Split('\n');
            Assert.Equal(10, names.Length);
            Assert.Equal("Mario", names[1]);
            Assert.StartsWith("1:30:000\n1:35:000\n1:40:000", g.Text("pannelloClassificaTimer"));
            // parziale is the gap to the leader: 95 - 90 = 5 s, shown as +0:05:000.
            Assert.Equal("+0:05:000", g.Text("parziale"));
            // From the second stage on, the car can no longer be changed.
            Assert.False(g.Active("selectCarButton"));
        }

        [Fact]
        public void Retiring_returns_to_the_rally_list_and_counts_a_chicken()
        {
            var g = PreRace(1);
            // The tyres are set to 2 before retiring so the reset can be seen.
            EncryptedPlayerPrefs.SetInt("timeTrialGomme", 2);
            g.Run("controller_PREGARA_script.exitButton_pressed");
            Assert.True(g.Active("retirePanel"));
            g.Run("controller_PREGARA_script.retireNo_button");
            Assert.False(g.Active("retirePanel"));
            // Yes leaves the rally: back on the list at copertina_francia, with pollo up to 1,
            // timeTrialGomme back to 0 and paginaAperta at 2. No, above, only closes retirePanel.
            g.Run("controller_PREGARA_script.exitButton_pressed", "controller_PREGARA_script.retireYes_button");
            Assert.False(g.Active("preGara_list"));
            Assert.True(g.Active("RALLY_menu_list"));
            Assert.Equal("copertina_francia", ActiveCover(g));
            Assert.Equal("1", g.Pref("pollo"));
            Assert.Equal("0", g.Pref("timeTrialGomme"));
            Assert.Equal("2", g.Pref("paginaAperta"));

            // another rally from the list opens its own pre-race data
            g.Run("controller_TimeTrialRally_cript.frecciaDestra_pressed", "controller_TimeTrialRally_cript.raceButton_pressed");
            // Greece follows France on the list and starts at stage 10, right after France's 7 to
            // 9.
            Assert.Equal("Greece", g.Text("raceWhereText"));
            Assert.Equal("10", g.Pref("garaCurrentIndex"));
        }
    }
}
