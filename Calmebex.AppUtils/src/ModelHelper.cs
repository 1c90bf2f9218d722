/*
 * Maps a DataTable, a single DataRow or a dictionary onto new instances of a class by public field
 * and property name. Each public entry point wraps its source in a value provider and calls the
 * internal CreateModel. CreateModel builds the instance with Activator, gets the type's binders,
 * and passes each binder the provider's value for that binder's ModelName. Binders for a type are
 * built by reflection on first use and cached in a static dictionary keyed by the type's full
 * name.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;

namespace Calmebex.AppUtils
{
    /// <summary> 
    /// 获取T类的属性和字段方法
    /// </summary> 
    internal interface IMemberBinder
    {
        string ModelName { get; }
        void BindValue(object instance, object value);
    }
    /// <summary>
    /// 获取表格值
    /// </summary>
    internal interface IValueProvider
    {
        object GetValue(string key);
    }
    public static class ModelHelper
    {
        /// <summary>
        /// 首次访问对象加载的缓存对象
        /// </summary>
        static Dictionary<string, List<IMemberBinder>> IBinderCaches = new Dictionary<string, List<IMemberBinder>>();

        /// <summary>
        /// 转换datatable的对象集合为强类型对象集合
        /// </summary>
        /// <typeparam name="T">转换的类型</typeparam>
        /// <param name="source">转换的原对象</param>
        /// <returns>转换后的对象</returns>
        public static List<T> CreateModelCollection<T>(DataTable source) where T : class, new()
        {
            // A null or empty table yields null rather than an empty list, so callers must check
            // for null before iterating.
            if (source == null || source.Rows.Count == 0) return null;
            List<T> modelList = new List<T>();
            Type modelType = typeof(T);
            for (int i = 0; i < source.Rows.Count; i++)
            {
                DataRow item = source.Rows[i];
                T model = ModelHelper.CreateModel(new DataRowValueProvider(item), modelType) as T;
                if (model != null)
                    modelList.Add(model);
            }
            return modelList;
        }
        /// <summary>
        /// 根据字典对象集合创建强类型对象
        /// </summary>
        /// <typeparam name="T">显示的对象类型</typeparam>
        /// <param name="source">字典数据集合</param>
        /// <returns>强类型List对象</returns>
        public static T CreateModel<T>(Dictionary<string, object> source) where T : class, new()
        {
            // A null dictionary gives null, because T is constrained to a class.
            if (source == null)
                return default(T);
            return ModelHelper.CreateModel(new DictionaryValueProvider(source), typeof(T)) as T;
        }
        /// <summary>
        /// 根据DataRow数据创建强类型对象
        /// </summary>
        /// <typeparam name="T">显示对象类型</typeparam>
        /// <param name="source">数据对象</param>
        /// <returns>强类型对象</returns>
        public static T CreateModel<T>(DataRow source) where T : class, new()
        {
            if (source == null)
                return default(T);
            return ModelHelper.CreateModel(new DataRowValueProvider(source), typeof(T)) as T;
        }
        #region 从 值提供器转换成强类型对象
        /// <summary>
        /// 从 值提供器转换成强类型对象
        /// </summary>
        /// <param name="valueProvider"></param>
        /// <param name="modelType"></param>
        /// <returns></returns>
        internal static object CreateModel(IValueProvider valueProvider, Type modelType)
        {
            List<IMemberBinder> binders = GetMbInfoBinders(modelType);
            // Needs a public parameterless constructor, which the new() constraint on every public
            // entry point guarantees.
            object model = Activator.CreateInstance(modelType);
            BindContext context = new BindContext
            {
                Model = model,
                Binders = binders,
                ValueProvider = valueProvider
            };
            BindModel(context);
            return model;
        }
        /// <summary>
        /// 数据绑定
        /// </summary>
        /// <param name="context"></param>
        static void BindModel(BindContext context)
        {
            foreach (IMemberBinder binder in context.Binders)
            {
                // Every cached binder is called for every model, and the provider's result is
                // passed on as-is, so how a missing key is handled is decided by the provider and
                // binder.
                binder.BindValue(context.Model, context.ValueProvider.GetValue(binder.ModelName));
            }
        }
        /// <summary>
        /// 获取IMemberBinder集合
        /// </summary>
        /// <param name="modelType"></param>
        /// <returns></returns>
        static List<IMemberBinder> GetMbInfoBinders(Type modelType)
        {
            // The lock covers the whole check-and-build block, so two threads cannot build the
            // same type's binders at once. An entry stored as null is rebuilt.
            List<IMemberBinder> binders;
            // The cache is a plain Dictionary keyed by full type name, and every access to it
            // holds a lock on the dictionary itself.
            lock (IBinderCaches)
            if (IBinderCaches.ContainsKey(modelType.FullName) && IBinderCaches[modelType.FullName] != null)
            {
                //非第一次使用，直接返回缓存对象中的元数据信息集合
                binders = IBinderCaches[modelType.FullName];
            }
            else
            {
                binders = new List<IMemberBinder>();
                // GetMembers also returns methods, constructors and events; only members reporting
                // Field or Property get a binder, and the rest are skipped below.
                MemberInfo[] memberInfos = modelType.GetMembers(BindingFlags.Instance | BindingFlags.Public);
                foreach (MemberInfo memberInfo in memberInfos)
                {
                    IMemberBinder binder = null;
                    if (memberInfo.MemberType == MemberTypes.Field)//field数据信息
                        binder = new FieldInfoBinder(memberInfo);
                    else if (memberInfo.MemberType == MemberTypes.Property)//属性的数据信息
                        binder = new PropertyBinder(memberInfo);
                    if (binder != null)
                    {
                        binders.Add(binder);
                    }
                }
                //加入缓存对象统一管理
                IBinderCaches[modelType.FullName] = binders;
            }
            // The cached list itself is returned and shared by all later calls for the type, so
            // changing it changes binding for every caller.
            return binders;
        }
        #endregion
    }
}
