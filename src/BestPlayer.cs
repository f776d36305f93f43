/*
 * Shows a player model for display only. Start picks a fixed showcase outfit from the career
 * stored in m_info, and Set is what stores that career, so Set has to run before Start for the
 * outfit to match. Once the outfit has loaded, SetClothesOver renames the object after the mesh,
 * moves it under the parent of the pool manager's root at the local origin, and sends mesh events
 * to OnEvent.
 */
using UnityEngine;

public class BestPlayer : PlayerBase
{
    private bool m_isPlayAnimator = false;

    public BestPlayer()
        : base()
    {

    }

    private void Start()
    {
        // A career outside these three cases loads no outfit at all.
        switch (m_info.m_career)
        {
            case (int)CommonEnum.Career_Type.ZHAN_SHI:
                SetClothes("ZS01_Display");
                break;
            case (int)CommonEnum.Career_Type.FA_SHI:
                SetClothes("FS01_Display");
                break;
            case (int)CommonEnum.Career_Type.DAO_SHI:
                SetClothes("DS01_Display");
                break;
        }

    }

    public override void SetClothesOver(bool complete)
    {
        if (complete)
        {
            // Uses the instantiated mesh's name without Unity's "(Clone)" suffix.
            transform.name = m_meshController.name.Replace("(Clone)", string.Empty);
            transform.parent = Common.Pool.Unity.PoolManager.instance.root.parent;
            transform.localPosition = Vector3.zero;

            m_meshController.AddEventListener(OnEvent);
        }
    }

    public void Set(CommonEnum.Career_Type career, CommonEnum.Sex_Type sex)
    {
        m_info.m_career = (int)career;
        transform.parent = Common.Pool.Unity.PoolManager.instance.root.parent;
        // Turns the model 180 degrees about Y.
        transform.rotation = Quaternion.Euler(new Vector3(0, 180, 0));
    }

}
