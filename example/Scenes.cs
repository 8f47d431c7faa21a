// The two scenes, built in code as the editor's scene files hold them: the same objects, every
// serialized field wired, blank art.
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Each method builds every object of one scene. Host.Launch registers Lobby under index 0 and Game
/// under index 1 in SceneManager.scenes, and SceneManager.LoadPending runs the method after
/// clearing the previous scene's objects and timers. Wire then fills serialized fields by object
/// name, and Game sets the fields Wire cannot fill afterwards.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Layer 8 gives the mask 1 &lt;&lt; 8 = 256, set on each onChar. Layer 9 gives 512, set on
    /// endProofer.
    /// </summary>
    const int groundLayer = 8, blockLayer = 9;

    /// <summary>Scene 0: panels, character and map choice, stats, achievements, cards and chests.</summary>
    public static void Lobby()
    {
        // The scripts all sit on mainCam. Host's "click Type.method" command uses the first
        // MonoBehaviour in the scene whose type name matches, so each type appears once per scene.
        var mainCam = Make("mainCam");
        mainCam.AddComponent<LobbyPanelSwitcher>();
        mainCam.AddComponent<selectThing>();
        mainCam.AddComponent<StartUp>();
        mainCam.AddComponent<notify>();
        mainCam.AddComponent<sceneSwitcher>();
        // Top-level children are placed 2 apart along x. For example, chestPanel, the 13th name,
        // lands at x = 24.
        Children(null, "lobbyPanel", "settingsPanel", "charPanel", "char1Panel", "mapPanel", "statsPanel", "achsPanel",
            "achs1Panel", "achs2Panel", "achsOrCardsPanel", "cardsPanel", "chestsPanel", "chestPanel");
        // Siblings sit at distinct x positions, which lets the tests compare the marker's position
        // with a choice's position. selectImageChar is at local x 0 and char3 at local x 6, so
        // char3 is at world x 10 under charPanel at x 4.
        Children("charPanel", "selectImageChar", "char1", "char2", "char3", "char4");
        Children("char1Panel", "selectImageChar1", "charRicky", "charMatt", "charHypno", "charMysto",
            "charRickyImg", "charMattImg", "charHypnoImg", "charMystoImg");
        Children("mapPanel", "selectImageMap", "map1", "map2");
        Children("achsPanel", "achsImg1", "achsImg2", "achsImg3", "achsImg4", "achsImg5");
        Children("achs1Panel", "achsPlayImg1", "achsPlayImg2", "achsPlayImg3", "achsPlayImg4", "achsPlayImg5");
        Children("achs2Panel", "achsimgImg6");
        // Texts adds a Text component, and Wire hands it to any script field of type Text with the
        // same name.
        Texts("statsPanel", "played", "score", "totalScore");
        Texts("char1Panel", "HypnoCoins", "MystoCoins");
        Texts("cardsPanel", "cardScoreJ", "cardScoreB", "cardScoreMessi");
        Texts("chestsPanel", "scoreInv");
        Children("chestPanel", "chest");
        Children("chest", "closedChest", "openChest", "cardJ", "cardB", "cardMessi");
        // Each card starts at zero scale and inactive, so none shows until the chest script
        // reveals one.
        foreach (var card in new[] { "cardJ", "cardB", "cardMessi" })
        {
            Find(card).transform.localScale = new Vector3(0, 0, 0);
            Find(card).SetActive(false);
        }
        Find("chest").AddComponent<chest>().speed = 0.05f;
        Texts(null, "title");
        Find("title").AddComponent<logoColor>();
        // The two clouds start at (-4, 4) and (4, 4).
        Make("cloud", null, -4, 4).AddComponent<translateFromToFrom>();
        Make("cloudReverse", null, 4, 4).AddComponent<translateFromToFromReverse>();
        // Wire runs last because it finds targets by name. Any object made after this call would
        // leave its field unset.
        Wire();
    }

    /// <summary>Scene 1: the runner.</summary>
    public static void Game()
    {
        var mainCam = Make("mainCam");
        var loader = mainCam.AddComponent<loadMapChar>();
        var generator = mainCam.AddComponent<generator>();
        var control = mainCam.AddComponent<charControler>();
        var ender = mainCam.AddComponent<endProofer>();
        mainCam.AddComponent<GamePanelSwitcher>();
        mainCam.AddComponent<sceneSwitcher>();
        // The ground is a 40-wide solid collider at y = -4, on the layer that each character's
        // pLayerMask tests.
        Box("ground", null, 0, -4, isTrigger: false).size = new Vector2(40, 1);
        Find("ground").layer = groundLayer;
        // All eight characters are built, and the tests expect only the saved one to be shown.
        // Each is a solid box at (-5, -3) with gravity scale 3.
        foreach (var name in new[] { "char1", "char2", "char3", "char4", "charRicky", "charMatt", "charHypno", "charMysto" })
        {
            var player = Box(name, null, -5, -3, isTrigger: false).gameObject;
            player.tag = "Player";
            player.AddComponent<Rigidbody2D>().gravityScale = 3;
            Set(player.AddComponent<onChar>(), "pLayerMask", (LayerMask)(1 << groundLayer));
        }
        // Each map gets two option groups parked at local x 20.54. Each group holds a block on the
        // block layer and, at 2 above it, a Mysto coin at -0.5 and a Hypno coin at 0.5.
        foreach (var (map, design) in new[] { ("map1", "Pink"), ("map2", "Cyan") })
        {
            Make(map);
            for (int i = 1; i <= 2; i++)
            {
                var option = Make("options" + design + i, Find(map), 20.54f, -3);
                Box("block" + design + i, option, 0, 0, isTrigger: false).gameObject.layer = blockLayer;
                Coin<MystoCoin>("mysto" + design + i, option, -0.5f, 2);
                Coin<HypnoCoin>("hypno" + design + i, option, 0.5f, 2);
            }
            // MattCoin and RickyCoin sit at (-5, -1), directly above the characters' start at (-5,
            // -3).
            Coin<MattCoin>("MattCoin" + design, Find(map), -5, -1);
        }
        Coin<RickyCoin>("RickyCoin", null, -5, -1);
        Children(null, "pausePanel", "gamePanel", "endPanel");
        Texts("endPanel", "score", "collection");
        // The pause button lies under gamePanel, so it is active only while that panel is.
        Box("pauseButton", Find("gamePanel"), 8, 4, isTrigger: false).gameObject.AddComponent<onPauseButton>();
        Wire();
        // These calls follow Wire because Wire fills only GameObject and Component fields. Arrays,
        // floats and masks are set here by field name.
        Set(generator, "optionsPink", new[] { Find("optionsPink1"), Find("optionsPink2") });
        Set(generator, "optionsCyan", new[] { Find("optionsCyan1"), Find("optionsCyan2") });
        Set(generator, "speed", 10f);
        Set(control, "jumpHeight", 10f);
        Set(ender, "bpLayerMask", (LayerMask)(1 << blockLayer));
        loader.collected = "";
    }

    /// <summary>
    /// Find returns the first object in PlayerLoop.objects with that name, or null.
    /// </summary>
    static GameObject Find(string name) => Host.Find(name);

    /// <summary>
    /// The parent is assigned before localPosition, so x and y are relative to the parent. With a
    /// null parent they are world coordinates.
    /// </summary>
    static GameObject Make(string name, GameObject parent = null, float x = 0, float y = 0)
    {
        var made = new GameObject(name);
        made.transform.parent = parent?.transform;
        made.transform.localPosition = new Vector3(x, y);
        return made;
    }

    /// <summary>Objects side by side under the parent.</summary>
    static void Children(string parent, params string[] names)
    {
        for (int i = 0; i < names.Length; i++) Make(names[i], parent == null ? null : Find(parent), 2 * i);
    }

    static void Texts(string parent, params string[] names)
    {
        Children(parent, names);
        foreach (var name in names) Find(name).AddComponent<Text>();
    }

    static BoxCollider2D Box(string name, GameObject parent, float x, float y, bool isTrigger)
    {
        var box = Make(name, parent, x, y).AddComponent<BoxCollider2D>();
        box.isTrigger = isTrigger;
        return box;
    }

    /// <summary>
    /// The coin's collider is a trigger, and the SpriteRenderer gives the coin scripts an enabled
    /// flag to toggle.
    /// </summary>
    static void Coin<T>(string name, GameObject parent, float x, float y) where T : Component, new()
    {
        var coin = Box(name, parent, x, y, isTrigger: true).gameObject;
        coin.AddComponent<SpriteRenderer>();
        coin.AddComponent<T>();
    }

    /// <summary>
    /// NonPublic is included so that private [SerializeField] fields are found too.
    /// </summary>
    const BindingFlags fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

    /// <summary>
    /// GetField returns null for an unknown name, and the SetValue call then throws. The field must
    /// therefore exist on the script's own type.
    /// </summary>
    static void Set(Component script, string field, object value) => script.GetType().GetField(field, fields).SetValue(script, value);

    /// <summary>Each serialized field of a scene object or component points at the scene object of the field's name.</summary>
    static void Wire()
    {
        // For every public or [SerializeField] field of every script, Wire looks up an object with
        // the field's name. A GameObject field gets that object. A field of a Component type gets
        // that object's first component of the type, or null if it has none. Fields of other
        // types, or with no object of that name, are left unchanged. For example, a Text field
        // named score gets the Text on the object score.
        foreach (var script in PlayerLoop.objects.SelectMany(o => o.GetComponents<MonoBehaviour>()))
            foreach (var field in script.GetType().GetFields(fields).Where(f => f.IsPublic || f.IsDefined(typeof(SerializeField))))
            {
                var target = Find(field.Name);
                if (target == null) continue;
                if (field.FieldType == typeof(GameObject)) field.SetValue(script, target);
                else if (typeof(Component).IsAssignableFrom(field.FieldType)) field.SetValue(script, target.GetComponent(field.FieldType));
            }
    }
}
