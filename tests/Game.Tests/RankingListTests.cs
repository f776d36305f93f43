using System.Collections.Generic;
using System.Linq;
using ProtoNetWorkMessage;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The rankings window UIRankingList (the main screen's Map/RankingList button, shown as the server's
    /// rank_open flag on entering says): each list is asked for with c2gs_rank_open, its pages after the first with
    /// c2gs_rank_flip (20 a page, at most 60); a name's menu looks at the player (c2gs_rank_look, UIPlayerInfo).
    /// </summary>
    public class RankingListTests
    {
        private const string Panel = "UIRankingList(Clone)";

        [Fact]
        public void RankingsListTheFightersAndLookAtOne()
        {
            int from = OpenRankings("Fighting");
            Assert.Equal((int)RankingList_Type.Fighting, ((c2gs_rank_open)GameSession.Sent("c2gs_rank_open", from).Message).type);
            ActivitiesTests.Push("gs2c_rank_open", new { type = 1, my_rank = 0, all_rank_num = 2, rank_list = new[]
            {
                Row(1, 9001, "Bravo", 5200, 30, "Wolves"), Row(2, 9002, "Charlie", 4100, 28, ""),
            } });
            string list = Panel + "/List/Fighting";
            GameSession.Until(() => GameSession.Find(list).transform.childCount == 2 && GameSession.Find(list).transform.GetChild(1).gameObject.activeSelf
                && GameSession.Text(list + "/Row/Name") == "[u]Bravo[/u]");
            Transform second = GameSession.Find(list).transform.GetChild(1);
            Assert.Equal("[u]Charlie[/u]", second.Find("Name").GetComponent<UILabel>().text);
            Assert.Equal("-", second.Find("Guild").GetComponent<UILabel>().text);
            Assert.Equal("Wolves", GameSession.Text(list + "/Row/Guild"));
            Assert.Equal("Not ranked", GameSession.Text(Panel + "/MyRank/Value"));

            // A name opens the menu; View asks for the player and shows what comes back.
            GameSession.Run("click \"" + list + "/Row/Name\"");
            GameSession.Until(() => GameSession.Active(Panel + "/Menu/Grid"));
            Assert.Equal(new[] { "Private chat", "View", "Add friend", "Invite to team" }, MenuRows());
            from = GameSession.Server.Log.Count;
            MenuRow("View").SendMessage("OnClick");
            Assert.Equal(9001, ((c2gs_rank_look)GameSession.Sent("c2gs_rank_look", from).Message).player_id);
            ActivitiesTests.Push("gs2c_rank_look", new { player_id = 9001L, name = "Bravo", level = 30, league_name = "Wolves", pk = 0, fight = 5200,
                attr = new { career = 2, vip = 2, hp = 900, mp = 300, phy_defence = 40 } });
            GameSession.Until(() => GameSession.Text("UIPlayerInfo(Clone)/Name") == "Bravo");
            Assert.Equal("30", GameSession.Text("UIPlayerInfo(Clone)/Level"));
            Assert.Equal("900/900", GameSession.Text("UIPlayerInfo(Clone)/HpLabel"));
            Assert.Equal("Wolves", GameSession.Text("UIPlayerInfo(Clone)/Honor"));
            GameSession.Run("click \"UIPlayerInfo(Clone)/Exit\"");
            GameSession.Until(() => !GameSession.Active("UIPlayerInfo(Clone)"));

            // The server's answer to a look at Charlie, in no guild: no guild shows (not Bravo's).
            ActivitiesTests.Push("gs2c_rank_look", new { player_id = 9002L, name = "Charlie", level = 28, league_name = "", pk = 0, fight = 4100,
                attr = new { career = 2, vip = 0, hp = 800, mp = 300, phy_defence = 40 } });
            GameSession.Until(() => GameSession.Text("UIPlayerInfo(Clone)/Name") == "Charlie");
            Assert.Equal("", GameSession.Text("UIPlayerInfo(Clone)/Honor"));
            GameSession.Run("click \"UIPlayerInfo(Clone)/Exit\"");
            GameSession.Until(() => !GameSession.Active("UIPlayerInfo(Clone)"));

            // The window reopens on the class tab it was left on; another list starts on all classes.
            GameSession.Run("click \"" + Panel + "/Classes/Warrior\"");
            CloseRankings();
            GameSession.Run("click \"Map/RankingList\"", "frames 5");
            Assert.False(GameSession.Find(Panel + "/Classes/Warrior").GetComponent<UIButton>().isEnabled);
            GameSession.Run("click \"" + Panel + "/Types/Level\"");
            CloseRankings();
            GameSession.Run("click \"Map/RankingList\"", "frames 5");
            Assert.False(GameSession.Find(Panel + "/Classes/All").GetComponent<UIButton>().isEnabled);
            Assert.True(GameSession.Find(Panel + "/Classes/Warrior").GetComponent<UIButton>().isEnabled);
            CloseRankings();
        }

        [Fact]
        public void LongListsComeByPagesAndTheOwnNameHasNoMenu()
        {
            int from = OpenRankings("Level");
            Assert.Equal((int)RankingList_Type.Level, ((c2gs_rank_open)GameSession.Sent("c2gs_rank_open", from).Message).type);
            string me = Helpers.playerData.m_info.m_name;
            // 25 on the list: the first page (20) asks for the second; the list shows once all 25 are in.
            var first = Enumerable.Range(1, 20).Select(i => Row(i, 8000 + i, i == 3 ? me : "Player" + i, 100 - i, 60 - i, "")).ToArray();
            ActivitiesTests.Push("gs2c_rank_open", new { type = 7, my_rank = 3, all_rank_num = 25, rank_list = first });
            c2gs_rank_flip flip = (c2gs_rank_flip)GameSession.Sent("c2gs_rank_flip", from).Message;
            Assert.Equal(7, flip.type);
            Assert.Equal(2, flip.page);
            Assert.Equal(1, GameSession.Server.Log.Skip(from).Count(e => e.Name == "c2gs_rank_flip"));
            var second = Enumerable.Range(21, 5).Select(i => Row(i, 8000 + i, "Player" + i, 100 - i, 60 - i, "")).ToArray();
            ActivitiesTests.Push("gs2c_rank_flip", new { type = 7, page = 2, rank_list = second });
            Transform list = GameSession.Find(Panel + "/List/Level").transform;
            GameSession.Until(() => list.childCount == 25 && list.GetChild(24).gameObject.activeSelf);
            Assert.Equal("[u]Player25[/u]", list.GetChild(24).Find("Name").GetComponent<UILabel>().text);
            Assert.Equal("3", GameSession.Text(Panel + "/MyRank/Value"));

            // The player's own row opens no menu.
            list.GetChild(2).Find("Name").gameObject.SendMessage("OnClick");
            GameSession.Run("frames 2");
            Assert.False(GameSession.Active(Panel + "/Menu"));
            CloseRankings();
        }

        // Opens the rankings from the main screen and picks a list; the log position before the pick.
        private static int OpenRankings(string type)
        {
            GameSession.EnterGame();
            GameSession.Until(() => GameSession.Active("Map/RankingList"));
            int from = GameSession.Server.Log.Count;
            GameSession.Run("click \"Map/RankingList\"");
            GameSession.Until(() => GameSession.Active(Panel + "/Types/" + type));
            // The window reopens on the list it was left on and asks for it; another list is asked for when picked.
            GameSession.Sent("c2gs_rank_open", from);
            if (GameSession.Find(Panel + "/Types/" + type).GetComponent<UIButton>().isEnabled)
            {
                from = GameSession.Server.Log.Count;
                GameSession.Run("click \"" + Panel + "/Types/" + type + "\"");
            }
            return from;
        }

        private static void CloseRankings()
        {
            GameSession.Run("click \"" + Panel + "/Exit\"");
            GameSession.Until(() => !GameSession.Active(Panel));
        }

        private static object Row(int rank, long id, string name, int fight, int level, string guild)
        {
            return new { rank, player_id = id, name, career = 2, fight, level, league_name = guild, vip = rank == 1 ? 2 : 0 };
        }

        private static List<string> MenuRows()
        {
            return GameSession.Find(Panel + "/Menu/Grid").GetComponentsInChildren<UILabel>(false).Select(l => l.text).ToList();
        }

        private static GameObject MenuRow(string text)
        {
            return GameSession.Find(Panel + "/Menu/Grid").GetComponentsInChildren<UILabel>(false).First(l => l.text == text).transform.parent.gameObject;
        }
    }
}
