namespace Calmebex.PosModel
{
    /// <summary>
    /// 日结记录
    /// </summary>
    public class DayBanalcesModel
    {
    }
}
