// Stand-in for the shop's ERP server (GalbeniaServer): its home page. The till's NetWork.HttpRequestState GETs the
// base address and counts HTTP 200 as online; the host serves files only, so this module answers "/" itself.
using System.Web;

namespace GalbeniaServer.Pos
{
    public class HomePage : IHttpModule
    {
        public void Init(HttpApplication application)
        {
            application.BeginRequest += delegate
            {
                HttpContext context = application.Context;
                if (context.Request.HttpMethod == "GET" && context.Request.Path == "/")
                {
                    context.Response.ContentType = "text/plain";
                    context.Response.Write("GalbeniaServer");
                    application.CompleteRequest();
                }
            };
        }

        public void Dispose()
        {
        }
    }
}
