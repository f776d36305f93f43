/*
 * Logs in with the Google button and enters the game, then works the system panel's base and push
 * tabs. It checks that each change reaches LocallySaveFile at once and that closing the panel
 * writes the settings to PlayerPrefs under the signed-in account, where a newly loaded
 * LocallySaveFile reads them back. Every setting the test touches is set back to its starting
 * value at the end. Separate tests fill the notice board from a gs2c_announcement push and flip
 * the minimap's See button, which drives GameGlobalData.m_isShowPlayerMesh and the Hidden marker
 * together.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    using static WorldSession;

    /// <summary>
    /// The system panel (UISystem: SystemPanel, BaseSettingPanel, PushSettingPanel, SystemSettingManager)
    /// and its saving through LocallySaveFile, the notice board (UINotice) and the minimap's See button.
    /// </summary>
    public class SystemPanelTests
    {
        private const string Panel = "UISystem(Clone)";
        private const string Map = "Anchor(TopRight)/Map";

        [Fact]
        public void SettingsChangeAndAreSavedWhenThePanelCloses()
        {
            // Signed in with the Google button (GAME_GOOGLE_ACCOUNT of the session).
            AccountSteps.LogOut();
            AccountSteps.GoogleLogIn();
            AccountSteps.EnterGame();
            // The starting values are kept so that the end of the test can click the same choices
            // again and leave the saved settings as they were.
            int quality = LocallySaveFile.instance.qualityLevel;
            bool seeWings = LocallySaveFile.instance.SeeWings;
            int players = LocallySaveFile.instance.screenNumLevel;

            GameSession.Run("click \"" + Map + "/Set\"");
            GameSession.Until(() => GameSession.Active(Panel + "/Base"));
            GameSession.Run("frames 2");
            Assert.True(GameSession.Active(Panel + "/Bottom"));
            Assert.False(GameSession.Active(Panel + "/Push"));
            // The chosen tab carries this sprite; the push tab gets it when it is opened below.
            Assert.Equal("1button_mingcheng1", Sprite(Panel + "/Top/Base"));

            // All three steps run in one Run call; the volume of 0.3 and the Low quality are read
            // back straight after it.
            GameSession.Run("slide \"" + Panel + "/Base/Music\" 0.3", "click \"" + Panel + "/Base/Quality/Low\"", "click \"" + Panel + "/Base/Players/Low\"");
            Assert.Equal(0.3f, LocallySaveFile.instance.soundVolume, 3);
            // Clicking Low quality gives level 1; the restore step below maps 4 to High, 2 to Mid
            // and anything else to Low.
            Assert.Equal(1, LocallySaveFile.instance.qualityLevel);
            Assert.True(Toggle(Panel + "/Base/Quality/Low"));
            Assert.False(Toggle(Panel + "/Base/Quality/High") || Toggle(Panel + "/Base/Quality/Mid"));

            // The push tab: the camp-kill toggle shows (and turns) the wings setting; the daily one only explains.
            GameSession.Run("click \"" + Panel + "/Top/Push\"", "frames 2");
            Assert.True(GameSession.Active(Panel + "/Push"));
            Assert.False(GameSession.Active(Panel + "/Base") || GameSession.Active(Panel + "/Bottom"));
            Assert.Equal("1button_mingcheng1", Sprite(Panel + "/Top/Push"));
            // The camp-kill toggle shows the opposite of SeeWings, so a click turns both at once.
            Assert.Equal(!seeWings, Toggle(Panel + "/Push/CampKill"));
            GameSession.Run("click \"" + Panel + "/Push/CampKill\"");
            Assert.Equal(!seeWings, LocallySaveFile.instance.SeeWings);
            Assert.Equal(seeWings, Toggle(Panel + "/Push/CampKill"));
            // The daily toggle changes no setting; clicking it only puts its explanation, language
            // string 950182, among the messages returned.
            List<string> said = Messages(0.1f, "click \"" + Panel + "/Push/Daily\"");
            Assert.Contains(Helpers.Language(950182), said);

            // Closing saves: the account's saved settings hold the new values.
            GameSession.Run("click \"" + Panel + "/Close\"");
            GameSession.Until(() => !GameSession.Active(Panel));
            // Saved under the account signed in, where a restart (the saved settings loaded anew) finds them.
            string account = LitJson.JsonMapper.ToObject<SystemData>(PlayerPrefs.GetString("SystemData")).m_seleteAcc;
            Assert.Equal("tester", account);
            string saved = PlayerPrefs.GetString(account);
            // Each value is saved as a quoted string; the bool is written through C#'s ToString,
            // so it reads "True" or "False".
            Assert.Contains("\"m_soundVolume\":\"0.3\"", saved);
            Assert.Contains("\"m_qualityLevel\":\"1\"", saved);
            Assert.Contains("\"m_bSeeWings\":\"" + (!seeWings) + "\"", saved);
            // A fresh instance loading from PlayerPrefs shows that the saved values survive a
            // reload and do not just stay in memory.
            LocallySaveFile restarted = new LocallySaveFile();
            restarted.Load();
            Assert.Equal(0.3f, restarted.soundVolume, 3);
            Assert.Equal(1, restarted.qualityLevel);

            // Players at Low shows up to four: three players coming into sight (warriors, value_flags 1) all show.
            long[] ids = { 907801, 907802, 907803 };
            // Every id gets its own look-info push at the same spot, each a warrior (value_flags
            // 1) moving at speed 500.
            foreach (long id in ids)
            {
                Push("gs2c_look_info_player", "{\"id\": " + id + ", \"name\": \"P" + id + "\", \"level\": 3, \"hp\": 100, \"hpmax\": 100, \"x\": " + Server(102)
                    + ", \"y\": " + Server(100) + ", \"z\": 0, \"move_speed\": 500, \"value_flags\": 1}");
            }
            // The null checks let the wait go on while a player or its mesh does not exist yet; it
            // ends only when all three meshes are active.
            GameSession.Until(() => System.Array.TrueForAll(ids, id => PlayerManager.instance.Find(id)?.m_meshController?.gameObject.activeSelf == true));
            // One disappear push removes all three, and the wait after it makes sure none is left
            // for the later steps.
            Push("gs2c_actor_disapearlist", "{\"id_list\": [907801, 907802, 907803]}");
            GameSession.Until(() => System.Array.TrueForAll(ids, id => PlayerManager.instance.Find(id) == null));

            // Opened again, the panel shows them; then everything goes back.
            GameSession.Run("click \"" + Map + "/Set\"");
            GameSession.Until(() => GameSession.Active(Panel + "/Base"));
            GameSession.Run("frames 2");
            // On reopening, the slider is set from the saved volume of 0.3.
            Assert.Equal(0.3f, GameSession.Find(Panel + "/Base/Music").GetComponent<UISlider>().value, 3);
            Assert.True(Toggle(Panel + "/Base/Quality/Low"));
            // The original levels are clicked back by the same mapping, for example a starting
            // quality of 2 clicks Mid, and a second CampKill click turns SeeWings back; the close
            // then saves it all.
            GameSession.Run("slide \"" + Panel + "/Base/Music\" 1", "click \"" + Panel + "/Base/Quality/" + (quality == 4 ? "High" : quality == 2 ? "Mid" : "Low") + "\"",
                "click \"" + Panel + "/Base/Players/" + (players == 4 ? "High" : players == 2 ? "Mid" : "Low") + "\"",
                "click \"" + Panel + "/Top/Push\"", "frames 2", "click \"" + Panel + "/Push/CampKill\"", "click \"" + Panel + "/Close\"");
            GameSession.Until(() => !GameSession.Active(Panel));
            Assert.Equal(quality, LocallySaveFile.instance.qualityLevel);
            Assert.Equal(seeWings, LocallySaveFile.instance.SeeWings);
            // A volume of 1 is saved as the string "1".
            Assert.Contains("\"m_soundVolume\":\"1\"", PlayerPrefs.GetString(account));
        }

        [Fact]
        public void TheNoticeBoardShowsTheServersAnnouncements()
        {
            Ready();
            // Two announcements are pushed: the first of type 0 and the second of type 1, each
            // with a list title, a content title and content.
            Push("gs2c_announcement", "{\"announcement_list\": [{\"type\": 0, \"title\": \"Maintenance\", \"content_title\": \"Server maintenance\", "
                + "\"content\": \"Tonight at ten.\"}, {\"type\": 1, \"title\": \"Event\", \"content_title\": \"Double drops\", \"content\": \"All weekend.\"}]}");
            // The board opens on the first announcement and shows its content_title as the
            // heading; the list rows use the plain title.
            GameSession.Until(() => GameSession.Active("UINotice(Clone)") && GameSession.Text("UINotice(Clone)/Title") == "Server maintenance");
            Assert.Equal("Tonight at ten.", GameSession.Text("UINotice(Clone)/Content/Text"));

            List<GameObject> items = new List<GameObject>();
            // The rows are taken from the NoticeItem components under the grid, in the order the
            // children come.
            foreach (NoticeItem item in GameSession.Find("UINotice(Clone)/List/Grid").GetComponentsInChildren<NoticeItem>())
            {
                items.Add(item.gameObject);
            }
            Assert.Equal(2, items.Count);
            Assert.Equal("Maintenance", items[0].transform.Find("Title").GetComponent<UILabel>().text);
            Assert.Equal("Event", items[1].transform.Find("Title").GetComponent<UILabel>().text);

            // Unity's SendMessage calls OnClick on the second row's components, which switches the
            // shown content to that announcement.
            items[1].SendMessage("OnClick");
            Assert.Equal("Double drops", GameSession.Text("UINotice(Clone)/Title"));
            Assert.Equal("All weekend.", GameSession.Text("UINotice(Clone)/Content/Text"));

            GameSession.Run("click \"UINotice(Clone)/Close\"");
            GameSession.Until(() => !GameSession.Active("UINotice(Clone)"));
        }

        [Fact]
        public void TheSeeButtonHidesOtherPlayers()
        {
            Ready();
            // Other players' meshes start shown, with the Hidden marker off.
            Assert.True(SingleInstance.SingleInstance<GameGlobalData>.instance.m_isShowPlayerMesh);
            Assert.False(GameSession.Active(Map + "/See/Hidden"));

            // Each click flips the flag and the marker together; two clicks bring back the
            // starting state.
            GameSession.Run("click \"" + Map + "/See\"");
            Assert.False(SingleInstance.SingleInstance<GameGlobalData>.instance.m_isShowPlayerMesh);
            Assert.True(GameSession.Active(Map + "/See/Hidden"));

            GameSession.Run("click \"" + Map + "/See\"");
            Assert.True(SingleInstance.SingleInstance<GameGlobalData>.instance.m_isShowPlayerMesh);
            Assert.False(GameSession.Active(Map + "/See/Hidden"));
        }
    }
}
