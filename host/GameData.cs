using System;
using System.IO;
using System.Linq;
using System.Text.Json;
using UnityEngine;

namespace Host;

// The game's data assets, read from src/Data/*.json (copied next to the binaries as Data/).
public class GameData
{
    public BalanceData balance = One<BalanceData>("balance.json");
    public BlockColorData blockColors = One<BlockColorData>("blockcolors.json");
    public ChallengeData challenges = One<ChallengeData>("challenges.json");
    public SkinData[] skins = Many<SkinData>("skins.json");
    public BarData[] bars = Many<BarData>("bars.json");
    public ProductData[] products = Many<ProductData>("products.json");
    public GameTextSet[] texts = Many<GameTextSet>("texts.json");

    public static string Folder
    {
        get
        {
            var dir = Path.Combine(AppContext.BaseDirectory, "Data");
            for (var d = new DirectoryInfo(Directory.GetCurrentDirectory()); !Directory.Exists(dir) && d != null; d = d.Parent)
                dir = Path.Combine(d.FullName, "src", "Data");
            return dir;
        }
    }

    static T One<T>(string file) where T : ScriptableObject => Read<T>(File.ReadAllText(Path.Combine(Folder, file)), file);

    static T[] Many<T>(string file) where T : ScriptableObject
    {
        using var doc = JsonDocument.Parse(File.ReadAllText(Path.Combine(Folder, file)));
        return doc.RootElement.EnumerateArray().Select((e, i) => Read<T>(e.GetRawText(), e.TryGetProperty("name", out var n) ? n.GetString() : file + i)).ToArray();
    }

    static T Read<T>(string json, string name) where T : ScriptableObject
    {
        var o = ScriptableObject.CreateInstance<T>();
        JsonUtility.FromJsonOverwrite(json, o);
        o.name = (o as SkinData)?.id ?? (o as ProductData)?.ProductID ?? name;
        return o;
    }
}
