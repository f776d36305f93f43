/*
 * Attaches a follow camera to the main camera, aimed at the new character, and derives the camera
 * yaw used to rotate control input. It then moves to CreateMapThing, and releasing it reports 0.7.
 */
using UnityEngine;

namespace Scene
{
    public class CreatFollowCamera : SceneState
    {
        public override void Enter(SceneStateData data)
        {
            data.m_camera = Camera.main.gameObject.AddComponent<CameraFollow>();
            data.m_camera.SetTag(data.m_mainCharacter.gameObject.transform);
            Vector3 v = new Vector3(1, 0, 0);
            Vector3 v2 = new Vector3(GameDefaultSet.s_cameraDir.x, 0, GameDefaultSet.s_cameraDir.z);
            // This is the unsigned angle from the X axis to the flattened camera direction, less
            // 90. A direction along +Z gives 90 - 90 = 0.
            GameDefaultSet.s_cameraAngle = Vector3.Angle(v, v2) - 90;
            GameDefaultSet.s_controlKeyRotoation = Quaternion.Euler(0, GameDefaultSet.s_cameraAngle, 0);
        }

        public override void Update(SceneStateData data)
        {
            data.m_fsm.NextState(new CreateMapThing());
        }

        public override void Release(SceneStateData data)
        {
            data.m_loadingUI.SetPer(0.7f);
        }
    }
}
