/*
 * Applies a material built from the "Gray" shader in Resources to the camera image, and feeds it a
 * TimeCounter value that is capped at 1. Awake sets init only when the shader loads and image
 * effects are supported. OnEnable restarts the counter. OnRenderImage blits through the material
 * when init is set and otherwise copies the image unchanged.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityCommon;
using UnityCommon.ResLoader;
using UnityCommon.DebugTools;

public class AfterDraw : MonoBehaviour {

    Material m_mat;
    private TimeCounter m_count;
    bool init = false;
    private RenderTexture m_texture;
    private void Awake()
    {
        Shader shader = Resources.Load("Gray") as Shader;
        if(shader == null)
        {
            Debug.Log("shader is null");
            init = false;
            return;
        }
        else
        {
            Debug.Log("shader have");
        }
        m_mat = new Material(shader);
        if(m_mat == null)
        {
            init = false;
            Debug.Log("Material is null");
            return;
        }
        else
        {
            Debug.Log("Material have");
        }

        if (!SystemInfo.supportsImageEffects)
        {
            init = false;
            Debug.Log("system no support");
            return;
        }
       
        if(!init)
        {
            // On success, the main camera stops drawing straight to the screen and renders into
            // this screen-sized temporary texture instead.
            m_texture = RenderTexture.GetTemporary(Screen.width, Screen.height);
            Camera.main.targetTexture = m_texture; //设置相机渲染模式为渲染到RenderTexture m_texture中

        }
        
        m_count = new TimeCounter();
        init = true;
    }

    void OnEnable()
    {
        if(!init)
        {
            return;
        }
        if (m_count != null)
        {
            m_count.ResetCounter();
        }
    }
    void OnRenderImage(RenderTexture sourceTexture,RenderTexture destTexture)
    {
        if(init)
        {
            m_mat.SetTexture("_MainTex", sourceTexture);
            // The counter value is capped at 1 before it reaches the shader's _per property, so
            // once the cap is reached the effect holds its end state.
            float t = m_count.GetPassTime();
            if(t > 1)
            {
                t = 1;
            }
            m_mat.SetFloat("_per",t);

            Graphics.Blit(sourceTexture, destTexture, m_mat);
        }
        else
        {
            Graphics.Blit(sourceTexture, destTexture);
        }
    }
}
