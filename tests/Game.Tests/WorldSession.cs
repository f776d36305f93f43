using System;
using System.Collections.Generic;
using System.Globalization;
using GameServer;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// What the world, combat and settings tests share: the hero, the server's pushes of monsters and
    /// positions (in server units of 1/100000), and the messages the game shows (UIEventEnum.NewMessage).
    /// </summary>
    internal static class WorldSession
    {
        public const string Stick = "Anchor(BottomLeft)/Control";
        public const string Skill1 = "Anchor(BottomRight)/SkillButtons/Button1";
        public const string Target = "Anchor(Top)/OtherHeadInfo";

        /// <summary>
        /// The main screen, once the map has finished loading (the loading screen closes two seconds after
        /// the map is entered; till then the hero does not walk).
        /// </summary>
        public static void Ready()
        {
            GameSession.EnterGame();
            GameSession.Until(() => !SceneHelper.bIsChangeScene, 20);
            GameSession.Run("frames 2");
        }

        public static MainCharacterController Hero
        {
            get { return SingleInstance.MonoSingleInstanceNoCreate<MainCharacter>.instance.m_control; }
        }

        public static long HeroId
        {
            get { return Hero.m_info.m_ID; }
        }

        public static int Server(float worldUnits)
        {
            return (int)Math.Round(worldUnits * 100000f);
        }

        public static void Push(string name, string fields)
        {
            GameSession.Run("push {\"" + name + "\": " + fields + "}");
        }

        public static string Number(float value)
        {
            return value.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// The server puts the hero at (x, z) of the current map (gs2c_teleport), unless it stands there.
        /// </summary>
        public static void PutHero(float x, float z)
        {
            // Already there: a teleport would reach the hero later and freeze its next walk.
            if (Vector3.Distance(Hero.transform.position, new Vector3(x, Hero.transform.position.y, z)) < 0.01f
                && !Hero.m_fsmMachine.GetState().KindOf(CharacterStateType.MOVE_STATE))
            {
                return;
            }
            Push("gs2c_teleport", "{\"id\": " + HeroId + ", \"pos_x\": " + Server(x) + ", \"pos_y\": " + Server(z) + ", \"pos_z\": 0}");
            GameSession.Until(() => Vector3.Distance(Hero.transform.position, new Vector3(x, Hero.transform.position.y, z)) < 0.01f);
            GameSession.Run("frames 2");
        }

        /// <summary>
        /// The server flies the hero to (x, z) of a map: gs2c_pre_transfer_shoes, the game's c2gs_transfer_shoes, then
        /// gs2c_change_map. The caller waits for the map it expects.
        /// </summary>
        public static void FlyByTheServer(int mapId, float x, float z)
        {
            int from = GameSession.Server.Log.Count;
            Push("gs2c_pre_transfer_shoes", "{\"map_data_id\": " + mapId + ", \"x\": " + Server(x) + ", \"y\": " + Server(z) + ", \"z\": 0}");
            GameSession.Sent("c2gs_transfer_shoes", from);
            Push("gs2c_change_map", "{\"map_id\": " + mapId + ", \"line_id\": 1}");
        }

        public static void AddMonster(long id, float x, float z)
        {
            Push("gs2c_look_info_monster", "{\"id\": " + id + ", \"monster_data_id\": 900101, \"hp\": 100, \"hpmax\": 100, \"x\": " + Server(x)
                + ", \"y\": " + Server(z) + ", \"z\": 0, \"move_speed\": 3}");
            GameSession.Until(() =>
            {
                CharacterBase monster = SingleInstance.SingleInstance<CharacterManager>.instance.GetCharacter(id);
                return monster != null && Vector3.Distance(monster.transform.position, new Vector3(x, monster.transform.position.y, z)) < 0.01f;
            });
        }

        /// <summary>
        /// The server kills the unit (effect 5).
        /// </summary>
        public static void Kill(long id)
        {
            Push("gs2c_role_effect", "{\"effectList\": [{\"targetid\": " + id + ", \"effects\": [{\"effect_type\": 5, \"data\": 0}]}]}");
        }

        /// <summary>
        /// The server kills the monster (effect 5) and takes it out of sight (gs2c_actor_disapearlist).
        /// </summary>
        public static void RemoveMonster(long id)
        {
            Kill(id);
            Push("gs2c_actor_disapearlist", "{\"id_list\": [" + id + "]}");
            GameSession.Until(() => SingleInstance.SingleInstance<CharacterManager>.instance.GetCharacter(id) == null
                && !SingleInstance.SingleInstance<MonsterManager>.instance.dic.ContainsKey(id));
            GameSession.Run("frames 2");
        }

        /// <summary>
        /// The server gives the hero Heavy Strike (100021); it goes on the skill bar's first free slot.
        /// </summary>
        public static void LearnHeavyStrike()
        {
            Push("gs2c_add_skill", "{\"skill_id\": 100021}");
            GameSession.Until(() => Array.IndexOf(SingleInstance.SingleInstance<MainCharacterSkills>.instance.slot, 100021) >= 0
                && SingleInstance.SingleInstance<MainCharacterSkills>.instance.GetSlotSkill(0).IsLearn());
        }

        /// <summary>
        /// Waits until the hero's skills are off cooldown and it stands idle again.
        /// </summary>
        public static void WaitHeroReady()
        {
            GameSession.Until(() =>
            {
                Skill skill = SingleInstance.SingleInstance<MainCharacterSkills>.instance.GetSlotSkill(0);
                return (skill == null || skill.GetCD() == 0f) && !Hero.m_fsmMachine.GetState().KindOf(CharacterStateType.SKILL_STATE);
            });
        }

        /// <summary>
        /// The messages the game shows while the commands run and for the given seconds after.
        /// </summary>
        public static List<string> Messages(float seconds, params string[] commands)
        {
            List<string> messages = new List<string>();
            Action<string> listener = text => messages.Add(text);
            SingleInstance.SingleInstance<UIEventManager>.instance.AddEvent<string>(UIEventEnum.NewMessage, listener);
            try
            {
                GameSession.Run(commands);
                GameSession.Run("seconds " + Number(seconds));
            }
            finally
            {
                SingleInstance.SingleInstance<UIEventManager>.instance.RemoveEvent<string>(UIEventEnum.NewMessage, listener);
            }
            return messages;
        }

        /// <summary>
        /// The messages of that name the client sent after the given log position.
        /// </summary>
        public static List<T> SentAll<T>(string name, int from)
        {
            List<T> found = new List<T>();
            List<LogEntry> log = GameSession.Server.Log;
            for (int i = from; i < log.Count; i++)
            {
                if (log[i].Kind == LogKind.Received && log[i].Name == name)
                {
                    found.Add((T)log[i].Message);
                }
            }
            return found;
        }

        public static T Sent<T>(string name, int from)
        {
            return (T)GameSession.Sent(name, from).Message;
        }

        /// <summary>
        /// Whether the bag holds that item at that place (other runs may leave the same items elsewhere in it).
        /// </summary>
        public static bool InBag(int itemId, int index)
        {
            return SingleInstance.SingleInstance<GameGlobalData>.instance.playerData.m_items.GetPackageIDItem(itemId).Exists(x => x.PackagePos == index);
        }

        public static string Sprite(string path)
        {
            return GameSession.Find(path).GetComponent<UISprite>().spriteName;
        }

        public static bool Toggle(string path)
        {
            return GameSession.Find(path).GetComponent<UIToggle>().value;
        }

        public static void CloseUI<T>() where T : MonoBehaviour, IUIPanel
        {
            SingleInstance.SingleInstance<UIManager>.instance.CloseUI<T>(PanelShowStyle.Nomal);
            GameSession.Run("frames 2");
        }
    }
}
