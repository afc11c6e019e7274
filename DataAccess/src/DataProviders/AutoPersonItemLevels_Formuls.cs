/*
 * Holds one record as settable properties with no validation or behaviour; Id, Score, RefId and
 * AutoPersonLevel_Id are Int64, minFactorPrice is decimal, and only FromDateItem and ToDateItem
 * accept null.
 */
using System;


namespace DataAccess.DataProviders
{
    public class AutoPersonItemLevels_Formuls
    {
        public Int64 Id { get; set; }
        public Int32 FormulType { get; set; }
        public String FormulText { get; set; }
        public Decimal minFactorPrice { get; set; }
        public String FromItem { get; set; }
        public String ToItem { get; set; }
        public Int64 Score { get; set; }
        public Int64 RefId { get; set; }
        public DateTime? FromDateItem { get; set; }
        public DateTime? ToDateItem { get; set; }
        public Int64 AutoPersonLevel_Id { get; set; }
    }
}
