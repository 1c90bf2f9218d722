/*
 * Downloads HTTP responses into memory or to a file on disk, and turns GZip-compressed,
 * BinaryFormatter-serialized data into a DataTable. The in-memory path buffers the whole response,
 * decompresses it into a second stream and deserializes that stream. The disk path only saves the
 * response, and DecompressData later reads such a file back through the same
 * decompress-and-deserialize steps. Both response-reading overloads report progress to an optional
 * BackgroundWorker as percentage increments of an expected byte total. Deserialization goes
 * through a nested binder that resolves only a short list of types, so any other type in the
 * stream makes it throw.
 */
namespace Calmebex.PosDataDown
{
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.IO;
    using System.IO.Compression;
    using System.Net;
    using System.Collections;
    using System.Runtime.Serialization;
    using System.Runtime.Serialization.Formatters.Binary;
    using System.Text;
    using System.Text.RegularExpressions;
    using System.Threading;

    public static class AcsyPosData
    {
        /// <summary>
        /// 下载GZIP数据格式到DataTable
        /// </summary>
        /// <param name="myResponse">服务器响应</param>
        /// <returns>下载文件</returns>
        public static DataTable DownLoadFileToTable(HttpWebResponse myResponse, BackgroundWorker worker, Int64 proMax)
        {
            // The whole compressed response is copied into mstream before any decompression, so
            // memory grows with the compressed size and then again with the decompressed size.
            byte[] buffer = new byte[4096];
            int size = 0;
            MemoryStream mstream = new MemoryStream();
            decimal decCount = 0;
            using (Stream myStream = myResponse.GetResponseStream())
            {
                while ((size = myStream.Read(buffer, 0, buffer.Length)) != 0)
                {
                    mstream.Write(buffer, 0, size);
                    if (worker != null)
                    {
                        // Each chunk adds its share of proMax as a percentage, and the whole part
                        // is reported while the fraction is carried, so each report is an
                        // increment and not a running total. With proMax 10000, a 4096-byte chunk
                        // gives 40.96, so 40 is reported and 0.96 kept. The next full chunk then
                        // gives 41.92 and reports 41. A proMax of zero throws
                        // DivideByZeroException here, but only when a worker is passed.
                        decCount += (decimal)size / (decimal)proMax * 100;
                        if (decimal.Truncate(decCount) > 0)
                        {
                            // ReportProgress needs WorkerReportsProgress set on the worker, and
                            // proMax travels as the user state. Each report is followed by a 100
                            // ms pause of the downloading thread.
                            worker.ReportProgress(decimal.ToInt32(decCount), proMax);
                            decCount -= decimal.Truncate(decCount);
                            Thread.Sleep(100);
                        }
                    }
                }
            }
            myResponse.Close();
            // Writing left the position at the end of the data, so it must be rewound before
            // GZipStream reads from it.
            mstream.Position = 0;

            GZipStream Decompress = new GZipStream(mstream, CompressionMode.Decompress);
            Stream dstream = new MemoryStream();
            while ((size = Decompress.Read(buffer, 0, buffer.Length)) != 0)
            {
                dstream.Write(buffer, 0, size);
            }
            mstream.Close();
            mstream.Dispose();
            Decompress.Close();
            Decompress.Dispose();

            // Rewound again because the decompression loop left it at the end.
            dstream.Position = 0;

            BinaryFormatter formatter = new BinaryFormatter();
            // Only types that DataTableBinder allows can be bound. Anything else makes Deserialize
            // throw SerializationException, which the catch below rethrows.
            formatter.Binder = new DataTableBinder();
            DataTable table = new DataTable();
            try
            {
                table = (DataTable)formatter.Deserialize(dstream);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // dstream is disposed whether deserialization succeeds or throws.
                dstream.Close();
                dstream.Dispose();
            }
            return table;
        }

        /// <summary>
        /// 下载文件
        /// </summary>
        /// <param name="myResponse">服务器响应</param>
        /// <param name="updateTime">查询时间</param>
        /// <param name="path">压缩包存在目录</param>
        /// <param name="fileName">压缩包名</param>
        /// <returns>下载文件</returns>
        public static void DownLoadFile(HttpWebResponse myResponse, string path, string updateTime, string fileName, BackgroundWorker worker, Int64 proMax)
        {
            // When updateTime is given, it adds a subfolder named after it with colons, spaces and
            // hyphens removed, e.g. "1-2 3:4" becomes "1234".
            if (!string.IsNullOrEmpty(updateTime))
                path = path + "/" + Regex.Replace(updateTime, "[: -]", "");
            // The saved file always gets a .rar extension, whatever bytes the server sends.
            // FileMode.Create below overwrites an existing file of that name.
            fileName = string.Format("{0}/{1}.rar", path, fileName);
            if (!Directory.Exists(path))
                Directory.CreateDirectory(path);
            Stream httpFile = new FileStream(fileName, FileMode.Create);
            byte[] bufferbyte = new byte[4096];
            decimal decCount = 0;
            int size = 0;
            using (Stream myStream = myResponse.GetResponseStream())
            {
                while ((size = myStream.Read(bufferbyte, 0, bufferbyte.Length)) > 0)
                {
                    httpFile.Write(bufferbyte, 0, size);
                    if (worker != null)
                    {
                        // Same progress rule as in DownLoadFileToTable: whole-percent increments
                        // are reported and the fraction is carried.
                        decCount += (decimal)size / (decimal)proMax * 100;
                        if (decimal.Truncate(decCount) > 0)
                        {
                            worker.ReportProgress(decimal.ToInt32(decCount), proMax);
                            decCount -= decimal.Truncate(decCount);
                            Thread.Sleep(100);
                        }
                    }
                }
            }
            httpFile.Close();
            httpFile.Dispose();
        }

        /// <summary>
        /// 解压文件到内存
        /// </summary>
        /// <param name="filePath">压缩包路径</param>
        /// <returns>Datatable</returns>
        public static DataTable DecompressData(string filePath)
        {
            // The file is always read as GZip, whatever its extension. A file saved by
            // DownLoadFile loads here only if the server sent GZip data.
            FileStream zipStream = File.OpenRead(filePath);
            zipStream.Position = 0;
            GZipStream Decompress = new GZipStream(zipStream, CompressionMode.Decompress);

            byte[] buffer = new byte[4096];
            int size;
            MemoryStream mstream = new MemoryStream();
            while ((size = Decompress.Read(buffer, 0, buffer.Length)) != 0)
            {
                mstream.Write(buffer, 0, size);
            }
            zipStream.Close();
            zipStream.Dispose();
            Decompress.Close();
            Decompress.Dispose();

            BinaryFormatter formatter = new BinaryFormatter();
            formatter.Binder = new DataTableBinder();
            // Rewound after the writes so deserialization starts at the first byte. The binder set
            // above limits the types in the same way as in DownLoadFileToTable.
            mstream.Position = 0;
            DataTable table = new DataTable();
            try
            {
                table = (DataTable)formatter.Deserialize(mstream);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                mstream.Close();
                mstream.Dispose();
            }
            return table;
        }

        /// <summary>
        /// 下载文件
        /// </summary>
        /// <param name="url">文件下载路径</param>
        /// <param name="fileName">下载后文件名保存路径</param>
        /// <param name="filePath">下载后本地保存路径</param>
        /// <returns>下载文件</returns>
        public static void DownLoadFile(string url, string fileName, string filePath)
        {
            // filePath and fileName are joined with no separator, so filePath must end with one
            // for the file to land inside that folder.
            if (!System.IO.Directory.Exists(filePath))
                System.IO.Directory.CreateDirectory(filePath);

            // An earlier file is removed first, although FileMode.Create below would also truncate
            // it.
            if (System.IO.File.Exists(filePath + fileName))
                System.IO.File.Delete(filePath + fileName);

            HttpWebRequest httpRequest = (HttpWebRequest)HttpWebRequest.Create(url);
            httpRequest.UserAgent = " Mozilla/4.0(POS)";  //设置访问用户
            HttpWebResponse myResponse = null;
            // GetResponse throws WebException on a failed request or a non-success status, and
            // that happens before any file is created.
            myResponse = (HttpWebResponse)httpRequest.GetResponse();

            // Unlike the other DownLoadFile overload, this one reports no progress.
            Stream httpFile = new FileStream(filePath + fileName, FileMode.Create);
            byte[] b = new byte[4096];

            int size = 0;
            using (Stream myStream = myResponse.GetResponseStream())
            {
                while ((size = myStream.Read(b, 0, b.Length)) > 0)
                {
                    httpFile.Write(b, 0, size);
                }
            }
            httpFile.Close();
            httpFile.Dispose();
        }

        /// <summary>
        /// 获取本地文件ID
        /// </summary>
        /// <returns></returns>
        public static int GetLocalUpdateID()
        {
            // The stored ID lives in data/DownData.ini under the application base directory.
            string path = string.Format("{0}/data/{1}.ini", AppDomain.CurrentDomain.BaseDirectory, "DownData");
            if (!File.Exists(path))
                return 0;
            string strid = File.ReadAllText(path, Encoding.Default);
            // A missing or empty file yields 0. Otherwise the whole text must parse as an int, or
            // Convert.ToInt32 throws FormatException or OverflowException.
            return string.IsNullOrEmpty(strid) ? 0 : Convert.ToInt32(strid);
        }

        /// <summary>
        /// 上传数据到服务器
        /// </summary>
        public static void UpLoadPosDataToServer()
        {
        }

        /// <summary>
        /// Each type name the formatter resolves passes through BindToType, which finds the type
        /// and rejects it unless IsAllowed accepts it.
        /// </summary>
        private sealed class DataTableBinder : SerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                // Type.GetType returns null instead of throwing when a type can't be found. So
                // unknown types and disallowed types both end in the same SerializationException
                // carrying the type name.
                Type type = Type.GetType(typeName + ", " + assemblyName);
                if (type == null || !IsAllowed(type))
                    throw new SerializationException(typeName);
                return type;
            }

            private static bool IsAllowed(Type type)
            {
                // Arrays are judged by their element type, recursively, so int[][] passes and
                // DataTable[] is treated like DataTable.
                if (type.IsArray)
                    return IsAllowed(type.GetElementType());
                // From the core library, only value types, ArrayList, Hashtable, BitArray, Version
                // and one holder type matched by full name are allowed.
                if (type.Assembly == typeof(object).Assembly)
                    return type.IsValueType || type == typeof(ArrayList) || type == typeof(Hashtable) || type == typeof(BitArray) || type == typeof(Version) || type.FullName == "System.UnitySerializationHolder";
                // Outside the core library, only DataTable, PropertyCollection and
                // SerializationFormat pass, so a DataSet or any application type is rejected.
                return type == typeof(DataTable) || type == typeof(PropertyCollection) || type == typeof(SerializationFormat);
            }
        }
    }
}
