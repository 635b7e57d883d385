/*
 * Writes one file into a shared stream as a record made of its extension, its 64-bit length and
 * its raw bytes, and reads such a record back into a new temporary file whose location it stores
 * in Path. The reader and writer leave the caller's stream open, so records can follow one another
 * in the same stream.
 */
using System;
using System.IO;
using System.Text;
using LEDTools;

namespace LEDEntity
{
    /// <summary>
    /// 把一个文件打包进流/从流中还原一个文件。
    /// 每项依次为：原文件扩展名(BinaryWriter字符串)、长度(Int64)、文件内容。
    /// 流不会被关闭，多项可以顺序写入同一个流再按同样顺序读出。
    /// </summary>
    public class PackFileHelper
    {
        /// <summary>
        /// 打包时为要写入的文件；解包后为还原到临时目录中的文件
        /// </summary>
        public string Path { get; set; }

        public void PackFile(Stream destStream)
        {
            byte[] data = File.ReadAllBytes(Path);
            BinaryWriter writer = new BinaryWriter(destStream, Encoding.UTF8, true);
            writer.Write(System.IO.Path.GetExtension(Path) ?? string.Empty);
            writer.Write((long)data.Length);
            writer.Write(data);
            writer.Flush();
        }

        public void UnPackFile(Stream sourceStream)
        {
            BinaryReader reader = new BinaryReader(sourceStream, Encoding.UTF8, true);
            string ext = reader.ReadString();
            long length = reader.ReadInt64();
            // At the end of the stream ReadBytes returns a short array instead of throwing, so the
            // length check below catches a truncated record.
            byte[] data = reader.ReadBytes((int)length);
            if (data.Length != length)
            {
                throw new EndOfStreamException();
            }
            // The restored file gets a newly generated name but keeps the original extension.
            string path = Tools.GetTempFileFullPath(Tools.GenerateNewFileName() + ext);
            File.WriteAllBytes(path, data);
            Path = path;
        }
    }
}
