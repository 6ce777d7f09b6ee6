// The start: AndroidHost [data folder] [AppointmentId MessageType] [app link URL]
// Android's part and no more: the app's data folder (by default ~/.fentaria), its URLs pointed at
// FENTARIA_SERVER (by default http://127.0.0.1:5080, the stand-in server's port), MainActivity
// launched with its intent, the main loop, one line per page the user is shown. It stops at the
// end of its input.
using System;
using System.Linq;
using System.Threading;
using Android.OS;
using FentaRia.AndroidHost;

Looper.PrepareMainLooper();
var link = args.FirstOrDefault(a => a.Contains("://"));
var rest = args.Where(a => a != link).ToArray();
var dataFolder = rest.Length > 0 ? rest[0] : AppHost.DefaultDataFolder;
var server = System.Environment.GetEnvironmentVariable("FENTARIA_SERVER");
if (string.IsNullOrEmpty(server))
    server = "http://127.0.0.1:5080";

var inputEnded = false;
new Thread(() => { while (Console.ReadLine() != null) { } inputEnded = true; }) { IsBackground = true }.Start();

AppHost.Start(dataFolder, server, rest.ElementAtOrDefault(1), rest.ElementAtOrDefault(2), link);
AppHost.RunUntil(() => inputEnded, Timeout.InfiniteTimeSpan);
