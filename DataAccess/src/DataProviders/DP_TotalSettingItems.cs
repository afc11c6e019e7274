/*
 * Holds application-wide options as one flat set of string properties. They cover factor types,
 * barcode start numbers and formats, money units, search, print and sale behaviour, and display
 * sizes. Every option is a string, even yes/no switches such as AllowDeleteSellFactor, so each
 * caller decides how to parse it and what null or an empty value means.
 */
namespace DataAccess.DataProviders
{
    public class DP_TotalSettingItems
    {
        /// <summary>
        /// The three FactorType_ values each hold one string, for takeaway, hall and delivery
        /// respectively.
        /// </summary>
        public string FactorType_Takeaway { get; set; }

        public string FactorType_Hall { get; set; }

        public string FactorType_Delivery { get; set; }

        /// <summary>
        /// Separate barcode start numbers are kept for factors, drivers, persons, coupons and
        /// orders; Order_BarcodeStartNumber is declared further down.
        /// </summary>
        public string Factor_BarcodeStartNumber { get; set; }
        public string Driver_BarcodeStartNumber { get; set; }
        public string Person_BarcodeStartNumber { get; set; }

        public string Factor_BarcodeFormat { get; set; }

        public string Coupon_BarcodeStartNumber { get; set; }

        /// <summary>
        /// Money_Unit and Money_UnitText are separate strings, so a unit value and its display text
        /// are stored independently.
        /// </summary>
        public string Money_Unit { get; set; }

        public string Money_UnitText { get; set; }
        /// <summary>
        /// Delete_UserLog_After is a string, so any count or period it holds must be parsed by the
        /// caller.
        /// </summary>
        public string Delete_UserLog_After { get; set; }
        public string Allow_SellProduct_With_NegativePrice { get; set; }

        public string SelectProduct_When_ScaleWeight_IsZero { get; set; }

        public string ShowPreviewBeforPrints { get; set; }

        public string PersonList_FastSearch { get; set; }

        public string ProductList_FastSearch { get; set; }

        public string AutoSave_PayForm_AfterEndAmount { get; set; }

        public string Order_BarcodeStartNumber { get; set; }



        public string Set_ProductId_For_PluNumber { get; set; }
        public string SellFactor_PreviewPrint { get; set; }

        /// <summary>
        /// StartDate_AccountingYear is text rather than a DateTime, so its format is settled by
        /// whoever writes and reads it.
        /// </summary>
        public string StartDate_AccountingYear { get; set; }
        public string SupportTeam_Phone { get; set; }

        public string Allow_Change_Firsts { get; set; }

        public string UsePDADevice { get; set; }

        public string OnlyPrint_EditedItems { get; set; }

        public string Phone_PreNumber { get; set; }
        public string Change_FactorType_InShopVer { get; set; }

        public string Show_PersonCountForm { get; set; }
        public string Print_DefultPersonAcount { get; set; }

        public string Print_Removed_FactorItems { get; set; }

        public string OnlyPrint_Locations_WithChangeItems { get; set; }
        public string After_SelectPerson_FactorTypeChange { get; set; }
        public string Allow_Save_RepeatBarcode { get; set; }
        public string QuickUpdate_ProductInfo { get; set; }
        public string ForceSelectTableInSellFactor { get; set; }
        public string AllowDeleteSellFactor { get; set; }
        public string ForcePaySellFactor { get; set; }
        public string UseOfPager { get; set; }
        public string AfterPayFactorFreeTable { get; set; }

        public string UseDashForProductBarcodes { get; set; }
        public string WelvetoCoffee { get; set; }

        public string UseProductMultiUnit { get; set; }

        public string UseProductMultiUnit_SmallCount { get; set; }

        public string AfterSaveBackSellFactor_Operation { get; set; }

        /// <summary>
        /// Sizes such as SellFactorMinRowHeight and ProductListInMenuWidth, and
        /// ImageCompress_Quality below, are also strings and need numeric parsing before use.
        /// </summary>
        public string SellFactorMinRowHeight { get; set; }

        public string Allow_Save_RepeatMobile { get; set; }
        public string Check_NationalCode_AfterScanBarcode { get; set; }

        public string ShowNextChequeNumber { get; set; }
        public string PersonMaxAccount_MessageType { get; set; }

        /// <summary>
        /// WebServiceAddress and ApiKey are held as plain strings alongside the display options.
        /// </summary>
        public string WebServiceAddress { get; set; }
        public string DefaultKeyboardLanguage { get; set; }
        public string AllowNegativeBankBox { get; set; }

        public string SelectTableWithFactor { get; set; }

        public string MultiReciveDocForFactors { get; set; }

        public string ImageCompress_Quality { get; set; }

        public string ProductExpireDate_MessageType { get; set; }

        public string MultiBranch { get; set; }

        public string ProductListInMenuWidth { get; set; }

        public string ProductSaleWithZeroPurchase_MessageType { get; set; }

        public string ProductSaleWithPriceUpperOn_MessageType { get; set; }

        public string ApiKey { get; set; }

        public string CentralSupportPhone { get; set; }

        public string MultiRunBradeto { get; set; }

        public string MultiFactorToTable_PrintType { get; set; }

        public string AbilityToBuyDecimals { get; set; }

        public string BarcodeScannerType { get; set; }

        public string ShowActiveSubPackage { get; set; }

        public string AboutPack { get; set; }

        public string ShowUrlLink { get; set; }

        /// <summary>
        /// The Agent and Person fields are text values; PersonBirthDate in particular is a string
        /// rather than a date.
        /// </summary>
        public string AgentName { get; set; }

        public string PersonName { get; set; }

        public string PersonNationalCode { get; set; }

        public string PersonMobile { get; set; }

        public string PersonBirthDate { get; set; }

        public string ActiveProductList { get; set; }

        public string DeActiveMangeHallsAndTables { get; set; }

        public string ProductDetailareMandatory { get; set; }
    }
}
