/*
 * Grants a fixed set of emote skills to player characters when the game's scene loads, as a
 * BepInEx plugin built on SideLoader. Awake hooks two SideLoader events. Once content packs load,
 * the Clapping skill prefab is cached. On each scene load, every non-AI character with an
 * inventory that lacks that skill is given all fifteen emote IDs.
 */
using BepInEx;
using BepInEx.Logging;
using SideLoader;
using System;
using System.Linq;
using UnityEngine;

namespace BranoRen
{
    [BepInPlugin(GUID , NAME , VERSION )]
    public class BranoRen : BaseUnityPlugin
    {
        public const string GUID = "welvevan.EmotesAdditions";
        public const string NAME = "welvevan Emotes Additions";
        public const string VERSION = "1.0.0";

        /// <summary>
        /// Static so the scene handler's catch block can report through the logger that Awake
        /// assigns.
        /// </summary>
        internal static ManualLogSource Log;

        /// <summary>
        /// The emote IDs run consecutively from -36120 to -36134. Each one is passed to
        /// ReceiveSkillReward, and ClappingID is also used to look up the cached prefab.
        /// </summary>
        public const int ClappingID = -36120;
        public Skill ClappingSkill;
        public const int CrazyID = -36121;
        public Skill CrazySkill;
        public const int CryingID = -36122;
        public Skill CryingSkill;
        public const int FailedID = -36123;
        public Skill FailedSkill;
        public const int HelloID = -36124;
        public Skill HelloSkill;
        public const int LaughingID = -36125;
        public Skill LaughingSkill;
        public const int LookingID = -36126;
        public Skill LookingSkill;
        public const int NoClueID = -36127;
        public Skill NoClueSkill;
        public const int PointID = -36128;
        public Skill PointSkill;
        public const int PrayingID = -36129;
        public Skill PrayingSkill;
        public const int SaluteID = -36130;
        public Skill SaluteSkill;
        public const int TalkingID = -36131;
        public Skill alkingSkill;
        public const int VictoryID = -36132;
        public Skill VictorySkill;
        public const int WavingID = -36133;
        public Skill WavingSkill;
        public const int YoID = -36134;
        public Skill YoSkill;
        internal void Awake()
        {
            Log = base.Logger;
            Log.LogMessage($"Hello world from welvevan Emotes Additions {VERSION}!");

            SL.OnSceneLoaded += OnSceneLoaded;
            // Only the Clapping prefab is resolved here. The scene handler's learned-skill check
            // depends on this field, so it only becomes meaningful after packs have loaded.
            SL.OnPacksLoaded += () => ClappingSkill = ResourcesPrefabManager.Instance.GetItemPrefab(ClappingID) as Skill;
        }

        private void OnSceneLoaded()
        {
            try
            {
                // Characters.Values includes AI characters, so the condition below filters them
                // out.
                foreach (var player in CharacterManager.Instance.Characters.Values)
                {
                    // Clapping acts as a marker for the whole set. A player who already knows it
                    // receives none of the fifteen, so later scene loads grant nothing again. A
                    // player missing only Clapping still receives all fifteen.
                    if (!player.IsAI && player.Inventory != null && !player.Inventory.LearnedSkill(ClappingSkill))
                    {
                        player.Inventory.ReceiveSkillReward(ClappingID);
                        player.Inventory.ReceiveSkillReward(CrazyID);
                        player.Inventory.ReceiveSkillReward(CryingID);
                        player.Inventory.ReceiveSkillReward(FailedID);
                        player.Inventory.ReceiveSkillReward(HelloID);
                        player.Inventory.ReceiveSkillReward(LaughingID);
                        player.Inventory.ReceiveSkillReward(LookingID);
                        player.Inventory.ReceiveSkillReward(NoClueID);
                        player.Inventory.ReceiveSkillReward(PointID);
                        player.Inventory.ReceiveSkillReward(PrayingID);
                        player.Inventory.ReceiveSkillReward(SaluteID);
                        player.Inventory.ReceiveSkillReward(TalkingID);
                        player.Inventory.ReceiveSkillReward(VictoryID);
                        player.Inventory.ReceiveSkillReward(WavingID);
                        player.Inventory.ReceiveSkillReward(YoID);
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception ends the loop, so characters not yet visited get nothing for this
                // scene load.
                Log.LogMessage($"Exception during EmotesAdditions.OnSceneLoaded: {ex}");
            }
        }
    }
}
