using Bunit;
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using ReportApi;
using Xunit;

namespace nsreportserver.Tests
{
    /// <summary>
    /// The stand-in reporting service on a free loopback port with testdata.json, shared by the
    /// tests of one class.
    /// </summary>
    public sealed class StandInFixture : IAsyncLifetime
    {
        public WebApplication Server { get; private set; }

        public ReportData Data => Server.Services.GetRequiredService<ReportData>();

        public async Task InitializeAsync()
        {
            Server = StandIn.Build(new[] { "--urls=http://127.0.0.1:0", "--data=" + Path.Combine(AppContext.BaseDirectory, "testdata.json") });
            await Server.StartAsync();
        }

        public async Task DisposeAsync()
        {
            await Server.StopAsync();
            await Server.DisposeAsync();
        }

        /// <summary>
        /// A bUnit context whose configuration points the pages at the stand-in.
        /// </summary>
        public BunitContext NewContext(string dcimReportType = "Redfish")
        {
            var context = new BunitContext();
            context.Services.AddSingleton<IConfiguration>(new ConfigurationBuilder().AddInMemoryCollection(new Dictionary<string, string>
            {
                ["nsreportapiurl"] = Server.Urls.First(),
                ["dcimreporttype"] = dcimReportType,
            }).Build());
            return context;
        }
    }
}
