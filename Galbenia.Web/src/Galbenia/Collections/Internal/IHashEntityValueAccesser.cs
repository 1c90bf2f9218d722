/*
 * Interface for reading and writing a HashEntity's proxied property values by key, with the
 * expected type given on reads.
 */
using System;

namespace Galbenia.Collections.Internal {
	/// <summary>
	/// 代替 HashEntity 本身读写代理属性的值。
	/// </summary>
	internal interface IHashEntityValueAccesser {
		object GetValue(HashEntity instance, string key, Type type);

		void SetValue(HashEntity instance, string key, object value);
	}
}
