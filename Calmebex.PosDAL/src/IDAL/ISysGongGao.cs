/*
 * Inserts a notice with title, content, send time and sender, and reads recent ones back.
 */
using System;
using System.Data;

namespace Calmebex.PosDAL.IDAL
{
    public interface ISysGongGao
    {
        bool Insert(string title, string content, DateTime sendtime, string FullName);
        DataTable GetTop5Day();
    }
}
