/*
 * Writes loosely typed values, usually text, into one property or field of an object through
 * reflection. MemberInfoBinder holds the member, finds its declared type and unwraps Nullable<T>,
 * decides whether that type can be converted, and performs the conversion. PropertyBinder and
 * FieldInfoBinder supply the declared type and do the actual set. A caller makes one binder per
 * member and calls BindValue with the target instance. Null values are ignored, and errors from
 * Enum.Parse or Convert.ChangeType reach the caller.
 */
using System;
using System.Windows.Forms;
using System.Reflection;

namespace Calmebex.PosLiveUpdate {
    abstract class MemberInfoBinder : IMemberBinder {
        public MemberInfoBinder(MemberInfo member) {
            // Because of this check, every binder that gets constructed has a non-null Member.
            if (member == null) {
                throw new NullReferenceException("MemberInfo Null");
            }
            this.Member = member;
        }

        public MemberInfo Member { get; private set; }

        /// <summary>
        /// True only for Nullable&lt;T&gt;: an int? member gives true, and a plain int or a string
        /// gives false.
        /// </summary>
        public bool IsNullable {
            get {
                return ValueType != null && ValueType.IsGenericType &&
                    ValueType.GetGenericTypeDefinition() == NullableType;
            }
        }

        public string ModelName {
            get { return Member == null ? string.Empty : Member.Name; }
        }

        /// <summary>
        /// These are compared by reference against UnderlyingType in CanBind and ChangeValueType.
        /// </summary>
        protected static Type StringType = typeof(string);
        protected static Type DateTimeType = typeof(DateTime);
        protected static Type NullableType = typeof(Nullable<>);
        protected static Type BoolType = typeof(bool);
        protected static Type DecmailType = typeof(decimal);

        /// <summary>
        /// Null when the member is not of the subclass's kind; UnderlyingType is then null too, and
        /// CanBind returns false.
        /// </summary>
        protected abstract Type ValueType { get; }

        public virtual Type UnderlyingType {
            get {
                // For example, a DateTime? member yields DateTime, so conversion targets the inner
                // type.
                return this.IsNullable ? ValueType.GetGenericArguments()[0] : ValueType;
            }
        }

        public abstract void BindValue(object instance, object value);

        /// <summary>
        /// Accepts primitives (including bool), enums, DateTime, decimal and string; any other type
        /// is left to the exact-type path in BindValue.
        /// </summary>
        public virtual bool CanBind() {
            return (UnderlyingType != null && 
                (UnderlyingType.IsPrimitive || UnderlyingType.IsEnum)) || UnderlyingType == DateTimeType || UnderlyingType == DecmailType
                || UnderlyingType == StringType;
        }

        /// <summary>
        /// The branch order matters: bool and DateTime get their own parsing before the generic
        /// empty-text rule.
        /// </summary>
        protected object ChangeValueType(object value, Type valueType) {
            if (valueType == BoolType) {
                return ChangeBollValueType(value);
            }
            else if (valueType == DateTimeType) {
                return ChangeDateTimeValueType(value);
            }
            else if (valueType.IsValueType && string.IsNullOrEmpty(value.ToString())) {
                return Activator.CreateInstance(valueType);
            }
            else if (valueType.IsEnum) {
                // Accepts a member name or numeric text, matched case-sensitively; an unknown name
                // throws ArgumentException.
                return Enum.Parse(valueType, value.ToString());
            }
            // Uses the current culture; text that does not fit the type throws FormatException or
            // InvalidCastException.
            return Convert.ChangeType(value, valueType);
        }

        private object ChangeDateTimeValueType(object value) {
            if (value == null) {
                value = DateTime.MinValue;
            }
            DateTime reval;
            // If TryParse fails, reval stays DateTime.MinValue, so bad text never throws here.
            DateTime.TryParse(value.ToString(), out reval);
            return reval;
        }

        private object ChangeBollValueType(object value) {
            if (value == null) value = false;
            // Only "1" or "true" in any letter case becomes true; "yes", "0" or anything else
            // becomes false.
            if (value.ToString() == "1" || value.ToString().ToLower() == "true")
                value = true;
            else
                value = false;
            return value;
        }
    }

    class PropertyBinder : MemberInfoBinder {
        public PropertyBinder(MemberInfo member)
            : base(member) {
                // The `as` cast leaves Property null for a non-property member, which makes
                // BindValue do nothing.
                Property = member as PropertyInfo;
        }

        public PropertyInfo Property { get; private set; }

        protected override Type ValueType {
            get { return this.Property == null ? null : Property.PropertyType; }
        }

        public override void BindValue(object instance, object value) {
            // Null values and properties that have no setter are skipped silently.
            if (this.Property == null || value == null || !this.Property.CanWrite) return;

            // Convertible types go through ChangeValueType; any other value is set only when its
            // runtime type equals UnderlyingType exactly, so subclasses are ignored.
            if (CanBind()) {
                Property.SetValue(instance, ChangeValueType(value, UnderlyingType), null);
            }
            else
                if (value.GetType() == UnderlyingType)
                    Property.SetValue(instance, value, null);
        }
    }

    class FieldInfoBinder : MemberInfoBinder {
        public System.Reflection.FieldInfo Field { get; private set; }

        public FieldInfoBinder(MemberInfo member)
            : base(member) {
            // A non-field member leaves Field null, and BindValue then returns without acting.
            Field = member as FieldInfo;
        }

        protected override Type ValueType {
            get { return this.Field == null ? null : Field.FieldType; }
        }

        public override void BindValue(object instance, object value) {
            // Unlike PropertyBinder, this makes no writability check before SetValue.
            if (this.Field == null || value == null) return;

            if (CanBind()) {
                Field.SetValue(instance, ChangeValueType(value, UnderlyingType));
            }
            else
                if (value.GetType() == UnderlyingType)
                    Field.SetValue(instance, value);
        }
    }
}
