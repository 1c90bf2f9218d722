/*
 * Validation attribute that sets an upper bound, inclusive by default, for a method, property,
 * field or parameter. Public constructors accept the bound as an object, which is cast to
 * IComparable, or as a string converted to the given type by RangeAttribute.ConvertBound. They all
 * end in one private constructor that validates and stores the bound and its comparison type. The
 * values feed both the server-side MaxValueValidator and the client script properties.
 */
using System;
using System.Web.UI;
using Galbenia.Web.Script;


namespace Galbenia.Web.Validation.Validators {
	/// <summary>
	/// 限定属性最大值的验证属性。
	/// </summary>
	[AttributeUsage(AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Parameter, AllowMultiple = true, Inherited = false)]
	public sealed class MaxValueAttribute : ValueValidatorAttribute {
		/// <summary>
		/// 构造一个 MaxValueAttribute 对象。
		/// </summary>
		/// <param name="upperBound">属性的最大值。</param>
		public MaxValueAttribute(Object upperBound) : this((IComparable)upperBound) { }

		/// <summary>
		/// 构造一个 MaxValueAttribute 对象。
		/// </summary>
		/// <param name="upperBound">属性的最大值。</param>
		/// <param name="upperBoundType">属性与最大边界值之间的比较方式。</param>
		public MaxValueAttribute(Object upperBound, RangeBoundaryType upperBoundType) : this((IComparable)upperBound, upperBoundType) { }
		
		/// <summary>
		/// 构造一个 MaxValueAttribute 对象。
		/// </summary>
		/// <param name="boundType">属性的类型。</param>
		/// <param name="upperBound">属性的最大值。</param>
		/// <param name="upperBoundType">属性与最大边界值之间的比较方式。</param>
		public MaxValueAttribute(Type boundType, string upperBound, RangeBoundaryType upperBoundType) : this(RangeAttribute.ConvertBound(boundType, upperBound, "upperBound"), upperBoundType) { }
		
		// 私有构造方法
		private MaxValueAttribute(IComparable upperBound) : this(upperBound, RangeBoundaryType.Inclusive) { }
		
		// 私有构造方法
		private MaxValueAttribute(IComparable upperBound, RangeBoundaryType upperBoundType) {
			// Checks the upper bound and its boundary type with the lower side marked Ignore, so
			// only the maximum takes part.
			ValidatorArgumentsValidatorHelper.ValidateRangeValidator(upperBound, upperBoundType, null, RangeBoundaryType.Ignore);
			this.upperBound = upperBound;
			this.upperBoundType = upperBoundType;
		}

		/// <summary>
		/// 创建一个属性验证类。
		/// </summary>
		/// <param name="targetType">属性的类型。</param>
		/// <returns>属性验证类。</returns>
		protected override Validator DoCreateValidator(Type targetType) {
			// Negated comes from the base attribute and is passed along with the bound.
			return new MaxValueValidator(upperBound, upperBoundType, Negated);
		}

		// 属性的最大边界值
		private IComparable upperBound;
		internal IComparable UpperBound {
			get { return this.upperBound; }
		}

		// 属性与最大边界值之间的比较方式
		private RangeBoundaryType upperBoundType;
		internal RangeBoundaryType UpperBoundType {
			get { return this.upperBoundType; }
		}

		/// <summary>
		/// 获取对应的客户端验证类的类型名。
		/// </summary>
		/// <returns>客户端验证类的类型名。</returns>
		protected override string GetScriptTypeName() {
			// The name of the matching client-side validator type.
			return "MaxValueValidator";
		}

		/// <summary>
		/// 初始化脚本验证对象。
		/// </summary>
		protected override void InitScript() {
			// Sends the bound and its comparison type to the client validator object.
			AddScriptProperty("upperBound", this.upperBound);
			AddScriptProperty("upperBoundType", this.upperBoundType, RangeBoundaryType.Ignore);
		}
	}
}
