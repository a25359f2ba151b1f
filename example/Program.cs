// Example host: does the part of BepInEx, Unity and SideLoader, loading the plug-in, its pack and two scenes.
using SideLoader;
using System;
using System.Reflection;

public static class Program
{
    public static void Main()
    {
        Start();
        LoadPack();
        CharacterManager.Instance.Characters["player"] = new Character { Inventory = new CharacterInventory() };
        CharacterManager.Instance.Characters["AI"] = new Character { IsAI = true, Inventory = new CharacterInventory() };
        SL.OnSceneLoaded();
        SL.OnSceneLoaded();
        foreach (var character in CharacterManager.Instance.Characters)
            Console.WriteLine($"{character.Key}: {string.Join(", ", character.Value.Inventory.Skills)}");
    }

    /// <summary>
    /// Awake is private, so it is looked up with the Instance and NonPublic flags and invoked on a
    /// new plug-in object, the call Unity would make on load.
    /// </summary>
    public static void Start() => typeof(BranoRen.BranoRen).GetMethod("Awake", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(new BranoRen.BranoRen(), null);

    public static void LoadPack()
    {
        // Each id from YoID to ClappingID inclusive is registered as a Skill prefab before
        // OnPacksLoaded is raised, so GetItemPrefab finds them from then on.
        for (var id = BranoRen.BranoRen.YoID; id <= BranoRen.BranoRen.ClappingID; id++)
            ResourcesPrefabManager.Instance.Items[id] = new Skill { ItemID = id };
        SL.OnPacksLoaded();
    }
}
