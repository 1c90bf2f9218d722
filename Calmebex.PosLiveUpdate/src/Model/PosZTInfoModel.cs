/*
 * Plain data holder with no logic for one configuration entry: service URL, server and POS
 * database names, branch code, POS id, two flags, creation time and an integer update marker.
 */
using System;

namespace Calmebex.PosModel
{
    public class PosZTInfoModel
    {
        public string WebServiceUrl { get; set; }

        public string ServerDbName { get; set; }

        public string ServerZTName { get; set; }

        public string PosDbName { get; set; }

        public string BranchCode { get; set; }

        public int PosId { get; set; }

        public bool IsUseing { get; set; }

        public bool IsSelect { get; set; }

        public DateTime CreateTime { get; set; }

        public int IsNewUpdate { get; set; }
    }
}
