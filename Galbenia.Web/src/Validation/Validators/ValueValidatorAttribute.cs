/*
 * Lets an attribute on a member build a server-side Validator for the member's type and gather
 * properties for a client-side validator object. RangeValidator<T> wraps a RangeChecker<T> and
 * formats range messages. RangeAttribute.ConvertBound turns bound text into typed values.
 * ValidatorArgumentsValidatorHelper rejects null or reversed bounds before they are used.
 */
using System;
using System.ComponentModel;
using Galbenia.Web.Script;

namespace Galbenia.Web.Validation.Validators {
	/// <summary>
	/// 成员上的验证属性：为成员的值创建验证器，并给出客户端验证对象的类型名和属性。
	/// </summary>
	public abstract class ValueValidatorAttribute : Attribute {
		/// <summary>
		/// Filled only through AddScriptProperty, which InitScript implementations call; a repeated
		/// name keeps the last value.
		/// </summary>
		private readonly HashObject scriptProperties = new HashObject();

		/// <summary>是否反过来验证（值符合条件才算不通过）。</summary>
		public bool Negated { get; set; }

		/// <summary>
		/// Builds a new validator on every call; ValidationManager calls it once per attribute per
		/// validated member.
		/// </summary>
		internal Validator CreateValidator(Type targetType) {
			return DoCreateValidator(targetType);
		}

		protected abstract Validator DoCreateValidator(Type targetType);

		/// <summary>客户端验证对象的类型名（页面引擎把它和脚本属性写到页面上；页面引擎不在本框架片段中）。</summary>
		protected abstract string GetScriptTypeName();

		/// <summary>用 AddScriptProperty 给出客户端验证对象的属性。</summary>
		protected abstract void InitScript();

		protected void AddScriptProperty(string name, object value) {
			scriptProperties[name] = value;
		}

		/// <summary>值等于默认值时不写出。</summary>
		protected void AddScriptProperty(string name, object value, object defaultValue) {
			// The static object.Equals handles null on either side, and boxed values compare by
			// value, so value 0 with default 0 is left out.
			if (!Equals(value, defaultValue))
				AddScriptProperty(name, value);
		}
	}

	/// <summary>
	/// 验证值是否在范围内；不比较的边界（Ignore）不限制。
	/// </summary>
	public abstract class RangeValidator<T> : Validator where T : IComparable {
		/// <summary>
		/// Holds the bounds and their types; GetMessage reads the bounds from here for the message.
		/// </summary>
		protected readonly RangeChecker<T> rangeChecker;

		protected RangeValidator(T lowerBound, RangeBoundaryType lowerBoundType, T upperBound, RangeBoundaryType upperBoundType, string messageTemplate, bool negated)
			: base(messageTemplate, negated) {
			rangeChecker = new RangeChecker<T>(lowerBound, lowerBoundType, upperBound, upperBoundType);
		}

		protected override bool IsMatch(object target) {
			// The target must be a T: a value of another type throws InvalidCastException, and
			// null with a value-type T throws when unboxed.
			return rangeChecker.IsInRange((T)target);
		}

		/// <summary>信息模板的参数：{0} 被验证项，{1} 下界，{2} 上界，{3} 值。</summary>
		protected override string GetMessage(object target, string key) {
			// For a key "age" with bounds 1 and 10, the default message fills in "age", 1 and 10;
			// {3} is available to custom templates only.
			return string.Format(MessageTemplate, GetTag(key), rangeChecker.LowerBound, rangeChecker.UpperBound, target);
		}

		protected override string DefaultNonNegatedMessageTemplate {
			get { return "“{0}”必须在“{1}”和“{2}”之间"; }
		}

		protected override string DefaultNegatedMessageTemplate {
			get { return "“{0}”不能在“{1}”和“{2}”之间"; }
		}
	}

	public sealed class RangeChecker<T> where T : IComparable {
		public readonly T LowerBound;
		public readonly RangeBoundaryType LowerBoundType;
		public readonly T UpperBound;
		public readonly RangeBoundaryType UpperBoundType;

		internal RangeChecker(T lowerBound, RangeBoundaryType lowerBoundType, T upperBound, RangeBoundaryType upperBoundType) {
			LowerBound = lowerBound;
			LowerBoundType = lowerBoundType;
			UpperBound = upperBound;
			UpperBoundType = upperBoundType;
		}

		/// <summary>null 值小于任何边界。</summary>
		internal bool IsInRange(T target) {
			// Ignore sets -1 or 1 so that side always passes. For example, lower 1 Inclusive,
			// upper 10 Exclusive and target 10 gives lower -1, which passes, and upper 0 with
			// Exclusive, which fails.
			int lower = LowerBoundType == RangeBoundaryType.Ignore ? -1 : LowerBound.CompareTo(target);
			int upper = UpperBoundType == RangeBoundaryType.Ignore ? 1 : UpperBound.CompareTo(target);
			return (lower < 0 || (lower == 0 && LowerBoundType == RangeBoundaryType.Inclusive))
				&& (upper > 0 || (upper == 0 && UpperBoundType == RangeBoundaryType.Inclusive));
		}
	}

	/// <summary>
	/// 范围验证属性（本框架片段中只有其边界的转换）。
	/// </summary>
	internal static class RangeAttribute {
		/// <summary>把文字写的边界转换为 boundType 类型的值（按固定区域性）。</summary>
		internal static IComparable ConvertBound(Type boundType, string bound, string boundParameter) {
			try {
				// Conversion uses the invariant culture, so "1.5" for a double means 1.5 whatever
				// the server culture is.
				return (IComparable)TypeDescriptor.GetConverter(boundType).ConvertFromInvariantString(bound);
			}
			catch (Exception ex) {
				// Any conversion failure is rethrown as ArgumentException naming the bound
				// parameter, with the original error kept as the inner exception.
				throw new ArgumentException(string.Format("边界“{0}”不能转换为 {1}", bound, boundType.FullName), boundParameter, ex);
			}
		}
	}

	internal static class ValidatorArgumentsValidatorHelper {
		/// <summary>要比较的边界不能为 null，两边都比较时下界不能大于上界。</summary>
		internal static void ValidateRangeValidator(IComparable lowerBound, RangeBoundaryType lowerBoundType, IComparable upperBound, RangeBoundaryType upperBoundType) {
			// The null checks run before CompareTo so that it is never called on a null lower
			// bound; an ignored bound may be null.
			if (lowerBoundType != RangeBoundaryType.Ignore && lowerBound == null)
				throw new ArgumentNullException("lowerBound");
			if (upperBoundType != RangeBoundaryType.Ignore && upperBound == null)
				throw new ArgumentNullException("upperBound");
			// Equal bounds are allowed; lower 5 with upper 3 throws when both sides are compared.
			if (lowerBoundType != RangeBoundaryType.Ignore && upperBoundType != RangeBoundaryType.Ignore && lowerBound.CompareTo(upperBound) > 0)
				throw new ArgumentException("下界大于上界", "lowerBound");
		}
	}
}
