/*
 * Pairs a table name with a list of rows of reference type T.
 */
namespace Calmebex.PosDataDown
{
    using System.Collections.Generic;

    internal class BaseModel<T> where T: class
    {
        public string TableName { get; set; }

        public List<T> table { get; set; }
    }
}
