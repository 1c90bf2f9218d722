/*
 * Loads plugin descriptions once per application domain and builds the XAP package once, sharing
 * one lock. LoadPlugins must run before MakeXap, which throws InvalidOperationException if nothing
 * has been loaded.
 */
using System;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;
using ICSharpCode.SharpZipLib.Core;
using Galbenia.Common;
using Galbenia.Serialization.Xml;
using Galbenia.Web.Common;


namespace Galbenia.Web.SilverlightPlugin {
	sealed class PluginManager {
		static readonly object loadLock = new object();

		/// <summary>
		/// Checked outside the lock and again inside it. DoLoadPlugins assigns it only after the
		/// PluginInfo is complete, so other threads never see a partly filled object.
		/// </summary>
		static volatile PluginInfo pluginInfo;

		internal static PluginInfo LoadPlugins() {
			if(pluginInfo == null) {
				lock(loadLock) {
					if(pluginInfo == null) {
						DoLoadPlugins();
					}
				}
			}
			return pluginInfo;
		}

		internal static String ClientBinPath {
			get {
				return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ClientBin");
			}
		}


		private static void AddPluginAssembly(PluginInfo info, string assembly, bool isPlugin) {
			PluginAssembly pa = new PluginAssembly();
			pa.Assembly = assembly;
			pa.IsPlugin = isPlugin;
			info.PluginAssemblies.Add(pa);
		}

		private static void DoLoadPlugins() {
			PluginInfo info = new PluginInfo();

			// 加载Plugin对象
			string binPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "bin");
			// Reads every *.plugin file directly under the application's bin folder. An empty
			// folder gives a PluginInfo with no plugins.
			string[] fileNames = Directory.GetFiles(binPath, "*.plugin", SearchOption.TopDirectoryOnly);
			foreach(string filename in fileNames) {
				Models.Plugin pao = LoadPlugin(filename);
				info.Plugins.Add(pao);
			}

			string clientBinPath = ClientBinPath;
			foreach(Models.Plugin pao in info.Plugins) {
				var cp = pao;
				AddPluginAssembly(info, cp.ClientAssembly, true);
				// For a server assembly named Foo, this looks for ClientBin/Proxy.Foo.dll and adds
				// it only if that file exists. The client assembly is always added.
				string propAssemblyName = String.Format("Proxy.{0}", cp.ServerAssembly);
				string assemblyFilename = Path.Combine(clientBinPath, propAssemblyName + ".dll");
				if(File.Exists(assemblyFilename)) {
					AddPluginAssembly(info, propAssemblyName, false);
				}
			}

			// Ends up as the newest write time among all listed DLLs. A missing DLL throws before
			// pluginInfo is published.
			info.XapLastModifiedTime = DateTime.MinValue;
			foreach (PluginAssembly assembly in info.PluginAssemblies) {
				string path = assembly.DllFilename;
				if (!File.Exists(path))
					throw new InvalidOperationException("文件不存在：" + path);
				DateTime time = File.GetLastWriteTime(path);
				if (info.XapLastModifiedTime < time)
					info.XapLastModifiedTime = time;
			}
			info.PluginVersionTag = InternalUtils.GetVersionTag(info.XapLastModifiedTime);
			pluginInfo = info;
		}

		private static Models.Plugin LoadPlugin(String filename) {
			string xml = File.ReadAllText(filename, System.Text.Encoding.Default);
			XmlSerializer ser = new XmlSerializer();
			var res = ser.Deserialize<Models.Plugin>(xml);
			res.Check();
			return res;
		}

		internal static MemoryStream MakeXap(out DateTime lastModifiedTime) {
			if(pluginInfo == null)
				throw new InvalidOperationException();
			if(pluginInfo.XapStream == null) {
				lock(loadLock) {
					if(pluginInfo.XapStream == null) {
						DoMakeXap();
					}
				}
			}
			lastModifiedTime = pluginInfo.XapLastModifiedTime;
			return pluginInfo.XapStream;
		}

		private static void DoMakeXap() {
			MemoryStream xapStream = new MemoryStream();
			// Writes every listed assembly as one zip entry into an in-memory stream, copying
			// through a 4 KB buffer.
			ZipOutputStream stream = new ZipOutputStream(xapStream);
			byte[] buffer = new byte[4096];

			foreach(PluginAssembly pa in pluginInfo.PluginAssemblies) {
				ZipEntry entry = new ZipEntry(pa.DllName);
				stream.PutNextEntry(entry);
				using(var fileStream = File.OpenRead(pa.DllFilename)) {
					entry.Size = fileStream.Length;
					StreamUtils.Copy(fileStream, stream, buffer);
				}
			}
			stream.Finish();
			// The position is rewound so readers start at the beginning. The stream is built once
			// and kept in pluginInfo.
			xapStream.Position = 0L;
			pluginInfo.XapStream = xapStream;
		}
	}
}
