/*
 * Builds the AutoMapper profiles found in the plugin's assembly through dependency injection. Maps
 * one HpsmConfigItem to the post model, the batch put model and the HpsmObject carried in events.
 * Comma-separated parent and dependent fields come out as arrays. For HpsmObject, the ids and
 * names are paired by position.
 */
using System.Linq;
using AutoMapper;
using Ixtalor.Plugins.HpsmCmdbDataFlow;
using Ixtalor.Plugins.HpsmCmdbDataFlow.Models;
using Ixtalor.Sm.Models.HpsmConnector.Api.ConfigItems;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace HpsmCmdbDataFlow.Tests
{
    public class HpsmConfigItemProfileTests
    {
        [Fact]
        public void ConfigItem_MapsToPostPutAndEventObject_WithParentsAndDependentsParsed()
        {
            var services = new ServiceCollection().AddLogging();
            // The empty configuration action leaves everything to the profiles scanned from the
            // assembly holding PluginTaskBootstrap.
            services.AddAutoMapper(_ => { }, typeof(PluginTaskBootstrap).Assembly);
            var mapper = services.BuildServiceProvider().GetRequiredService<IMapper>();
            var configItem = new HpsmConfigItem
            {
                Id = "CI0002", Name = "app-server-01", Status = "В эксплуатации", Zone = "ЦОД-1",
                ParentIds = "CI0001,CI0009", ParentNames = "core-router-01,edge-01",
                DependentIds = "CI0004", DependentNames = "billing-service"
            };

            var post = mapper.Map<HpsmConfigItemPostViewModel>(configItem);
            Assert.Equal("CI0002", post.HpsmId);
            Assert.Equal(new[] { "CI0001", "CI0009" }, post.ParentHpsmIds);
            Assert.Equal(new[] { "core-router-01", "edge-01" }, post.ParentNames);
            Assert.Equal(new[] { "CI0004" }, post.DependentHpsmIds);
            Assert.Equal(new[] { "billing-service" }, post.DependentNames);
            Assert.Equal("ЦОД-1", post.Zone);

            var put = mapper.Map<HpsmConfigItemPutBatchViewModel>(configItem);
            // A config item read from the database carries no connector id, so the mapped put
            // model leaves Id at 0.
            Assert.Equal(0, put.Id);
            Assert.Equal("app-server-01", put.Name);
            Assert.Equal(new[] { "CI0001", "CI0009" }, put.ParentHpsmIds);
            Assert.Equal(new[] { "billing-service" }, put.DependentNames);

            var hpsmObject = mapper.Map<HpsmObject>(configItem);
            Assert.Equal("CI0002", hpsmObject.Id);
            // Pairing goes by index: the second id, CI0009, goes with the second name, edge-01.
            Assert.Equal(new[] { ("CI0001", "core-router-01"), ("CI0009", "edge-01") }, hpsmObject.Parents.Select(x => (x.Id, x.Name)));
            Assert.Equal(new[] { ("CI0004", "billing-service") }, hpsmObject.Dependents.Select(x => (x.Id, x.Name)));
        }
    }
}
