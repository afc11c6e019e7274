using DataAccess;
using DataAccess.DataProviders;
using Xunit;

namespace Backend.Tests
{
    // The point-of-sale data layer's connection-string rules (DataAccess.DataBase).
    public class PosDataLayerTests
    {
        readonly DataBase db = new DataBase();

        /// <summary>
        /// Parameters is static, and xUnit builds a new instance for every test, so each test
        /// starts from these values even after another test changed them.
        /// </summary>
        public PosDataLayerTests()
        {
            Parameters.ServerIp = "shop-server";
            Parameters.SqlInstanceName = "Bradeto";
            Parameters.DataBaseName = "ShopDb";
            Parameters.DataBaseUserName = "sa";
            Parameters.DataBasePassword = "pw";
        }

        [Fact]
        public void Shop_and_master_connections_follow_the_parameters()
        {
            Assert.Equal(@"Data Source=shop-server\Bradeto; Initial Catalog=ShopDb; Persist Security Info=True; User ID=sa; Password=pw", db.CreateConnectionString());
            Assert.Equal(@"Data Source=shop-server\Bradeto; Initial Catalog=master; Persist Security Info=True; User ID=sa; Password=pw", db.CreateMasterConnectionString());
            // An empty instance name drops the backslash suffix, and a whitespace-only user name
            // switches to Integrated Security with no User ID or Password.
            Parameters.SqlInstanceName = "";
            Parameters.DataBaseUserName = " ";
            Assert.Equal("Data Source=shop-server; Initial Catalog=ShopDb; Persist Security Info=True; Integrated Security=True", db.CreateConnectionString());
        }

        [Fact]
        public void Online_scale_connection_picks_the_scale_and_defaults_to_Dibal()
        {
            // The Dibal instance has surrounding spaces, and the expected string shows they are
            // trimmed.
            Parameters.DP_DibalScale = new DP_OnlineScaleSettingItems { SqlInstance = " dibal\\sql ", DBName = "DibalDb", UserName = "u", Password = "p" };
            Parameters.DP_SadrScale = new DP_OnlineScaleSettingItems { SqlInstance = "sadr", DBName = "SadrDb", UserName = "", Password = "" };
            Parameters.DP_KarinScale = new DP_OnlineScaleSettingItems { SqlInstance = "karin", DBName = "KarinDb", UserName = "k", Password = "kp" };
            string dibal = @"Data Source=dibal\sql; Initial Catalog=DibalDb; Persist Security Info=True; User ID=u; Password=p";
            Assert.Equal(dibal, db.CreateOnlineScaleConnectionString());
            // Calling with no argument and calling with 0 both select the Dibal scale.
            Assert.Equal(dibal, db.CreateOnlineScaleConnectionString(0));
            // Index 1 is Sadr, whose empty user name gives Integrated Security, and index 2 is
            // Karin.
            Assert.Equal("Data Source=sadr; Initial Catalog=SadrDb; Persist Security Info=True; Integrated Security=True", db.CreateOnlineScaleConnectionString(1));
            Assert.Equal("Data Source=karin; Initial Catalog=KarinDb; Persist Security Info=True; User ID=k; Password=kp", db.CreateOnlineScaleConnectionString(2));
            // An index with no scale, such as 5, yields an empty source and catalog rather than an
            // exception.
            Assert.Equal("Data Source=; Initial Catalog=; Persist Security Info=True; Integrated Security=True", db.CreateOnlineScaleConnectionString(5));
        }

        [Fact]
        public void Food_court_connection_on_a_default_instance_has_no_instance_suffix()
        {
            Parameters.FoodCourt_Groups_DatabaseInfo = new DP_OtherDatabaseInfo { ServerInstance = "court", SqlInstanceName = "", DatabaseName = "CourtDb", Username = "u", Password = "p" };
            string court = "Data Source=court; Initial Catalog=CourtDb; Persist Security Info=True; User ID=u; Password=p";
            Assert.Equal(court, db.Create_FoodCourt_Groups_ConnectionString());
            // FoodCourt_DataBase must build the same string as DataBase.
            Assert.Equal(court, new FoodCourt_DataBase().Create_FoodCourt_Groups_ConnectionString());
        }
    }
}
