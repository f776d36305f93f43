/*
 * Loads the Change_target config row for a scene id and parses its comma-separated target config
 * ids in order, along with the show range and focus range. With no row, the list stays empty and
 * both ranges stay 0; showArea is set only when the id string is non-empty.
 */
using Role;
using System.Collections.Generic;

public class FocusDatas
{
    public Change_targetDef def;
    public int sceneId;
    public List<int> focusIds;
    public int showArea;
    public int focusArea;
    public FocusDatas(int id)
    {
        sceneId = id;
        def = SingleInstance.SingleInstance<Change_targetDefManager>.Instance.GetDataByID(id);
        focusIds = new List<int>();
        if (def != null)
        {
            if (!string.IsNullOrEmpty(def.m_targetid))
            {
                // For example, "101,,102" gives [101, 102]: empty pieces are skipped and
                // non-numeric ones make int.Parse throw.
                string[] strs = def.m_targetid.Split(',');
                for (int i = 0; i < strs.Length; i++)
                {
                    if (!string.IsNullOrEmpty(strs[i]))
                    {
                        focusIds.Add(int.Parse(strs[i]));
                    }
                }
                showArea = def.m_target_area;
            }
            focusArea = def.m_role_area;
        }
    }
}
