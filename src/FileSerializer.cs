/*
 * Holds a DataSet and a list of strings, writes each to its own Deflate-compressed binary file and
 * reads them back. Begin creates empty containers only where the fields are null. Serialize
 * releases both fields after writing, so Begin must run again before reuse. Deserialize reads only
 * the parts whose field is non-null, so Begin must come first. File names are appended directly to
 * the given path, so the path must end with a directory separator.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Data;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using System.IO.Compression;

namespace ActiveReports
{
    public class FileSerializer
    {
        /// <summary>
        /// Begins this instance.
        /// 开始
        /// </summary>
        public void Begin()
        {
            // Only null fields are replaced, so data already loaded survives repeated calls.
            if (null == ReportData)
                ReportData = new DataSet();
            if (null == ImageData)
                ImageData = new List<string>();
        }

        /// <summary>
        /// Serializes the specified STR path.
        /// 序列化到文件
        /// </summary>
        /// <param name="strPath">The STR path.</param>
        public void Serialize(string strPath)
        {
            try
            {
                BinaryFormatter BF = new BinaryFormatter();

                //文本数据
                //Text data
                if (null != ReportData)
                {
                    // Makes the DataSet serialize in binary form instead of its default XML form.
                    ReportData.RemotingFormat = SerializationFormat.Binary;
                    // FileMode.Create overwrites an existing file; for a path "C:\tmp\" the target
                    // is "C:\tmp\SetData.sd".
                    using (FileStream FS = new FileStream(strPath + ReportDataName, FileMode.Create, FileAccess.Write))
                    {
                        // The DeflateStream leaves the FileStream open, so Def.Close must run
                        // first to write the last compressed block before the using block closes
                        // the file.
                        DeflateStream Def = new DeflateStream(FS, CompressionMode.Compress, true);
                        BF.Serialize(Def, ReportData);
                        Def.Flush();
                        Def.Close();
                    }
                }

                // Report data is released right after writing, before image data is written; when
                // it is already null this does nothing.
                EndReportData();

                //图像数据
                //image data
                if (null != ImageData)
                {
                    using (FileStream FS = new FileStream(strPath + ImageDataName, FileMode.Create, FileAccess.Write))
                    {

                        DeflateStream Def = new DeflateStream(FS, CompressionMode.Compress, true);
                        BF.Serialize(Def, ImageData);
                        Def.Flush();
                        Def.Close();
                    }
                }

                EndImageData();

                // Both fields are null by this point, so Serialize or Deserialize needs another
                // Begin first.
                GC.Collect();
            }
            catch (System.Exception)
            {
                // On any failure both fields are released and the original exception is rethrown,
                // so no partly written data stays in the instance.
                EndReportData();
                EndImageData();
                throw;
            }
        }

        /// <summary>
        /// Deserializes the specified STR path.
        /// 从序列化文件恢复
        /// </summary>
        /// <param name="strPath">The STR path.</param>
        public void Deserialize(string strPath)
        {
            BinaryFormatter BF = new BinaryFormatter();

            if (null != ReportData)
            {
                // The existing set is emptied first; FileMode.Open throws if the file does not
                // exist.
                ReportData.Clear();
                using (FileStream FS = new FileStream(strPath + ReportDataName, FileMode.Open, FileAccess.Read))
                {
                    // A zero-length file is skipped and leaves the cleared set in place.
                    if(FS.Length > 0)
                    {
                        DeflateStream Def = new DeflateStream(FS, CompressionMode.Decompress, true);
                        ReportData = (DataSet)BF.Deserialize(Def);
                        Def.Close();
                    }
                }
            }

            if (null != ImageData)
            {
                using (FileStream FS = new FileStream(strPath + ImageDataName, FileMode.Open, FileAccess.Read))
                {
                    // A zero-length file is skipped and the current list is kept, not cleared.
                    if (FS.Length > 0)
                    {
                        DeflateStream Def = new DeflateStream(FS, CompressionMode.Decompress, true);
                        ImageData = (List<string>)BF.Deserialize(Def);
                        Def.Close();
                    }
                }
            }
        }

        /// <summary>
        /// Ends this instance.
        /// 结束
        /// </summary>
        public void End()
        {
            // Releases both parts; afterwards Deserialize reads nothing until Begin is called.
            EndReportData();
            EndImageData();
        }

        /// <summary>
        /// Ends the report data.
        /// 释放文本数据
        /// </summary>
        public void EndReportData()
        {
            if (null != ReportData)
            {
                ReportData.Dispose();
                // Nulling the field makes later End calls and null checks skip it.
                ReportData = null;
            }
        }

        /// <summary>
        /// Ends the image data.
        /// 释放图像数据
        /// </summary>
        public void EndImageData()
        {
            if (null != ImageData)
            {
                ImageData.Clear();
                ImageData = null;
            }
        }

        public DataSet ReportData = null;
        public List<string> ImageData = null;
        /// <summary>
        /// Appended to the caller's path, so both files share one folder.
        /// </summary>
        private string ReportDataName = "SetData.sd";
        private string ImageDataName = "ImageData.id";
    }
}
