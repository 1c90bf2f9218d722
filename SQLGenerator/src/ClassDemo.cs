/*
 * Sample version class: GenerateSql picks it when the requested version pair is 0.0 and 0.0,
 * creates it with its default constructor and calls one of its two builder methods by name.
 */
using System.Linq;
using System.Text;

namespace SQLGenerator
{
    /// <summary>
    /// 这是个demo类，你可以复制这个类，进行修改为你要执行的sql
    /// </summary>
    class ClassDemo
    {
        public const string PosVersion = "0.0";//程序原则上必须要有2个版本号，数字就行，若不便于理解可自定义字符串
        public const string PosVersionSuffix = "0.0";
        public StringBuilder GeneratePosSql()//这个方法名不可以改，代码里会反射到指定的方法，如果没有建议直接返回空
        {
            return new StringBuilder().Append("insert into Ac_Currency VALUES(6,'005','欧元1',8.24,0)");
        }
        public StringBuilder GenerateMasterPosSql()//这个方法名不可以改，代码里会反射到指定的方法，如果没有建议直接返回空
        {
            return new StringBuilder().Append("");
        }
    }
}
