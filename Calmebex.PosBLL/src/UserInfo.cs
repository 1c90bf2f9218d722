/// 使用此静态函数存储登录用户的信息，方便而不繁琐。
namespace Calmebex.PosBLL
{
    using System;
    using Calmebex.PosModel;

    /// <summary>
    /// 用户实例类
    /// </summary>
    public static class UserInfo
    {
        /// <summary>
        /// Holds the current login user; every static property reads through this one object.
        /// </summary>
        private static PosLoginUser loginUser;

        /// <summary>
        /// Starting with an empty user lets the getters return default values before anyone logs
        /// in.
        /// </summary>
        static UserInfo()
        {
            loginUser = new PosLoginUser();
        }

        /// <summary>
        /// 设置登录用户的信息
        /// </summary>
        /// <param name="user">登录用户对象</param>
        public static void SetLoginUser(PosLoginUser user)
        {
            // Replaces the current user; later reads of every property reflect the new object.
            loginUser = user;
        }

        /// <summary>
        /// 清空用户信息
        /// </summary>
        public static void Clear()
        {
            // Resets to an empty user instead of null, so the getters keep working after logout.
            loginUser = new PosLoginUser();
        }

        /// <summary>
        /// 获取用户代码
        /// </summary>
        public static string UserCode
        {
            get { return loginUser.UserCode; }
        }

        /// <summary>
        /// 企业内码
        /// </summary>
        public static int EID
        {
            get { return loginUser.EId; }
        }

        /// <summary>
        /// 企业类型
        /// </summary>
        public static string EtypeID
        {
            get { return loginUser.EtypeId; }
        }

        /// <summary>
        /// 获取名称
        /// </summary>
        public static string FullName
        {
            get { return loginUser.FullName; }
        }

        /// <summary>
        /// 获取密码 
        /// </summary>
        public static string PassWord
        {
            get { return loginUser.PassWord; }
            // Writes the password into the current user object, which SetLoginUser or Clear
            // replace.
            set { loginUser.PassWord = value; }
        }

        /// <summary>
        /// 数据库字符串
        /// </summary>
        public static string DataBase
        {
            get { return loginUser.DataBase; }
        }

        /// <summary>
        /// 经营范围
        /// </summary>
        public static string Lim
        {
            get { return loginUser.Lim; }
        }



        /// <summary>
        /// 登陆时间yyyy-MM-dd hh:mm:ss
        /// </summary>
        public static DateTime LoginTime { get { return loginUser.LoginTime; } }

        /// <summary>
        /// 营业员特价毛利率
        /// </summary>
        public static double MaxPre { get { return loginUser.MaxPre; } }

        /// <summary>
        /// 营业员特价最高毛利率
        /// </summary>
        public static double SaleMinValue { get { return loginUser.SaleMinValue; } }
    }
}
