/*
 * Unity layer indices and the matching bitmasks used for raycasts and culling masks.
 */
using UnityEngine;

public class LayerDefault
{
    public static int UILayer = 5;
    public static int CharacterLayer = 8;
    public static int TerrainLayer = 9;

    public static int UILayerID = 1 << UILayer;
    public static int SkillLayerID = 1 << 30;
    /// <summary>
    /// Example: layer 8 gives the mask 1 &lt;&lt; 8 = 256.
    /// </summary>
    public static int CharacterLayerID = 1 << CharacterLayer;
    public static int TerrainLayerID = 1 << TerrainLayer;




}
