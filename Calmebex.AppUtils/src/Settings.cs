using System;
using System.IO;
using Calmebex.Enums;

namespace Calmebex.AppUtils
{
    /// <summary>
    /// 本地数据库设置：posdata.s3db（前台数据）和 masterForm（主数据），都在程序目录下
    /// </summary>
    public static class Settings
    {
        public static string DbConnectionString
        {
            // The path is rebuilt from the program directory on each read, so it does not depend
            // on the working directory.
            get { return "Data Source=" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "posdata.s3db"); }
        }

        public static string MasterConnectionString
        {
            get { return "Data Source=" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "masterForm"); }
        }

        public static DataBaseType DbTypeConfig
        {
            get { return DataBaseType.SQLite; }
        }
    }
}
