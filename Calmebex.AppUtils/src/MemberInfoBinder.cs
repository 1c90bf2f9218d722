/*
 * Shared base for field and property binders. Each subclass supplies the member's declared type;
 * the base unwraps Nullable<T>, decides through CanBind whether that type counts as simple, and
 * converts raw values with ChangeValueType. Subclasses convert only when CanBind holds and
 * otherwise assign on an exact type match.
 */
using System;
using System.Reflection;

namespace Calmebex.AppUtils
{
    /// <summary>
    /// 属性，字段通用绑据处理器
    /// </summary>
    internal abstract class MemberInfoBinder : IMemberBinder
    {
        /// <summary>
        /// String类型
        /// </summary>
        protected static Type StringType = typeof(string);
        /// <summary>
        /// DateTime类型
        /// </summary>
        protected static Type DateTimeType = typeof(DateTime);
        /// <summary>
        /// 可空类型
        /// </summary>
        protected static Type NullableType = typeof(Nullable<>);
        /// <summary>
        /// Bool类型
        /// </summary>
        protected static Type BoolType = typeof(bool);
        /// <summary>
        /// Decmail类型
        /// </summary>
        protected static Type DecmailType = typeof(decimal);
        /// <summary>
        /// 成员（Field或Propert）
        /// </summary>
        public MemberInfo Member { get; private set; }

        public MemberInfoBinder(MemberInfo member)
        {
            // Rejects a null member up front with a NullReferenceException, so Member is set for
            // the life of the binder.
            if (member == null)
            {
                throw new NullReferenceException("MemberInfo Null");
            }
            this.Member = member;
        }
        
        /// <summary>
        /// 判断给定Member值类型是否nullable类型
        /// </summary>
        /// <returns></returns>
        public bool IsNullable
        {
            get
            {
                // For example, a member of type int? has the generic definition Nullable<>, so
                // this is true, while int or string gives false.
                return ValueType != null && (ValueType.IsGenericType && ValueType.GetGenericTypeDefinition() == NullableType);
            }
        }

        /// <summary>
        /// 模型名(Field或Property名)
        /// </summary>
        public string ModelName
        {
            get
            {
                if (Member == null)
                    return string.Empty;
                return this.Member.Name;
            }
        }

        /// <summary>
        /// 如Nullable，返回对应的值类型，否则返回ValueType
        /// </summary>
        /// <returns></returns>
        public virtual Type UnderlyingType
        {
            get
            {
                // int? unwraps to int through its single generic argument; a non-nullable or null
                // ValueType passes through unchanged.
                return IsNullable ? ValueType.GetGenericArguments()[0] : ValueType;
            }
        }

        public virtual bool CanBind()
        {
            // 为啥要检查值类型！！！
            // 如果是不是基类，同时它是值类型，这不能进
            return !((UnderlyingType == null || (!UnderlyingType.IsPrimitive && !UnderlyingType.IsEnum)) && (UnderlyingType != DateTimeType && UnderlyingType != DecmailType)) || UnderlyingType == StringType;
        }

        /// <summary>
        /// 字段类型(属性的话为PropertyType，字段的话为FieldType)
        /// </summary>
        protected abstract Type ValueType { get; }

        /// <summary>
        /// 转换成目标类型
        /// </summary>
        /// <param name="value"></param>
        /// <param name="valueType"></param>
        /// <returns></returns>
        protected object ChangeValueType(object value, Type valueType)
        {
            if (valueType == BoolType)
            {
                return ChangeBollValueType(value);
            }
            else if (valueType == DateTimeType)
            {
                return ChangeDateTimeValueType(value);
            }
            else if (valueType.IsValueType && string.IsNullOrEmpty(value.ToString()))
            {
                return Activator.CreateInstance(valueType);
            }
            else if (valueType.IsEnum)
            {
                return Enum.Parse(valueType, value.ToString());
            }
            // Remaining types go through Convert.ChangeType, which throws on text it cannot parse,
            // such as "abc" to int.
            return Convert.ChangeType(value, valueType);
        }

        /// <summary>
        /// 转化成DateTime类型
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private object ChangeDateTimeValueType(object value)
        {
            if (value == null)
            {
                value = DateTime.MinValue;
            }
            DateTime dtime;
            // A failed parse leaves dtime at default(DateTime), so unparsable or empty text binds
            // as DateTime.MinValue, the same result as a null input.
            DateTime.TryParse(value.ToString(), out dtime);
            return dtime;
        }

        /// <summary>
        /// 转换Boll类型
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private object ChangeBollValueType(object value)
        {
            if (value == null)
                value = false;
            // Only "1" or "true" in any case give true; "0", "yes" or anything else give false.
            if (value.ToString() == "1" || value.ToString().ToLower() == "true")
                value = true;
            else
                value = false;
            return value;
        }
        /// <summary>
        /// 绑定值
        /// </summary>
        /// <param name="instance"></param>
        /// <param name="value"></param>
        public abstract void BindValue(object instance, object value);
    }
}
