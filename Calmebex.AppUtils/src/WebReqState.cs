using System.IO;
using System.Net;

namespace Calmebex.AppUtils
{
    /// <summary>
    /// 异步读取应答时的状态
    /// </summary>
    public class WebReqState
    {
        /// <summary>
        /// The size matches the count passed to every BeginRead in WebServiceProxy.
        /// </summary>
        public byte[] Buffer = new byte[1024];
        /// <summary>
        /// Collects the body across all chunk reads.
        /// </summary>
        public MemoryStream ms = new MemoryStream();
        public Stream OrginalStream;
        public HttpWebResponse WebResponse;
    }
}
