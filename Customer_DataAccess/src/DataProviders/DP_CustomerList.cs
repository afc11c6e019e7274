using System;

namespace Customer_DataAccess.DataProviders
{
    /// <summary>
    /// Log rows for a customer pack. Level and LogType are shown through their Text companions.
    /// </summary>
    public class DP_PersonPackLogListItems
    {
        public string Id { get; set; }
        public string LogType { get; set; }
        public string Level { get; set; }
        public string Date { get; set; }
        public string Username { get; set; }
        public string LogTypeText { get; set; }
        public string LevelText { get; set; }
        public string Comment { get; set; }
    }

    /// <summary>
    /// Flattened customer row for list display. Dates are strings, presumably already formatted for
    /// display, so they cannot be sorted as dates.
    /// </summary>
    public class DP_CustomerListItems
    {
        public string Id { get; set; }
        public string AgentId { get; set; }
        public string AgentName { get; set; }
        public string PersonId { get; set; }
        public string FullName { get; set; }
        public string NationalCode { get; set; }
        public string Phones { get; set; }
        public string CityId { get; set; }
        public string CityText { get; set; }
        public string GroupId { get; set; }
        public string GroupText { get; set; }
        public string PackNumber { get; set; }
        public string SystemType { get; set; }
        public string StartGarranty { get; set; }
        public string EndSupportDate { get; set; }
        public string ShopName { get; set; }
        public string FullAddress { get; set; }
        public string Comment { get; set; }
    }

    /// <summary>
    /// System (device) registered on a customer pack; IsActive marks whether it is currently in
    /// use.
    /// </summary>
    public class DP_PersonPackSystemListItems
    {
        public string Id { get; set; }
        public string PersianDate { get; set; }
        public string Code { get; set; }
        public string Serial { get; set; }
        public string SystemTypeText { get; set; }
        public string SystemCode { get; set; }
        public string UserId { get; set; }
        public bool IsActive { get; set; }
        public string SystemType { get; set; }
    }

    /// <summary>
    /// Line item on a customer pack. Date holds the raw value and PersianDate its display form;
    /// Count and Price are strings.
    /// </summary>
    public class DP_PersonPackItemListItems
    {
        public string Id { get; set; }
        public string PersonPackId { get; set; }
        public DateTime Date { get; set; }
        public string ProductId { get; set; }
        public string PersianDate { get; set; }
        public string ItemText { get; set; }
        public string Count { get; set; }
        public string Price { get; set; }
        public string Comment { get; set; }
    }

    /// <summary>
    /// Customer pack row: StartGarranty is a DateTime, with its display form in
    /// PersinaStartGarranty.
    /// </summary>
    public class DP_PersonPackListItems
    {
        public string Id { get; set; }
        public string PersonId { get; set; }
        public string PackId { get; set; }
        public DateTime StartGarranty { get; set; }
        public string GroupId { get; set; }
        public string CityId { get; set; }
        public string SystemType { get; set; }
        public string PackNumber { get; set; }
        public string SystemTypeText { get; set; }
        public string PersinaStartGarranty { get; set; }
        public string Price { get; set; }
        public string GroupText { get; set; }
        public string ShopName { get; set; }
        public string Phones { get; set; }
        public string CityText { get; set; }
        public string FullAddress { get; set; }
        public string Comment { get; set; }
    }

    /// <summary>
    /// Pack assigned to an agent, with type code and display text.
    /// </summary>
    public class DP_AgentPackListItems
    {
        public string Id { get; set; }
        public string Code { get; set; }
        public string FullName { get; set; }
        public string PackId { get; set; }
        public string PackTypeText { get; set; }
        public string PersianDate { get; set; }
        public string FullComment { get; set; }
        public string AgentId { get; set; }
        public string Comment { get; set; }
        public string PackType { get; set; }
    }

    public class DP_GroupListItems
    {
        public string Id { get; set; }
        public string Title { get; set; }
        public string Comment { get; set; }
    }
}
