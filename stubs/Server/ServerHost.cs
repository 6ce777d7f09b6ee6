// Stand-in server: builds the web application that serves the app's REST API, its identity
// server and its outside look-ups on 127.0.0.1. Tests start it in-process on a free port:
//   var app = ServerHost.Build(0); await app.StartAsync(); var url = ServerHost.BaseUrl(app);
using System.Net;
using Microsoft.AspNetCore.Hosting.Server;
using Microsoft.AspNetCore.Hosting.Server.Features;

namespace FentaRia.Server
{
    public static class ServerHost
    {
        /// <summary>The seed file beside the server's assembly.</summary>
        public static string DefaultSeedPath => Path.Combine(AppContext.BaseDirectory, "seed.json");

        /// <param name="port">0 picks a free port; read it back with <see cref="BaseUrl"/> after start.</param>
        public static WebApplication Build(int port, string seedPath = null)
        {
            var builder = WebApplication.CreateBuilder(new WebApplicationOptions
            {
                ApplicationName = typeof(ServerHost).Assembly.GetName().Name,
                ContentRootPath = AppContext.BaseDirectory,
            });
            builder.WebHost.ConfigureKestrel(k => k.Listen(IPAddress.Loopback, port));
            builder.Logging.AddFilter("Microsoft", LogLevel.Warning);
            var store = Store.Load(seedPath ?? DefaultSeedPath);
            builder.Services.AddSingleton(store);

            var app = builder.Build();
            ApiRoutes.Map(app, store);
            IdentityRoutes.Map(app, store);
            LookupRoutes.Map(app, store);
            return app;
        }

        public static Store StoreOf(WebApplication app) => app.Services.GetRequiredService<Store>();

        /// <summary>"http://127.0.0.1:port" once the application has started.</summary>
        public static string BaseUrl(WebApplication app) =>
            app.Services.GetRequiredService<IServer>().Features.Get<IServerAddressesFeature>().Addresses.First().TrimEnd('/');
    }
}
