/*
 * Holds the drop's name label and icon sprite, and applies the text and image that DropItem
 * chooses once its model has loaded.
 */
using UnityEngine;

namespace DropItems
{
    /// <summary>
    /// 掉落物管理
    /// </summary>
    public class DropItemMeshController : MeshControllerBase
    {
        public UILabel m_name;//掉落物名字
        public UISprite m_sprite;//掉落物图片
        #region monobehavior

        void Start()
        {
            // The identity local rotation makes the mesh follow the parent DropItem's
            // camera-aligned rotation.
            transform.localRotation = Quaternion.identity;
        }
        #endregion


        //设置掉落物名字
        public void SetName(string name)
        {
            m_name.text = name;
        }
        //设置掉落物图片
        public void SetTexture(string name)
        {
            m_sprite.spriteName = name;
            // MakePixelPerfect sizes the sprite to its image's pixels; the 0.01 scale then shrinks
            // it a hundredfold, and it is raised 0.5 units above the origin.
            m_sprite.MakePixelPerfect();
            m_sprite.transform.localPosition = new Vector3(0, 0.5f, 0);
            m_sprite.transform.localScale = new Vector3(0.01f, 0.01f, 0.01f);
        }
    }
}
