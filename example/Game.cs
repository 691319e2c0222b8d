using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds in code what the engine would load: the data assets, the prefabs and the scenes, with blank
/// placeholder sprites.
/// </summary>
public static class Game
{
    public static WorldData[] worlds;
    static WorldData menu;
    static GameObject tile;
    public static GameObject[] powers;
    static GameObject sign;

    /// <summary>
    /// Makes the data and the prefabs anew and registers the scenes: "MainMenu" and one per world.
    /// </summary>
    public static void setup()
    {
        tile = makeTile();
        sign = makeSign();
        powers = new GameObject[] { power<PowerLevel>("Star"), power<PowerProgress>("Bonus"), power<PowerProgress>("Penalty"), power<PowerShield>("Shield"), power<PowerChangeCharacter>("Change"), makeRock() };
        powers[1].GetComponent<PowerProgress>().progress = 2;
        powers[2].GetComponent<PowerProgress>().progress = -1;
        powers[3].GetComponent<PowerShield>().duration = 2;
        worlds = new WorldData[] { makeWorld("Hills", true), makeWorld("Coast", false) };
        menu = ScriptableObject.CreateInstance<WorldData>();
        menu.worldName = "Menu";
        menu.levels = new LevelData[] { level("Menu", popups(makeCarousel(), makeLevelPopup(0), makeLevelPopup(1), makeCleanPopup())) };
        Engine.scenes["MainMenu"] = buildMenu;
        foreach (WorldData world in worlds)
        {
            Engine.scenes[world.worldName] = () => buildWorld(world);
        }
    }

    static GameObject make(string name, Transform parent = null, float width = 0, float height = 0)
    {
        GameObject go = new GameObject(name);
        go.transform.parent = parent;
        if (width > 0)
        {
            SpriteRenderer renderer = go.AddComponent<SpriteRenderer>();
            renderer.sprite = new Sprite { name = name };
            renderer.bounds = new Bounds(Vector3.zero, new Vector3(width, height, 0));
        }
        return go;
    }

    static MinMax range(float min, float max)
    {
        return new MinMax { min = min, max = max };
    }

    static T traveler<T>(GameObject go, MinMax speed) where T : Traveler, new()
    {
        T traveler = go.AddComponent<T>();
        traveler.sprite = go.GetComponent<Renderer>();
        traveler.speed = speed;
        return traveler;
    }

    static GameObject makeTile()
    {
        GameObject go = make("Tile", null, 1, 0.5f);
        traveler<TravelerRoad>(go, range(5, 5));
        go.AddComponent<SpawnOnRoadY>();
        go.AddComponent<ResetColor>();
        go.AddComponent<Collider2D>();
        return go;
    }

    static GameObject makeSign()
    {
        GameObject go = make("Sign", null, 2, 2);
        traveler<TravelerScene>(go, range(10, 10)).x = range(0.5f, 0.5f);
        go.AddComponent<StageWon>().timeToRestart = 1;
        go.AddComponent<Animator>();
        return go;
    }

    static GameObject spawnable(string name)
    {
        GameObject go = make(name, null, 0.5f, 0.5f);
        traveler<TravelerScene>(go, range(5, 5)).x = range(0.5f, 0.5f);
        go.AddComponent<UpdaterRoadY>().y = range(0.05f, 0.05f);
        go.AddComponent<Collider2D>().isTrigger = true;
        return go;
    }

    static GameObject power<T>(string name) where T : Power, new()
    {
        GameObject go = spawnable(name);
        go.AddComponent<T>().animator = go.AddComponent<Animator>();
        return go;
    }

    static GameObject makeRock()
    {
        GameObject go = spawnable("Rock");
        go.AddComponent<HitterCharacter>();
        go.AddComponent<HittableFall>().fallForce = range(50, 80);
        go.AddComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezeRotation | RigidbodyConstraints2D.FreezePosition;
        return go;
    }

    static GameObject makeCharacter(string name)
    {
        GameObject go = make(name, null, 1, 1);
        go.transform.position = Vector3.up * 2;
        Character character = go.AddComponent<Character>();
        character.force = 0.45f;
        character.spawningDuration = 1;
        character.fallingDuration = 1;
        character.hittedDuration = 1;
        go.AddComponent<Animator>();
        Rigidbody2D body = go.AddComponent<Rigidbody2D>();
        body.drag = 4;
        body.constraints = RigidbodyConstraints2D.FreezeRotation;
        go.AddComponent<Collider2D>();
        return go;
    }

    static GameObject makePopup(string name, string text)
    {
        GameObject go = make(name);
        go.AddComponent<StagePopup>();
        go.AddComponent<Text>().text = text;
        return go;
    }

    static Color[] colors(float green)
    {
        return new Color[] { new Color(0.5f, green, 0.2f), new Color(0.8f, green, 0.4f) };
    }

    static StageData popups(params GameObject[] prefabs)
    {
        StageData stage = ScriptableObject.CreateInstance<StageData>();
        stage.stageTime = range(-1, -1);
        stage.roadColors = colors(0.5f);
        stage.a = stage.b = stage.c = stage.d = stage.e = range(0, 0);
        stage.spawnables = new StageData.SpawnableGroup[] { new StageData.SpawnableGroup { prefabs = prefabs, time = range(1, 1) } };
        return stage;
    }

    static StageData timed(float green, params GameObject[] others)
    {
        StageData stage = ScriptableObject.CreateInstance<StageData>();
        stage.stageTime = range(6, 6);
        stage.roadColors = colors(green);
        stage.a = range(0.5f, 1);
        stage.b = range(0.02f, 0.05f);
        stage.c = range(0, 0.5f);
        stage.d = range(0.02f, 0.05f);
        stage.e = range(-0.002f, 0.002f);
        stage.transitionPrefab = sign;
        stage.spawnables = new StageData.SpawnableGroup[]
        {
            new StageData.SpawnableGroup { prefabs = new GameObject[] { powers[0] }, time = range(0.4f, 0.8f) },
            new StageData.SpawnableGroup { prefabs = others, time = range(0.8f, 1.2f) }
        };
        return stage;
    }

    static LevelData level(string name, params StageData[] stages)
    {
        LevelData level = ScriptableObject.CreateInstance<LevelData>();
        level.levelName = name;
        level.stages = stages;
        return level;
    }

    static LevelData gameLevel(string name, bool outro)
    {
        StageData intro = popups(makePopup("Intro1", name + ": take every star"), makePopup("Intro2", "Mind the rocks"));
        StageData first = timed(0.6f, powers[1], powers[2], powers[5]);
        StageData second = timed(0.8f, powers[3], powers[4], powers[5]);
        return outro ? level(name, intro, first, second, popups(makePopup("Outro", name + " done"))) : level(name, intro, first, second);
    }

    static WorldData makeWorld(string name, bool outroLast)
    {
        WorldData world = ScriptableObject.CreateInstance<WorldData>();
        world.worldName = name;
        world.worldImageTV = new Sprite { name = name + "TV" };
        world.levels = new LevelData[] { gameLevel(name + " 1", true), gameLevel(name + " 2", outroLast) };
        world.characters = new GameObject[] { makeCharacter(name + "Car"), makeCharacter(name + "Van") };
        return world;
    }

    static GameObject makeCarousel()
    {
        GameObject go = make("Carousel");
        StagePopupCarousel carousel = go.AddComponent<StagePopupCarousel>();
        carousel.worlds = worlds;
        carousel.waitingTime = range(1, 1);
        carousel.transitionTime = range(0.1f, 0.2f);
        carousel.transitionSequence = new Sprite[] { new Sprite { name = "Static1" }, new Sprite { name = "Static2" } };
        carousel.tv = make("TV", go.transform).AddComponent<Image>();
        GameObject title = make("WorldTitle", go.transform);
        title.AddComponent<Text>();
        title.AddComponent<WorldTitle>();
        GameObject progress = make("WorldProgress", go.transform);
        progress.AddComponent<Text>();
        progress.AddComponent<WorldProgress>();
        return go;
    }

    static GameObject makeLevelPopup(int index)
    {
        GameObject go = make("Level" + index);
        StagePopupLevel popup = go.AddComponent<StagePopupLevel>();
        popup.levelIndex = index;
        GameObject title = make("LevelTitle", go.transform);
        title.AddComponent<Text>();
        popup.levelTitle = title.AddComponent<LevelTitle>();
        popup.stages = new Animator[] { make("Won0", go.transform).AddComponent<Animator>(), make("Won1", go.transform).AddComponent<Animator>() };
        return go;
    }

    static GameObject makeCleanPopup()
    {
        GameObject go = makePopup("Clean", "Progress cleaned");
        go.AddComponent<CleanGameProgress>().worlds = worlds;
        return go;
    }

    static LevelManager buildCommon(WorldData world, CharacterManager characterManager, ColorTiming colorTiming)
    {
        make("Camera").AddComponent<Camera>();
        LevelManager manager = make("LevelManager").AddComponent<LevelManager>();
        manager.worldSelected = world;
        manager.screenWidth = 20;
        manager.screenHeight = 10;
        manager.characterManager = characterManager;
        manager.colorTiming = colorTiming;
        colorTiming.updateTiming = 2;
        manager.stages = new StageProgress[0];
        manager.road = make("Road").AddComponent<Road>();
        manager.road.tilePrefab = tile;
        manager.road.distanceBetweenTiles = 1;
        GameObject popup = make("Popups");
        manager.stagePopup = popup.AddComponent<StageTransition>();
        manager.stagePopup.animator = popup.AddComponent<Animator>();
        manager.poolInstances = make("Pool").AddComponent<PoolInstances>();
        make("Input").AddComponent<InputManager>().swipeForce = 40;
        return manager;
    }

    static void buildMenu()
    {
        buildCommon(menu, make("Characters").AddComponent<CharacterManagerNull>(), make("Colors").AddComponent<ColorTimingRandom>());
        GameObject background = make("Background");
        background.AddComponent<Animator>();
        BackgroundFade fade = background.AddComponent<BackgroundFade>();
        fade.current = make("Current", background.transform, 20, 10).GetComponent<SpriteRenderer>();
        fade.toFade = make("ToFade", background.transform, 20, 10).GetComponent<SpriteRenderer>();
        fade.transitionTime = range(2, 3);
        fade.transitionName = "Fade";
        fade.images = new Sprite[] { new Sprite { name = "Sky1" }, new Sprite { name = "Sky2" }, new Sprite { name = "Sky3" } };
    }

    static void buildWorld(WorldData world)
    {
        LevelManager manager = buildCommon(world, make("Characters").AddComponent<CharacterManagerGame>(), make("Colors").AddComponent<ColorTimingLinear>());
        manager.stages = new StageProgress[] { buildStage(0), buildStage(1) };
        GameObject title = make("LevelTitle");
        title.AddComponent<Text>();
        title.AddComponent<LevelTitle>();

        GameObject cloud = make("Cloud", null, 3, 1);
        traveler<TravelerScene>(cloud, range(2, 3)).x = range(0.5f, 0.7f);
        cloud.AddComponent<RespawnerY>().screenY = range(0.2f, 0.4f);
        cloud.AddComponent<Rotation>().speed = range(-10, 10);
        cloud.AddComponent<Animator>();
        cloud.AddComponent<ResetAnimation>().animationName = "Float";
        OscilationXY puff = make("Puff", cloud.transform, 1, 1).AddComponent<OscilationXY>();
        puff.a = range(0.1f, 0.3f);
        puff.b = range(1, 2);
        puff.c = range(0.1f, 0.3f);
        puff.d = range(1, 2);
        cloud.AddComponent<ResetHook>().destiny = puff;

        GameObject meteor = make("Meteor", null, 0.5f, 0.5f);
        Meteor script = meteor.AddComponent<Meteor>();
        script.force = new Vector2(3, -4);
        script.flame = make("Flame", meteor.transform, 0.5f, 1).transform;
        meteor.AddComponent<HitterAll>();
        meteor.AddComponent<Collider2D>().isTrigger = true;
    }

    static StageProgress buildStage(int index)
    {
        GameObject go = make("Stage" + index);
        StageProgress stage = go.AddComponent<StageProgress>();
        stage.index = index;
        stage.animator = go.AddComponent<Animator>();
        stage.progressBar = make("Bar", go.transform, 4, 0.2f).transform;
        GameObject counter = make("Counter", go.transform);
        stage.counter = counter.AddComponent<TextMesh>();
        counter.AddComponent<MeshRenderer>();
        counter.AddComponent<UIText>().sortingOrder = 1;
        return stage;
    }
}
