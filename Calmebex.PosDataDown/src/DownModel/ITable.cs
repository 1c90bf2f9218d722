namespace Calmebex.PosDataDown.DownModel
{
    /// <summary>
    /// 下载的数据表行模型
    /// </summary>
    internal interface ITable
    {
    }
}
