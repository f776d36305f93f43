/*
 * A trap whose model comes from its TrapDef. TrapManager calls SetInfo right after creation,
 * before Unity runs Start, so Start already has the ID to look up. MeshSetOver then adds a
 * stationary NavMeshAgent.
 */
using UnityEngine;
using SingleInstance;
namespace Traps
{
    /// <summary>
    /// 游戏中的陷阱
    /// 陷阱用客户端的碰撞体进行碰撞检测触发碰撞特效
    /// 陷阱具体伤害由服务器进行计算
    /// </summary>
    public class Trap : GameUnitBase
    {
        private int m_id; // 陷阱的ID

        private void Start()
        {
            TrapDef traps = SingleInstance<TrapDefManager>.instance.GetDataByID(m_id);
            // An unknown ID loads no model, so MeshSetOver never runs.
            if(traps != null)
            {
                InitResource(traps.m_resId, MeshSetOver);
            }
        }

        /// <summary>
        /// 设置信息信息
        /// </summary>
        /// <param name="pos">陷阱的位置</param>
        /// <param name="id">陷阱的id(策划配置表中陷阱的ID)</param>
        public void SetInfo(UnityEngine.Vector3 pos, int id)
        {
            m_id = id;
            transform.position = pos;
        }
        /// <summary>
        /// 模型加载完成
        /// </summary>
        /// <param name="success"></param>
        protected void MeshSetOver(bool success)
        {
            // 添加寻路组件
            UnityEngine.NavMeshAgent navMeshAgent = gameObject.AddComponent<UnityEngine.NavMeshAgent>();
            // Zero speed, zero radius and no avoidance keep the agent from moving or pushing other
            // agents. It is added whether or not loading succeeded.
            navMeshAgent.speed = 0;
            navMeshAgent.radius = 0;
            navMeshAgent.obstacleAvoidanceType = UnityEngine.ObstacleAvoidanceType.NoObstacleAvoidance;
            base.MeshSetOver();
        }
    }
}
