/*
 * Four settable properties and no behaviour; renaming a property changes which local column it
 * syncs with.
 */
namespace Calmebex.PosModel
{
    /// <summary>
    /// 往来单位（BType），从服务器下载后按属性名同步到本地表
    /// </summary>
    public class BType
    {
        public int bid { get; set; }
        public string usercode { get; set; }
        public string fullname { get; set; }
        public string btypeid { get; set; }
    }
}
