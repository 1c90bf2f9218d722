/*
 * Carries an operator name with the old and new password strings for a password change; nothing
 * here compares or checks them.
 */
namespace Calmebex.PosModel
{
    /// <summary>
    /// 后台操作员（operator），改密码用
    /// </summary>
    public class Operator
    {
        public string FullName { get; set; }

        /// <summary>
        /// 新密码（明文，保存时加密）
        /// </summary>
        public string Password { get; set; }

        public string OldPassword { get; set; }
    }
}
