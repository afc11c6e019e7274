using AllaVex;
using Xunit;

namespace Backend.Tests
{
    /// <summary>
    /// The collection shares one BackEnd fixture across these classes, and xUnit runs its tests one
    /// after another.
    /// </summary>
    [Collection("back end")]
    public class PingTests
    {
        readonly BackEnd be;
        public PingTests(BackEnd be) { this.be = be; }

        // The reachability checks, over SOAP as the clients call them
        [Fact]
        public void Services_answer_their_ping()
        {
            Assert.True(new Service().Connect_To_WebService());
            Assert.True(new WebService_AdminReporter().Connect_To_WebService());
            Assert.True(new WebService_Employee().Connect_To_WebService());
            Assert.Equal("Hello World", new OnlineShopService().HelloWorld());
            var soap = be.Http("Service.asmx/Connect_To_WebService", "");
            Assert.Equal(200, soap.Status);
            // The SOAP reply wraps the boolean in an XML element, so a true result shows as
            // >true<.
            Assert.Contains(">true<", soap.Body);
        }
    }
}
