/*
 * Maps a *.ajax service name to a [WebService] class and calls its [WebMethod] methods with a
 * dictionary of raw JSON parameters. GetWebServiceData finds the type by full name, builds one
 * WebServiceData for it and caches that for the whole process. The constructor builds one
 * WebServiceMethodData for each attributed public method. A caller gets a method by name with
 * GetMethodData and then calls CallMethodFromRawParams. That method converts each argument with
 * the owning service's serializer and invokes the method through reflection. Session and login
 * flags are exposed per service and per method for the caller to check.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Web.Compilation;
using Galbenia.Types;

namespace Galbenia.Web.Ajax {
	/// <summary>
	/// 标记 WebService 类中可由 *.ajax 调用的方法。
	/// </summary>
	[AttributeUsage(AttributeTargets.Method)]
	public sealed class WebMethodAttribute : Attribute {
		/// <summary>获取或设置该方法是否使用会话。</summary>
		public bool EnableSession { get; set; }

		/// <summary>获取或设置会话是否只读（EnableSession 时有效）。</summary>
		public bool ReadOnlySession { get; set; }
	}

	/// <summary>
	/// 一个 [WebService] 类的方法表。服务名是 *.ajax 路径的最后一段去掉扩展名，即类的完整名称，
	/// 例如 GalbeniaServer/GalbeniaServer.Pos.PosLoginService.ajax 对应 GalbeniaServer.Pos.PosLoginService。
	/// </summary>
	internal class WebServiceData {
		/// <summary>
		/// Keyed by the service name with its last extension removed; shared by all requests and
		/// only read or written under a lock on itself.
		/// </summary>
		private static readonly Dictionary<string, WebServiceData> cache = new Dictionary<string, WebServiceData>();

		private readonly TypeData typeData;
		private readonly bool requiresSession;
		/// <summary>
		/// One serializer per service, used by every method of that service to convert incoming
		/// parameter values.
		/// </summary>
		private readonly JavaScriptSerializer serializer = JavaScriptSerializer.CreateInstance();
		private readonly Dictionary<string, WebServiceMethodData> methods = new Dictionary<string, WebServiceMethodData>();

		private WebServiceData(Type type, WebServiceAttribute attribute) {
			typeData = new TypeData(type);
			requiresSession = attribute.EnableSession;
			// Covers public instance and static methods, inherited public instance methods
			// included; only those carrying WebMethodAttribute become callable. Two attributed
			// methods with the same name make Dictionary.Add throw ArgumentException, so overloads
			// cannot be exposed.
			foreach (MethodInfo method in type.GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static)) {
				WebMethodAttribute webMethod = (WebMethodAttribute)Attribute.GetCustomAttribute(method, typeof(WebMethodAttribute));
				if (webMethod != null) {
					methods.Add(method.Name, new WebServiceMethodData(this, method, webMethod));
				}
			}
		}

		internal static WebServiceData GetWebServiceData(string serviceName) {
			string typeName = Path.GetFileNameWithoutExtension(serviceName);
			// Lookup and construction happen under one lock, so each type is reflected once even
			// when requests race. A failed lookup throws before anything is cached, so the next
			// call tries again.
			lock (cache) {
				WebServiceData data;
				if (!cache.TryGetValue(typeName, out data)) {
					Type type = FindType(typeName);
					// A type that exists but lacks WebServiceAttribute is rejected the same way as
					// a type that was not found.
					WebServiceAttribute attribute = type == null ? null : (WebServiceAttribute)Attribute.GetCustomAttribute(type, typeof(WebServiceAttribute));
					if (attribute == null) {
						throw new InvalidOperationException(string.Format("找不到 WebService：{0}", typeName));
					}
					data = new WebServiceData(type, attribute);
					cache.Add(typeName, data);
				}
				return data;
			}
		}

		/// <summary>
		/// 在应用程序的程序集（bin 目录）和已加载的程序集中按完整名称找类型。
		/// </summary>
		private static Type FindType(string typeName) {
			Type type = null;
			try {
				// Searches the web application's assemblies; false makes a missing type return
				// null instead of throwing.
				type = BuildManager.GetType(typeName, false);
			}
			catch (Exception) {
				// 不在 ASP.NET 宿主中时没有 BuildManager，只找已加载的程序集
			}
			if (type == null) {
				// Fallback: the first loaded assembly that defines the name wins.
				foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies()) {
					type = assembly.GetType(typeName, false);
					if (type != null)
						break;
				}
			}
			return type;
		}

		internal WebServiceMethodData GetMethodData(string methodName) {
			WebServiceMethodData methodData;
			// Method names match case-sensitively, because the dictionary uses the default string
			// comparer.
			if (!methods.TryGetValue(methodName, out methodData)) {
				throw new ArgumentException(string.Format("Unknown web method {0}.", methodName), "methodName");
			}
			return methodData;
		}

		internal TypeData TypeData {
			get { return typeData; }
		}

		internal bool RequiresSession {
			get { return requiresSession; }
		}

		/// <summary>
		/// 本框架片段没有声明登录要求的属性，服务不要求登录。
		/// </summary>
		internal bool NeedLogin {
			get { return false; }
		}

		internal JavaScriptSerializer Serializer {
			get { return serializer; }
		}
	}

	internal class WebServiceMethodData {
		private readonly WebServiceData owner;
		private readonly MethodInfo methodInfo;
		private readonly WebMethodAttribute attribute;
		private readonly List<WebServiceParameterData> parameterDatas = new List<WebServiceParameterData>();

		internal WebServiceMethodData(WebServiceData owner, MethodInfo methodInfo, WebMethodAttribute attribute) {
			this.owner = owner;
			this.methodInfo = methodInfo;
			this.attribute = attribute;
			foreach (ParameterInfo parameterInfo in methodInfo.GetParameters()) {
				parameterDatas.Add(new WebServiceParameterData(parameterInfo));
			}
		}

		internal WebServiceData Owner {
			get { return owner; }
		}

		internal string MethodName {
			get { return methodInfo.Name; }
		}

		internal IList<WebServiceParameterData> ParameterDatas {
			get { return parameterDatas; }
		}

		internal bool IsStatic {
			get { return methodInfo.IsStatic; }
		}

		internal bool RequiresSession {
			get { return attribute.EnableSession; }
		}

		internal bool ReadOnlySession {
			get { return attribute.ReadOnlySession; }
		}

		/// <summary>
		/// 见 <see cref="WebServiceData.NeedLogin"/>。
		/// </summary>
		internal bool NeedLogin {
			get { return false; }
		}

		/// <summary>
		/// 按参数名从请求的参数字典取值并转换为参数类型后调用方法；缺少的参数用其默认值，没有默认值则出错。
		/// businessElapsed 不小于 0 时加上方法本身的耗时（毫秒）。
		/// </summary>
		internal object CallMethodFromRawParams(object target, IDictionary<string, object> rawParams, ref long businessElapsed) {
			// Arguments are filled in declaration order and each is looked up by parameter name,
			// so the order of keys in rawParams does not matter.
			object[] args = new object[parameterDatas.Count];
			for (int i = 0; i < args.Length; i++) {
				ParameterInfo parameterInfo = parameterDatas[i].ParameterInfo;
				object value;
				// A key that is present is converted even when its value is null; only an absent
				// key falls back to the optional default.
				if (rawParams.TryGetValue(parameterInfo.Name, out value)) {
					args[i] = owner.Serializer.ConvertToType(value, parameterInfo.ParameterType);
				}
				else if (parameterInfo.IsOptional) {
					args[i] = parameterInfo.DefaultValue;
				}
				else {
					throw new InvalidOperationException(string.Format("Invalid web service call, missing value for parameter: '{0}'.", parameterInfo.Name));
				}
			}

			// Timing starts after argument conversion, so only the method body is counted. For
			// example, businessElapsed 0 and a 40 ms call give 40; passed in as -1 it stays -1.
			Stopwatch watch = Stopwatch.StartNew();
			try {
				// target is ignored for static methods; exceptions thrown by the method arrive
				// wrapped in TargetInvocationException.
				return methodInfo.Invoke(target, args);
			}
			finally {
				// Runs in finally, so the time is added even when the method throws.
				if (businessElapsed >= 0)
					businessElapsed += watch.ElapsedMilliseconds;
			}
		}
	}

	internal class WebServiceParameterData {
		private readonly ParameterInfo parameterInfo;

		internal WebServiceParameterData(ParameterInfo parameterInfo) {
			this.parameterInfo = parameterInfo;
		}

		internal ParameterInfo ParameterInfo {
			get { return parameterInfo; }
		}
	}
}
