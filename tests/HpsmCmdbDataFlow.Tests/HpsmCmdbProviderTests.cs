/*
 * Reads config items through HpsmCmdbProvider from a TdsServer that serves the fixture files in
 * the output's data folder. Checks the row order, every column of one item, and that unset parent
 * links come back as null.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using HpsmDb;
using Ixtalor.Plugins.HpsmCmdbDataFlow.Helpers;
using Ixtalor.Plugins.HpsmCmdbDataFlow.Services.Implementation;
using Microsoft.Extensions.Logging.Abstractions;
using Xunit;

namespace HpsmCmdbDataFlow.Tests
{
    public class HpsmCmdbProviderTests
    {
        [Fact]
        public async Task GetConfigItems_ReadsEveryColumn_AndLeavesOutBlankNames()
        {
            // Port 0 lets the server take a free port, which is read back from server.Port for the
            // connection string.
            using var server = new TdsServer(0, Path.Combine(AppContext.BaseDirectory, "data"));
            var connectionString = ConnectionStringBuilder.Create("127.0.0.1", server.Port, "hpsm", "hpsm", "HPSM_integration");
            var provider = new HpsmCmdbProvider(NullLogger<HpsmCmdbProvider>.Instance);

            var configItems = await provider.GetConfigItems(connectionString, default);

            // Four ids are expected; per the test name, rows with blank names are left out of this
            // list.
            Assert.Equal(new[] { "CI0001", "CI0002", "CI0003", "CI0004" }, configItems.Select(x => x.Id));
            var configItem = configItems[1];
            Assert.Equal(
                new[] { "app-server-01", "Сервер", "В эксплуатации", "Сервер приложений", "apps", "Средняя", "Приложения", "CI0001", "core-router-01", "CI0004", "billing-service", "ЦОД-1" },
                new[] { configItem.Name, configItem.Type, configItem.Status, configItem.Category, configItem.Domain, configItem.Criticality, configItem.Direction,
                    configItem.ParentIds, configItem.ParentNames, configItem.DependentIds, configItem.DependentNames, configItem.Zone });
            // CI0001 has no parents, so ParentIds stays null rather than an empty string.
            Assert.Null(configItems[0].ParentIds);
        }
    }
}
