/*
 * Holds a customer record in a flat form whose members are all auto-properties, most named after
 * the private fields of DP_CustomerItems. Compared with that class, FirstStatus, SellFactorSMS,
 * TransactionSMS and TypePerson are strings instead of int or bool. RemainAccount, RemainGrant,
 * TitleCustomerGroup, CustomersColor and PersonRoles are added, while PersonGroupName, UserId and
 * CustomerOldId are absent. No member validates or converts its value.
 */
using System;

namespace DataAccess.DataProviders
{
    public class  DP_CustomerItems_ForMove
    {
        public string t_customerID { get; set; }
        public string t_salut { get; set; }
        public string t_name { get; set; }
        public string t_surname { get; set; }
        public string t_company { get; set; }
        public string t_add1 { get; set; }
        public string t_add2 { get; set; }
        public string t_add3 { get; set; }
        public string t_city { get; set; }
        public string t_postcode { get; set; }
        public string t_region { get; set; }
        public string t_country { get; set; }
        public string t_phone { get; set; }
        public string t_fax { get; set; }
        public string t_mobile { get; set; }
        public string t_email { get; set; }
        public string t_add1_1 { get; set; }
        public string t_add2_1 { get; set; }
        public string t_add3_1 { get; set; }
        public string t_city_1 { get; set; }
        public string t_postcode_1 { get; set; }
        public string t_region_1 { get; set; }
        public string t_country_1 { get; set; }
        public string t_default { get; set; }
        public string t_account { get; set; }
        /// <summary>
        /// Non-nullable, so it reads DateTime.MinValue when never assigned, while MarriageDate
        /// below is null in that case.
        /// </summary>
        public DateTime t_date { get; set; }
        public string t_show { get; set; }
        public string Birthdate { get; set; }
        public string PersonGroupId { get; set; }
        public string AddressGroupId { get; set; }
        public string FirstAmount { get; set; }
        public string FirstStatus { get; set; }
        public string CustomerNumber { get; set; }
        public string DiscountPrecent { get; set; }
        public string DiscountAmount { get; set; }
        public bool Salesman { get; set; }
        public string SalesmanId { get; set; }
        public string SalesmanPrecent { get; set; }
        public string SalesmanAmount { get; set; }
        public string RemainAccount { get; set; }
        public string RemainGrant { get; set; }
        public DateTime? MarriageDate { get; set; }
        public string LevelId { get; set; }
        public string FieldOfActivityId { get; set; }
        /// <summary>
        /// Held as text, so a value copied from the bool SellFactorSMS or TransactionSMS of
        /// DP_CustomerItems must be converted. No particular spelling of true or false is enforced.
        /// </summary>
        public string SellFactorSMS { get; set; }
        public string TransactionSMS { get; set; }
        public string TypePerson { get; set; }
        public string TitleCustomerGroup { get; set; }
        public string CustomersColor { get; set; }
        public string PersonRoles { get; set; }
    }
}
