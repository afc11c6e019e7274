/*
 * Holds kiosk display and ordering settings together with identifying and product fields. Most
 * switches, such as ShowItemDiscount, CheckItemRemainCount and ShowSelectTable, are ints rather
 * than booleans, so their allowed values are fixed by whoever reads them. Titles, ids, computer
 * name and product prices are strings.
 */
namespace DataAccess.DataProviders
{
    public class KioskFactorSettings
    {
        public string Id { get; set; }
        /// <summary>
        /// Colours are kept as plain ints rather than a colour type, so any conversion is left to
        /// the reader.
        /// </summary>
        public int HeaderBackColor { get; set; }
        public int PanelMenuBackColor { get; set; }
        public int IdentificationTime { get; set; }
        public int ShowFlashInTop { get; set; }
        public int ShowPictureInBottomLeft { get; set; }
        public int ShowItemDiscount { get; set; }
        public int ItemCountInRow { get; set; }
        public int CheckItemRemainCount { get; set; }
        /// <summary>
        /// Item spacing left/right and top/bottom are separate ints, and ItemCountInRow above
        /// defaults to 0 when unset.
        /// </summary>
        public int ItemDistanceOfLeftRight { get; set; }
        public int ItemDistanceOfTopBottom { get; set; }

        public string Comment { get; set; }
        public int ShowSelectFactorType { get; set; }
        public int ShowSelectTable { get; set; }
        public int VerifyPersonAfterSaveType { get; set; }
        public int ShowSelectPeopleCount { get; set; }
        public string TitleKiosk { get; set; }
        public string TypeKiosk { get; set; }
        public string System_Id { get; set; }
        public string UserLog { get; set; }
        public string UsernameLog { get; set; }
        public int AutoShow { get; set; }
        public string TitleForm { get; set; }
        public string Type_KioskName { get; set; }
        public string ComputerName { get; set; }
        public string ProductId { get; set; }
        public string ProductName { get; set; }
        public string ProductDiscountPrecent { get; set; }
        public string ProductTaxPrecent { get; set; }
        public string ProductPrice { get; set; }
        public string ProductFinalPrice { get; set; }
        public string PayType { get; set; }

    }
}
