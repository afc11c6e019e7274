using System.Linq;
using BusinessLogic;
using DataAccess;
using DataAccess.DataProviders;
using Xunit;

namespace Backend.Tests
{
    // The point-of-sale data layer's connection-string rules (DataAccess.DataBase) and the values its
    // procedure calls send (BusinessLogic), against the SQL Server stand-in; it sets the shared
    // DataAccess.Parameters, so it runs with the back end's tests, one at a time.
    [Collection("back end")]
    public class PosDataLayerTests
    {
        readonly DataBase db = new DataBase();
        readonly BackEnd be;

        public PosDataLayerTests(BackEnd be)
        {
            this.be = be;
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
            Parameters.SqlInstanceName = "";
            Parameters.DataBaseUserName = " ";
            Assert.Equal("Data Source=shop-server; Initial Catalog=ShopDb; Persist Security Info=True; Integrated Security=True", db.CreateConnectionString());
        }

        [Fact]
        public void Online_scale_connection_picks_the_scale_and_defaults_to_Dibal()
        {
            Parameters.DP_DibalScale = new DP_OnlineScaleSettingItems { SqlInstance = " dibal\\sql ", DBName = "DibalDb", UserName = "u", Password = "p" };
            Parameters.DP_SadrScale = new DP_OnlineScaleSettingItems { SqlInstance = "sadr", DBName = "SadrDb", UserName = "", Password = "" };
            Parameters.DP_KarinScale = new DP_OnlineScaleSettingItems { SqlInstance = "karin", DBName = "KarinDb", UserName = "k", Password = "kp" };
            string dibal = @"Data Source=dibal\sql; Initial Catalog=DibalDb; Persist Security Info=True; User ID=u; Password=p";
            Assert.Equal(dibal, db.CreateOnlineScaleConnectionString());
            Assert.Equal(dibal, db.CreateOnlineScaleConnectionString(0));
            Assert.Equal("Data Source=sadr; Initial Catalog=SadrDb; Persist Security Info=True; Integrated Security=True", db.CreateOnlineScaleConnectionString(1));
            Assert.Equal("Data Source=karin; Initial Catalog=KarinDb; Persist Security Info=True; User ID=k; Password=kp", db.CreateOnlineScaleConnectionString(2));
            Assert.Equal("Data Source=; Initial Catalog=; Persist Security Info=True; Integrated Security=True", db.CreateOnlineScaleConnectionString(5));
        }

        [Fact]
        public void Food_court_connection_on_a_default_instance_has_no_instance_suffix()
        {
            Parameters.FoodCourt_Groups_DatabaseInfo = new DP_OtherDatabaseInfo { ServerInstance = "court", SqlInstanceName = "", DatabaseName = "CourtDb", Username = "u", Password = "p" };
            string court = "Data Source=court; Initial Catalog=CourtDb; Persist Security Info=True; User ID=u; Password=p";
            Assert.Equal(court, db.Create_FoodCourt_Groups_ConnectionString());
            Assert.Equal(court, new FoodCourt_DataBase().Create_FoodCourt_Groups_ConnectionString());
        }

        [Fact]
        public void Barcodes_auto_save_settings_and_branch_products_reach_their_own_parameters()
        {
            Parameters.ServerIp = "127.0.0.1";
            Parameters.SqlInstanceName = "SQLEXPRESS," + be.SqlPort;
            Parameters.DataBaseName = "master";
            Parameters.DataBasePassword = "StandIn#1";
            Parameters.FoodCourt_Groups_DatabaseInfo = new DP_OtherDatabaseInfo { ServerInstance = "127.0.0.1", SqlInstanceName = "SQLEXPRESS," + be.SqlPort, DatabaseName = "master", Username = "sa", Password = "StandIn#1" };
            // The point-of-sale program's procedures are not in this repository: these take each
            // parameter under its field's name and answer whether the value came through.
            be.Sql("master", "CREATE PROCEDURE Pr_Select_CheckBarCode @BarCode NVARCHAR(50), @DetailBarcodeId BIGINT, @ProductId BIGINT, @RetId INT OUTPUT AS SET @RetId = LEN(@BarCode);");
            be.Sql("master", "CREATE PROCEDURE Pr_Ins_AutoSavePersonInfoSetting @UserId BIGINT, @AutoSave BIT, @PersonGroupId BIGINT, @AutoUpdate BIT, @SendSMSAfterSaveForm BIT, @ShowOtherPersonInfoForm NVARCHAR(50), @ShowFormType INT, @ForceMobile BIT, @ForceName BIT, @LimitAmount DECIMAL(18,2), @ShowReagentPanel INT, @ByUserId BIGINT AS IF @SendSMSAfterSaveForm <> 1 THROW 50000, N'SMS flag lost', 1;");
            string[] fields = ("ProductId ProductName GroupId GroupName Unit UnitName UnitType SellPrice ProductType Barcode Comment ProductName2 doNotDiscount DiscountPrecent AllowNegative Notify " +
                "ExpireDate CreateDate CreateDateType ExpireDateType Unit2 Unit2Name Unit2Type UnitsFormulaActive UnitsFormula SellPrice2 Unit2Barcode DefaultUnit IgnoreStock Show PriceOnProduct TaxPrecent " +
                "PackagingCostPrecent PackagingCostAmount Country_Manufacture BrandName").Split(' ');
            be.Sql("master", "CREATE PROCEDURE Pr_InsUp_Product_ForBranch " + string.Concat(fields.Select(f => "@" + f + " NVARCHAR(200) = NULL, ")) +
                "@ResId INT OUTPUT AS IF @Country_Manufacture = N'ایران' AND @BrandName = N'گلستان' SET @ResId = 1; ELSE SET @ResId = -1;");

            var pos = new DBFunctions();
            Assert.Equal("5", pos.Pr_Select_CheckBarCode("00123", "1", "0"));
            Assert.Equal("4", pos.Pr_Select_CheckBarCode("AB12", "1", "0"));
            Assert.True(pos.Pr_Ins_AutoSavePersonInfoSetting(new AutoSavePersonInfoSettingItems { UserId = "1", PersonGroupId = "2", SendSMSAfterSaveForm = true, ShowOtherPersonInfoForm = "0", ByUserId = "1" }));
            Assert.Equal("1", new FoodCourt_DBFunctions().Pr_InsUp_Product_ForBranch(new DP_ProductItems { t_productID = "5", t_product = "چای", PackagingCostAmount = 250, Country_Manufacture = "ایران", BrandName = "گلستان" }));
        }
    }
}
