// Plain stand-in for BepInEx, Unity, SideLoader and Outward: only the members that the plug-in calls.
using System;
using System.Collections.Generic;

namespace BepInEx
{
    /// <summary>
    /// BepInEx keeps these three arguments as the plug-in's GUID, Name and Version; this stub
    /// ignores them.
    /// </summary>
    public class BepInPlugin : Attribute
    {
        public BepInPlugin(string guid, string name, string version) { }
    }

    public class BaseUnityPlugin : UnityEngine.MonoBehaviour
    {
        protected Logging.ManualLogSource Logger { get; } = new Logging.ManualLogSource();
    }
}

namespace BepInEx.Logging
{
    public class ManualLogSource
    {
        public void LogMessage(object data) => Console.WriteLine(data);
    }
}

namespace UnityEngine
{
    public class MonoBehaviour { }
}

namespace SideLoader
{
    public static class SL
    {
        public static Action OnPacksLoaded, OnSceneLoaded;
    }
}

public class Item
{
    public int ItemID;
}

public class Skill : Item { }

public class ResourcesPrefabManager
{
    public static ResourcesPrefabManager Instance = new ResourcesPrefabManager();
    public Dictionary<int, Item> Items = new Dictionary<int, Item>();

    public Item GetItemPrefab(int id) => Items.TryGetValue(id, out var item) ? item : null;
}

public class CharacterManager
{
    public static CharacterManager Instance = new CharacterManager();
    public Dictionary<string, Character> Characters = new Dictionary<string, Character>();
}

public class Character
{
    public bool IsAI;
    public CharacterInventory Inventory;
}

public class CharacterInventory
{
    public List<int> Skills = new List<int>();

    public bool LearnedSkill(Skill skill) => Skills.Contains(skill.ItemID);

    public void ReceiveSkillReward(int id)
    {
        if (ResourcesPrefabManager.Instance.GetItemPrefab(id) is Skill skill && !LearnedSkill(skill))
            Skills.Add(id);
    }
}
