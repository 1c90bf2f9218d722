/*
 * Maps between DataTable rows and objects by matching column names to public property names
 * through reflection. ConvertToModel builds one T per row and fills each writable property that
 * has a same-named column holding a non-null value. ListToDataTable goes the other way, building
 * one column per property of the first element and one row per element. Neither method keeps state
 * between calls.
 */
namespace Calmebex.PosDataDown
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Reflection;

    /// <summary>
    /// The new() constraint is what lets ConvertToModel create an object for each row.
    /// </summary>
    public class ModelConvertHelper<T> where T : new()
    {
        public static IList<T> ConvertToModel(DataTable dt)
        {
            IList<T> resultList = new List<T>();
            Type modelType = typeof(T);
            string tempName;
            T entity;
            foreach (DataRow dr in dt.Rows)
            {

                // For a reference type, default(T) is null, so a new T is created for each row.
                // For a value type, default(T) is not null, so the default value is used instead.
                entity = (entity = default(T)) != null ? default(T) : new T();

                // Properties come from the entity's runtime type, and a column with no matching
                // property is ignored.
                foreach (PropertyInfo info in entity.GetType().GetProperties())
                {
                    tempName = info.Name;
                    if (dt.Columns.Contains(tempName))
                    {
                        //判断此属性是否有Set
                        if (!info.CanWrite)
                        {
                            continue;
                        }
                        object value = dr[tempName];
                        // A DBNull cell leaves the property at its initial value. SetValue does no
                        // conversion, so an Int64 column feeding an int property throws
                        // ArgumentException.
                        if (value != DBNull.Value)
                            info.SetValue(entity, value, null);
                    }
                }
                resultList.Add(entity);
            }
            return resultList;
        }

        /// <summary>    
        /// 通用的List泛型转换成Datatable类型；    
        /// 需要用到反射，动态获取对象的类型。
        /// </summary>    
        public static DataTable ListToDataTable<T>(List<T> entitys)
        {
            // The method declares its own type parameter, separate from the class's T. It rejects
            // a null or empty list because the columns come from the first element.
            if (entitys == null || entitys.Count < 1)
            {
                throw new Exception("需转换的集合为空");
            }

            //取出第一个实体的所有Propertie    
            Type entityType = entitys[0].GetType();
            PropertyInfo[] entityProperties = entityType.GetProperties();

            // 定义DataTable    
            DataTable dt = new DataTable();

            for (int i = 0; i < entityProperties.Length; i++)
            {
                // Columns are added without a data type, so every column has the default type
                // string.
                dt.Columns.Add(entityProperties[i].Name);
            }

            foreach (T entity in entitys)
            {
                object entityType1 = entity;
                // Every element must have exactly the first element's runtime type, so even a
                // derived instance in the list throws here.
                if (entityType1.GetType() != entityType)
                {
                    throw new Exception("要转换的集合元素类型不一致");
                }
                object[] entityValues = new object[entityProperties.Length];
                for (int i = 0; i < entityProperties.Length; i++)
                {
                    entityValues[i] = entityProperties[i].GetValue(entityType1, null);
                }
                dt.Rows.Add(entityValues);
            }
            return dt;
        }
    }
}
