/*
 * Writes a value into a field by reflection. Simple types (primitives, enums, string, DateTime,
 * decimal and their nullable forms) are converted to the field's underlying type, while any other
 * type is assigned only when the value's runtime type equals it exactly.
 */
using System;
using System.Reflection;

namespace Calmebex.AppUtils
{
    /// <summary>
    /// FieldInfo绑据器
    /// </summary>
    internal class FieldInfoBinder : MemberInfoBinder
    {
        /// <summary>
        /// 数据项
        /// </summary>
        public FieldInfo Field { get; private set; }

        public FieldInfoBinder(MemberInfo member)
            : base(member)
        {
            Field = member as FieldInfo;
        }

        protected override Type ValueType
        {
            get { return Field == null ? null : Field.FieldType; }
        }

        public override void BindValue(object instance, object value)
        {
            // A null value leaves the field untouched rather than clearing it.
            if (Field == null || value == null)
                return;
            //判断类型
            if (CanBind())
            {//普通值类型
                Field.SetValue(instance, ChangeValueType(value, UnderlyingType));
            }
            else if (value.GetType() == UnderlyingType)///值类型
                Field.SetValue(instance, value);
        }
    }
}
