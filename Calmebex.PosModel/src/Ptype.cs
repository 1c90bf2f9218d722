namespace Calmebex.PosModel
{
    /// <summary>
    /// 商品；只作为 IPtypeService.GetPtypeList 的元素类型出现，没有成员被读写
    /// </summary>
    public class Ptype
    {
    }
}
