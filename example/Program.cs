using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The host's part: builds the objects that the scenes would hold, runs the engine loop, presses the
/// buttons and reports the contacts that the physics would. The tests load these scenes too.
/// </summary>
public static class Program {

    public static GameObject mainCamera;
    public static GameObject hero;
    public static GameObject[] tiles;
    public static RunnerGroupScript runnerGroup;
    public static Tank1Script tank1;
    public static Tank2Script tank2;
    public static SpinerScript spiner;
    public static BossScript boss;
    public static MountainContrainScript mountain;
    public static GamePlayControlScript gamePlayControl;
    public static PauseBannerScript pauseBanner;
    public static RatePannelScript ratePanel;

    static int Main() {

        MainMenuCanvasScript menu = MainMenuScene();
        Engine.Run(3);
        System.Console.WriteLine("Scene: " + SceneManager.GetActiveScene().name + ", sound on: " + Common.IsSoundOn
            + " (icon " + menu.iconSound.sprite.name + "), ads shown: " + Ads.Interstitial.shown.Count);

        menu.ButtonPlayClicked();
        if (SceneManager.GetActiveScene().name != "GamePlayScene") {
            System.Console.WriteLine("Play did not load GamePlayScene");
            return 1;
        }

        GamePlayScene();
        foreach (GameObject tile in tiles) {
            Engine.Touch(mainCamera, tile);
        }
        Engine.Touch(mainCamera, tank1.gameObject);
        Engine.Touch(mainCamera, tank2.gameObject);
        Engine.Touch(mainCamera, spiner.gameObject);
        Engine.Run(6);

        System.Console.WriteLine("Scene: " + SceneManager.GetActiveScene().name);
        System.Console.WriteLine("Ground tiles in view: " + string.Join(", ",
            runnerGroup.cameraCheckScript.groundActives.ConvertAll(tile => tile.name + " at " + tile.transform.position.x.ToString("0.##"))));
        System.Console.WriteLine("Soldiers spawned: " + runnerGroup.transform.childCount);
        System.Console.WriteLine("Enemy bullets in flight: " + Engine.FindAll<EnemyBulletScript>().Count);
        System.Console.WriteLine("Tank 1 doors: " + string.Join(", ", tank1.leftDoorGO.GetComponent<Animator>().triggers)
            + ", gun shown: " + tank1.gunGO.activeSelf + ", shots: " + tank1.gunGO.GetComponent<Animator>().triggers.Count);
        System.Console.WriteLine("Score: " + HeroInfo.Score + ", hero dead: " + HeroInfo.IsDie + ", level finished: " + HeroInfo.IsGameFinish);
        return 0;
    }

    public static MainMenuCanvasScript MainMenuScene() {

        SceneManager.LoadScene("MainMenuScene");
        MainCamera();
        Make("MainMenu", 0, 0).AddComponent<MainMenuScript>();

        GameObject canvas = Make("Canvas", 0, 0);
        MainMenuCanvasScript canvasScript = canvas.AddComponent<MainMenuCanvasScript>();
        canvasScript.iconPress = Make("IconPress", 0, -2, canvas).AddComponent<Image>();
        canvasScript.iconSound = Make("IconSound", 7, 4, canvas).AddComponent<Image>();
        return canvasScript;
    }

    public static void GamePlayScene() {

        mainCamera = MainCamera();
        BoxCollider2D cameraBox = mainCamera.AddComponent<BoxCollider2D>();
        cameraBox.isTrigger = true;
        cameraBox.size = new Vector2(22, 12);
        CameraCheckScript cameraCheckScript = mainCamera.AddComponent<CameraCheckScript>();

        hero = Make("HeroCheck", -5, -3);
        hero.AddComponent<BoxCollider2D>().isTrigger = true;
        hero.AddComponent<HeroCheckScript>();

        // One tile of water and the bridge lie mid-screen.
        tiles = new GameObject[11];
        for (int i = 0; i < tiles.Length; i++) {
            tiles[i] = Make(i == 4 ? "Water" : i == 6 ? "Bridge" : "Ground", (i - 5) * 1.92f, -4);
            tiles[i].tag = i == 4 ? "WaterGround" : "Ground";
            tiles[i].AddComponent<BoxCollider2D>().size = new Vector2(1.92f, 0.5f);
        }

        runnerGroup = Make("RunnerGroup", 0, 0).AddComponent<RunnerGroupScript>();
        runnerGroup.cameraCheckScript = cameraCheckScript;
        runnerGroup.heroTransform = hero.transform;

        GameObject tank1GO = Enemy("Tank1", 4, -3, 5, 3);
        tank1 = tank1GO.AddComponent<Tank1Script>();
        tank1.heroTransform = hero.transform;
        tank1.leftDoorGO = Animated("LeftDoor", -0.4f, 0.3f, tank1GO);
        tank1.rightDoorGO = Animated("RightDoor", 0.4f, 0.3f, tank1GO);
        tank1.gunGO = Animated("Gun", 0, 0.5f, tank1GO);
        tank1.gunGO.AddComponent<SpriteRenderer>();
        tank1.gunGO.SetActive(false);

        GameObject tank2GO = Enemy("Tank2", 6.5f, -3, 8, 5);
        tank2 = tank2GO.AddComponent<Tank2Script>();
        tank2.heroTransform = hero.transform;
        tank2.gunGO = Make("Gun", 0, 0.4f, tank2GO);
        tank2.gunShotGO = Animated("GunShot", -0.8f, 0, tank2.gunGO);
        tank2.gunPosition = Make("GunPosition", -0.9f, 0, tank2.gunGO).transform;

        spiner = Spiner("Spiner", 2, 0, null);

        GameObject bossGO = Make("Boss", 20, 0);
        bossGO.AddComponent<BoxCollider2D>().size = new Vector2(4, 6);
        boss = bossGO.AddComponent<BossScript>();
        boss.leftGO = BossPart("LeftGun", -1.5f, 1, 10, bossGO);
        boss.rightGO = BossPart("RightGun", -1.5f, -1, 10, bossGO);
        boss.lightGO = BossPart("Light", 0, 0, 20, bossGO);
        boss.leftFirePos = Make("LeftFirePos", -2.2f, 1, bossGO);
        boss.rightFirePos = Make("RightFirePos", -2.2f, -1, bossGO);
        boss.spinerDie = Spiner("BossSpiner", 0, 2.5f, bossGO);
        boss.obsHero = Make("ObsHero", 17, 0);
        boss.obsHero.AddComponent<BoxCollider2D>();
        boss.overShows = new GameObject[] { Make("Over", 20, 0) };
        boss.overShows[0].SetActive(false);

        mountain = Make("Mountains", 0, 1).AddComponent<MountainContrainScript>();
        mountain.speed = 0.5f;

        GameObject pauseBannerGO = Make("PauseBanner", 0, 0);
        pauseBanner = pauseBannerGO.AddComponent<PauseBannerScript>();
        pauseBanner.textSound = Make("TextSound", 0, -1, pauseBannerGO).AddComponent<Text>();
        pauseBannerGO.SetActive(false);

        gamePlayControl = Make("GamePlayControl", 0, 0).AddComponent<GamePlayControlScript>();
        gamePlayControl.controlGO = Make("Controls", 0, 0);
        gamePlayControl.pauseBannerGO = pauseBannerGO;

        ratePanel = Make("RatePanel", 0, 0).AddComponent<RatePannelScript>();
    }

    static GameObject MainCamera() {
        GameObject go = Make("Main Camera", 0, 0);
        go.tag = "MainCamera";
        go.AddComponent<Camera>();
        return go;
    }

    static GameObject Make(string name, float x, float y, GameObject parent = null) {
        GameObject go = new GameObject(name);
        go.transform.parent = parent?.transform;
        go.transform.localPosition = new Vector3(x, y, 0);
        return go;
    }

    static GameObject Animated(string name, float x, float y, GameObject parent) {
        GameObject go = Make(name, x, y, parent);
        go.AddComponent<Animator>();
        return go;
    }

    static GameObject Enemy(string name, float x, float y, int heath, int numberEX) {
        GameObject go = Make(name, x, y);
        go.AddComponent<BoxCollider2D>().size = new Vector2(2, 1.5f);
        go.AddComponent<AudioSource>();
        HitScript hitScript = go.AddComponent<HitScript>();
        hitScript.heath = heath;
        hitScript.numberEX = numberEX;
        return go;
    }

    static SpinerScript Spiner(string name, float x, float y, GameObject parent) {
        GameObject go = Animated(name, x, y, parent);
        go.AddComponent<Rigidbody2D>();
        go.AddComponent<BoxCollider2D>().isTrigger = true;
        SpinerScript spinerScript = go.AddComponent<SpinerScript>();
        spinerScript.heroTransform = hero.transform;
        return spinerScript;
    }

    static GameObject BossPart(string name, float x, float y, int heath, GameObject boss) {
        GameObject go = Animated(name, x, y, boss);
        go.AddComponent<PolygonCollider2D>();
        go.AddComponent<ControlHeathScript>().heath = heath;
        return go;
    }
}
