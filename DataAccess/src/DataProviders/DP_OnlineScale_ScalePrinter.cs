/*
 * Stores printer settings saved for one scale, identified by ScaleId, together with the save time
 * and user. Font sizes, print type, count and colour are plain ints with no range check, so an
 * unset value reads as 0.
 */
using System;

namespace DataAccess.DataProviders
{
    public class DP_OnlineScale_ScalePrinter
    {
        public string Id { get; set; }
        public DateTime SaveDate { get; set; }
        public string SaveUserId { get; set; }
        public string ScaleId { get; set; }
        public int HeaderFontSize { get; set; }
        public int TitleFontSize { get; set; }
        public int PrintType { get; set; }
        public int PrintCount { get; set; }
        public int PrintColor { get; set; }
        public string UpperTitle { get; set; }
        public string LowerTitle { get; set; }
        public bool PrintReceiptLogo { get; set; }

    }
}
