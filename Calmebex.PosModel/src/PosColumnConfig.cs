/*
 * Holds one column-display setting for an ETypeID and PosID pair; Display is an int, so values
 * other than on and off can be stored.
 */
namespace Calmebex.PosModel
{
    /// <summary>
    /// 前台界面列设置（PosColumnConfig），从服务器下载后按属性名同步到本地表
    /// </summary>
    public class PosColumnConfig
    {
        public int ID { get; set; }
        public string ETypeID { get; set; }
        public int PosID { get; set; }
        public string ColumnName { get; set; }
        public int Display { get; set; }
    }
}
