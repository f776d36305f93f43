/*
 * Passes the camera image through a material built from m_shader, and sends m_Alpha to the
 * shader's _Alpha property each frame.
 */
using UnityEngine;

public class ScreenMask : MonoBehaviour 
{
    Material m_m;
    /// <summary>
    /// Must be assigned before Awake, because Awake builds the material from it.
    /// </summary>
    public Shader m_shader;
    public float m_Alpha = 1.15f;
	void Awake()
    {
        m_m = new Material(m_shader);
    }
    private void Update()
    {

    }
    void OnRenderImage(RenderTexture source, RenderTexture destination)
    {
         m_m.SetFloat("_Alpha", m_Alpha);
         RenderTexture rt = RenderTexture.GetTemporary(Screen.width, Screen.height, 0, source.format);
         Graphics.Blit(source, rt, m_m);

         RenderTexture.ReleaseTemporary(rt);
         Graphics.Blit(rt, destination);

         
    }
}
