using ProtoNetWorkMessage;
using Xunit;

namespace Game.Tests
{
    using static WorldSession;

    /// <summary>
    /// The skill panel (UISkill, UISkillInfo): open_skill, learning (level_up_skill), the skill bar
    /// (set_skill).
    /// </summary>
    public class SkillPanelTests
    {
        private const string Panel = "UISkill(Clone)";

        [Fact]
        public void ASkillIsLearnedFromItsBookAndPutOnTheSkillBar()
        {
            Ready();
            WaitHeroReady();
            // The tasks the role has done, as the server sends them on entering (login-to-game.json): 900001 opens
            // the skill panel.
            Push("gs2c_init_task_list", "{\"completed_list\": [41903, 41905, 41910, 41913, 41915, 41917, 900001]}");
            GameSession.Until(() => SingleInstance.SingleInstance<UnlockFunctionManager>.instance.IsUnlockByFunctionType(CommonEnum.Function_Type.Skill_Fun));

            // Holding a skill button for a second opens the panel on the skill bar tab.
            int from = GameSession.Server.Log.Count;
            GameSession.Run("press \"" + Skill1 + "\" down", "seconds 1.2", "press \"" + Skill1 + "\" up");
            GameSession.Sent("c2gs_open_skill", from);
            GameSession.Until(() => GameSession.Active(Panel + "/Slots"));
            Assert.False(GameSession.Active(Panel + "/List"));

            // Without its book, Whirlwind cannot be learned: the need shows red and there is no Learn button.
            GameSession.Run("click \"" + Panel + "/Tabs/Actively\"");
            GameSession.Until(() => Node("Whirlwind") != null);
            GameSession.Run("frames 2");
            Assert.Equal("LV.0", Node("Whirlwind").transform.Find("Level").GetComponent<UILabel>().text);
            Node("Whirlwind").SendMessage("OnClick");
            Assert.Equal("Whirlwind", GameSession.Text(Panel + "/Info/Selected/Name"));
            Assert.Equal("[FF0000]Whirlwind Manual *1", GameSession.Text(Panel + "/Info/Need1"));
            Assert.False(GameSession.Active(Panel + "/Info/Learn"));
            // Get lists where skill books are got.
            GameSession.Run("click \"" + Panel + "/Info/Get\"");
            GameSession.Until(() => GameSession.Text("UIGetPath(Clone)/Grid/Item/Name") == "Dungeons");
            Assert.Equal("Skill Book", GameSession.Text("UIGetPath(Clone)/Title"));
            GameSession.Run("click \"UIGetPath(Clone)/Close\"");
            GameSession.Until(() => !GameSession.Active("UIGetPath(Clone)"));
            GameSession.Run("click \"" + Panel + "/Close\"");
            GameSession.Until(() => !GameSession.Active(Panel));

            // With the book in the bag the skill reminder shows; it opens the panel, where Learn asks the server.
            Push("gs2c_bag_add_item", "{\"type\": 1, \"add_item\": {\"id\": 93001, \"item_id\": 900202, \"type\": 4, \"count\": 1, \"index\": 23}}");
            GameSession.Until(() => GameSession.Active("Anchor(Bottom)/BottomInfoTips/Grid/SkillRe"));
            from = GameSession.Server.Log.Count;
            GameSession.Run("click \"Anchor(Bottom)/BottomInfoTips/Grid/SkillRe\"");
            GameSession.Sent("c2gs_open_skill", from);
            GameSession.Until(() => Node("Whirlwind") != null);
            GameSession.Run("frames 2");
            Node("Whirlwind").SendMessage("OnClick");
            Assert.Equal("[2b251d]Whirlwind Manual *1", GameSession.Text(Panel + "/Info/Need1"));
            Assert.True(GameSession.Active(Panel + "/Info/Learn"));
            GameSession.Run("click \"" + Panel + "/Info/Learn\"");
            Assert.Equal(100031, Sent<c2gs_level_up_skill>("c2gs_level_up_skill", from).skill_id);

            // The server's answer: learned.
            Push("gs2c_level_up_skill", "{\"skill_id\": 100031}");
            GameSession.Until(() => Node("Whirlwind").transform.Find("Level").GetComponent<UILabel>().text == "LV.1");
            Assert.Equal("0/10", Node("Whirlwind").transform.Find("Proficiency").GetComponent<UILabel>().text);
            Assert.True(SingleInstance.SingleInstance<MainCharacterSkills>.instance.GetSkills(SkillType.Actively).Exists(s => s.GetInfo().m_id == 100031 && s.IsLearn()));

            // The skill bar tab lists it; dragged onto the last slot it goes there, dragged off it comes off.
            GameSession.Run("click \"" + Panel + "/Tabs/Set\"");
            GameSession.Until(() => GameSession.Active(Panel + "/Buttons/Node") && GameSession.Text(Panel + "/Buttons/Node/Name") == "Whirlwind");
            from = GameSession.Server.Log.Count;
            GameSession.Run("drop \"" + Panel + "/Buttons/Node\" \"" + Panel + "/Slots/9\"");
            c2gs_set_skill set = Sent<c2gs_set_skill>("c2gs_set_skill", from);
            Assert.Equal(100031, set.skill_id);
            Assert.Equal(9, set.position);
            Assert.Equal(100031, SingleInstance.SingleInstance<MainCharacterSkills>.instance.slot[9]);
            GameSession.Until(() => GameSession.Active(Panel + "/Slots/9/Icon") && Sprite(Panel + "/Slots/9/Icon") == "skill_whirl");
            Assert.Equal("skill_whirl", Sprite("Anchor(BottomRight)/SkillButtons/Wheel/Button10/Icon"));

            from = GameSession.Server.Log.Count;
            GameSession.Run("drop \"" + Panel + "/Slots/9\" \"" + Panel + "/Tabs\"");
            set = Sent<c2gs_set_skill>("c2gs_set_skill", from);
            Assert.Equal(100031, set.skill_id);
            Assert.Equal(-1, set.position);
            Assert.Equal(0, SingleInstance.SingleInstance<MainCharacterSkills>.instance.slot[9]);
            GameSession.Until(() => !GameSession.Active(Panel + "/Slots/9/Icon"));

            // Levelled to its maximum (level 2 of 2), it goes no higher.
            GameSession.Run("click \"" + Panel + "/Tabs/Actively\"");
            Push("gs2c_level_up_skill", "{\"skill_id\": 100032}");
            GameSession.Until(() => Node("Whirlwind").transform.Find("Level").GetComponent<UILabel>().text == "LV.2");
            Assert.False(SingleInstance.SingleInstance<MainCharacterSkills>.instance.GetSkills(SkillType.Actively).Find(s => s.GetInfo().m_id == 100032).CanLevelUp());

            GameSession.Run("click \"" + Panel + "/Close\"");
            GameSession.Until(() => !GameSession.Active(Panel));
            Push("gs2c_bag_delete_items", "{\"type\": 1, \"indexs\": [23]}");
            GameSession.Until(() => !InBag(900202, 23));
        }

        /// <summary>
        /// The active row of the skill list that shows that skill name.
        /// </summary>
        private static UnityEngine.GameObject Node(string name)
        {
            UnityEngine.GameObject view = GameSession.Find(Panel + "/List/View");
            if (view == null || !view.activeInHierarchy)
            {
                return null;
            }
            foreach (UISkillNode node in view.GetComponentsInChildren<UISkillNode>())
            {
                if (node.gameObject.activeInHierarchy && node.transform.Find("Name").GetComponent<UILabel>().text == name)
                {
                    return node.gameObject;
                }
            }
            return null;
        }
    }
}
