// Stand-in for the HPSM integration SQL Server database: start as "HpsmDb <port> <data folder>".
using System;
using System.Threading;
using HpsmDb;

var port = args.Length > 0 ? int.Parse(args[0]) : 14330;
var dataFolder = args.Length > 1 ? args[1] : "data";

using var server = new TdsServer(port, dataFolder);
Console.WriteLine($"HpsmDb stand-in: TDS on 127.0.0.1:{server.Port}, procedures from {dataFolder}");
Thread.Sleep(Timeout.Infinite);
