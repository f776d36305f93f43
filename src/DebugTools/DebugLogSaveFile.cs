/*
 * Writes debug lines to a text file under Application.persistentDataPath, with the folder and
 * number taken from the constructor. The file is opened at construction, written line by line, and
 * closed by Save.
 */
using UnityEngine;
using System.IO;
using System.Xml.Serialization;
using UnityCommon;

namespace UnityCommon.DebugTools
{
    public class DebugLogSaveFile
    {
        public StreamWriter m_w = null;
        public int m_index = 0;
        public string m_foldName = string.Empty;

        public DebugLogSaveFile(int index, string foldName)
        {
            m_index = index;
            m_foldName = foldName;

            string path = GetPath();
            // A StreamWriter on an existing path overwrites it, so reusing an index and folder
            // starts that file empty.
            m_w = new StreamWriter(path);
        }

        public void Save()
        {
            m_w.Close();
        }

        /// <summary>
        /// 写入一行
        /// </summary>
        /// <param name="path"></param>
        public void Write(string path)
        {
            m_w.WriteLine(path);
        }

        /// <summary>
        /// 获得文件大小
        /// </summary>
        /// <returns></returns>
        public long GetSize()
        {
            // Counts only the bytes already passed to the file stream; lines still held in the
            // StreamWriter's buffer are not included.
            return m_w.BaseStream.Length;
        }

        /// <summary>
        /// 获得路径
        /// </summary>
        /// <returns></returns>
        private string GetPath()
        {
            string s = string.Empty;
            string root = Application.persistentDataPath;
            string name = "/{1}/Debug_log{0}.txt";
            // Example: index 2 with folder "logs" gives persistentDataPath +
            // "/logs/Debug_log2.txt".
            name = string.Format(name, m_index, m_foldName);
            s = root + name;
            Directory.CreateDirectory(Path.GetDirectoryName(s));
            return s;
        }
    }
}
