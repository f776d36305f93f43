/*
 * Converts between Unity vectors and server integer coordinates, scaling by 100000 and swapping y
 * and z, so (1.5, 2, 3) becomes x 150000, y 300000, z 200000.
 */
using UnityEngine;

public static class Vector3SCChange
{
    public static void C2S(Vector3 v, out int x, out int y, out int z)
    {
        x = (int)(v.x * 100000.0f);
        y = (int)(v.z * 100000.0f);
        z = (int)(v.y * 100000.0f);
    }

    public static Vector3 S2C(int x, int y, int z)
    {
        return new Vector3((x / 100000.0f), (z / 100000.0f), (y / 100000.0f));
    }
}
