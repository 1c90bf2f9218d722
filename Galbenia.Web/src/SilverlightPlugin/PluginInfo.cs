/*
 * Holds the loaded plugin descriptions, the assemblies to pack into the XAP, and the cached XAP
 * stream with its newest file time and version tag.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Collections;


namespace Galbenia.Web.SilverlightPlugin {
	sealed class PluginCollection : List<Models.Plugin> {
	}

	sealed class PluginInfo {
		private PluginCollection plugins = new PluginCollection();
		private IList<PluginAssembly> pluginAssemblies = new List<PluginAssembly>();

		public MemoryStream XapStream {
			get; set;
		}

		public DateTime XapLastModifiedTime {
			get; set;
		}

		public int PluginVersionTag {
			get; set;
		}

		public PluginCollection Plugins {
			get { return plugins; }
		}

		public IList<PluginAssembly> PluginAssemblies {
			get { return pluginAssemblies; }
		}

		/// <summary>
		/// True once at least one .plugin file was loaded.
		/// </summary>
		internal bool HasPlugin {
			get { return this.Plugins.Count > 0; }
		}
	}
}
