/*
 * Converts an object graph to indented XML and back by reflection. Simple properties (whatever
 * ReflectionUtils.IsPrimitiveType accepts, plus enums) become attributes, and other properties
 * become child elements. Serialize recurses through SerializeObject and WriteProperties.
 * Deserialize streams the input through Parse, which keeps a stack of objects that mirrors the
 * open elements. Each child element is built from the parent's property of the same name, or else
 * from a class named after the tag in the root type's namespace and assembly. rootType, lineNumber
 * and linePosition are shared per instance and overwritten by every Deserialize call, and errors
 * carry the position of the last element read.
 */
namespace Galbenia.Serialization.Xml
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.IO;
    using System.Reflection;
    using System.Text;
    using System.Xml;

    using Galbenia.Common;

    /// <summary>
    /// XML序列化/反序列化
    /// </summary>
    public class XmlSerializer
    {
        /// <summary>
        /// Holds one element's attributes keyed by the qualified name the reader reports, so
        /// prefixed attributes never match a property name.
        /// </summary>
        private class XmlAttributes : Dictionary<string, string>
        {
        }

        /// <summary>
        /// Set by Deserialize before parsing; TryCreateInstance resolves every class-named tag
        /// against its namespace and assembly.
        /// </summary>
        private Type rootType;//根节点的类型
        /// <summary>
        /// Position of the most recent element start, updated in Parse and stamped onto every
        /// XmlSerializerException.
        /// </summary>
        private int lineNumber;
        private int linePosition;

        /// <summary>
        /// 将对象图形转换为XML字符串。
        /// </summary>
        /// <param name="obj">要转换为XML的对象。</param>
        /// <returns></returns>
        public string Serialize(object obj)
        {
            var sb = new StringBuilder();
            this.Serialize(obj, sb);
            return sb.ToString();
        }

        /// <summary>
        /// 将对象图形转换为XML写入输出。
        /// </summary>
        /// <param name="obj">The object to serialize to XML.</param>
        /// <param name="output">要写入的输出。</param>
        public void Serialize(object obj, StringBuilder output)
        {
            if (obj == null)
            {
                throw new ArgumentNullException("obj");
            }

            // With OmitXmlDeclaration, WriteStartDocument emits no XML declaration, so the output
            // starts directly with the root element named after obj's runtime type.
            var settings = new XmlWriterSettings { Indent = true, IndentChars = "  ", OmitXmlDeclaration = true };
            // Disposing the writer flushes it, so output holds the complete XML only after this
            // block ends.
            using (var writer = XmlWriter.Create(output, settings))
            {
                writer.WriteStartDocument();
                this.SerializeObject(obj, writer);
                writer.WriteEndDocument();
            }
        }

        /// <summary>
        /// 将XML字符串转换为T实例。
        /// </summary>
        /// <typeparam name="T">反序列化形成的类型。</typeparam>
        /// <param name="input">要反序列化的XML数据。</param>
        /// <returns></returns>
        public T Deserialize<T>(string input)
        {
            // The root tag, not T, picks the class that is created (it is looked up in T's
            // namespace), so the cast throws InvalidCastException if the tag names an unrelated
            // class.
            return (T)this.Deserialize(input, typeof(T));
        }

        private object Deserialize(string input, Type type)
        {
            // An empty string is rejected with the same ArgumentNullException as null.
            if (string.IsNullOrEmpty(input))
            {
                throw new ArgumentNullException("input");
            }

            this.rootType = type;
            try
            {
                // Whitespace and comments are dropped here, so Parse only sees elements, end tags
                // and text, and it rejects text.
                var settings = new XmlReaderSettings { IgnoreWhitespace = true, IgnoreComments = true };
                using (var reader = XmlReader.Create(new StringReader(input), settings))
                {
                    return this.Parse(reader);
                }
            }
            catch (XmlSerializerException ex)
            {
                // Exceptions raised through ThrowError already carry a position; any others with
                // zero values get the last element's position filled in, and `throw;` keeps the
                // original stack trace.
                if (ex.LineNumber == 0)
                {
                    ex.LineNumber = this.lineNumber;
                }
                if (ex.LinePosition == 0)
                {
                    ex.LinePosition = this.linePosition;
                }
                throw;
            }
            catch (Exception ex)
            {
                // Everything else is wrapped: XmlException from malformed input, FormatException
                // from value conversion, reflection errors and NotSupportedType's
                // InvalidOperationException.
                throw new XmlSerializerException(ex);
            }
        }

        /// <summary>
        /// Worked trace for &lt;Order&gt;&lt;Items&gt;&lt;Line
        /// Qty="2"/&gt;&lt;/Items&gt;&lt;/Order&gt; with a root type in namespace N. "Order"
        /// creates N.Order. "Items" matches an IList property, so the existing list is pushed.
        /// "Line" finds no property on the list, so N.Line is created, Qty is set and the line is
        /// added to the list. The empty tag then pops it.
        /// </summary>
        private object Parse(XmlReader reader)
        {
            var stack = new Stack<object>();
            object rootObject = null;
            while (reader.Read())
            {
                switch (reader.NodeType)
                {
                    case XmlNodeType.Element:
                        var tagName = reader.LocalName;
                        // Must be read before moving to the attributes, because IsEmptyElement is
                        // false while the reader sits on an attribute node.
                        var isEmptyTag = reader.IsEmptyElement;

                        //获取行信息
                        var lineInfo = reader as IXmlLineInfo;
                        // Stored so that later errors, including the catch block in Deserialize,
                        // point at the element being processed.
                        this.lineNumber = lineInfo.LineNumber;
                        this.linePosition = lineInfo.LinePosition;

                        //读取属性
                        var attributes = new XmlAttributes();
                        if (reader.MoveToFirstAttribute())
                        {
                            do
                            {
                                // Reading the attributes leaves the reader on the last one; the
                                // next Read() still advances to the following node.
                                attributes.Add(reader.Name, reader.Value);
                            } while (reader.MoveToNextAttribute());
                        }

                        object lastObject = null;
                        if (stack.Count > 0)
                        {
                            lastObject = stack.Peek();
                        }
                        var newObject = this.TryCreateNewObject(lastObject, tagName);
                        // The entry is pushed even when it is null, so every end tag pops exactly
                        // one level and the stack stays aligned with the nesting.
                        stack.Push(newObject);

                        // DeserializeTo also runs on list instances taken from properties, but it
                        // only sets public writable simple properties of the list type.
                        if (newObject != null)//如果没有成功创建对象，那么认为它是扩展数据，直接跳过
                        {
                            //对象属性反序列化
                            this.DeserializeTo(newObject, attributes);

                            //如果当前对象是列表，那么将新对象添加至列表
                            if (lastObject is IList)
                            {
                                (lastObject as IList).Add(newObject);
                            }

                            // The first object created is the result; later objects never replace
                            // it.
                            if (rootObject == null)
                            {
                                rootObject = newObject;
                            }
                        }

                        // An empty element produces no EndElement node, so popping here keeps the
                        // stack balanced.
                        if (isEmptyTag)
                        {
                            //空标签时会收不到结束标签，弹出对象
                            stack.Pop();
                        }
                        break;
                    case XmlNodeType.EndElement:
                        stack.Pop();
                        break;
                    case XmlNodeType.Text:
                    case XmlNodeType.CDATA:
                        // Values must be in attributes; element text anywhere is an error.
                        // ThrowError always throws, so the break is never reached.
                        this.ThrowError("不支持嵌入文本“{0}”", reader.Value);
                        break;
                    // Attribute nodes are read inside the Element case, and the reader settings
                    // filter out whitespace, so these cases do nothing.
                    case XmlNodeType.Attribute:
                        break;
                    case XmlNodeType.Whitespace:
                        break;
                    case XmlNodeType.SignificantWhitespace:
                        break;
                }
            }
            return rootObject;
        }

        /// <summary>
        /// 尝试创建实例
        /// </summary>
        /// <param name="lastObject"></param>
        /// <param name="tagOrPropName"></param>
        /// <returns></returns>
        private object TryCreateNewObject(object lastObject, string tagOrPropName)
        {
            if (lastObject == null)
            {
                //如果原先没有对象，那么用 rootType 的命名空间去查找
                return this.TryCreateInstance(tagOrPropName);
            }
            else
            {
                //如果已经对象，那么尝试先找到对应的属性定义，再寻找属性类
                var bindingFlags = BindingFlags.Instance | BindingFlags.Public;
                var lastType = lastObject.GetType();
                // Matching is exact and case-sensitive against public instance properties of the
                // parent's runtime type.
                var prop = lastType.GetProperty(tagOrPropName, bindingFlags);
                if (prop != null)
                {
                    var propType = prop.PropertyType;
                    object newObject;
                    // List properties are filled in place, never replaced, so the owning class
                    // must create the instance itself; a null value raises a positioned error.
                    if (typeof(IList).IsAssignableFrom(propType))//带属性名标签，也可以是集合、字典对象
                    {
                        newObject = prop.GetValue(lastObject, null);
                        if (newObject == null)
                        {
                            this.ThrowError("“{0}.{1}”属性值为IList类型，该属性必须只读并且实例由类自己提供", lastType.Name, tagOrPropName);
                        }
                    }
                    else if (typeof(IDictionary).IsAssignableFrom(propType) || typeof(IEnumerable).IsAssignableFrom(propType))
                    {
                        //集合、字典、枚举类型不支持
                        NotSupportedType(propType);

                        // This only satisfies definite assignment, because NotSupportedType always
                        // throws.
                        newObject = null;
                    }
                    else
                    {
                        //此时很可能是 对象属性 形式
                        newObject = Activator.CreateInstance(propType);
                        prop.SetValue(lastObject, newObject, null);
                    }
                    return newObject;
                }
                else
                {
                    //从根类型的名空间查找，可以避免集合形式的文本产生多余对象
                    return this.TryCreateInstance(tagOrPropName);
                }
            }
        }

        private object TryCreateInstance(string tagName)
        {
            // Example: root type App.Models.Order with tag "Line" gives "App.Models.Line",
            // searched only in the root type's assembly.
            var typeName = this.rootType.Namespace + '.' + tagName;
            // The false argument makes GetType return null instead of throwing, so the error
            // message names both the tag and the class looked up.
            var type = this.rootType.Assembly.GetType(typeName, false);
            if (type == null)
            {
                this.ThrowError("找不到“{0}”对应的类“{1}”", tagName, typeName);
            }

            // Fails for abstract classes or types without a public parameterless constructor; the
            // exception is wrapped by Deserialize.
            return Activator.CreateInstance(type);
        }

        /// <summary>
        /// Only public writable simple properties are set here; complex ones come from child
        /// elements. Attributes with no matching property are ignored. A missing attribute falls
        /// back to DefaultValueAttribute, and with no default the constructor's value stays.
        /// </summary>
        private void DeserializeTo(object obj, XmlAttributes attributes)
        {
            var bindingFlags = BindingFlags.Instance | BindingFlags.Public;
            var type = obj.GetType();
            var propInfos = type.GetProperties(bindingFlags);
            foreach (var prop in propInfos)
            {
                if (prop.CanWrite)
                {
                    var propName = prop.Name;
                    var propType = prop.PropertyType;
                    Type underlyingType;
                    //简单类型
                    if (IsSimpleType(propType, out underlyingType))
                    {
                        string strValue;
                        // The dictionary's default comparer is ordinal, so attribute names must
                        // match property names with exact case.
                        if (!attributes.TryGetValue(propName, out strValue))
                        {
                            strValue = null;
                        }

                        object value;
                        // Returns false when nothing should be assigned, leaving the property
                        // untouched.
                        if (GetXmlAttrValue(prop, underlyingType, strValue, out value))
                        {
                            prop.SetValue(obj, value, null);
                        }
                    }
                }
            }
        }

        private static bool GetXmlAttrValue(MemberInfo member, Type type, string strValue, out object value)
        {
            value = null;
            // Array types are rejected before any parsing, even when no attribute was given.
            if (type == typeof(byte[]) || type == typeof(char[]))
            {
                //遇到 byte[] char[] 类型，考虑采用base64显示
                NotSupportedType(type);
            }

            if (strValue != null)
            {
                //指定值

                //枚举
                if (type.IsEnum)
                {
                    try
                    {
                        // Enum.Parse is case-sensitive here; it accepts member names,
                        // comma-separated flag names or numeric strings. A value it rejects leaves
                        // the property unchanged instead of failing.
                        value = Enum.Parse(type, strValue);
                    }
                    catch (ArgumentException)
                    {
                        //复合枚举，应当作为扩展
                        return false;
                    }
                }
                else
                {
                    // A null provider means the current culture's number and date rules apply,
                    // matching the ToString used by GetPropStr on write. An empty string throws
                    // FormatException for numeric types.
                    value = Convert.ChangeType(strValue, type, null);
                }
                return true;
            }
            else
            {
                //没有指定属性值，可能使用默认值
                return GetDefaultValueFromAttribute(member, out value);
            }
        }

        /// <summary>
        /// 根据提示信息抛出异常
        /// </summary>
        /// <param name="format"></param>
        /// <param name="args"></param>
        private void ThrowError(string format, params object[] args)
        {
            this.ThrowError(string.Format(format, args));
        }

        private void ThrowError(string message)
        {
            // The position is the one stored by Parse for the latest element, not that of the
            // failing attribute.
            throw new XmlSerializerException(message, this.lineNumber, this.linePosition);
        }

        private void SerializeObject(object obj, XmlWriter writer)
        {
            var type = obj.GetType();
            // Only the short type name is written, which is what TryCreateInstance needs to
            // resolve the class again in the root namespace.
            var tagName = GetTagName(type);
            this.SerializeObject(tagName, type, obj, writer);
        }

        /// <summary>
        /// Property elements pass the property name as the tag and the declared type, unlike
        /// SerializeObject(object, XmlWriter), which uses the runtime type.
        /// </summary>
        private void SerializeObject(string tagName, Type type, object obj, XmlWriter writer)
        {
            writer.WriteStartElement(tagName);
            this.WriteProperties(obj, type, writer);
            writer.WriteEndElement();
        }

        private void WriteProperties(object obj, Type type, XmlWriter writer)
        {
            // Two passes are needed because XmlWriter throws if an attribute is written after
            // child content has started, so all attributes go out before any child element.
            const BindingFlags bindingFlags = BindingFlags.Instance | BindingFlags.Public;
            var propInfos = type.GetProperties(bindingFlags);
            //先处理属性形式
            foreach (var prop in propInfos)
            {
                var propType = prop.PropertyType;
                // Each getter runs once per pass, so twice per property in total.
                var value = prop.GetValue(obj, null);

                #region 属性过滤
                if (!GetPropNeedWrite(prop, propType, value))
                {
                    continue;
                }
                #endregion

                var propName = prop.Name;
                Type underlyingType;

                if (IsSimpleType(propType, out underlyingType))//简单类型
                {
                    //此时很可能是 属性 形式
                    var needWrite = true;

                    //默认没必要写入
                    object defaultValue;
                    GetDefaultValueFromAttribute(prop, out defaultValue);
                    // A value equal to its DefaultValueAttribute value is left out and restored on
                    // read through that attribute.
                    if (defaultValue != null)
                    {
                        // Boxed Equals needs matching types. Example: [DefaultValue(0)] on a long
                        // property converts the int 0 to 0L, so a value of 0L compares equal and
                        // is omitted.
                        defaultValue = Convert.ChangeType(defaultValue, underlyingType, null);
                        if (defaultValue.Equals(value))
                        {
                            needWrite = false;
                        }
                    }

                    if (needWrite)
                    {
                        var valueStr = this.GetPropStr(value, underlyingType);

                        writer.WriteAttributeString(propName, valueStr);
                    }
                }
            }
            //再处理标签
            foreach (var prop in propInfos)
            {
                var propType = prop.PropertyType;
                var value = prop.GetValue(obj, null);

                #region 属性过滤
                if (!GetPropNeedWrite(prop, propType, value))
                {
                    continue;
                }
                #endregion

                var propName = prop.Name;
                Type underlyingType;
                //简单类型
                if (IsSimpleType(propType, out underlyingType))
                {
                    //已处理
                    continue;
                }

                // A list becomes a wrapper element named after the property, with one child per
                // item tagged by the item's runtime type name. Null items are skipped, so the list
                // read back can be shorter.
                if (value is IList)//带属性名标签，也可以是集合、字典对象
                {
                    writer.WriteStartElement(propName);
                    foreach (var item in (IList)value)
                    {
                        if (item != null)
                        {
                            this.SerializeObject(item, writer);
                        }
                    }
                    writer.WriteEndElement();
                }
                else if (value is IDictionary || value is IEnumerable)
                {
                    //集合、字典、枚举类型不支持
                    NotSupportedType(propType);
                }
                else
                {
                    //不带属性名标签，没有扩展位置（曾经想过用标签，可以保存，但是不知道格式)
                    this.SerializeObject(propName, propType, value, writer);
                }
            }
        }

        private static bool IsSimpleType(Type propType, out Type underlyingType)
        {
            // Whatever ReflectionUtils.IsPrimitiveType accepts counts as simple, and so does any
            // type whose reported underlying type is an enum.
            return ReflectionUtils.IsPrimitiveType(propType, out underlyingType) || underlyingType.IsEnum;
        }

        private static bool GetPropNeedWrite(PropertyInfo prop, Type propType, object value)
        {
            // Null values are never written, so on read such properties keep whatever the
            // constructor assigned.
            if (value == null)
            {
                return false;
            }
            else if (prop.CanWrite || typeof(IList).IsAssignableFrom(propType))//别的不写，列表可以只读
            {
                return !prop.IsDefined(typeof(XmlIgnoreAttribute), false);
            }
            else
            {
                return false;
            }
        }

        private string GetPropStr(object value, Type type)
        {
            if (type == typeof(byte[]) || type == typeof(char[]))
            {
                //遇到 byte[] char[] 类型，考虑采用base64显示
                NotSupportedType(type);
            }

            if (type == typeof(DateTime))
            {
                // DateTime formatting is delegated to DateUtils instead of ToString.
                return DateUtils.DateTimeToStr(value);
            }
            else
            {
                //其他类型转换为字符串
                var answer = value.ToString();
                if (value is bool)
                {
                    //总是小写
                    answer = answer.ToLower();
                }
                return answer;
            }
        }

        private static void NotSupportedType(Type type)
        {
            // Always throws; callers rely on this to stop processing.
            throw new InvalidOperationException("不支持类型 " + type.FullName);
        }

        private static object GetDefaultValue(MemberInfo member, Type type, Type underlyingType)
        {
            object answer;
            if (GetDefaultValueFromAttribute(member, out answer))
            {
                return answer;
            }
            else if (type.IsGenericType)
            {
                return null;
            }
            else if (underlyingType == typeof(int) || underlyingType == typeof(decimal) || underlyingType == typeof(long) || underlyingType == typeof(ulong)
                || underlyingType == typeof(byte) || underlyingType == typeof(uint) || underlyingType == typeof(double) || underlyingType == typeof(float)
                || underlyingType == typeof(sbyte) || underlyingType == typeof(short) || underlyingType == typeof(ushort))
            {
                return 0;
            }
            else if (underlyingType == typeof(bool))
            {
                return false;
            }

            return null;
        }

        private static bool GetDefaultValueFromAttribute(MemberInfo member, out object answer)
        {
            // Only attributes declared directly on the member are read, and the first one found
            // wins. A null Value still returns true.
            var obj = member.GetCustomAttributes(typeof(DefaultValueAttribute), false);
            if (obj.Length > 0)
            {
                answer = ((DefaultValueAttribute)obj[0]).Value;
                return true;
            }
            else
            {
                answer = null;
                return false;
            }
        }

        private static string GetTagName(Type type)
        {
            // Same-named classes from different namespaces produce the same tag, and on read every
            // tag resolves in the root type's namespace.
            return type.Name;
        }
    }
}
