/*
 * Plays the logo movie. Entering creates a movie-playing unit for a fixed clip and marks it
 * playing. Updates poll the player until it reports it has stopped; the next update destroys it
 * and switches the state machine to GS_Init.
 */
using System;
using UnityEngine;

using Object = UnityEngine.Object;
using UnityCommon;


public class GS_Logo : GameState
{
    private bool m_playing;
    private MoviePlay m_player;
    //构造函数
    public GS_Logo()
    {
        m_state = GameStateEnum.Logo;
    }

    //进入
    public override void Enter(GameStateData data)
    {
        m_playing = false;
        m_player = GameUnitCreater.CreateGameUnit<MoviePlay>();
        m_player.m_name = "GPS.avi";
        m_playing = true;
    }

    //更新
    public override void Update(GameStateData data)
    {
        if (m_playing)
        {
            if (m_player.m_isPlaying == false)
            {
                m_playing = false;
            }
        }
        else
        {
            // Reached one update after playback ends, because clearing the flag and the teardown
            // happen in separate updates.
            GameObject.DestroyImmediate(m_player);
            SingleInstance.SingleInstance<GameStateMachine>.instance.NextState(new GS_Init());

        }

    }

    //释放
    public override void Release(GameStateData data)
    {
    }


    private void Over(object o)
    {
        m_playing = false;
    }
}
