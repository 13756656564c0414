/*
 * Saves product image bytes as uniquely named .jpg files under PtypeImage\<DBName> and deletes
 * them by path.
 */
using System;
using System.Configuration;
using System.IO;
using System.Web;

namespace DBUtility
{
    /// <summary>
    /// 商品图片文件：存于站点目录（或设置 ImageRoot 所指目录）下的 PtypeImage\账套库名\
    /// </summary>
    public class ImageClass
    {
        /// <summary>保存图片，返回文件路径</summary>
        public static string SavePtypeImage(byte[] imageBytes, string DBName)
        {
            string root = ConfigurationManager.AppSettings["ImageRoot"];
            if (string.IsNullOrEmpty(root))
            {
                // Without an ImageRoot setting, the site root is resolved through
                // HttpContext.Current, which exists only while a request is being handled.
                root = HttpContext.Current.Server.MapPath("~/");
            }
            string folder = Path.Combine(root, "PtypeImage", DBName);
            Directory.CreateDirectory(folder);
            // A 32-character GUID name keeps files from colliding; CreateDirectory does nothing
            // when the folder already exists, and null bytes produce an empty file.
            string path = Path.Combine(folder, Guid.NewGuid().ToString("N") + ".jpg");
            File.WriteAllBytes(path, imageBytes ?? new byte[0]);
            return path;
        }

        /// <summary>删除图片文件</summary>
        public static void DeletedPtypeImage(string path)
        {
            // A path that does not exist is ignored rather than raising an error.
            if (File.Exists(path))
            {
                File.Delete(path);
            }
        }
    }
}
