/*
 * Builds, at run time, a sealed class that implements a given interface on top of HashObject, so
 * each interface property reads and writes a hash entry keyed by the property name. Create looks
 * the interface up in a locked cache, emits the class on first use, instantiates it, optionally
 * copies entries from another IHashObject, and records the interface and an optional value
 * accesser. Each emitted getter and setter calls the public HashEntityUtils wrappers. Those
 * wrappers either hand off to the accesser or fall back to the static GetValue and SetValue here,
 * which turn stored values into the property type.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Reflection;
using System.Reflection.Emit;
using Galbenia.Web.Script;
using Galbenia.Common;
using Galbenia.Collections.Internal;


namespace Galbenia.Collections {
	/// <summary>
	/// 把Key-Value键值对映射到接口属性的类。
	/// </summary>
	public class HashEntity : HashObject {
		private const TypeAttributes TYPE_ATTRIBUTES = TypeAttributes.Public | TypeAttributes.Sealed;
		/// <summary>
		/// FamANDAssem | Family sets the same bits as Public, and VtableLayoutMask sets the same
		/// bit as NewSlot. The accessors are therefore public, virtual, sealed, new-slot methods
		/// that can implement the interface members.
		/// </summary>
		private const MethodAttributes METHOD_ATTRIBUTES =
			MethodAttributes.FamANDAssem | MethodAttributes.Family | MethodAttributes.Final |
			MethodAttributes.Virtual | MethodAttributes.HideBySig | MethodAttributes.VtableLayoutMask;

		/// <summary>
		/// Maps each interface to its emitted class so each interface is built only once. Create
		/// reads and writes it only while holding a lock on it.
		/// </summary>
		private static readonly Dictionary<Type, Type> typeCache;

		/// <summary>
		/// The emitted code runs in a separate dynamic assembly, where HashEntity's internal
		/// GetValue and SetValue cannot be reached. The IL therefore calls the public
		/// HashEntityUtils methods, looked up here once.
		/// </summary>
		static HashEntity() {
			// Cache a mapping of classes that implement interfaces
			typeCache = new Dictionary<Type, Type>();

			// Cache methods
			Type entityUtilsType = typeof(HashEntityUtils);
			BindingFlags flags = BindingFlags.Static | BindingFlags.Public;
			getValueMethod = entityUtilsType.GetMethod("GetValue", flags);
			setValueMethod = entityUtilsType.GetMethod("SetValue", flags);
		}

		/// <summary>
		/// Stays null unless the internal Create overload supplies one. When it is set,
		/// HashEntityUtils sends property reads and writes to it instead of the hash.
		/// </summary>
		internal IHashEntityValueAccesser ValueAccesser { get; private set; }

		/// <summary>
		/// A stored DBNull counts as null. When IsPrimitiveType reports a target type, the value
		/// goes through ChangeType. An enum target given a non-enum value is built with
		/// Enum.ToObject. A null or missing entry for a value type gives that type's default, so
		/// the getter's Unbox_Any never receives null.
		/// </summary>
		internal static object GetValue(HashEntity instance, string key, Type type) {
			object value;
			if (instance.TryGetValue(key, out value)) {
				if (value == DBNull.Value)
					value = null;
				Type cvtType = type;
				if (value != null && ReflectionUtils.IsPrimitiveType(type, out cvtType)) {
					return ChangeType(value, cvtType);
				}
				else if (value != null && cvtType != type && cvtType.IsEnum && !value.GetType().IsEnum) {
					return Enum.ToObject(cvtType, value);
				}
				else if (value == null && cvtType.IsSubclassOf(typeof(ValueType))) {
					return GetDefaultValue(type);
				}
				return value;
			}
			else {
				// A missing key gives null for reference types and a zeroed value, such as 0 or
				// false, for value types.
				return GetDefaultValue(type);
			}
		}

		private static object GetDefaultValue(Type type) {
			return type.IsValueType ? Activator.CreateInstance(type) : null;
		}

		internal static void SetValue(HashEntity instance, string key, object value) {
			instance[key] = value;
		}

		private static MethodInfo getValueMethod, setValueMethod;

		public static T Create<T>() {
			return (T)Create(typeof(T), null, null);
		}

		public static T Create<T>(IHashObject from) {
			return (T)Create(typeof(T), from, null);
		}

		internal static T Create<T>(IHashObject from, IHashEntityValueAccesser valueAccesser) {
			return (T)Create(typeof(T), from, valueAccesser);
		}

		/// <summary>
		/// Throws NotImplementedException when intfType is not an interface. The lock covers both
		/// the cache lookup and type emission, which also serializes the one-time creation of the
		/// shared module builder.
		/// </summary>
		internal static object Create(Type intfType, IHashObject from, IHashEntityValueAccesser valueAccesser) {
			Type implType;

			lock (typeCache) {
				if (!typeCache.TryGetValue(intfType, out implType)) {
					implType = CreateProxyType(intfType);
					typeCache[intfType] = implType;
				}
			}

			HashEntity instance = (HashEntity)Activator.CreateInstance(implType);
			instance.EntityType = intfType;
			// Entries are copied before ValueAccesser is assigned, so during CopyTo the accesser
			// is still null.
			if (from != null)
				from.CopyTo(instance);
			instance.ValueAccesser = valueAccesser;
			return instance;
		}

		/// <summary>
		/// Created lazily by CreateTypeBuilder and reused for every emitted class. It is only
		/// reached from Create, under the typeCache lock.
		/// </summary>
		static ModuleBuilder modelBuilder;

		/// <summary>
		/// The interface the instance was created for, not the emitted class.
		/// </summary>
		public Type EntityType { get; private set; }

		private static Type CreateProxyType(Type intfType) {
			TypeBuilder tb = CreateTypeBuilder(intfType);

			// Create Constructor
			ConstructorBuilder ctorBuilder = tb.DefineConstructor(
				MethodAttributes.Public,
				CallingConventions.Standard,
				Type.EmptyTypes);
			ILGenerator ctorGenerator = ctorBuilder.GetILGenerator();
			// The emitted parameterless constructor only calls HashEntity's parameterless
			// constructor.
			ctorGenerator.Emit(OpCodes.Ldarg_0);
			ConstructorInfo baseCtor = typeof(HashEntity).GetConstructor(Type.EmptyTypes);
			ctorGenerator.Emit(OpCodes.Call, baseCtor);
			ctorGenerator.Emit(OpCodes.Ret);

			// Create all properties from all interfaces
			List<Type> typeAndInterfaces = new List<Type>();
			typeAndInterfaces.Add(intfType);
			typeAndInterfaces.AddRange(intfType.GetInterfaces());

			BindingFlags flags = BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly;
			// Walks the list backwards, so inherited interfaces are handled first and intfType
			// last. DeclaredOnly stops each interface from repeating the properties it inherits.
			for (int i = typeAndInterfaces.Count - 1; i >= 0; i--) {
				PropertyInfo[] pis = typeAndInterfaces[i].GetProperties(flags);
				foreach (PropertyInfo pi in pis)
					CreateProperty(tb, pi);
			}
			return tb.CreateType();
		}

		/// <summary>
		/// The class is named after the interface, with one leading 'I' removed and "Proxy"
		/// appended, in the interface's namespace. For example, Shop.IOrder becomes
		/// Shop.OrderProxy.
		/// </summary>
		private static TypeBuilder CreateTypeBuilder(Type intfType) {
			if (!intfType.IsInterface)
				throw new NotImplementedException(intfType.FullName + " 不是接口");

			// Create module builder if it does not exists
			if (modelBuilder == null) {
				AssemblyName assemblyName = new AssemblyName("__HashEntityAssembly");
				AssemblyBuilder dynamicAssembly =
						AppDomain.CurrentDomain.DefineDynamicAssembly(assemblyName, AssemblyBuilderAccess.Run);
				// AssemblyBuilderAccess.Run keeps the assembly in memory only. The second argument
				// asks the module to emit symbol information.
				modelBuilder = dynamicAssembly.DefineDynamicModule("MainModule", true);
			}

			// Define type
			string name = intfType.Name;
			if (name[0] == 'I')
				name = name.Substring(1);
			TypeBuilder tb = modelBuilder.DefineType(intfType.Namespace + '.' + name + "Proxy", TYPE_ATTRIBUTES,
				typeof(HashEntity), new Type[] { intfType });

			return tb;
		}

		private static void CreateProperty(TypeBuilder tb, PropertyInfo property) {
			string propertyName = property.Name;
			Type propertyType = property.PropertyType;
			PropertyBuilder propertyBuilder = tb.DefineProperty(propertyName, property.Attributes, propertyType, null);

			// Create Getter
			if (property.CanRead) {
				MethodInfo getterMethodInfo = property.GetGetMethod();
				// Reuses the interface accessor's name, such as get_Price, with the same
				// signature. Together with the virtual attributes, this lets the runtime match it
				// to the interface member.
				MethodBuilder getterMethodBuilder = tb.DefineMethod(getterMethodInfo.Name, METHOD_ATTRIBUTES, propertyType, Type.EmptyTypes);

				ILGenerator il = getterMethodBuilder.GetILGenerator();

				il.Emit(OpCodes.Ldarg_0);                                               // this
				il.Emit(OpCodes.Ldstr, propertyName);                                   // 属性名
				EmitLoadType(il, propertyType);                                         // 属性类型
				il.EmitCall(OpCodes.Call, getValueMethod, null);                        // 返回 HashEntityUtils.GetValue
				// Unbox_Any turns the returned object into the property type. It unboxes value
				// types and casts reference types.
				il.Emit(OpCodes.Unbox_Any, propertyType);                               // 拆箱
				il.Emit(OpCodes.Ret);

				propertyBuilder.SetGetMethod(getterMethodBuilder);
			}

			// Create Setter
			if (property.CanWrite) {
				MethodInfo setterMethodInfo = property.GetSetMethod();
				MethodBuilder setterMethodBuilder = tb.DefineMethod(setterMethodInfo.Name, METHOD_ATTRIBUTES, null, new Type[] { propertyType });

				ILGenerator il = setterMethodBuilder.GetILGenerator();

				il.Emit(OpCodes.Ldarg_0);                                               // this
				il.Emit(OpCodes.Ldstr, propertyName);                                   // 属性名
				il.Emit(OpCodes.Ldarg_1);                                               // value
				// Value-type arguments must be boxed because SetValue takes an object. Reference
				// types are passed unchanged.
				EmitBoxIfNeeded(il, propertyType);                                      // 装箱
				il.EmitCall(OpCodes.Call, setValueMethod, null);                        // HashEntityUtils.SetValue
				il.Emit(OpCodes.Ret);

				propertyBuilder.SetSetMethod(setterMethodBuilder);
			}
		}

		/// <summary>
		/// Pushes the Type object for the property type by loading its metadata token and calling
		/// Type.GetTypeFromHandle.
		/// </summary>
		private static void EmitLoadType(ILGenerator il, Type type) {
			il.Emit(OpCodes.Ldtoken, type);
			il.Emit(OpCodes.Call, typeof(Type).GetMethod("GetTypeFromHandle"));
		}

		private static void EmitBoxIfNeeded(ILGenerator il, Type type) {
			if (type.IsValueType)
				il.Emit(OpCodes.Box, type);
		}
	}
}
