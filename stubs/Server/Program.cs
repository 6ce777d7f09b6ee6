// Stand-in server: starts the app's REST API, identity server and look-ups on 127.0.0.1.
// Usage: dotnet run --project stubs/Server -- 5080 [path/to/seed.json]
using FentaRia.Server;

var port = args.Length > 0 && int.TryParse(args[0], out var p) ? p : 5080;
var app = ServerHost.Build(port, args.Length > 1 ? args[1] : null);
app.Start();
Console.WriteLine($"Stand-in server listening on {ServerHost.BaseUrl(app)}");
app.WaitForShutdown();
