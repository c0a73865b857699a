// Stand-in for the ServiceRoute and AspNetCacheProfile that Mono's WCF lacks.
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.ServiceModel.Web;
using System.Web;
using System.Web.Configuration;
using System.Web.Routing;

namespace System.ServiceModel.Web
{
    public class AspNetCacheProfileAttribute : Attribute
    {
        public AspNetCacheProfileAttribute(string cacheProfileName)
        {
            CacheProfileName = cacheProfileName;
        }

        public string CacheProfileName { get; private set; }
    }
}

namespace System.ServiceModel.Activation
{
    public class ServiceRoute : Route, IRouteHandler, IHttpHandler
    {
        private Type serviceType;

        /// <summary>
        /// The host factory is ignored, unlike WCF's ServiceRoute, which uses it to build the
        /// service host.
        /// </summary>
        public ServiceRoute(string routePrefix, ServiceHostFactoryBase serviceHostFactory, Type serviceType)
            : base(routePrefix + "{*path}", null)
        {
            RouteHandler = this;
            this.serviceType = serviceType;
        }

        public IHttpHandler GetHttpHandler(RequestContext requestContext)
        {
            return this;
        }

        public bool IsReusable { get { return true; } }

        public void ProcessRequest(HttpContext context)
        {
            foreach (MethodInfo method in serviceType.GetMethods())
            {
                WebGetAttribute get = method.GetCustomAttribute<WebGetAttribute>();
                UriTemplateMatch match = get == null ? null : new UriTemplate(get.UriTemplate)
                    .Match(new Uri(context.Request.Url, context.Request.ApplicationPath), context.Request.Url);
                if (match == null) continue;
                AspNetCacheProfileAttribute cache = method.GetCustomAttribute<AspNetCacheProfileAttribute>();
                if (cache != null)
                {
                    context.Response.CacheControl = "public";
                    context.Response.Cache.SetMaxAge(TimeSpan.FromSeconds(((OutputCacheSettingsSection)WebConfigurationManager
                        .GetSection("system.web/caching/outputCacheSettings")).OutputCacheProfiles[cache.CacheProfileName].Duration));
                }
                // Replies are always XML here, whatever the WebGet ResponseFormat says, unlike
                // WCF, which honours JSON.
                context.Response.ContentType = "application/xml; charset=utf-8";
                new DataContractSerializer(method.ReturnType).WriteObject(context.Response.OutputStream, method.Invoke(
                    Activator.CreateInstance(serviceType), method.GetParameters().Select(p => match.BoundVariables[p.Name]).ToArray()));
                return;
            }
            context.Response.StatusCode = 404;
        }
    }
}
