// Stand-in for the platform's HPSM connector API and stream-data collector: start as "PlatformApi [url]".
using PlatformApi;

var url = args.Length > 0 ? args[0] : "http://127.0.0.1:5080";
PlatformApiServer.Create(url, new PlatformApiServer()).Run();
