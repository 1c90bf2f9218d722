namespace Calmebex.AppUtils
{
    /// <summary>
    ///     Provides state change notification for network connectivity.
    /// </summary>
    public delegate void NetWorkStateChangeHander<T>(object obj, T e);
}
