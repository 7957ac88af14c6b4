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

            var error = await Assert.ThrowsAsync<ApiException>(() => client.GetChartDataAsync(1, 1, "select 1", null, PredefinedReportTime.Today));

            Assert.Equal(400, error.StatusCode);
            Assert.Contains("avg(column)", error.Response);
        }

        [Fact]
        public void AppFunctions_WriteAddressesAndTimes()
        {
            Assert.Equal("192.168.1.10", AppFunctions.INET_NTOA(3232235786));
            Assert.Equal(new DateTime(2001, 9, 9, 1, 46, 40, DateTimeKind.Utc), AppFunctions.UnixTimeStampToDateTime(1000000000).ToUniversalTime());
            Assert.Equal("1d 1h 1m", AppFunctions.GetPrettyTimeFromSeconds(90061));
        }
    }
}
