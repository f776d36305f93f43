// Stand-in for the binary config tables the game ships as assets: turns a table in its text form (.tsv) into
// the bytes that a XxxDef.LoadPublicData(BinaryReader) reads. Line 1 holds the tab-separated column heads
// "name:type" (type int, short, long, float, string, bool, byte); every other line is a row of tab-separated
// cells, written with BinaryWriter (UTF-8 strings) in column order. Empty lines and lines starting with # are
// skipped; cells are taken as written (no escapes); an empty number cell is 0, a bool cell is true/false or 1/0.
using System;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
    internal static class TableLoader
    {
        internal static byte[] ToBytes(string text, string file)
        {
            string[] lines = text.Split('\n');
            string[] types = null;
            MemoryStream stream = new MemoryStream();
            BinaryWriter writer = new BinaryWriter(stream, new UTF8Encoding(false));
            for (int i = 0; i < lines.Length; i++)
            {
                string line = lines[i].TrimEnd('\r');
                if (line.Trim().Length == 0 || line.StartsWith("#"))
                {
                    continue;
                }
                string[] cells = line.Split('\t');
                if (types == null)
                {
                    types = new string[cells.Length];
                    for (int c = 0; c < cells.Length; c++)
                    {
                        int colon = cells[c].LastIndexOf(':');
                        types[c] = colon < 0 ? "" : cells[c].Substring(colon + 1).Trim();
                    }
                    continue;
                }
                if (cells.Length != types.Length)
                {
                    Debug.LogError(file + "(" + (i + 1) + "): " + cells.Length + " cells for " + types.Length + " columns");
                }
                for (int c = 0; c < types.Length; c++)
                {
                    string cell = c < cells.Length ? cells[c] : "";
                    try
                    {
                        Write(writer, types[c], cell);
                    }
                    catch (Exception e)
                    {
                        Debug.LogError(file + "(" + (i + 1) + "): column " + (c + 1) + ": " + e.Message);
                        Write(writer, types[c], "");
                    }
                }
            }
            writer.Flush();
            return stream.ToArray();
        }

        private static void Write(BinaryWriter writer, string type, string cell)
        {
            string number = cell.Trim().Length == 0 ? "0" : cell.Trim();
            switch (type)
            {
                case "int":
                    writer.Write(int.Parse(number, NumberStyles.Integer, CultureInfo.InvariantCulture));
                    break;
                case "short":
                    writer.Write(short.Parse(number, NumberStyles.Integer, CultureInfo.InvariantCulture));
                    break;
                case "long":
                    writer.Write(long.Parse(number, NumberStyles.Integer, CultureInfo.InvariantCulture));
                    break;
                case "float":
                    writer.Write(float.Parse(number, NumberStyles.Float, CultureInfo.InvariantCulture));
                    break;
                case "byte":
                    writer.Write(byte.Parse(number, NumberStyles.Integer, CultureInfo.InvariantCulture));
                    break;
                case "bool":
                    string b = cell.Trim().ToLowerInvariant();
                    writer.Write(b == "true" || b == "1");
                    break;
                case "string":
                    writer.Write(cell);
                    break;
                default:
                    throw new FormatException("unknown column type '" + type + "'");
            }
        }
    }
}
