using System;

namespace Calmebex.AppUtils
{
    /// <summary>
    /// 提交数据的类型
    /// </summary>
    public enum PostDataType
    {
        /// <summary>
        /// Explicit values keep the numbers stable when these enums are stored or passed as
        /// integers.
        /// </summary>
        String = 0,
        Byte = 1,
        FilePath = 2
    }
    /// <summary>
    /// 返回Cookie的类型
    /// </summary>
    public enum ResultCookieType
    {
        String = 0,
        CookieCollection = 1
    }
    /// <summary>
    /// 返回数据的类型
    /// </summary>
    public enum ResultType
    {
        String = 0,
        Byte = 1
    }
}
