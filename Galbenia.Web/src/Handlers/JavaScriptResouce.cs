/*
 * Prepares script and style-sheet resources for serving. Script resources are normalised to UTF-8
 * with a byte order mark and end with a trailer that tells the client script framework the file
 * has loaded. Style sheets have their double-quoted url(" references prefixed with the directory
 * of the current request. ResourceItem reads a resource stream in full and runs it through the
 * resource type's Process step. When compression is enabled, it also keeps a gzip copy, built
 * after that step so it matches the processed bytes.
 */
using System;
using System.Configuration;
using System.Web;
using System.Security.Cryptography;
using System.IO;
using System.IO.Compression;
using System.Text;
using System.Reflection;
using System.Resources;
using System.Web.UI;
using System.Diagnostics;
using Galbenia.Web.Common;

namespace Galbenia.Web.Handlers
{
	internal class JavaScriptResouce : ResourceType
	{
		/// <summary>
		/// The content type of JavaScript Content Type.
		/// </summary>
		internal const string JavaScriptContentType = "application/x-javascript; charset=utf-8";
		internal JavaScriptResouce(string contentType)
			: base(contentType)
		{
		}

		#region Static Methods

		/// <summary>
		/// Returns true only if the stream begins with the UTF-8 preamble; a stream shorter than
		/// the preamble gives false. The stream is rewound to position 0 so the caller reads from
		/// the start, preamble included.
		/// </summary>
		private static bool IsUTF8Stream(Stream stream)
		{
			byte[] preamble = Encoding.UTF8.GetPreamble();
			int preambleLength = preamble.Length;
			byte[] readPreamble = new byte[preambleLength];
			bool isUTF8 = stream.Read(readPreamble, 0, preambleLength) == preambleLength;
			if (isUTF8)
				for (int i = 0; i < preambleLength; i++)
					if (readPreamble[i] != preamble[i])
					{
						isUTF8 = false;
						break;
					}
			stream.Position = 0L;
			return isUTF8;
		}

		/// <summary>
		/// BOM-prefixed UTF-8 content is copied unchanged, BOM kept. Any other content is decoded
		/// with the server default encoding and re-encoded, so the output starts with the UTF-8
		/// preamble on both paths.
		/// </summary>
		private static void WriteContent(MemoryStream content, MemoryStream newConent)
		{
			if (IsUTF8Stream(content))
				content.WriteTo(newConent);
			else
			{
				// read the resource content, and get string content using the server default encoding.
				string str = new StreamReader(content, InternalUtils.DefaultEncoding).ReadToEnd();
				WriteContent(newConent, str);
			}
		}

		/// <summary>
		/// Writes the preamble before the encoded text, which is how IsUTF8Stream will recognise
		/// this output as UTF-8.
		/// </summary>
		internal static void WriteContent(MemoryStream newConent, string script)
		{
			// write string content using UTF8 encoding.
			Encoding e = Encoding.UTF8;
			byte[] buffer = e.GetBytes(script);
			byte[] preamble = e.GetPreamble();
			newConent.Write(preamble, 0, preamble.Length);
			newConent.Write(buffer, 0, buffer.Length);
		}

		#endregion

		internal override MemoryStream Process(HttpContext context, string url, MemoryStream content)
		{
			// Rewinds the stream so the preamble check reads from the first byte.
			content.Position = 0;
			// The capacity is only an initial size; re-encoding can make the content longer, and
			// the MemoryStream then grows.
			MemoryStream newConent = new MemoryStream((int)content.Length + cAppend.Length);
			WriteContent(content, newConent);
			newConent.Write(cAppend, 0, cAppend.Length);
			return newConent;
		}
		/// <summary>
		/// The leading CRLF keeps the call off the script's last line, and the typeof guard skips
		/// it on pages where Sys is not defined.
		/// </summary>
		private static readonly byte[] cAppend = Encoding.UTF8.GetBytes("\r\nif (typeof(Sys) !== 'undefined') Sys.Application.notifyScriptLoaded();");
	}

	internal class StyleSheetResouce : ResourceType
	{
		internal StyleSheetResouce(string contentType)
			: base(contentType)
		{
		}

		/// <summary>
		/// For example, RawUrl "/app/WebResource.axd/Asm/css/site.css" gives path
		/// "/app/WebResource.axd/Asm/css/", and url("img/a.png") becomes
		/// url("/app/WebResource.axd/Asm/css/img/a.png"). Single-quoted and unquoted url() forms
		/// are left as they are.
		/// </summary>
		internal override MemoryStream Process(HttpContext context, string url, MemoryStream content)
		{
			// 批注 2008/7/8 无论层次多深，css图片相对路径和css相同
			string rawUrl = context.Request.RawUrl;
			string path = "";
			// css的URL为：WebResource.axd/[AssemblyName]/[Path]，
			// 这里存储[Path]路径，
			// 由于每个CSS文件的路径可能不同，因此每处理一个CSS文件都需要更改存储路径。
			int index = rawUrl.LastIndexOf('/');
			if (index >= 0)
				path = rawUrl.Substring(0, index + 1);
			byte[] buffer = content.ToArray();
			string cssContent = InternalUtils.DefaultEncoding.GetString(buffer, 0, buffer.Length);
			cssContent = cssContent.Replace("url(\"", "url(\"" + path);
			buffer = InternalUtils.DefaultEncoding.GetBytes(cssContent);
			return new MemoryStream(buffer);
		}
	}

	internal class ResourceItem
	{
		private string url;
		private string contentType;
		private MemoryStream content;
		private MemoryStream gzipContent;
		private bool compressionEnabled;
		private bool isInAssembly;
		private DateTime lastModifiedTime;

		/// <summary>
		/// The stream's Length sizes the buffer, so the stream must report its length. The stream
		/// is disposed once it has been read.
		/// </summary>
		internal ResourceItem(HttpContext context, string url, ResourceType resourceType, Stream resourceStream, bool isInAssembly, DateTime lastModifiedTime)
		{
			this.url = url;
			this.contentType = resourceType.ContentType;
			int bufferSize = (int)resourceStream.Length;
			byte[] buffer = new byte[bufferSize];
			using (resourceStream)
			{
				resourceStream.Read(buffer, 0, bufferSize);
			}
			this.content = new MemoryStream(buffer);
			this.content = resourceType.Process(context, url, this.content);
			// All three conditions must hold: the configuration setting, the resource type's flag,
			// and the resource coming from an assembly.
			this.compressionEnabled = (Configuration.GalbeniaWebSection.ApplicationSettings.EnableCompression && resourceType.CompressionEnabled && isInAssembly);
			if (this.compressionEnabled)
			{
				this.gzipContent = new MemoryStream();
				// leaveOpen is true so gzipContent stays usable after Close. Close must run to
				// flush the final compressed block.
				GZipStream gzipRes = new GZipStream(this.gzipContent, CompressionMode.Compress, true);
				this.content.WriteTo(gzipRes);
				gzipRes.Close();
			}
			this.isInAssembly = isInAssembly;
			this.lastModifiedTime = lastModifiedTime;
		}

		public string ContentType
		{
			get { return this.contentType; }
		}

		internal MemoryStream Content
		{
			get { return this.content; }
		}

		public bool CompressionEnabled
		{
			get { return this.compressionEnabled; }
		}

		public MemoryStream GzipContent
		{
			get { return this.gzipContent; }
		}

		internal bool IsInAssembly
		{
			get { return this.isInAssembly; }
		}

		internal DateTime LastModifiedTime
		{
			get { return this.lastModifiedTime; }
		}

		public string Url
		{
			get { return this.url; }
		}
	}
}
