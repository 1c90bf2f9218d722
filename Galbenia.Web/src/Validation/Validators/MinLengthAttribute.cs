/*
 * Attribute declaring a minimum string length on methods, properties, fields or parameters. It
 * builds a MinLengthValidator and passes lowerBound and lowerBoundType to the client script type
 * MinLengthValidator. MinLengthValidator reuses MinValueValidator by comparing the length of the
 * text instead of the value itself.
 */
using System;

namespace Galbenia.Web.Validation.Validators
{
	[AttributeUsage(AttributeTargets.Method
		| AttributeTargets.Property
		| AttributeTargets.Field
		| AttributeTargets.Parameter,
		AllowMultiple = true,
		Inherited = false)]
	public sealed class MinLengthAttribute : ValueValidatorAttribute
	{
		int lowerBound;
		RangeBoundaryType lowerBoundType;

		public MinLengthAttribute(int lowerBound)
			: this(lowerBound, RangeBoundaryType.Inclusive)
		{
		}

		/// <summary>
		/// The converted bound is unboxed straight to int, so boundType must yield an int or the
		/// cast throws InvalidCastException.
		/// </summary>
		public MinLengthAttribute(Type boundType, string lowerBound, RangeBoundaryType lowerBoundType)
			: this((int)(object)RangeAttribute.ConvertBound(boundType, lowerBound, "lowerBound"), lowerBoundType)
		{
		}

		public MinLengthAttribute(int lowerBound, RangeBoundaryType lowerBoundType)
		{
			// The upper bound is passed as 0 with Ignore, since this attribute has no upper limit.
			ValidatorArgumentsValidatorHelper.ValidateRangeValidator(lowerBound, lowerBoundType, 0, RangeBoundaryType.Ignore);

			this.lowerBound = lowerBound;
			this.lowerBoundType = lowerBoundType;
		}

		protected override Validator DoCreateValidator(Type targetType)
		{
			return new MinLengthValidator(this.lowerBound, this.lowerBoundType, Negated);
		}

		internal IComparable LowerBound
		{
			get { return lowerBound; }
		}

		internal RangeBoundaryType LowerBoundType
		{
			get { return lowerBoundType; }
		}

		protected override string GetScriptTypeName()
		{
			return "MinLengthValidator";
		}

		protected override void InitScript()
		{
			AddScriptProperty("lowerBound", lowerBound);
			AddScriptProperty("lowerBoundType", lowerBoundType, RangeBoundaryType.Ignore);
		}
	}

	/// <summary>
	/// 最小长度验证器：比较字符串的长度（null 为 0）与下界。
	/// </summary>
	public class MinLengthValidator : MinValueValidator
	{
		public MinLengthValidator(int lowerBound, RangeBoundaryType lowerBoundType, bool negated)
			: base(lowerBound, lowerBoundType, negated)
		{
		}

		/// <summary>
		/// Compares lengths: "abc" gives 3, which MinValueValidator then checks against the lower
		/// bound.
		/// </summary>
		protected override bool IsMatch(object target)
		{
			return base.IsMatch(Convert.ToString(target).Length);
		}

		/// <summary>
		/// Templates read "length must be greater than", adding "or equal to" for an inclusive
		/// bound.
		/// </summary>
		protected override string DefaultNonNegatedMessageTemplate
		{
			get { return "“{0}”的长度必须大于" + GetLowerBoundTypeString() + "“{1}”"; }
		}

		protected override string DefaultNegatedMessageTemplate
		{
			get { return "“{0}”的长度不能大于" + GetLowerBoundTypeString() + "“{1}”"; }
		}
	}
}
