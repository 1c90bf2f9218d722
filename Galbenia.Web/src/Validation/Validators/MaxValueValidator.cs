/*
 * Range validator that ignores the lower bound and checks only an upper bound; the shorter
 * constructors default to an inclusive bound, no negation and no message template.
 */
using System;

namespace Galbenia.Web.Validation.Validators
{
	public class MaxValueValidator : RangeValidator
	{
		public MaxValueValidator(IComparable upperBound)
			: this(upperBound, RangeBoundaryType.Inclusive)
		{
		}

		public MaxValueValidator(IComparable upperBound, RangeBoundaryType upperBoundType)
			: this(upperBound, upperBoundType, false)
		{
		}

		public MaxValueValidator(IComparable upperBound, RangeBoundaryType upperBoundType, bool negated)
			: this(upperBound, upperBoundType, null, negated)
		{
		}

		public MaxValueValidator(IComparable upperBound, RangeBoundaryType upperBoundType, string messageTemplate, bool negated)
			: base(null, RangeBoundaryType.Ignore, upperBound, upperBoundType, messageTemplate, negated)
		{
		}

		/// <summary>
		/// Fills {0} with the key's tag, {1} with the upper bound, {2} with its boundary type and
		/// {3} with the target value.
		/// </summary>
		protected override string GetMessage(object target, string key)
		{
			return string.Format(MessageTemplate, GetTag(key), rangeChecker.UpperBound, rangeChecker.UpperBoundType, target);
		}

		/// <summary>
		/// An inclusive bound adds the word for "equal to", so a bound of 10 reads as "must be less
		/// than or equal to 10".
		/// </summary>
		string GetUpperBoundTypeString()
		{
			return rangeChecker.UpperBoundType == RangeBoundaryType.Inclusive ? "等于" : "";
		}

		protected override string DefaultNonNegatedMessageTemplate
		{
			get { return "“{0}”必须小于" + GetUpperBoundTypeString() + "“{1}”"; }
		}

		protected override string DefaultNegatedMessageTemplate
		{
			get { return "“{0}”不能小于" + GetUpperBoundTypeString() + "“{1}”"; }
		}
	}
}
