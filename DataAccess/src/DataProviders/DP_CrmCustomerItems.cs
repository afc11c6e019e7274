/*
 * Holds one record as settable properties with no logic or validation; apart from Firstdate and
 * the nullable Birthdate, every value is a string, including Type, Sex and the many Id references,
 * so this type enforces no formats, lengths or numeric ranges and any string property not assigned
 * stays null.
 */
using System;

namespace DataAccess.DataProviders
{
    public class DP_CrmCustomerItems
    {
        public string Id { get; set; }
        /// <summary>
        /// Non-nullable, so an unset value reads as DateTime.MinValue rather than null.
        /// </summary>
        public DateTime Firstdate { get; set; }
        public string Type { get; set; }
        /// <summary>
        /// Text here, unlike the Int32 Sex in DP_AddFastPerson_Items, so values cannot pass between
        /// the two without conversion.
        /// </summary>
        public string Sex { get; set; }
        public string GroupId { get; set; }
        public string FName { get; set; }
        public string LName { get; set; }
        public string ShopName { get; set; }
        public string Phone { get; set; }
        public string Mobile { get; set; }
        /// <summary>
        /// Nullable, unlike Firstdate, so a missing value can be stored as null.
        /// </summary>
        public DateTime? Birthdate { get; set; }
        public string WorkGroupId { get; set; }
        public string KnowWayId { get; set; }
        public string CityId { get; set; }
        public string StatusId { get; set; }
        public string PostalCode { get; set; }
        public string AddressPart { get; set; }
        public string FullAddress { get; set; }
        public string ReagentId { get; set; }
        public string FollowerId { get; set; }
        public string Email { get; set; }
        public string Comment { get; set; }
        public string NationalCode { get; set; }
        public string JobTitleId { get; set; }
        public string BradetoId { get; set; }
        public string RetId { get; set; }
        public string BradetoCustomerNumber { get; set; }
        public string UserId { get; set; }
        public string InsertFrom { get; set; }
        public string InsertFromTitle { get; set; }
        public string ReasonId { get; set; }
        public string StartUserId { get; set; }
        public string CustomerSupportType { get; set; }
        public string PeriodDuration { get; set; }
        public string InputSource { get; set; }
        public string InputChannel { get; set; }
        public string InputSource_SubItems { get; set; }
    }
}
