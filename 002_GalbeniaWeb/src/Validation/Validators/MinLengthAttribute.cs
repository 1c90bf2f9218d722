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

		/// <summary>
		/// Without an explicit type, the bound is inclusive.
		/// </summary>
		public MinLengthAttribute(int lowerBound)
			: this(lowerBound, RangeBoundaryType.Inclusive)
		{
		}

		public MinLengthAttribute(Type boundType, string lowerBound, RangeBoundaryType lowerBoundType)
			: this((int)(object)RangeAttribute.ConvertBound(boundType, lowerBound, "lowerBound"), lowerBoundType)
		{
		}

		public MinLengthAttribute(int lowerBound, RangeBoundaryType lowerBoundType)
		{
			// Only the lower bound is checked; the upper side is passed as 0 with Ignore.
			ValidatorArgumentsValidatorHelper.ValidateRangeValidator(lowerBound, lowerBoundType, 0, RangeBoundaryType.Ignore);

			this.lowerBound = lowerBound;
			this.lowerBoundType = lowerBoundType;
		}

		protected override Validator DoCreateValidator(Type targetType)
		{
			return new MinValueValidator(this.lowerBound, this.lowerBoundType, Negated);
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
}
