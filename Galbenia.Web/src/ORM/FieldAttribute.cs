/*
 * Marks entity properties or fields with the table column they map to, and declares an empty
 * marker interface for table caches.
 */
using System;

namespace Galbenia.Web.ORM {
	/// <summary>
	/// 把实体的属性映射到数据表的字段。
	/// </summary>
	[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
	public class FieldAttribute : Attribute {
		private readonly string fieldName;

		/// <param name="fieldName">字段名；null 表示与属性同名，或不对应字段（如一对多的明细）。</param>
		public FieldAttribute(string fieldName) {
			this.fieldName = fieldName;
		}

		public string FieldName {
			get { return fieldName; }
		}
	}

	/// <summary>
	/// ORM 数据表的缓存。
	/// </summary>
	public interface ITableCacheProvider {
	}
}
