/*
 * Switches the attached camera's depthTextureMode to Depth on Awake, so shaders can sample its
 * depth texture.
 */
using UnityEngine;

//挂在一个相机上，必须把这个相机设置为DepthTextureMode.Depth才可以生效
public class ZBufferCamera : MonoBehaviour {
	
	private Camera m_camera;
	
	private void Awake()
	{
		m_camera=GetComponent<Camera>();
		//摄像机的深度格式设置为DepthTextureMode.Depth
		if (m_camera.depthTextureMode != DepthTextureMode.Depth) {
			m_camera.depthTextureMode = DepthTextureMode.Depth;
		}
	}
	private void Update()
	{
		
	}
}
