/*
 * Serves a read-only web endpoint that finds wallpapers by name. At application start, Global
 * registers a route with an empty prefix that hosts FunnyService through a web service host
 * factory, so GET Wallpapers/{Name} reaches GetWallpapers. The service is created per call, so
 * each request rebuilds the list and reads all four image files from disk.
 */
using System;
using System.Web;
using System.Web.Routing;
using System.ServiceModel;
using System.ServiceModel.Activation;
using System.ServiceModel.Web;
using System.Collections.Generic;
using System.Linq;

namespace Lesson7
{
    // Define a service contract.
    [ServiceContract]
    [AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Allowed)]
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.PerCall)]
    public class FunnyService
    {
        [WebGet(UriTemplate = "Wallpapers/{Name}")]
        [AspNetCacheProfile("WallpaperCache")]
        public List<Wallpaper> GetWallpapers(string Name)
        {
            // Both sides are lowercased, so this is a case-insensitive substring match: "light"
            // returns Blue Light, and a name that matches nothing gives an empty list.
            return wallpapers.Where(w => w.Name.ToLower().Contains(Name.ToLower())).ToList();
        }

        /// <summary>
        /// Resolves image paths through HttpContext.Current, so ASP.NET compatibility must be
        /// active when the service is constructed.
        /// </summary>
        private List<Wallpaper> wallpapers =
            new List<Wallpaper>
        {
         new Wallpaper() {Id = 1000, Name = "Ahhh!",
             Image = System.IO.File.ReadAllBytes(HttpContext.Current.Server.MapPath("~/Images/Ahhh.jpg"))},
         new Wallpaper() {Id = 1001, Name = "Blue Light",
             Image = System.IO.File.ReadAllBytes(HttpContext.Current.Server.MapPath("~/Images/BlueLight.jpg"))},
         new Wallpaper() {Id = 1002, Name = "My Dear Manager",
             Image = System.IO.File.ReadAllBytes(HttpContext.Current.Server.MapPath("~/Images/Manager.jpg"))},
         new Wallpaper() {Id = 1003, Name = "No Sacrifice No Victory",
             Image = System.IO.File.ReadAllBytes(HttpContext.Current.Server.MapPath("~/Images/Sacrifice.jpg"))}
        };
    }

    public class Wallpaper
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public byte[] Image { get; set; }
    }

    public class Global : System.Web.HttpApplication
    {
        private void Application_Start(object sender, EventArgs e)
        {
            RegisterRoutes();    
        }

        private void RegisterRoutes()
        {
            RouteTable.Routes.Add(new
                System.ServiceModel.Activation.ServiceRoute(string.Empty,
                    new System.ServiceModel.Activation.WebServiceHostFactory(), typeof(FunnyService)));
        }
    }
}
