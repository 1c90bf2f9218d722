namespace Calmebex.PosModel
{
    /// <summary>
    /// 多账户付款记录；只作为 IPosMulAccount.GetData 的元素类型出现，没有成员被读写
    /// </summary>
    public class PosMulAccount
    {
    }
}
