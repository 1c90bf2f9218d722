/*
 * RangeValidator binds the generic range validator to IComparable, and its constructors fill in
 * defaults down a chain. A lone bound becomes an inclusive upper bound with the lower ignored, two
 * bounds are both inclusive, the message template defaults to null, and negated defaults to false.
 * MinValueValidator keeps only a lower bound, inclusive by default with the upper ignored, and
 * builds its messages from that bound.
 */
using System;

namespace Galbenia.Web.Validation.Validators {
	/// <summary>
	/// <see cref="RangeValidator"/>的具体类。
	/// </summary>
	public class RangeValidator : RangeValidator<IComparable> {
		/// <summary>
		/// 创建并初始化实例。
		/// </summary>
		public RangeValidator(IComparable upperBound)
			: this(null, RangeBoundaryType.Ignore, upperBound, RangeBoundaryType.Inclusive) { }
		/// <summary>
		/// 创建并初始化实例。
		/// </summary>
		public RangeValidator(IComparable lowerBound, IComparable upperBound)
			: this(lowerBound, RangeBoundaryType.Inclusive, upperBound, RangeBoundaryType.Inclusive) { }
		/// <summary>
		/// 创建并初始化实例。
		/// </summary>
		public RangeValidator(IComparable lowerBound, RangeBoundaryType lowerBoundType,
			IComparable upperBound, RangeBoundaryType upperBoundType)
			: this(lowerBound, lowerBoundType, upperBound, upperBoundType, null) { }
		/// <summary>
		/// 创建并初始化实例。
		/// </summary>
		public RangeValidator(IComparable lowerBound, RangeBoundaryType lowerBoundType,
			IComparable upperBound, RangeBoundaryType upperBoundType, bool negated)
			: this(lowerBound, lowerBoundType, upperBound, upperBoundType, null, negated) { }
		/// <summary>
		/// 创建并初始化实例。
		/// </summary>
		public RangeValidator(IComparable lowerBound, RangeBoundaryType lowerBoundType,
			IComparable upperBound, RangeBoundaryType upperBoundType, string messageTemplate)
			: this(lowerBound, lowerBoundType, upperBound, upperBoundType, messageTemplate, false) { }
		/// <summary>
		/// 创建并初始化实例。
		/// </summary>
		public RangeValidator(IComparable lowerBound, RangeBoundaryType lowerBoundType,
			IComparable upperBound, RangeBoundaryType upperBoundType, string messageTemplate, bool negated)
			: base(lowerBound, lowerBoundType, upperBound, upperBoundType, messageTemplate, negated) { }
	}

	/// <summary>
	/// 大于验证器。
	/// </summary>
	public class MinValueValidator : RangeValidator {
		/// <summary>
		/// 创建并初始化实例。
		/// </summary>
		public MinValueValidator(IComparable lowerBound)
			: this(lowerBound, RangeBoundaryType.Inclusive) {
		}

		/// <summary>
		/// 创建并初始化实例。
		/// </summary>
		public MinValueValidator(IComparable lowerBound, RangeBoundaryType lowerBoundType)
			: this(lowerBound, lowerBoundType, false) {
		}

		/// <summary>
		/// 创建并初始化实例。
		/// </summary>
		public MinValueValidator(IComparable lowerBound, RangeBoundaryType lowerBoundType, bool negated)
			: this(lowerBound, lowerBoundType, null, negated) {
		}
		/// <summary>
		/// 创建并初始化实例。
		/// </summary>
		public MinValueValidator(IComparable lowerBound, RangeBoundaryType lowerBoundType, string messageTemplate, bool negated)
			: base(lowerBound, lowerBoundType, null, RangeBoundaryType.Ignore, messageTemplate, negated) {
		}

		/// <summary>
		/// 获取生成错误信息时使用的参数。
		/// </summary>
		protected override string GetMessage(object target, string key) {
			// Format arguments: {0} is the tag for key, {1} the lower bound, {2} the bound type
			// and {3} the checked value. The default templates use only {0} and {1}.
			return string.Format(MessageTemplate, GetTag(key), rangeChecker.LowerBound, rangeChecker.LowerBoundType, target);
		}

		protected string GetLowerBoundTypeString() {
			// An inclusive bound adds the word for "equal to", so the message reads "greater than
			// or equal to", and an exclusive bound adds nothing.
			return rangeChecker.LowerBoundType == RangeBoundaryType.Inclusive ? "等于" : "";
		}

		/// <summary>
		/// 获取验证不通过时的默认错误信息。
		/// </summary>
		protected override string DefaultNonNegatedMessageTemplate {
			// For tag "Age" with inclusive bound 18, the message says that Age must be greater
			// than or equal to 18.
			get { return "“{0}”必须大于" + GetLowerBoundTypeString() + "“{1}”"; }
		}
		/// <summary>
		/// 获取负验证不通过时的默认错误信息。
		/// </summary>
		protected override string DefaultNegatedMessageTemplate {
			// Used when negated, so the message says the value may not exceed the bound, again
			// with "equal to" added for an inclusive bound.
			get { return "“{0}”不能大于" + GetLowerBoundTypeString() + "“{1}”"; }
		}
	}
}
