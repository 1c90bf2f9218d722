/*
 * Declares delegate and value types for loading config data, cached values with timeout and
 * expiry, cache status, and network state callbacks.
 */
using System;

namespace Calmebex.AppUtils
{ 
   public delegate object GetConfigData();
   public struct CacheValueField
   {
       public Object Value;
       public double timeOut;
       public DateTime ExpiresTime;
   }
   public enum CacheStatus
   {
       NoExists=0,
       Normal=1,
       Expires=2
   }
   public delegate CacheValueField ExpiresFunction();
    /// <summary>
    /// 网络状态发生改变
    /// </summary>
    public delegate void ResultState(bool httpState);
}
