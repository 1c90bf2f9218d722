using System;
using Galbenia.Collections;

namespace Galbenia.Collections.Internal {
	/// <summary>
	/// HashEntity和生成的Proxy类的调用方法。
	/// </summary>
	public static class HashEntityUtils {
		/// <summary>
		/// 从HashEntity中获取一个属性。
		/// 如果HashEntity的ValueAccess属性不是null，则调用该对象的GetValue方法，否则调用HashEntity类本身的静态方法。
		/// </summary>
		/// <param name="instance">HashEntity的实例对象。</param>
		/// <param name="key">代理类的属性名。</param>
		/// <param name="type">属性的数据类型。</param>
		/// <returns>属性的值。</returns>
		public static object GetValue(HashEntity instance, string key, Type type) {
			// A ValueAccesser set on the instance takes over the read completely; the static
			// HashEntity.GetValue runs only when none is set.
			if(instance.ValueAccesser != null) {
				return instance.ValueAccesser.GetValue(instance, key, type);
			}
			return HashEntity.GetValue(instance, key, type);
		}

		/// <summary>
		/// 为HashEntity中设置一个属性。
		/// 如果HashEntity的ValueAccess属性不是null，则调用该对象的SetValue方法，否则调用HashEntity类本身的静态方法。
		/// </summary>
		/// <param name="instance">HashEntity的实例对象。</param>
		/// <param name="key">代理类的属性名。</param>
		/// <param name="value">属性的值。</param>
		public static void SetValue(HashEntity instance, string key, object value) {
			if(instance.ValueAccesser != null) {
				instance.ValueAccesser.SetValue(instance, key, value);
				// Return here so a value handled by the ValueAccesser is not also written through
				// the static HashEntity path.
				return;
			}
			HashEntity.SetValue(instance, key, value);
		}
	}
}
