using System.Collections.Generic;

namespace Calmebex.PosModel
{
    /// <summary>
    /// 流水号配置：PosFlowNoConfig 的一行加上它的前缀设置。
    /// The row columns stay in PosFlowNoConfig, which the data download also turns into a table
    /// column by column, so the list below must not sit there.
    /// </summary>
    public class PosFlowNoConfigModel : PosFlowNoConfig
    {
        /// <summary>
        /// 当前单据的流水号前缀
        /// </summary>
        public string Prefix { get; set; }

        /// <summary>
        /// 前缀设置，按 PrefixCode 排序；没有配置时为空列表
        /// </summary>
        public List<PosFlowNoPrefix> PosFlowNoPrefixList { get; set; }

        public PosFlowNoConfigModel()
        {
            PosFlowNoPrefixList = new List<PosFlowNoPrefix>();
        }
    }
}
