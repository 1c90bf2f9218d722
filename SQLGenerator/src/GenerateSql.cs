/*
 * Selects a version class by reflection and returns the SQL it builds. GetSqlFromDLL asks
 * GetCurrentVersionClassName for a class in this class's own namespace whose PosVersion and
 * PosVersionSuffix constants equal the requested pair. RunClassForGenerateSQL then creates that
 * class and invokes GeneratePosSql or GenerateMasterPosSql on it. Classes in nested namespaces,
 * such as the table classes, are never candidates.
 */
using Calmebex.AppUtils.Logging;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;

namespace SQLGenerator
{
    public class GenerateSql
    {
        /// <summary>
        /// 获取已生成的SQL
        /// </summary>
        /// <param name="_newPosVersion">POS目标版本</param>
        /// <param name="_newPosVersionSuffix">POS目标版本后缀</param>
        /// <param name="sqlType">POS的传 POS，MASTER_POS的传 MASTER_POS</param>
        /// <returns></returns>
        public StringBuilder GetSqlFromDLL(string _newPosVersion, string _newPosVersionSuffix, string sqlType)
        {
            //根据需要升级的版本号，找到对应的版本类
            string className = GetCurrentVersionClassName(_newPosVersion, _newPosVersionSuffix);
            // An empty name means no class carries the requested pair, so the empty builder is
            // returned without any reflection.
            if (string.IsNullOrEmpty(className))
                return new StringBuilder();//返回空

            //生成SQL 需要升级到的版本类的方法
            StringBuilder updateSql = RunClassForGenerateSQL(className, sqlType);

            return updateSql;
        }

        private string GetCurrentVersionClassName(string _newPosVersion, string _newPosVersionSuffix)
        {
            List<string> classList = GetClasses(this.GetType().Namespace);
            const string PosVersion = "PosVersion";
            const string PosVersionSuffix = "PosVersionSuffix";
            string className = "";
            foreach (string c in classList)
            {
                Type type = Type.GetType(this.GetType().Namespace + "." + c);
                // GetFields with no flags includes public static fields, so public const fields
                // are found; GetValue ignores its object argument for static fields.
                FieldInfo[] fields = type.GetFields();
                string posVersion = "";
                string posVersionSuffix = "";
                foreach (FieldInfo i in fields)
                {
                    if (i.Name == PosVersion)
                    {
                        posVersion = i.GetValue("").ToString();
                    }
                    if (i.Name == PosVersionSuffix)
                    {
                        posVersionSuffix = i.GetValue("").ToString();
                    }
                }
                // Both values must match exactly: 1.0 with 0.94 selects UpdateSqlGenerator and 0.0
                // with 0.0 selects ClassDemo, while a class lacking the fields compares as two
                // empty strings.
                if (_newPosVersion == posVersion && _newPosVersionSuffix == posVersionSuffix)
                {
                    className = c;
                    // The first match wins, in the order GetTypes returns the types.
                    break;
                }
            }
            return className;
        }

        /// <summary>
        /// 根据命名空间得到对应的名字
        /// </summary>
        /// <param name="nameSpace"></param>
        /// <returns></returns>
        private List<string> GetClasses(string nameSpace)
        {
            Assembly asm = Assembly.GetExecutingAssembly();
            List<string> namespaceList = new List<string>();
            foreach (Type type in asm.GetTypes())
            {
                // The namespace must match exactly, and the name checked for exclusion has no
                // namespace prefix.
                if (type.Namespace == nameSpace && !isExcludeClass(type.Name))
                    namespaceList.Add(type.Name);
            }
            return namespaceList;
        }

        /// <summary>
        /// 判断是否是需要排除的类名
        /// </summary>
        /// <param name="typeName"></param>
        /// <returns></returns>
        private bool isExcludeClass(string typeName)
        {
            string[] excludeArray = { "SQLGenerator" };
            foreach (string cn in excludeArray)
            {
                if (typeName == cn) return true;
            }
            return false;
        }

        /// <summary>
        /// 运行版本类，生成SQl
        /// </summary>
        /// <param name="className"></param>
        /// <returns></returns>
        private StringBuilder RunClassForGenerateSQL(string className, string sqlType)
        {
            string methodName = string.Empty;
            // The comparison is case-sensitive; any other value, including null, selects
            // GenerateMasterPosSql.
            if (sqlType == "POS")
                methodName = "GeneratePosSql";
            else
                methodName = "GenerateMasterPosSql";
            Type type = Type.GetType(this.GetType().Namespace + "." + className);
            // Invoke passes no arguments, so the method must be a parameterless instance method;
            // non-public methods are accepted too.
            MethodInfo method = type.GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            var sqlClass = Activator.CreateInstance(type);
            StringBuilder updateSql = new StringBuilder();
            // Append(object) copies the text of the returned builder, and a null return appends
            // nothing. CreateInstance above needs a parameterless constructor.
            updateSql.Append(method.Invoke(sqlClass, null));
            return updateSql;
        }
    }
}
