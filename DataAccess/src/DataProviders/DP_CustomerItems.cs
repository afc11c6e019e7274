/*
 * Holds one customer record as a mutable object with no behaviour: each property only stores and
 * returns what it is given, with no validation, trimming or conversion. The members up to
 * AddressGroupId use explicit private backing fields and the rest are auto-properties, but both
 * kinds behave the same to callers. Most values, including amounts, percentages and the birth
 * date, are kept as strings, so callers must parse and format them. FirstStatus, SellFactorSMS,
 * TransactionSMS and TypePerson have a different type in DP_CustomerItems_ForMove, so copying
 * between the two classes needs explicit conversion for them.
 */
using System;

namespace DataAccess.DataProviders
{
    /// <summary>
    /// No constructor is declared, so a new instance starts with every string null, every bool
    /// false, every int 0 and T_date equal to DateTime.MinValue. Code that reads a fresh or partly
    /// filled instance must allow for these defaults.
    /// </summary>
    public class DP_CustomerItems
    {
        /// <summary>
        /// Backing fields for the hand-written properties below. Nothing else in the class touches
        /// them, so reading or writing through a property is the same as using its field.
        /// </summary>
        private string t_customerID;
        private string t_salut;
        private string t_name;
        private string t_surname;
        private string t_company;
        private string t_add1;
        private string t_add2;
        private string t_add3;
        private string t_city;
        private string t_postcode;
        private string t_region;
        private string t_country;
        private string t_phone;
        private string t_fax;
        private string t_mobile;
        private string t_email;
        /// <summary>
        /// The _1 fields mirror t_add1 through t_country one for one as a second, independent set;
        /// setting one set never changes the other.
        /// </summary>
        private string t_add1_1;
        private string t_add2_1;
        private string t_add3_1;
        private string t_city_1;
        private string t_postcode_1;
        private string t_region_1;
        private string t_country_1;
        private string t_default;
        private string t_account;
        /// <summary>
        /// The only DateTime backing field. It is a value type and cannot be null, so an unset date
        /// reads as DateTime.MinValue rather than null, unlike MarriageDate below.
        /// </summary>
        private DateTime t_date;
        private string t_show;
        /// <summary>
        /// Kept as a string rather than a DateTime, so any text, including an empty string or a
        /// date in any format, is accepted and stored unchanged.
        /// </summary>
        private string birthdate;
        private string personGroupId;
        private string addressGroupId;
        /// <summary>
        /// Each property from here to AddressGroupId is a plain pass-through: the getter returns
        /// the field and the setter assigns value, so null and empty strings are stored as given.
        /// </summary>
        public string T_customerID
        {
            get
            {
                return t_customerID;
            }

            set
            {
                t_customerID = value;
            }
        }
public string T_salut
        {
            get
            {
                return t_salut;
            }

            set
            {
                t_salut = value;
            }
        }
        public string T_name
        {
            get
            {
                return t_name;
            }

            set
            {
                t_name = value;
            }
        }
        public string T_surname
        {
            get
            {
                return t_surname;
            }

            set
            {
                t_surname = value;
            }
        }
        public string T_company
        {
            get
            {
                return t_company;
            }

            set
            {
                t_company = value;
            }
        }
        public string T_add1
        {
            get
            {
                return t_add1;
            }

            set
            {
                t_add1 = value;
            }
        }
        public string T_add2
        {
            get
            {
                return t_add2;
            }

            set
            {
                t_add2 = value;
            }
        }
        public string T_add3
        {
            get
            {
                return t_add3;
            }

            set
            {
                t_add3 = value;
            }
        }
        public string T_city
        {
            get
            {
                return t_city;
            }

            set
            {
                t_city = value;
            }
        }
        public string T_postcode
        {
            get
            {
                return t_postcode;
            }

            set
            {
                t_postcode = value;
            }
        }
        public string T_region
        {
            get
            {
                return t_region;
            }

            set
            {
                t_region = value;
            }
        }
        public string T_country
        {
            get
            {
                return t_country;
            }

            set
            {
                t_country = value;
            }
        }
        public string T_phone
        {
            get
            {
                return t_phone;
            }

            set
            {
                t_phone = value;
            }
        }
        public string T_fax
        {
            get
            {
                return t_fax;
            }

            set
            {
                t_fax = value;
            }
        }
        public string T_mobile
        {
            get
            {
                return t_mobile;
            }

            set
            {
                t_mobile = value;
            }
        }
        public string T_email
        {
            get
            {
                return t_email;
            }

            set
            {
                t_email = value;
            }
        }
        public string T_add1_1
        {
            get
            {
                return t_add1_1;
            }

            set
            {
                t_add1_1 = value;
            }
        }
        public string T_add2_1
        {
            get
            {
                return t_add2_1;
            }

            set
            {
                t_add2_1 = value;
            }
        }
        public string T_add3_1
        {
            get
            {
                return t_add3_1;
            }

            set
            {
                t_add3_1 = value;
            }
        }
        public string T_city_1
        {
            get
            {
                return t_city_1;
            }

            set
            {
                t_city_1 = value;
            }
        }
        public string T_postcode_1
        {
            get
            {
                return t_postcode_1;
            }

            set
            {
                t_postcode_1 = value;
            }
        }
        public string T_region_1
        {
            get
            {
                return t_region_1;
            }

            set
            {
                t_region_1 = value;
            }
        }
        public string T_country_1
        {
            get
            {
                return t_country_1;
            }

            set
            {
                t_country_1 = value;
            }
        }
        public string T_default
        {
            get
            {
                return t_default;
            }

            set
            {
                t_default = value;
            }
        }
        public string T_account
        {
            get
            {
                return t_account;
            }

            set
            {
                t_account = value;
            }
        }
        public DateTime T_date
        {
            get
            {
                return t_date;
            }

            set
            {
                t_date = value;
            }
        }
        public string T_show
        {
            get
            {
                return t_show;
            }

            set
            {
                t_show = value;
            }
        }
        public string Birthdate
        {
            get
            {
                return birthdate;
            }

            set
            {
                birthdate = value;
            }
        }
        public string PersonGroupId
        {
            get
            {
                return personGroupId;
            }

            set
            {
                personGroupId = value;
            }
        }
        public string AddressGroupId
        {
            get
            {
                return addressGroupId;
            }

            set
            {
                addressGroupId = value;
            }
        }
        /// <summary>
        /// From here the members are auto-properties with compiler-generated storage. Turning them
        /// into explicit fields, or the reverse, does not change behaviour for callers.
        /// </summary>
        public string FirstAmount { get; set; }
        /// <summary>
        /// An int here but a string in DP_CustomerItems_ForMove; it reads 0 when never set.
        /// </summary>
        public int FirstStatus { get; set; }
        public string CustomerNumber { get; set; }
        /// <summary>
        /// Percentage and amount values are strings, so a value such as 12.5 is held as the text
        /// 12.5 and no numeric or range check happens here.
        /// </summary>
        public string DiscountPrecent { get; set; }
        public string DiscountAmount { get; set; }
        /// <summary>
        /// A bool flag stored alongside SalesmanId. The class does not tie the two together, so
        /// Salesman can be false while SalesmanId holds a value, or the reverse.
        /// </summary>
        public bool Salesman { get; set; }
        public string SalesmanId { get; set; }
        public string SalesmanPrecent { get; set; }
        public string SalesmanAmount { get; set; }
        public string PersonGroupName { get; set; }
        /// <summary>
        /// Nullable, so an unknown date is null. It is the only optional date in the class, since
        /// T_date always has a value.
        /// </summary>
        public DateTime? MarriageDate { get; set; }
        public string LevelId { get; set; }
        public string FieldOfActivityId { get; set; }
        public string UserId { get; set; }
        public string CustomerOldId { get; set; }
        /// <summary>
        /// The two SMS flags are bools here and default to false, but they are strings in
        /// DP_CustomerItems_ForMove.
        /// </summary>
        public bool SellFactorSMS { get; set; }
        public bool TransactionSMS { get; set; }

        /// <summary>
        /// An int here and a string in DP_CustomerItems_ForMove; it reads zero when unset.
        /// </summary>
        public int TypePerson { get; set; }
    }
}
