/*
 * xUnit checks of the plug-in against the stub host. The constructor resets the shared static
 * delegates and registries, sends console output to a buffer and runs Awake, so each test starts
 * from one fresh load. Each test then raises the SideLoader events in its own order and checks
 * either the log text or the characters' learned skill lists.
 */
using SideLoader;
using System;
using System.IO;
using System.Linq;
using Xunit;
using static BranoRen.BranoRen;

public class PluginTests
{
    readonly StringWriter log = new StringWriter();

    public PluginTests()
    {
        // Static state is shared between test instances, so it is reset here before Start runs
        // again.
        SL.OnPacksLoaded = SL.OnSceneLoaded = null;
        CharacterManager.Instance.Characters.Clear();
        ResourcesPrefabManager.Instance.Items.Clear();
        Console.SetOut(log);
        Program.Start();
    }

    [Fact]
    public void LoadingLogsTheGreeting() => Assert.Contains("Hello world from welvevan Emotes Additions 1.0.0!", log.ToString());

    [Fact]
    public void OnlyPlayersWithoutClappingReceiveTheEmotesOnce()
    {
        var player = new Character { Inventory = new CharacterInventory() };
        var ai = new Character { IsAI = true, Inventory = new CharacterInventory() };
        var clapping = new Character { Inventory = new CharacterInventory() };
        CharacterManager.Instance.Characters["no inventory"] = new Character();
        CharacterManager.Instance.Characters["player"] = player;
        CharacterManager.Instance.Characters["AI"] = ai;
        CharacterManager.Instance.Characters["clapping"] = clapping;
        Program.LoadPack();
        clapping.Inventory.ReceiveSkillReward(ClappingID);
        SL.OnSceneLoaded();
        SL.OnSceneLoaded();
        // Expected are the fifteen ids from YoID + 14 down to YoID, in that descending order; the
        // AI gets none, and the character taught ClappingID beforehand keeps only that one.
        Assert.Equal(Enumerable.Range(YoID, 15).Reverse(), player.Inventory.Skills);
        Assert.Empty(ai.Inventory.Skills);
        Assert.Equal(new[] { ClappingID }, clapping.Inventory.Skills);
    }

    [Fact]
    public void SceneBeforePacksIsCaughtAndLogged()
    {
        CharacterManager.Instance.Characters["player"] = new Character { Inventory = new CharacterInventory() };
        // LoadPack is not called, so no Skill prefabs exist; the scene handler's failure is
        // expected as a logged message rather than an exception reaching the test.
        SL.OnSceneLoaded();
        Assert.Contains("Exception during EmotesAdditions.OnSceneLoaded", log.ToString());
    }
}
