using System;
using System.Collections.Generic;

namespace Galbenia.Web.Script {
	/// <summary>
	/// 动态标签。
	/// </summary>
	public abstract class DynaTag : Tag, IDynaTag {
		/// <summary>
		/// 设置指定属性名的值。
		/// </summary>
		public abstract void SetAttribute(string name, object value);

		/// <summary>
		/// 获取指定属性名的类型。
		/// </summary>
		public Type GetAttributeType(string name) {
			// Every attribute is declared as object, so values reach SetAttribute unconverted and
			// each tag does its own conversion.
			return typeof(object);
		}
	}
}

namespace Galbenia.Web.Script.Internal {
	/// <summary>
	/// 代表一个静态Tag，它只是用来原样输出标签。
	/// </summary>
	class StaticTag : Script.DynaTag {
		private string uri;			// 名空间的URI
		private string qName;		// 标签名
		private string localName;	// 本地名
		private XmlAttributes attributes = new XmlAttributes();	// 标签属性

		/// <summary>
		/// 创建并初始化 <see cref="StaticTag"/> 类的一个新实例。
		/// 仅提供给ASP.NET生成的代码使用。
		/// </summary>
		public StaticTag() {
		}

		/// <summary>
		/// 使用指定的URI、本地名和QName名创建并初始化 
		/// <see cref="StaticTag"/> 类的一个新实例。
		/// </summary>
		/// <param name="uri"></param>
		/// <param name="localName"></param>
		/// <param name="qName"></param>
		public StaticTag(string uri, string localName, string qName) {
			this.uri = uri;
			this.localName = localName;
			this.qName = qName;
		}

		/// <summary>
		/// 返回表示当前标签的字符串。
		/// </summary>
		public override string ToString() {
			// Shows the qualified name and attribute set, to tell static tags apart in logs.
			return base.ToString() + "[qname=" + qName + ";attributes=" + attributes + "]";
		}


		/// <summary>
		/// 执行动态标签的成分。
		/// </summary>
		/// <param name="writer"></param>
		/// <remarks>静态标签不做任何内部处理，只是原样复制出来。</remarks>
		public override void DoTag(HtmlTextWriter writer) {
			// Any failure while writing, including one from the body, is rewrapped as
			// ScriptTagException so callers see one exception type.
			try {
				writer.WriteBeginTag(qName);
				// Attributes come out in the collection's enumeration order, which is how they are
				// written into the output.
				foreach (string attributeName in attributes) {
					writer.WriteAttribute(attributeName, attributes[attributeName]);
				}
				// Body goes between the begin and end tag, so nested content stays inside this
				// element.
				InvokeBody(writer);
				writer.WriteEndTag();
			}
			catch (Exception ex) {
				throw new ScriptTagException(ex);
			}
		}

		/// <summary>
		/// 设置指定属性名的值。
		/// </summary>
		public override void SetAttribute(string name, object value) {
			// A null value removes the attribute, so it is left out of the output rather than
			// written empty.
			if (value != null) {
				attributes[name] = value.ToString();
			}
			else {
				attributes.Remove(name);
			}
		}

		/// <summary>
		/// 获取当名空间的URI。
		/// </summary>
		public string Uri {
			get { return uri; }
		}

		/// <summary>
		/// 获取当前标签的本地名称。
		/// </summary>
		public string LocalName {
			get { return localName; }
		}
	}

	/// <summary>
	/// 静态标签的工厂。
	/// </summary>
	class StaticTagFactory : ITagFactory {
		/// <summary>
		/// 创建静态Tag的工厂对象。
		/// </summary>
		internal StaticTagFactory(string namespaceURI, string localName, string qName) {
			this.namespaceURI = namespaceURI;
			this.localName = localName;
			this.qName = qName;
		}

		private string namespaceURI;
		private string localName;
		private string qName;
		/// <summary>
		/// 静态标签的创建，会直接忽略该参数。
		/// </summary>
		public ITag CreateTag(string name, XmlAttributes attributes) {
			// The name and attributes passed in are ignored; every tag gets the names fixed when
			// the factory was built, and starts with no attributes.
			return new StaticTag(namespaceURI, localName, qName);
		}
	}
}
