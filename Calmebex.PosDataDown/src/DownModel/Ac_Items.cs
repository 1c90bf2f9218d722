/*
 * Holds one record of eight values as a plain data object whose properties read and write private
 * fields with no checks or conversions.
 */
namespace Calmebex.PosDataDown.DownModel
{
    /// <summary>
    /// Until a caller assigns them, every string field is null and both int fields are zero.
    /// </summary>
    public class Ac_Items
    {
        private int nid;

        public int Nid
        {
            get { return nid; }
            set { nid = value; }
        }
        private string userCode;

        public string UserCode
        {
            get { return userCode; }
            set { userCode = value; }
        }
        private string fullName;

        public string FullName
        {
            get { return fullName; }
            set { fullName = value; }
        }
        private string name;

        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        private string createBank;

        public string CreateBank
        {
            get { return createBank; }
            set { createBank = value; }
        }
        private string bankType;

        public string BankType
        {
            get { return bankType; }
            set { bankType = value; }
        }
        /// <summary>
        /// This is an int rather than a bool, so any integer is stored as given, and nothing here
        /// limits it to zero or one.
        /// </summary>
        private int isBank;

        public int IsBank
        {
            get { return isBank; }
            set { isBank = value; }
        }
        private string typeName;

        public string TypeName
        {
            get { return typeName; }
            set { typeName = value; }
        }
    }
}
