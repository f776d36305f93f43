/*
 * Looks up monster species names by scanning every MonsterPropertyDef for a matching species type.
 */
using System.Collections.Generic;

public class MonsterHelp
{
    /// <summary>
    /// 获取种族名称
    /// </summary>
    public static string MonsterSpeciesName(int species)
    {
        var list = GetMonstersBySpecies(species);
        // The name comes from the first match in the table's enumeration order; no match gives an
        // empty string.
        if (list != null && list.Count > 0)
        {
           return  list[0].m_name;
        }
        return string.Empty;
    }
	
	//根据种族获得对应的数据
    private static List<MonsterPropertyDef> GetMonstersBySpecies(int species)
    {
       List<MonsterPropertyDef>  list = new List<MonsterPropertyDef>();
       // The whole table is scanned on each call.
       var table = SingleInstance.SingleInstance<MonsterPropertyDefManager>.instance.data;
       foreach (var item in table.Values)
       {
           if(item.m_species_type == species)
           {
               list.Add(item);
           }
       }
       return list;
    }
}
