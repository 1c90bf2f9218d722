/*
 * Wraps a Type so reflection data about it can be passed around as one object.
 */
using System;

namespace Galbenia.Types {
	/// <summary>
	/// 一个类型的反射信息。
	/// </summary>
	internal class TypeData {
		private readonly Type type;

		internal TypeData(Type type) {
			this.type = type;
		}

		internal Type Type {
			get { return type; }
		}
	}
}
