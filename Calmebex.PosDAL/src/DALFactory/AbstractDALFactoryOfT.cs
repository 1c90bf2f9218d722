using System;
using Calmebex.Enums;
using Calmebex.AppUtils.Logging;

namespace Calmebex.PosDAL.DALFactory
{
    public class AbstractDALFactory<T> where T : class
    {
        /// <summary>
        /// 程序集名称前缀
        /// </summary>
        /// <returns></returns>
        private static string GetAssembleName()
        {
            string assemblyName = "Calmebex.PosDAL";
            // SQL Server uses the base namespace and SQLite adds ".Sqllit"; any other setting
            // falls back to the base namespace.
            DataBaseType dataBaseType = AppUtils.Settings.DbTypeConfig;
            switch (dataBaseType)
            {
                case DataBaseType.SQLServer:                        
                    break;
                case DataBaseType.SQLite:
                    assemblyName += ".Sqllit";
                    break;
                default: break;
            }
            return assemblyName;
        }

        /// <summary>
        /// 创建对应的对象
        /// </summary>
        /// <param name="className"></param>
        /// <param name="_params"></param>
        /// <returns></returns>
        public static T ChooseFactory(string className, object[] _params)
        {
            string fullClassName = string.Format("{0}.{1}", GetAssembleName(), className);//指定具体类名,程序集名称

            try
            {
                // Type.GetType with a name that is not assembly-qualified only searches the
                // calling assembly and mscorlib, so the implementation must live there.
                Type classType = Type.GetType(fullClassName);
                // Types not found give a null type and the call throws, which is logged and turns
                // into a null result; _params is passed to the constructor.
                return (T)Activator.CreateInstance(classType, _params);
            }
            catch (Exception ex)
            {
                Log.ErrorFormat("严重错误:数据查询接口未出现；未找到类{0}\r\n异常位置{1}",fullClassName,ex.StackTrace);
                return default(T);
            }
        }

        /// <summary>
        /// 创建对应的对象
        /// </summary>
        /// <param name="className"></param>
        /// <returns></returns>
        public static T ChooseFactory(string className)
        {
            return ChooseFactory(className, null);
        }

        /// <summary>
        /// 获取类名，
        /// </summary>
        private static string classNameObj { get { return typeof(T).Name.Substring(1, typeof(T).Name.Length - 1); } }

        /// <summary>
        /// 工厂方法-创建DAL对象
        /// </summary>
        /// <param name="_params"></param>
        /// <returns></returns>
        public static T ChooseFactory(object[] _params)
        {
            return ChooseFactory(AbstractDALFactory<T>.classNameObj, _params);
        }

        /// <summary>
        /// 工厂方法-创建DAL对象
        /// </summary>
        /// <returns></returns>
        public static T ChooseFactory()
        {
            return ChooseFactory(AbstractDALFactory<T>.classNameObj, null);
        }
    }
}
