/*
 * Validates object members declared with ValueValidatorAttribute. ValidationManager reads each
 * public instance property and field and asks each attribute on it for a Validator for the
 * member's type. Validate checks the value under the name "key.Member" and adds a message to the
 * shared ValidationResults when it fails. The results are valid as long as no message has been
 * added.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Galbenia.Web.Validation.Validators;

namespace Galbenia.Web.Validation {
	/// <summary>
	/// 值与范围边界的比较方式：不比较、可以等于、不能等于。
	/// </summary>
	public enum RangeBoundaryType {
		Ignore,
		Inclusive,
		Exclusive
	}

	/// <summary>
	/// 验证不通过的信息。
	/// </summary>
	public class ValidationResults {
		private readonly List<string> messages = new List<string>();

		public bool IsValid {
			// An empty message list means valid, so a target with no attributed members, or a null
			// target, stays valid.
			get { return messages.Count == 0; }
		}

		internal void Add(string message) {
			messages.Add(message);
		}

		/// <summary>各条信息，一行一条。</summary>
		public override string ToString() {
			// With no messages this returns an empty string.
			return string.Join("\n", messages.ToArray());
		}
	}

	/// <summary>
	/// 值的验证器。Negated 时反过来：值符合条件才算不通过。
	/// </summary>
	public abstract class Validator {
		private readonly string messageTemplate;
		private readonly bool negated;

		protected Validator(string messageTemplate, bool negated) {
			this.messageTemplate = messageTemplate;
			this.negated = negated;
		}

		/// <summary>信息模板；没有给出时用默认的（按是否 Negated）。</summary>
		protected string MessageTemplate {
			// A null template passed to the constructor means the default is chosen on each read,
			// matching the negation.
			get { return messageTemplate ?? (negated ? DefaultNegatedMessageTemplate : DefaultNonNegatedMessageTemplate); }
		}

		protected abstract string DefaultNonNegatedMessageTemplate { get; }

		protected abstract string DefaultNegatedMessageTemplate { get; }

		/// <summary>值是否符合条件。</summary>
		protected abstract bool IsMatch(object target);

		protected abstract string GetMessage(object target, string key);

		/// <summary>信息中称呼被验证项的文字。</summary>
		protected string GetTag(string key) {
			return key;
		}

		/// <summary>验证名为 key 的值，不通过时把信息加入 results。</summary>
		internal void Validate(object target, string key, ValidationResults results) {
			// A non-negated validator fails when IsMatch is false, and a negated one when it is
			// true; in both cases the match result equals negated.
			if (IsMatch(target) == negated) {
				results.Add(GetMessage(target, key));
			}
		}
	}

	/// <summary>
	/// 按类型的公共属性和字段上的验证属性（ValueValidatorAttribute）验证对象。
	/// </summary>
	public static class ValidationManager {
		/// <param name="type">对象的类型</param>
		/// <param name="target">对象；null 时不验证</param>
		/// <param name="key">对象的名称，如参数名；信息中称呼成员为“key.成员名”</param>
		/// <param name="results">收集不通过的信息</param>
		public static void Validate(Type type, object target, string key, ValidationResults results) {
			if (target == null)
				return;
			foreach (PropertyInfo property in type.GetProperties(BindingFlags.Public | BindingFlags.Instance)) {
				// Indexers are skipped because GetValue with null arguments cannot read them, and
				// write-only properties are skipped too.
				if (property.CanRead && property.GetIndexParameters().Length == 0)
					Validate(property, property.PropertyType, property.GetValue(target, null), key, results);
			}
			foreach (FieldInfo field in type.GetFields(BindingFlags.Public | BindingFlags.Instance)) {
				Validate(field, field.FieldType, field.GetValue(target), key, results);
			}
		}

		private static void Validate(MemberInfo member, Type memberType, object value, string key, ValidationResults results) {
			// Inherited attributes count as well; each attribute builds its own validator, so two
			// failing attributes add two messages.
			foreach (ValueValidatorAttribute attribute in member.GetCustomAttributes(typeof(ValueValidatorAttribute), true)) {
				// Member values are not visited recursively: for key "order" and member "Amount"
				// the name is "order.Amount", and only that value is checked.
				attribute.CreateValidator(memberType).Validate(value, key + "." + member.Name, results);
			}
		}
	}
}
