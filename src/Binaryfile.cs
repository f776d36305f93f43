/*
 * Gives subclasses a binary save and load cycle: they write their fields in Save and read them
 * back in Load, while SaveFile and LoadFile open the streams around those calls.
 * ResourceBinaryFile replaces the disk read with a resource request and runs Load from its
 * LoadOver handler. CompressionHelper GZips byte arrays and, for strings, adds UTF-8 encoding and
 * Base64 on top.
 */
using System.IO;
using System.IO.Compression;
using System;
using System.Text;
using UnityCommon;
using UnityCommon.DebugTools;
using UnityCommon.SaveBinaryTools;
using UnityCommon.ResLoader;
using UnityEngine;

/// <summary>
/// 读写二进制文件
/// </summary>
public abstract class BinaryFile {

    /// <summary>
    /// Relative file path. SaveFile uses it as is, LoadFile appends it to a root, and
    /// ResourceBinaryFile hands it to the resource request. The parameterless constructor leaves it
    /// empty.
    /// </summary>
    protected string m_path = string.Empty;

    public BinaryFile(string path)
    {
        m_path = path;
    }

    public BinaryFile()
    {
    }

    /// <summary>
    /// Load must read the same values in the same order, since the stream carries no field markers.
    /// </summary>
    protected abstract void Save(BinaryWriter writer);

	public virtual void SaveFile()
	{
        // An empty path only produces a log entry; the method still goes on to create and open the
        // file.
        if(m_path == string.Empty)
        {
            DebugHelper.Log(DebugTypeEnum.Empty, "BinaryFile path is null, need set path");
        }
		
		PathCreater.CreatePathHaveFileName(m_path);
		// FileMode.Create replaces any existing file at the path, so each save writes the file
		// from scratch.
		FileStream w = new FileStream(m_path, FileMode.Create);
		
		BinaryWriter bw = new BinaryWriter(w);
		Save(bw);
        bw.Close();
        w.Close();
	}
	
    protected abstract void Load(BinaryReader reader);

    /// <summary>
    /// 加载文件
    /// </summary>
	public virtual void LoadFile(string path)
	{
        if (m_path == string.Empty)
        {
            DebugHelper.Log(DebugTypeEnum.Empty, "BinaryFile path is null, need set path");
        }

		// The root and m_path are joined with no separator, so the root must end with one: "save/"
		// plus "slot1.bin" gives "save/slot1.bin". If no file exists there, nothing is read and
		// the object keeps its current values.
		string execute = path + m_path;
		if(File.Exists(execute))
		{
			FileStream r = new FileStream(execute, FileMode.Open);
            BinaryReader br = new BinaryReader(r);
            Load(br);
            br.Close();
            r.Close();
		}
	}

}

public class CompressionHelper
{
    /// <summary>  
    /// 压缩  
    /// </summary>  
    /// <param name="data"></param>  
    /// <returns></returns>  
    public static byte[] Compress(byte[] data)
    {
        try
        {
            MemoryStream ms = new MemoryStream();
            // The last argument keeps ms open after the GZip stream is closed. Closing that stream
            // writes the final compressed block, so ms is only complete after the close.
            GZipStream compressedzipStream = new GZipStream(ms, System.IO.Compression.CompressionMode.Compress, true);
            compressedzipStream.Write(data, 0, data.Length);
            compressedzipStream.Close();

            byte[] buffer = new byte[ms.Length];
            ms.Position = 0;
            ms.Read(buffer, 0, buffer.Length);
            ms.Close();
            return buffer;
        }
        catch (Exception ex)
        {
            // Any failure is rethrown as a plain Exception that keeps only the message, not the
            // original type or inner exception.
            throw new Exception(ex.Message);
        }
    }
    /// <summary>  
    /// 解压缩  
    /// </summary>  
    /// <param name="data"></param>  
    /// <returns></returns>  
    public static byte[] Decompress(byte[] data)
    {
        try
        {
            MemoryStream ms = new MemoryStream(data);
            GZipStream compressedzipStream = new GZipStream(ms, System.IO.Compression.CompressionMode.Decompress, true);
            MemoryStream outBuffer = new MemoryStream();
            // The output size is not known in advance, so the data is inflated in 4 KB blocks
            // until Read returns 0.
            byte[] block = new byte[4 * 1024];
            while (true)
            {
                int bytesRead = compressedzipStream.Read(block, 0, block.Length); 
                if (bytesRead <= 0)
                    break;
                else
                    outBuffer.Write(block, 0, bytesRead);
            }
            compressedzipStream.Close();
            ms.Close();
            outBuffer.Position = 0;
           
            block = outBuffer.ToArray();
            outBuffer.Close();
            return block;
        }
        catch (Exception ex)
        {
            throw new Exception(ex.Message);

        }
    }

    /// <summary>  
    /// 将传入字符串以GZip算法压缩后，返回Base64编码字符  
    /// </summary>  
    /// <param name="str">需要压缩的字符串</param>  
    /// <returns>压缩后的Base64编码的字符串</returns>  
    public static string CompressString(string str)
    {
        string s = string.Empty;
        //string to byte[], 以便能使用Gzip压缩  
        byte[] compressBeforeByte = Encoding.GetEncoding("UTF-8").GetBytes(str);
        byte[] compressAfterByte = Compress(compressBeforeByte);
        // byte[] to base64_string   
        s = Convert.ToBase64String(compressAfterByte);
        return s;
    }

    //Base64Str转Byte[],Byte[]经过GZip解压缩转String  
    public static string DecompressString(string str)
    {
        // 定义返回值变量  
        string s = string.Empty;
        // 将Base64字符转成副本  
        byte[] compressBeforeByte = Convert.FromBase64String(str);
        // 将压缩的副本进行解压  
        byte[] compressAfterByte = Decompress(compressBeforeByte);
        // 将解压的副本转成字符  
        s = Encoding.GetEncoding("UTF-8").GetString(compressAfterByte);
        return s;
    }

}

public abstract class ResourceBinaryFile : BinaryFile
{


    /// <summary>
    /// 加载文件
    /// </summary>
    public override void LoadFile(string path)
    {

        if (m_path == string.Empty)
        {
            DebugHelper.Log(DebugTypeEnum.Empty, "BinaryFile path is null, need set path");
        }

        // The path argument is ignored. Loading starts by constructing a SteamResourceCreater with
        // m_path and LoadOver, and Load then runs inside LoadOver rather than during this call.
        SteamResourceCreater r = new SteamResourceCreater(m_path, LoadOver, null);
    }
    /// <summary>
    /// Saving does nothing for resource-backed files.
    /// </summary>
    public override void SaveFile()
    {

    }
    private void LoadOver(ResourceType type, System.Object o)
    {
        // A resource load hands over a ResourceCreater that holds the TextAsset. Any other type
        // hands over a WWWCreater whose asset bundle's main asset is the TextAsset. Both paths end
        // with the same read of the bytes.
        if (type == ResourceType.RT_RESOURCE)
        {
            ResourceCreater c = o as ResourceCreater;
            TextAsset a = c.GetObject<TextAsset>();
            MemoryStream stream = new MemoryStream(a.bytes);
            BinaryReader br = new BinaryReader(stream);
            Load(br);
            br.Close();
            stream.Close();
        }
        else
        {
            WWWCreater c = o as WWWCreater;
            TextAsset a = c.GetLoader().GetData().assetBundle.mainAsset as TextAsset;
           
            MemoryStream stream = new MemoryStream(a.bytes);
            BinaryReader br = new BinaryReader(stream);
            Load(br);
            br.Close();
            stream.Close();
        }
        // After Load has consumed the bytes, m_path is passed to ResourceSystem.DelResource.
        ResourceSystem.DelResource(m_path);
    }
}
