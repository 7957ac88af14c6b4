using Xunit;

namespace nsreportserver.Tests
{
    public class ClientTests : IClassFixture<StandInFixture>
    {
        private readonly StandInFixture standIn;

        public ClientTests(StandInFixture standIn)
        {
            this.standIn = standIn;
        }

        [Fact]
        public async Task AnAnswerOtherThan2xxThrowsApiExceptionWithItsStatus()
        {
            var client = new swaggerClient(standIn.Server.Urls.First(), new HttpClient());

            // The test expects this chart query to be refused with 400 and a body naming
            // avg(column).
            var error = await Assert.ThrowsAsync<ApiException>(() => client.GetChartDataAsync(1, 1, "select 1", null, PredefinedReportTime.Today));

            Assert.Equal(400, error.StatusCode);
            Assert.Contains("avg(column)", error.Response);
        }
    }
}
