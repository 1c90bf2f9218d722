using System.Data;
namespace Calmebex.PosDAL.IDAL
{
    /// <summary>
    /// Login, the second check against the local admin password, and draft-bill cleanup.
    /// </summary>
    public interface ILoginService
    {
        /// <summary>
        /// Rows of the user that matches the code and password.
        /// </summary>
        DataTable Login(string UserCode, string PassWord);
        /// <summary>
        /// 判断用户是否有其他选中的未检查草稿
        /// </summary>
        /// <param name="Eid"></param>
        /// <returns></returns>
        bool CheckNotSelfDarftBill(string Eid);

        /// <summary>
        /// 如果draft=true,则会删除草稿
        /// 默认before=true,draftbeforeday=3，意思就是删除指定天数之前的草稿
        /// 如果draft=true before=false，则删除3天内的草稿
        /// 
        /// </summary>
        void DeleteDraftBill();

        /// <summary>
        /// 删除别人保留的现在已经选中的草稿
        /// </summary>
        /// <param name="EId"></param>
        void DeleteOtherDraftBill(string EId);
        /// <summary>
        /// 用数据库的本地密码再验证一次，防止pos机被强制更换了管理员
        /// </summary>
        /// <param name="FullName"></param>
        /// <param name="PassWord"></param>
        /// <returns></returns>
        DataRow LoginMaster(string FullName, string PassWord);
    }
}
