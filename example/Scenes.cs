/*
 * Builds each scene of the game in code and registers it by name with PlayerLoop: the main menu,
 * three driving-school stages, three time-trial stages for each rally place, and the graphics
 * scene. Every builder starts from a fresh SceneBuilder with the camera and event system. It adds
 * the game's scripts, sets the values a scene file would hold, and calls Fill and finally FillAll
 * to supply the rest. The cars table feeds Car, which turns one row into a car object with
 * attributes, wheels and tyre sets; SetCars stores each car in the script field named by its row.
 * Fill on a script has to run before scripts are added to the objects it creates.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace RallyHost
{
    /// <summary>One builder per scene the game loads, registered with the engine stand-in's scene manager.</summary>
    public static class Scenes
    {
        // id, prefab field, displacement, weight, gears, hp, hp rpm, Nm, Nm rpm, driven train, level, cost
        static readonly object[][] cars =
        {
            new object[] { 0, "miniCooperS", 1275, 690, 4, 76, 5800, 108, 3000, "FWD", carAttribute_script.Livello.beginner, 0 },
            new object[] { 1, "lanciaFulvia1600FH", 1584, 850, 5, 115, 6000, 155, 4500, "FWD", carAttribute_script.Livello.beginner, 2000 },
            new object[] { 2, "renaultAlpineA110", 1605, 700, 5, 140, 6000, 160, 5000, "RWD", carAttribute_script.Livello.beginner, 3500 },
            new object[] { 7, "fiat131Abarth", 1995, 980, 5, 215, 7000, 226, 5500, "RWD", carAttribute_script.Livello.amateur, 6000 },
            new object[] { 8, "fordEscortRS1800", 1835, 970, 5, 250, 8000, 226, 6500, "RWD", carAttribute_script.Livello.amateur, 7000 },
            new object[] { 9, "bmwE30", 2302, 1150, 5, 300, 8000, 270, 6000, "RWD", carAttribute_script.Livello.amateur, 8000 },
            new object[] { 10, "porsche954ScRs", 2994, 960, 5, 290, 8000, 294, 6500, "RWD", carAttribute_script.Livello.amateur, 9000 },
            new object[] { 11, "lanciaStratos", 2418, 980, 5, 275, 8000, 274, 6500, "RWD", carAttribute_script.Livello.amateur, 12000 },
            new object[] { 15, "fordEscortRSCosworth", 1993, 1230, 5, 300, 6250, 412, 4000, "AWD", carAttribute_script.Livello.expert, 20000 },
            new object[] { 16, "lanciaDeltaHFIntegrale", 1995, 1200, 5, 295, 7000, 431, 4500, "AWD", carAttribute_script.Livello.expert, 24000 },
            new object[] { 17, "toyotaCelicaST185", 1998, 1200, 5, 299, 6000, 402, 4000, "AWD", carAttribute_script.Livello.expert, 22000 },
            new object[] { 18, "subaruImpresaGC8", 1994, 1230, 6, 300, 5500, 470, 4000, "AWD", carAttribute_script.Livello.expert, 26000 },
            new object[] { 19, "mitsubishiLancerEvoVIII", 1997, 1230, 6, 300, 5500, 530, 3500, "AWD", carAttribute_script.Livello.expert, 28000 },
            new object[] { 24, "renaultR5MaxiTurbo", 1397, 905, 5, 350, 7000, 420, 5000, "RWD", carAttribute_script.Livello.pro, 40000 },
            new object[] { 25, "fordRS200", 1803, 1050, 5, 450, 7500, 490, 5500, "AWD", carAttribute_script.Livello.pro, 45000 },
            new object[] { 26, "peugeot205T16Evo2", 1775, 910, 5, 450, 8000, 490, 5500, "AWD", carAttribute_script.Livello.pro, 50000 },
            new object[] { 27, "lanciaDeltaS4", 1759, 890, 5, 480, 8000, 500, 5000, "AWD", carAttribute_script.Livello.pro, 55000 },
            new object[] { 28, "audiQuattroS1E2", 2110, 1090, 6, 470, 8000, 590, 5500, "AWD", carAttribute_script.Livello.pro, 60000 },
        };

        /// <summary>
        /// Fifteen places, each with stages 1 to 3, so RegisterAll makes 45 time-trial scenes; the
        /// main menu also makes one cover object per place, in this order.
        /// </summary>
        public static readonly string[] rallyPlaces = { "italia", "francia", "grecia", "canada", "michigan", "colorado", "kenya", "tanzania", "rwanda", "australia", "nuovaZelanda", "indonesia", "scozia", "finlandia", "norvegia" };
        /// <summary>
        /// Five continents, one cover object each, under the continent list.
        /// </summary>
        static readonly string[] continents = { "SEurope", "America", "Africa", "Asia", "NEurope" };

        public static void RegisterAll()
        {
            PlayerLoop.RegisterScene("main_menu", MainMenu);
            PlayerLoop.RegisterScene("scuolaGuida_partenza", () => Race(gameController_script.VariabileTempi.scuolaGuidaPartenza));
            PlayerLoop.RegisterScene("scuolaGuida_segnali", () => Race(gameController_script.VariabileTempi.scuolaGuidaSegnali));
            PlayerLoop.RegisterScene("scuolaGuida_primoRally", () => Race(gameController_script.VariabileTempi.scuolaGuidaPrimoRally));
            foreach (var place in rallyPlaces)
                for (int n = 1; n <= 3; n++)
                {
                    // The stage is parsed from the scene name; place italia and n 2 give
                    // timeTrial_italia2. Enum.Parse throws during registration if the enum has no
                    // such member. Declaring stage inside the loop gives each lambda its own
                    // value.
                    var stage = (gameController_script.VariabileTempi)Enum.Parse(typeof(gameController_script.VariabileTempi), "timeTrial_" + place + n);
                    PlayerLoop.RegisterScene("timeTrial_" + place + n, () => Race(stage));
                }
            PlayerLoop.RegisterScene("grafica", Grafica);
        }

        /// <summary>The car prefabs: data, RCC controller, four wheels, Rigidbody, Collider, tag Player.</summary>
        static GameObject Car(SceneBuilder b, object[] data, bool prefab = true)
        {
            // The row's second value names both the object and, in SetCars, the script field; the
            // tag Player is what Host's trigger command looks for.
            var car = b.Obj((string)data[1], tag: "Player");
            car.AddComponent<Collider>();
            var controller = car.AddComponent<RCC_CarControllerV3>();
            controller.rigid = car.AddComponent<Rigidbody>();
            foreach (var wheel in new[] { "FL", "FR", "RL", "RR" })
                b.Obj("wheel" + wheel, car).AddComponent<RCC_WheelCollider>().front = wheel[0] == 'F';
            var attributes = car.AddComponent<carAttribute_script>();
            attributes.displacement = (int)data[2];
            attributes.weight = (int)data[3];
            attributes.gears = (int)data[4];
            attributes.maxPowerHP = (int)data[5];
            attributes.maxPowerRPM = (int)data[6];
            attributes.maxTorqueNM = (int)data[7];
            attributes.maxTorqueRPM = (int)data[8];
            attributes.driventrain = (string)data[9];
            attributes.livello = (carAttribute_script.Livello)data[10];
            // One more than the level's position in Livello: beginner 1, amateur 2, expert 3, pro
            // 4.
            attributes.livelloAuto = (int)attributes.livello + 1;
            attributes.cost = (int)data[11];
            attributes.fanali = b.Obj("fanali", car);
            // Each tyre set is four objects numbered from 0, for example gommeTarmac0 to
            // gommeTarmac3, all under the car.
            attributes.gommeTarmac = b.Many<GameObject>("gommeTarmac", 4, car);
            attributes.gommeGravel = b.Many<GameObject>("gommeGravel", 4, car);
            attributes.gommeMud = b.Many<GameObject>("gommeMud", 4, car);
            // Menus and races get the car back from PlayerLoop.MakePrefab; with prefab false the
            // car stays a live scene object, which is how the graphics scene uses it.
            return prefab ? PlayerLoop.MakePrefab(car) : car;
        }

        static void SetCars(SceneBuilder b, MonoBehaviour script)
        {
            // Every row's name must be a public field of the script's type; GetField returns null
            // for a missing one, and SetValue then throws. Each call makes one car per row, so
            // every scene gets its own 18 cars.
            foreach (var data in cars)
                script.GetType().GetField((string)data[1]).SetValue(script, Car(b, data));
        }

        static void MainMenu()
        {
            var b = new SceneBuilder();
            b.Basics();
            var canvas = b.Obj("Canvas");
            var mm = b.Add<mainMenu_script>(canvas);
            // Colours are structs, not engine objects, so Fill never sets them; they are given
            // here.
            mm.disabledTextColor = new Color(0.5f, 0.5f, 0.5f);
            // Fill(mm) creates the menu lists and panels that the scripts below are added to, such
            // as the drive, rally and garage lists, so it must run before them.
            b.Fill(mm);

            var mmc = b.Add<mainMenu_controller_script>(b.Obj("mainMenu_controller"));
            SetCars(b, mmc);
            // Set before Fill(mmc) because Fill skips fields that are already set, so it makes no
            // separate child object for the click sound.
            mmc.clickSound = mmc.gameObject.AddComponent<AudioSource>();
            // Eight camera positions, posizioneCamera0 to posizioneCamera7, under the controller
            // object.
            mmc.posizioniCamera = b.Many<Transform>("posizioneCamera", 8, mmc.gameObject);
            // Trophies are numbered from 1: coppa1 to coppa21, under the canvas.
            mmc.coppe = b.Many<GameObject>("coppa", 21, canvas, 1);
            b.Fill(mmc);

            var options = b.Add<mainMenu_OPTION_script>(b.Obj("mainMenu_OPTION", canvas));
            // Flag sprites in the order english, italiano, francais, deutsch, espanol, so a
            // language index picks its flag.
            options.bandiere = new[] { "english", "italiano", "francais", "deutsch", "espanol" }.Select(n => new Sprite("bandiera_" + n)).ToArray();
            // Six control sprites, controlli0 to controlli5; a sprite needs no parent because Make
            // returns it before creating any object.
            options.controlliSprites = b.Many<Sprite>("controlli", 6, null);
            b.Fill(options);
            // linguaPanel is an object that Fill(options) made, and it gets its own script here.
            b.Add<mainMenu_linguaPanel_script>(options.linguaPanel);

            b.Add<mainMenu_DRIVE_script>(mm.mainMenu_drive_list);
            var rally = b.Add<controller_TimeTrialRally_cript>(mm.RALLY_menu_list);
            // One cover per rally place under the single-country list, then one per continent and
            // one for the world list, each under a list that Fill(mm) made.
            rally.copertineStati = rallyPlaces.Select(p => b.Obj("copertina_" + p, mm.RALLY_statiSingoli_list)).ToArray();
            rally.copertineContinenti = continents.Select(c => b.Obj("copertina_" + c, mm.RALLY_continenti_list)).ToArray();
            rally.copertinaWorld = b.Obj("copertina_World", mm.RALLY_WORLD_list);
            b.Add<mainMenu_DRIVINGSCHOOL_script>(mm.drivingSchool_list);

            var garage = b.Add<mainMenu_GARAGE_script>(mm.mainMenu_garage_list);
            // The garage and shop scripts share the shop panel object made by Fill(mm); the shop
            // also gets the menu's coins text.
            garage.shopPanel = mm.mainMenu_shop_panel;
            garage.selectedColor = new Color(1f, 0.8f, 0f);
            var shop = b.Add<mainMenu_SHOPpanel_script>(mm.mainMenu_shop_panel);
            shop.MMO_panel = mm.mainMenu_option_list;
            shop.coinsText = mm.coinsText;
            var graphics = b.Add<grafica_script>(mm.graphicsPanel);
            graphics.risoluzioneXmin = 800;
            graphics.risoluzioneXmax = 2560;
            graphics.selectedColor = new Color(1f, 0.8f, 0f);
            var controls = b.Add<mainMenu_controlsPanel_script>(mm.controlsPanel);
            controls.selectedColor = new Color(1f, 0.8f, 0f);
            b.Fill(controls);
            // Tags the six control buttons that Fill(controls) created, so this has to come after
            // that Fill.
            foreach (var button in new[] { controls.pulsanti, controls.pulsantiInvertito, controls.volante, controls.volanteInvertito, controls.accelerometro, controls.accelerometroInvertito })
                button.gameObject.tag = "pulsantiControlli";

            var preRace = b.Add<controller_PREGARA_script>(mm.preGara_list);
            preRace.pannelloOpzioni = mm.mainMenu_option_list;
            preRace.timeTrialMenu = mm.RALLY_menu_list;
            preRace.carSetup_panel = mm.preGara_carSetup;
            preRace.selectProperAuto_panel = mm.preGara_selectProperAuto_list;
            // 45 track-map sprites numbered from 4, mappa4 to mappa48, matching the count of
            // time-trial scenes.
            preRace.mappeTracciato = b.Many<Sprite>("mappa", 45, null, 4);
            var setup = b.Add<mainMenu_CARSETUP_script>(mm.preGara_carSetup);
            setup.preGara_list = mm.preGara_list;
            setup.bottoniColor = Color.white;
            setup.bottoniColorPremuti = new Color(1f, 0.8f, 0f);

            var palmares = b.Add<mainMenu_palmares_script>(mm.mainMenu_palmares_list);
            // These buttons exist only as named children: coppa1Button to coppa21Button and five
            // more, each made as an Image plus a Button under the palmares object.
            foreach (var name in Enumerable.Range(1, 21).Select(i => "coppa" + i + "Button")
                .Concat(new[] { "licenseButton", "carCrashedButton", "starsButton", "chickenButton", "autoButton" }))
                b.Make(typeof(Button), name, palmares.gameObject);
            // Runs last because every script now exists: script fields get the first added script
            // of their type, and any other empty object field gets a new object.
            b.FillAll();
        }

        /// <summary>
        /// Driving-school and time-trial scenes share this layout; only the stage value and, in the
        /// signs stage, the road signs differ.
        /// </summary>
        static void Race(gameController_script.VariabileTempi stage)
        {
            var b = new SceneBuilder();
            b.Basics();
            var controllerObj = b.Obj("gameController");
            controllerObj.AddComponent<AudioSource>();
            var game = b.Add<gameController_script>(controllerObj);
            game.variabileTempi = stage;
            game.shadowDistance = 95;
            // An empty array rather than null.
            game.levelsTimers = new float[0];
            game.sunLightMattino = new Color(1f, 0.8f, 0.6f);
            game.sunLightGiorno = Color.white;
            game.sunLightSera = new Color(1f, 0.6f, 0.4f);
            game.ambientMattino = new Color(0.5f, 0.5f, 0.6f);
            game.ambientGiorno = new Color(0.7f, 0.7f, 0.7f);
            game.ambientSera = new Color(0.4f, 0.35f, 0.35f);
            game.ambientNotte = new Color(0.1f, 0.1f, 0.2f);
            // Cars are set before Fill(game), so Fill leaves their fields alone instead of filling
            // them with plain objects.
            SetCars(b, game);
            b.Fill(game);
            // The timer goes on the object Fill made for timer_text and writes into that same
            // Text.
            b.Add<timer_script>(game.timer_text.gameObject).timerLabel = game.timer_text;

            // reaction time in milliseconds, prizes in coins
            var start = b.Add<gameController_partenza_script>(controllerObj);
            start.tempoReazione1Stella = 600;
            start.tempoReazione2Stelle = 400;
            start.tempoReazione3Stelle = 250;
            start.premio1Stella = 50;
            start.premio2Stelle = 100;
            start.premio3Stelle = 150;

            // stage times in seconds, by car class
            var race = b.Add<gameController_gara_script>(controllerObj);
            race.beginner_tempoFinale1Stella = 120; race.beginner_tempoFinale2Stelle = 100; race.beginner_tempoFinale3Stelle = 80;
            race.amateur_tempoFinale1Stella = 110; race.amateur_tempoFinale2Stelle = 90; race.amateur_tempoFinale3Stelle = 75;
            race.expert_tempoFinale1Stella = 100; race.expert_tempoFinale2Stelle = 85; race.expert_tempoFinale3Stelle = 70;
            race.pro_tempoFinale1Stella = 95; race.pro_tempoFinale2Stelle = 80; race.pro_tempoFinale3Stelle = 65;
            race.premio1Stella = 100;
            race.premio2Stelle = 200;
            race.premio3Stelle = 300;

            if (stage == gameController_script.VariabileTempi.scuolaGuidaSegnali)
            {
                var signs = b.Add<gameController_segnali_script>(controllerObj);
                var hud = b.Obj("HUD_segnali");
                // The two HUD images are shared: all three signs below point at the same image and
                // background.
                var image = Sign(b, "indicazioni_immagine", hud);
                var background = Sign(b, "indicazioni_immagineFondo", hud);
                var colors = new[] { indicazioni_script.IndicazioneColor.green, indicazioni_script.IndicazioneColor.orange, indicazioni_script.IndicazioneColor.red };
                for (int i = 0; i < colors.Length; i++)
                {
                    // Each sign gets its own new strada object as parent, so the scene ends up
                    // with three of them.
                    var sign = b.Obj("segnale_" + colors[i], b.Obj("strada"));
                    sign.AddComponent<Collider>();
                    var script = b.Add<indicazioni_script>(sign);
                    script.sprite = new Sprite("curva_" + colors[i]);
                    script.spriteFondo = new Sprite("fondo_" + colors[i]);
                    script.indicazioneColore = colors[i];
                    script.indicazioni_immagine = image;
                    script.indicazioni_immagineFondo = background;
                    // Green and red (i = 0 and 2) get sinistra true, and orange gets false.
                    script.sinistra = i % 2 == 0;
                }
            }

            // Tagged fumo and given a ParticleSystem; no script field is pointed at it here.
            var smoke = b.Obj("fumo", tag: "fumo");
            smoke.AddComponent<ParticleSystem>();
            var track = b.Obj("checkPoints");
            // Ten checkpoints, checkPoint0 to checkPoint9, at z = 0 to 900 in steps of 100, tagged
            // CheckPoints, each with a collider and checkPoint_script; FillAll then points each
            // script's gameController at this scene's controller.
            game.checkPoints = Enumerable.Range(0, 10).Select(i =>
            {
                var checkPoint = b.Obj("checkPoint" + i, track, "CheckPoints");
                checkPoint.transform.position = new Vector3(0, 0, 100 * i);
                checkPoint.AddComponent<Collider>();
                b.Add<checkPoint_script>(checkPoint);
                return checkPoint;
            }).ToArray();
            b.FillAll();
        }

        /// <summary>
        /// An Image object carrying the countdown script, used as a shared HUD target for the
        /// signs.
        /// </summary>
        static GameObject Sign(SceneBuilder b, string name, GameObject parent)
        {
            var go = b.Obj(name, parent);
            go.AddComponent<Image>();
            b.Add<indicazioniImmagineCountDown_script>(go);
            return go;
        }

        static void Grafica()
        {
            var b = new SceneBuilder();
            b.Basics();
            var graphics = b.Add<gameControllerGrafica_script>(b.Obj("gameControllerGrafica"));
            graphics.shadowDistance = 95;
            b.Fill(graphics);
            // A live, non-prefab car built from the first table row, miniCooperS.
            Car(b, cars[0], prefab: false);
            b.FillAll();
        }
    }
}
