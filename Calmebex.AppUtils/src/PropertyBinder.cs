/*
 * Writes a value into a property through its setter, using the shared base rules. Simple types are
 * converted to the unwrapped underlying type, and other types are set only when the value's
 * runtime type matches exactly.
 */
using System;
using System.Reflection;

namespace Calmebex.AppUtils
{
    /// <summary>
    /// 属性绑据成
    /// </summary>
    internal class PropertyBinder : MemberInfoBinder
    {
        /// <summary>
        /// 属性
        /// </summary>
        public PropertyInfo Property { get; private set; }

        public PropertyBinder(MemberInfo member)
            : base(member)
        {
            Property = member as PropertyInfo;
        }

        protected override Type ValueType
        {
            get { return Property == null ? null : Property.PropertyType; }
        }

        public override void BindValue(object instance, object value)
        {
            // Read-only properties and null values are skipped silently, so a missing input never
            // clears an existing value.
            if (Property == null || value == null || !Property.CanWrite)
                return;
            //判断类型
            if (CanBind())
            {//普通值类型
                Property.SetValue(instance, ChangeValueType(value, UnderlyingType), null);
            }
            else if (value.GetType() == UnderlyingType)///值类型
                Property.SetValue(instance, value, null);
        }
    }
}
