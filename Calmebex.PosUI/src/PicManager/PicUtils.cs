/*
 * Models the advert and product pictures the server sends, with their content as Base64, and
 * stores them as files in a pic folder under the application directory. SavePic decodes and writes
 * a picture, GetPic loads one back as an in-memory Bitmap. Both log failures and return false or
 * null instead of throwing, so callers only check the result.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using Calmebex.AppUtils.Logging;

namespace Calmebex.PosUI.PicManager
{
    /// <summary>
    /// 服务器下发的广告图片
    /// </summary>
    public class AdvPic
    {
        /// <summary>
        /// 图片内容（Base64）
        /// </summary>
        public string imgdata { get; set; }
        /// <summary>
        /// This is the file name passed to SavePic and GetPic.
        /// </summary>
        public string picname { get; set; }
    }

    /// <summary>
    /// 服务器下发的商品图片；imgdata 为 null 表示服务器上已删除
    /// </summary>
    public class PtypePic
    {
        public int pid { get; set; }
        public string picname { get; set; }
        public string imgdata { get; set; }
    }

    /// <summary>
    /// 一批商品图片及有图片的商品总数
    /// </summary>
    public class PtypePicList
    {
        /// <summary>
        /// This is the total across all batches, separate from the count of list in this batch.
        /// </summary>
        public int ptypeallcount { get; set; }
        public List<PtypePic> list { get; set; }

        public PtypePicList()
        {
            // The list starts empty, so a batch with no pictures still has a usable list.
            list = new List<PtypePic>();
        }
    }

    /// <summary>
    /// 本地图片文件：保存在程序目录的 pic 目录下
    /// </summary>
    public static class PicUtils
    {
        /// <summary>
        /// 图片目录
        /// </summary>
        public static string PicPath
        {
            // The path is rebuilt from the application base directory on every read, so it does
            // not depend on the current working directory.
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "pic"); }
        }

        /// <summary>
        /// 把 Base64 的图片内容存为 pic 目录下的 filename
        /// </summary>
        public static bool SavePic(string imgdata, string filename)
        {
            // Empty content or name returns false without touching the disk.
            if (string.IsNullOrEmpty(imgdata) || string.IsNullOrEmpty(filename)) return false;
            try
            {
                // CreateDirectory does nothing when the folder already exists, so it is safe to
                // call before every write.
                Directory.CreateDirectory(PicPath);
                // An existing file with the same name is overwritten. Invalid Base64 throws
                // FormatException, which is logged and gives false.
                File.WriteAllBytes(Path.Combine(PicPath, filename), Convert.FromBase64String(imgdata));
                return true;
            }
            catch (Exception ex)
            {
                Log.Error("保存图片失败：" + filename, ex);
                return false;
            }
        }

        /// <summary>
        /// 读出 pic 目录下的图片；没有或读不出时为 null
        /// </summary>
        public static Image GetPic(string filename)
        {
            // A missing name or a missing file gives null without logging; only read or decode
            // errors are logged.
            if (string.IsNullOrEmpty(filename)) return null;
            string file = Path.Combine(PicPath, filename);
            if (!File.Exists(file)) return null;
            // Image.FromStream needs its stream for the image's lifetime, so the image is copied
            // into a new Bitmap before the using block disposes the MemoryStream.
            try
            {
                // 先读入内存，不锁住文件（下次下载要覆盖）
                using (MemoryStream ms = new MemoryStream(File.ReadAllBytes(file)))
                    return new Bitmap(Image.FromStream(ms));
            }
            catch (Exception ex)
            {
                Log.Error("读取图片失败：" + filename, ex);
                return null;
            }
        }
    }
}
