using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

namespace Host;

// Builds the game's scene in code, as Unity would load it: every object is built inactive,
// wired, then the roots are activated (Awake/OnEnable run then, Start on the first frame).
public class Scene
{
    const int MaxDepth = 8;
    static readonly Assembly GameAsm = typeof(GameController).Assembly;

    public GameData data = new GameData();
    public GameController gc;
    public UI ui;
    readonly List<Component> built = new List<Component>();
    readonly List<GameObject> roots = new List<GameObject>();

    public void Build()
    {
        foreach (var s in data.skins) FillAsset(s);
        foreach (var b in data.bars) FillAsset(b);

        var helper = Root("UnityHelper");
        Add(helper, typeof(UnityHelper));

        var gco = Root("GameController");
        var dm = (DataManager)Add(gco, typeof(DataManager));
        dm.playerDataType = typeof(PlayerData);
        var pm = (PurchaseManager)Add(gco, typeof(PurchaseManager));
        pm.productDatas = data.products;
        var ads = (AdsManager)Add(gco, typeof(AdsManager));
        ads.adsMediator = (AdsMediator)Add(gco, Concrete(typeof(AdsMediator)));
        gco.AddComponent<EffectManager>().effects = new[] { "Destroy", "Hit", "HitStone", "Upgrade", "Die", "Coin", "Sparkling" }
            .Select(n => Prefab(n, null, 0, false, typeof(ParticleSystem))).ToArray();
        foreach (var t in new[] { typeof(SocialManager), typeof(QualityManager), typeof(ShareManager), typeof(SoundManager), typeof(EffectManager) })
            Add(gco, t);
        gco.GetComponent<SoundManager>().clips = new[] { "Beep", "Bounce", "Brick", "Click", "Coin", "Coins", "Count", "Destroy", "Die", "Hit", "HitStone", "Item", "LevelUp", "Roll", "Swipe", "Unlock" }
            .Select(n => new AudioClip { name = n }).ToArray();
        gc = gco.AddComponent<GameController>();
        foreach (var c in built.ToArray()) Set(gc, c);

        var commands = Root("Commands");
        foreach (var t in GameAsm.GetTypes().Where(t => t.Namespace == null && !t.IsAbstract && typeof(MonoBehaviour).IsAssignableFrom(t)
                     && (t.Name.StartsWith("On") || t.Name.StartsWith("Do")) && t.GetMethod("Awake", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public) != null))
            Add(commands, t);

        var field = Root("Field");
        var bar = Obj("Bar", field, 0, -4.5f); // under the floor line (-3.7) where blocks end the round, above where drops vanish (-4.3)
        bar.AddComponent<SpriteRenderer>();
        Box(bar, 1.7f, 0.35f, true);
        Set(gc, Add(bar, typeof(Bar)));
        var holder = Obj("BlockHolder", field, -4.56f, 8f);
        var bh = (BlockHolder)Add(holder, typeof(BlockHolder));
        bh.squareBlockPrefab = BlockPrefab("SquareBlock", Block.BlockType.SquareBlock);
        bh.octaBlockPrefab = BlockPrefab("OctaBlock", Block.BlockType.OctaBlock);
        bh.stoneBlockPrefab = Prefab("StoneBlock", null, 1.4f, false, typeof(StoneBlock));
        bh.upgradePrefab = Prefab("Upgrade", null, 0.8f, true, typeof(Upgrade));
        bh.coinPrefab = Prefab("Coin", null, 0.8f, true, typeof(SpriteRenderer), typeof(Coin));
        Set(gc, bh);
        Box(Obj("DeadZone", field, 0, -8.5f), 14f, 1f, true).gameObject.AddComponent<DeadZone>();
        Box(Obj("LeftBlocker", field, -5.7f, 0), 0.6f, 22f, false).gameObject.AddComponent<SideBlocker>();
        Box(Obj("RightBlocker", field, 5.7f, 0), 0.6f, 22f, false).gameObject.AddComponent<SideBlocker>();
        Box(Obj("TopBlocker", field, 0, 10f), 12f, 0.6f, false).gameObject.AddComponent<SideBlocker>();
        var cam = Obj("Main Camera", field, 0, 0);
        cam.transform.position = new Vector3(0, 0, -10);
        Set(gc, Add(cam, GameAsm.GetType("GameCamera")));

        var part = Prefab("SnakePart", null, 0, false, typeof(SnakePart));
        var snake = Prefab("Snake", "Snake", 0.5f, false, typeof(Rigidbody2D), typeof(Snake));
        snake.GetComponent<Snake>().snakePartPrefab = part;
        foreach (var (name, tag, comp) in new[] { ("item", "Item", typeof(Item)), ("rubble", "RubbleItem", typeof(RubbleItem)),
                     ("missile", "Missile", typeof(Missile)), ("bullet", "Bullet", typeof(Bullet)), ("snake", "Snake", null) })
        {
            var prefab = comp == null ? snake : Prefab(comp.Name, tag, 0.5f, comp == typeof(Item) || comp == typeof(RubbleItem), typeof(Rigidbody2D), typeof(SpriteRenderer), comp);
            prefab.layer = tag == "Snake" ? 9 : tag == "Bullet" || tag == "Missile" ? 8 : 0;
            foreach (var f in Fields(gc.GetType()).Where(f => f.FieldType == typeof(GameObject) && f.Name.ToLower().Contains(name) && f.GetValue(gc) == null))
                f.SetValue(gc, prefab);
        }
        // layers: shots (8) hit blocks but pass through snakes (9) and each other; snakes pass through each other
        Physics2D.IgnoreLayerCollision(8, 9);
        Physics2D.IgnoreLayerCollision(8, 8);
        Physics2D.IgnoreLayerCollision(9, 9);

        var uio = Root("UI", true);
        uio.AddComponent<CanvasGroup>();
        ui = (UI)Add(uio, typeof(UI));
        Set(gc, ui);
        var pro = (SnakePartPro)Add(Child("snakePartPro", ui.playUI.gameObject), typeof(SnakePartPro), 2);
        Set(gc, pro);
        var quick = (QuickItems)Add(Child("quickItems", ui.playUI.gameObject), typeof(QuickItems), 2);
        Add(ui.homeUI.title.gameObject, typeof(Title), 2);
        var version = Child("version", ui.homeUI.gameObject);
        version.AddComponent<Text>();
        version.AddComponent<GameVersion>();
        Fill(gc, 0);

        // parts that must differ
        for (int i = 0; i < 4; i++)
        {
            ui.quickItemUI.quickItemTypes[i].itemType = (Item.ItemType)i;
            quick.useItems[i].itemType = (Item.ItemType)i;
        }
        foreach (var c in built)
        {
            if (c is TierIndicator ti) for (int i = 0; i < ti.tierObjectSets.Length; i++) ti.tierObjectSets[i].skinTier = (SkinTier)i;
            if (c is Special sp)
            {
                var packs = new[] { sp.snakePackButton0, sp.snakePackButton1, sp.snakePackButton2 };
                for (int i = 0; i < 3; i++) { packs[i].productData = Product("snakebs_pack_" + (i + 1)); packs[i].index = i; }
                var coins = new[] { sp.coinButton0, sp.coinButton1, sp.coinButton2, sp.coinButton3 };
                for (int i = 0; i < 4; i++) coins[i].productData = Product("snakebs_coin_" + (i + 1));
            }
            if (c is BarItem bi && bi.name.StartsWith("barItems")) { bi.index = int.Parse(bi.name.Substring(8)); bi.barData = data.bars[bi.index]; bi.outline.SetActive(false); }
            if (c is SkinItem si) si.specialLock.gameObject.SetActive(false); // ShopCategory shows it on the special page only
            // the gift button starts hidden (HomeUI shows its own); its video button sits beside it, outside its disabled group
            if (c is FreeGiftButton fg)
            {
                fg.gameObject.SetActive(false);
                fg.videoRewardBtn.gameObject.SetActive(false);
                fg.videoRewardBtn.transform.SetParent(fg.transform.parent, false);
            }
        }
        ui.newGiftBagUI.productData = data.products.First(p => p.type == "giftpack");
        ui.newGoldBagUI.productData = data.products.First(p => p.type == "goldPack");
        // the shop's follow buttons, whose onClick targets the commands' Execute
        foreach (var (name, call) in new (string, UnityEngine.Events.UnityAction)[] { ("facebookButton", commands.GetComponent<OnSkinFacebookClicked>().Execute),
                     ("instagramButton", commands.GetComponent<OnSkinInstagramClicked>().Execute) })
        {
            var b = Child(name, ui.shopUI.gameObject);
            b.AddComponent<Image>();
            b.AddComponent<Button>().onClick.AddListener(call);
        }
        // the play button's label, in the player's language
        var label = Child("text", ui.homeUI.playButton.gameObject);
        label.AddComponent<TMPro.TextMeshProUGUI>();
        ((GameTextComponent)Add(label, typeof(GameTextComponent))).gameTextSet = data.texts.First(s => s.name == "play");

        foreach (var f in Fields(typeof(UI)).Where(f => typeof(Component).IsAssignableFrom(f.FieldType)))
            ((Component)f.GetValue(ui)).GetComponent<CanvasGroup>().alpha = f.Name == "fader" ? 1 : 0;
        foreach (var s in new Component[] { ui.dailyRewardUI, ui.specialSkinUI, ui.infoUI, ui.skinPopupUI, ui.challengeUnlockUI })
            s.gameObject.SetActive(false);
        // the popups that stay clickable while the rest of the UI is blocked (ui.Block)
        foreach (var s in new Component[] { ui.dailyRewardUI, ui.skinPopupUI, ui.newGiftBagUI, ui.newGoldBagUI })
            s.GetComponent<CanvasGroup>().ignoreParentGroups = true;

        foreach (var r in roots) r.SetActive(true);
    }

    ProductData Product(string id) => data.products.First(p => p.ProductID == id);

    GameObject Root(string name, bool uiRoot = false)
    {
        var go = uiRoot ? new GameObject(name, typeof(RectTransform)) : new GameObject(name);
        go.SetActive(false);
        roots.Add(go);
        return go;
    }

    static GameObject Obj(string name, GameObject parent, float x, float y)
    {
        var go = new GameObject(name);
        go.transform.SetParent(parent.transform, false);
        go.transform.localPosition = new Vector3(x, y, 0);
        return go;
    }

    static GameObject Child(string name, GameObject parent)
    {
        var go = parent.transform is RectTransform ? new GameObject(name, typeof(RectTransform)) : new GameObject(name);
        go.transform.SetParent(parent.transform, false);
        return go;
    }

    static BoxCollider2D Box(GameObject go, float w, float h, bool trigger)
    {
        var box = go.AddComponent<BoxCollider2D>();
        box.size = new Vector2(w, h);
        box.isTrigger = trigger;
        return box;
    }

    // A prefab: an asset hierarchy (no messages, not in the scene); Instantiate gives a live copy.
    GameObject Prefab(string name, string tag, float size, bool trigger, params Type[] comps)
    {
        var go = new GameObject(name);
        go.SetActive(false);
        if (tag != null) go.tag = tag;
        if (size > 0) Box(go, size, size, trigger);
        foreach (var t in comps)
        {
            var c = Add(go, t);
            if (c is Rigidbody2D rb) rb.gravityScale = trigger ? 1 : 0; // drops (items, rubble) fall; snakes and shots fly straight
        }
        UnityEngine.Engine.MarkPrefab(go);
        go.SetActive(true);
        return go;
    }

    GameObject BlockPrefab(string name, Block.BlockType type)
    {
        var go = Prefab(name, null, 1.4f, false, typeof(Block));
        var b = go.GetComponent<Block>();
        b.blockType = type;
        b.blockColorData = data.blockColors;
        return go;
    }

    GameObject UIPrefab(string field, int depth)
    {
        var name = field.Substring(0, field.Length - "prefab".Length);
        var t = GameAsm.GetTypes().FirstOrDefault(t => typeof(MonoBehaviour).IsAssignableFrom(t) && !t.IsAbstract && t.Name.Equals(name, StringComparison.OrdinalIgnoreCase))
            ?? GameAsm.GetTypes().FirstOrDefault(t => typeof(MonoBehaviour).IsAssignableFrom(t) && !t.IsAbstract && t.Name.StartsWith(name, StringComparison.OrdinalIgnoreCase));
        var go = new GameObject(name, typeof(RectTransform));
        go.SetActive(false);
        if (t != null) { go.AddComponent<CanvasGroup>(); if (!typeof(Graphic).IsAssignableFrom(t)) go.AddComponent<Image>(); Add(go, t, depth + 1); }
        UnityEngine.Engine.MarkPrefab(go);
        go.SetActive(true);
        return go;
    }

    Component Add(GameObject go, Type t, int depth = 0)
    {
        var c = go.GetComponent(t) ?? go.AddComponent(t);
        built.Add(c);
        if (c is MonoBehaviour && t.Assembly == GameAsm) Fill(c, depth);
        return c;
    }

    // Sets the first empty field of o that can hold value.
    static void Set(object o, Component value)
    {
        var f = Fields(o.GetType()).FirstOrDefault(f => f.FieldType.IsInstanceOfType(value) && IsEmpty(f.GetValue(o)));
        f?.SetValue(o, value);
    }

    static IEnumerable<FieldInfo> Fields(Type t)
    {
        for (; t != null && t != typeof(MonoBehaviour) && t != typeof(ScriptableObject) && t != typeof(object); t = t.BaseType)
            foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                if ((f.IsPublic || f.IsDefined(typeof(SerializeField))) && !f.IsDefined(typeof(NonSerializedAttribute)) && !f.IsInitOnly && !typeof(Delegate).IsAssignableFrom(f.FieldType))
                    yield return f;
    }

    static bool IsEmpty(object v) => v == null || (v is UnityEngine.Object u && u == null) || (v is Array a && a.Length == 0);

    static Type Concrete(Type t) => t.IsAbstract ? GameAsm.GetTypes().First(x => t.IsAssignableFrom(x) && !x.IsAbstract) : t;

    // Generic filling: an empty serialized field gets a part of its type (a child named after the field).
    void Fill(object o, int depth, Component owner = null)
    {
        owner ??= (Component)o;
        foreach (var f in Fields(o.GetType()))
        {
            var cur = f.GetValue(o);
            if (!IsEmpty(cur)) continue;
            if (typeof(Component).IsAssignableFrom(f.FieldType) && (f.FieldType.IsInstanceOfType(owner) || depth > MaxDepth)) continue;
            var v = Make(f.FieldType, f.Name, owner, depth);
            if (v != null) f.SetValue(o, v);
        }
    }

    object Make(Type t, string name, Component owner, int depth)
    {
        var go = owner.gameObject;
        if (t == typeof(GameObject))
            return name.EndsWith("prefab", StringComparison.OrdinalIgnoreCase) ? UIPrefab(name, depth) : Child(name, go);
        if (typeof(Component).IsAssignableFrom(t))
        {
            if (t == typeof(CanvasGroup) || name == "uiButton" || name == "button" || name == "swipeController")
                return go.GetComponent(t) ?? Add(go, t, depth + 1);
            var ch = Child(name, go);
            if (owner is SnakePart) ch.AddComponent<SpriteRenderer>();
            if (t == typeof(Transform) || t == typeof(RectTransform)) return ch.transform;
            if (ch.transform is RectTransform)
            {
                ch.AddComponent<CanvasGroup>();
                if (!typeof(Graphic).IsAssignableFrom(t) && t != typeof(CanvasGroup)) ch.AddComponent<Image>();
            }
            var c = Add(ch, Concrete(t), depth + 1);
            if (owner is ButtonHolder)
            {
                var companion = name switch { "soundButton" => typeof(SoundButton), "hapticButton" => typeof(HapticButton), "redeemBtn" => typeof(RedeemCodeButton),
                    "shopButton" => typeof(ShopButton), "freeGiftButton" => typeof(FreeGiftButton), _ => null };
                if (companion != null) Add(ch, companion, depth + 1);
            }
            if (c is ButtonHolder bh)
            {
                var login = (SpecialGameLogin)Add(ch, typeof(SpecialGameLogin), depth + 1);
                login.loginBtn = bh.loginBtn;
                login.logoutBtn = bh.logoutBtn;
            }
            return c;
        }
        if (t == typeof(SkinData)) return data.skins[0];
        if (t == typeof(BarData)) return data.bars[0];
        if (t == typeof(ProductData)) return data.products[0];
        if (t == typeof(BalanceData)) return data.balance;
        if (t == typeof(BlockColorData)) return data.blockColors;
        if (t == typeof(ChallengeData)) return data.challenges;
        if (t == typeof(SkinData[])) return data.skins;
        if (t == typeof(BarData[])) return data.bars;
        if (t == typeof(ProductData[])) return data.products;
        if (t == typeof(GameTextSet) && data.texts.Any(s => s.name == name)) return data.texts.First(s => s.name == name);
        if (typeof(ScriptableObject).IsAssignableFrom(t)) return FillAsset(ScriptableObject.CreateInstance(t));
        if (typeof(UnityEngine.Object).IsAssignableFrom(t)) return Placeholder(t, name);
        var len = name switch { "rewardItems" or "coins" => 5, "quickItemTypes" or "useItems" or "tierObjectSets" => 4, "barItems" => data.bars.Length, _ => 1 };
        if (t.IsArray || (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)))
        {
            if (!t.IsArray) return Activator.CreateInstance(t);
            var e = t.GetElementType();
            var list = Array.CreateInstance(e, len);
            for (int i = 0; i < len; i++) list.SetValue(Make(e, name + i, owner, depth + 1), i);
            return list;
        }
        if (t.IsClass && t != typeof(string) && t.IsDefined(typeof(SerializableAttribute), false) && t.GetConstructor(Type.EmptyTypes) != null)
        {
            var o = Activator.CreateInstance(t);
            Fill(o, depth + 1, owner);
            return o;
        }
        return null;
    }

    static UnityEngine.Object Placeholder(Type t, string name)
    {
        var o = t == typeof(Sprite) ? Sprite.Create(new Texture2D(100, 100), new Rect(0, 0, 100, 100), new Vector2(0.5f, 0.5f)) : (UnityEngine.Object)Activator.CreateInstance(t);
        o.name = name;
        return o;
    }

    // Art the JSON can't hold: blank placeholders (a font is named after its field: GameFontData's language).
    static ScriptableObject FillAsset(ScriptableObject asset)
    {
        foreach (var f in Fields(asset.GetType()))
        {
            if (f.FieldType == typeof(Sprite) && IsEmpty(f.GetValue(asset))) f.SetValue(asset, Placeholder(typeof(Sprite), asset.name + "." + f.Name));
            if (f.FieldType == typeof(Sprite[]) && IsEmpty(f.GetValue(asset)))
                f.SetValue(asset, Enumerable.Range(0, 3).Select(i => (Sprite)Placeholder(typeof(Sprite), asset.name + "." + f.Name + i)).ToArray());
            if (f.FieldType == typeof(TMPro.TMP_FontAsset) && IsEmpty(f.GetValue(asset))) f.SetValue(asset, Placeholder(f.FieldType, f.Name));
        }
        return asset;
    }
}
