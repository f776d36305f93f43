/*
 * Keeps this camera behind a followed transform each physics step, at a distance along a preset
 * direction that scene events can zoom, shake or gray out. SetTag supplies the target and
 * direction and builds a child camera for one layer, so following starts only after it is called.
 * Zoom and the reset timer both change m_length, which FixedUpdate reads. Shake state is set by
 * ShakeStart and cleared by two TimeTaskManager callbacks.
 */
using System;
using UnityEngine;
using Scene;
using SingleInstance;

/// <summary>
/// 镜头相关 *
/// </summary>
public class CameraFollow : MonoBehaviour
{
    // 跟随的物体
    Transform m_tag = null;
    // 镜头方向
    Vector3 m_dir;
    // 镜头
    Camera m_cam = null;
    // 当前相机
    Camera m_tcam = null;
    // 相机长度
    float m_length = 16;
    // 是否晃动镜头
    bool m_isShake = false;
    // 晃动范围
    float m_shakeRange = 1;
    // 当前晃动值
    Vector3 m_shakeVec;
    // 晃动停止计时器
    TimeTask m_taskOver = null;
    // 晃动计时器
    TimeTask m_taskShake = null;
    // 目标点偏移
    Vector3 m_vOff;
    // 首次晃动
    bool m_firstShake;
    // 下降长度
    float m_downLength = 0;
    // 重置相机状态
    bool m_resetCamera = false;
    // 重置计时器
    TimeCounter m_resetCounter;

    void Start()
    {
        // Each subscription here is removed again in OnDestroy with the same handler.
        SingleInstance.SingleInstance<SceneEventManager>.instance.AddEvent<int, int>(SceneEventEnum.Camera_Shake, ShakeStart);
        SingleInstance.SingleInstance<SceneEventManager>.instance.AddEvent<float>(SceneEventEnum.Camera_Zoom, Zoom);
        SingleInstance.SingleInstance<SceneEventManager>.instance.AddEvent<bool>(SceneEventEnum.Camera_Gray, Gray);

        m_isShake = false;
        m_resetCounter = new TimeCounter();
        m_vOff = new Vector3(0, 1);
    }

    void OnDestroy()
    {
        SingleInstance.SingleInstance<SceneEventManager>.instance.RemoveEvent<int, int>(SceneEventEnum.Camera_Shake, ShakeStart);
        SingleInstance.SingleInstance<SceneEventManager>.instance.RemoveEvent<float>(SceneEventEnum.Camera_Zoom, Zoom);
        SingleInstance.SingleInstance<SceneEventManager>.instance.RemoveEvent<bool>(SceneEventEnum.Camera_Gray, Gray);
        // Pending shake tasks are removed so their callbacks cannot run on a destroyed component.
        if (m_taskOver != null)
        {
            SingleInstance.SingleInstance<TimeTaskManager>.instance.RemoveTask(m_taskOver);
        }

        if (m_taskShake != null)
        {
            SingleInstance.SingleInstance<TimeTaskManager>.instance.RemoveTask(m_taskShake);
        }
    }

    void ResetCamera(Vector3 v)
    {
        // At the default distance of 16 there is nothing to ease back, and an easing already
        // running is not restarted.
        if (m_length == 16f) return;
        if (!m_resetCamera)
        {
            m_resetCamera = true;
            m_resetCounter.ResetCounter();
        }
    }

    void Gray(bool b)
    {
        // AfterDraw is added only the first time gray is turned on and is then only enabled or
        // disabled.
        AfterDraw ad = gameObject.GetComponent<AfterDraw>();
        if (b)
        {
            if (ad == null)
            {
                ad = gameObject.AddComponent<AfterDraw>();
            }
            ad.enabled = true;
        }
        else
        {
            if (ad != null)
            {
                ad.enabled = false;
            }
        }
    }
    
    /// <summary>
    /// 镜头缩放 *
    /// </summary>
    void Zoom(float length)
    {
        if (m_resetCamera)
        {
            m_resetCamera = false;
        }
        // Positive input moves closer; the result is clamped to 8 through 16.
        m_length -= length;
        if (m_length < 8)
        {
            m_length = 8;
        }
        if (m_length > 16f)
        {
            m_length = 16f;
        }
        // Lowers the camera more as it gets closer: a length of 8 gives t 0.2 and a drop of 2.4,
        // while 16 gives no drop.
        m_downLength = Mathf.Lerp(3, 0, (m_length - 6) / 10);
    }

    /// <summary>
    /// 镜头晃动 *
    /// </summary>
    void ShakeStart(int time, int range)
    {
        m_isShake = true;
        // Scaled by 0.001, so 500 gives a task time of 0.5.
        float t = time * 0.001f;
        // Scaled by 0.01, so 50 gives a shake factor of 0.5.
        m_shakeRange = range * 0.01f;
        m_taskOver = SingleInstance.SingleInstance<TimeTaskManager>.instance.AddTask(ShakeOver, t, null);
        m_taskShake = SingleInstance.SingleInstance<TimeTaskManager>.instance.AddTask(Shake, t, 0.03f, null);
        m_shakeVec = Vector3.zero;
        m_firstShake = false;
    }

    void ShakeOver(object o)
    {
        m_isShake = false;
    }

    /// <summary>
    /// 镜头晃动 *
    /// </summary>
    void Shake(object o)
    {
        // The first Shake call only flips the flag, so the offset stays zero for that call.
        if (m_firstShake)
        {
            // Each axis gets 0 to 0.02 times the factor, so a factor of 0.5 gives up to 0.01.
            m_shakeVec = new Vector3(UnityEngine.Random.Range(0f, 0.02f), UnityEngine.Random.Range(0f, 0.02f), UnityEngine.Random.Range(0f, 0.02f)) * m_shakeRange;
        }
        else
        {
            m_firstShake = !m_firstShake;
        }
    }

    /// <summary>
    /// 设置镜头跟随对象 *
    /// </summary>
    public void SetTag(Transform tag)
    {
        m_tag = tag;
        m_dir = GameDefaultSet.s_cameraDir;
        CreateCamByNameShowLayer();
    }

    /// <summary>
    /// 镜头相关的更新 *
    /// </summary>
    void FixedUpdate()
    {
        if (m_tag != null)
        {
            Vector3 v = m_tag.position + m_dir * m_length;
            // m_downLength comes from Zoom.
            v.y -= m_downLength;
            transform.position = v;
            // The aim point sits one unit above the target.
            transform.LookAt(m_tag.position + m_vOff);
            if (m_isShake)
            {
                // Added after LookAt, so shaking moves the camera without turning it.
                transform.position += m_shakeVec;
            }
        }
        if (m_resetCamera)
        {
            // Each step lerps from the current length toward 16 with a growing t, and it snaps to
            // 16 once the counter passes 2.
            float v = m_resetCounter.GetPassTime() / 2;
            if (v > 1)
            {
                this.m_length = 16f;
                m_resetCamera = false;
            }
            else
            {
                this.m_length = Mathf.Lerp(m_length, 16f, v);
            }
        }
    }

    /// <summary>
    /// 分层相机 *
    /// </summary>
    void CreateCamByNameShowLayer()
    {
        m_tcam = GetComponent<Camera>();
        m_cam = new GameObject().AddComponent<Camera>();
        m_cam.transform.parent = this.transform;
        m_cam.clearFlags = CameraClearFlags.Depth;
        // Renders only the UI layer mask over the main image, since only depth is cleared.
        m_cam.cullingMask = LayerDefault.UILayerID;
        m_cam.fieldOfView = m_tcam.fieldOfView;
        m_cam.depth = -0.5f;
        // A zeroed local transform makes it move and turn with the main camera.
        m_cam.transform.localPosition = UnityEngine.Vector3.zero;
        m_cam.transform.localRotation = Quaternion.Euler(UnityEngine.Vector3.zero);
        m_cam.transform.localScale = UnityEngine.Vector3.one;
    }
}
