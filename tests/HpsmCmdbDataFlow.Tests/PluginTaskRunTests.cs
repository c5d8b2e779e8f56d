/*
 * Runs the hpsmCmdbDataFlow task end to end through PluginHostRunner. A TdsServer reads a copied
 * dbo.KE.json, and a PlatformApiServer records config items, events and calls. Each test instance
 * gets a fresh temp folder and fresh servers from InitializeAsync, so edits to the data file and
 * recorded calls do not carry over between tests. The tests cover the first load, an update after
 * a data change, batching by BatchSize, and refusal to start when variables are incomplete.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using HpsmDb;
using Ixtalor.Plugins.Abstractions.Exceptions;
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.Configuration;
using PlatformApi;
using PluginHost;
using Xunit;

namespace HpsmCmdbDataFlow.Tests
{
    /// <summary>
    /// Runs the task through the host's own composition against the two server stand-ins on free loopback ports.
    /// </summary>
    public sealed class PluginTaskRunTests : IAsyncLifetime
    {
        /// <summary>
        /// A temp folder per test instance lets the data file be edited or deleted without touching
        /// the copy under the output's data folder.
        /// </summary>
        private readonly string _dataFolder = Directory.CreateTempSubdirectory("hpsm-db-").FullName;
        private readonly PlatformApiServer _platform = new PlatformApiServer();
        private TdsServer _database;
        private WebApplication _api;

        public async Task InitializeAsync()
        {
            // The file is copied before the server is created on the folder.
            File.Copy(Path.Combine(AppContext.BaseDirectory, "data", "dbo.KE.json"), DataFile);
            _database = new TdsServer(0, _dataFolder);
            // Port 0 in the URL makes the API bind a free port; Run reads the real address from
            // _api.Urls after StartAsync.
            _api = PlatformApiServer.Create("http://127.0.0.1:0", _platform);
            await _api.StartAsync();
        }

        public async Task DisposeAsync()
        {
            await _api.DisposeAsync();
            _database.Dispose();
            // The recursive delete removes the copied data file along with the folder.
            Directory.Delete(_dataFolder, true);
        }

        private string DataFile => Path.Combine(_dataFolder, "dbo.KE.json");

        /// <summary>
        /// Starts from a complete variable set and overrides one entry when name is given, so a
        /// test can set BatchSize or blank out a required value; a null value is stored as null
        /// rather than removing the key.
        /// </summary>
        private Task Run(string name = null, object value = null)
        {
            var variables = new Dictionary<string, object>
            {
                ["StreamId"] = 7L, ["StreamKey"] = "hpsm-cmdb", ["Host"] = "127.0.0.1", ["Port"] = _database.Port,
                ["Login"] = "hpsm", ["Password"] = "hpsm", ["DbName"] = "HPSM_integration", ["UserspaceId"] = 3L
            };
            if (name != null)
                variables[name] = value;

            var configuration = new ConfigurationBuilder()
                .AddInMemoryCollection(new Dictionary<string, string> { ["BaseUri"] = _api.Urls.First() })
                .Build();
            // BaseUri is the only configuration entry, set to the running API's address; the
            // string picks the task to run.
            return PluginHostRunner.Run(configuration, "hpsmCmdbDataFlow", variables, default);
        }

        [Fact]
        public async Task FirstRun_AddsEveryValidConfigItem_AndPushesOneCreateEventEach()
        {
            await Run();

            Assert.Equal(new[] { "CI0001", "CI0002", "CI0003", "CI0004" }, _platform.ConfigItems.Select(x => x.HpsmId));
            Assert.All(_platform.ConfigItems, x => Assert.Equal(7, x.StreamId));
            var appServer = _platform.ConfigItems[1];
            Assert.Equal(new[] { "CI0001" }, appServer.ParentHpsmIds);
            Assert.Equal(new[] { "billing-service" }, appServer.DependentNames);

            Assert.Equal(4, _platform.Events.Count);
            // UserspaceId, given as 3L, arrives as the string "3", and on a first run every event
            // is CreateCI.
            Assert.All(_platform.Events, x => Assert.Equal(("hpsm-cmdb", "3", "CreateCI"), (x.StreamKey, x.UserspaceId, (string)x.Event["EventType"])));
            var router = _platform.Events[0].Event["HpsmObject"];
            Assert.Equal("CI0001", (string)router["Id"]);
            // Dependents are read from the router's own columns and paired as id:name, in the
            // order the ids are listed.
            Assert.Equal(new[] { "CI0002:app-server-01", "CI0003:db-server-01" }, router["Dependents"].Select(x => $"{x["Id"]}:{x["Name"]}"));
        }

        [Fact]
        public async Task SecondRun_UpdatesOnlyTheChangedConfigItem_WithTheConnectorsId()
        {
            await Run();
            var billingId = _platform.ConfigItems.Single(x => x.HpsmId == "CI0004").Id;
            // Changing this status text in the copied file gives the second run exactly one
            // changed item, CI0004.
            File.WriteAllText(DataFile, File.ReadAllText(DataFile).Replace("\"Тестирование\"", "\"В эксплуатации\""));

            await Run();

            Assert.Equal(4, _platform.ConfigItems.Count);
            var billing = _platform.ConfigItems.Single(x => x.HpsmId == "CI0004");
            // Id and StreamId match the first run's record, so the update reuses the id the
            // platform assigned rather than the 0 the mapper leaves.
            Assert.Equal((billingId, "В эксплуатации", 7L), (billing.Id, billing.Status, billing.StreamId));
            // Events after the first four belong to the second run; a single event and a single
            // PUT call show that unchanged items are skipped.
            var update = Assert.Single(_platform.Events.Skip(4));
            Assert.Equal(("UpdateCI", "CI0004"), ((string)update.Event["EventType"], (string)update.Event["HpsmObject"]["Id"]));
            Assert.Single(_platform.Calls, x => x.StartsWith("PUT"));
        }

        [Fact]
        public async Task BatchSizeBelowRowCount_HandlesEveryRowSliceBySlice()
        {
            // With BatchSize 3 and four rows, the rows split as 3 + 1, giving two filter calls to
            // the platform.
            await Run("BatchSize", 3);

            Assert.Equal(2, _platform.Calls.Count(x => x.StartsWith("POST config-items/filter")));
            Assert.Equal(new[] { "CI0001", "CI0002", "CI0003", "CI0004" }, _platform.ConfigItems.Select(x => x.HpsmId));
            Assert.Equal(4, _platform.Events.Count);
        }

        [Theory]
        [InlineData("Password", null)]
        [InlineData("StreamId", 0)]
        public async Task IncompleteVariables_EndInNotConfigured_BeforeAnyCall(string name, object value)
        {
            // With the data file gone the database has nothing to serve, so the run must stop at
            // the variable check before any call to the platform.
            File.Delete(DataFile);

            await Assert.ThrowsAsync<PluginNotConfiguredException>(() => Run(name, value));
            Assert.Empty(_platform.Calls);
        }
    }
}
