/*
 * Inserts notices with a title, content, send time and sender, and reads recent notices, through a
 * directly created notice service. Both results are returned unchanged.
 */
using System;
using System.Data;
using Calmebex.PosDAL.Sqllit;
using Calmebex.PosModel;

using Calmebex.PosDAL.IDAL;

namespace Calmebex.PosBLL
{
   public  class SysGongGao
    {
        private static  ISysGongGao Service = new GongGao();
       /// <summary>
       /// 发送公告
       /// </summary>
       /// <param name="title">标题</param>
       /// <param name="content">内容</param>
       /// <param name="sendtime">发送时间</param>
       /// <param name="FullName">发送人</param>
       /// <returns></returns>
        public static bool Insert(string title, string content,DateTime sendtime,string FullName)
        {
            return Service.Insert(title, content, sendtime, FullName);
        }
        /// <summary>
        /// 获取最近的5天的公告
        /// </summary>
        /// <returns></returns>
        public static DataTable GetTop5Day()
        {
            // Which notices count as recent is decided inside the service.
            return Service.GetTop5Day(); 
        }
    }
}
