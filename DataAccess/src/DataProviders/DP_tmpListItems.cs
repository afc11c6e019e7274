/*
 * Provides a row made of a reference id and twenty string slots, Item1 to Item20. Every getter
 * turns a null backing field into an empty string, and every field starts as "". As a result,
 * reading any property of this type never returns null.
 */
namespace DataAccess.DataProviders
{
    public class DP_tmpListItems
    {
        /// <summary>
        /// The null check runs when the value is read, not when it is written. Assigning RefId =
        /// null stores null, and the next read of RefId returns "". Setters accept any value
        /// unchanged, so a reader cannot tell an empty string from null.
        /// </summary>
        public string RefId
        {
            get { return refId == null ? "" : refId; }
            set { refId = value; }
        }

        /// <summary>
        /// Item1 to Item20 follow the same rule. Setting Item5 = null makes it read "", and then
        /// setting Item5 = "x" makes it read "x".
        /// </summary>
        public string Item1
        {
            get { return item1 == null ? "" : item1; }
            set { item1 = value; }
        }

        public string Item2
        {
            get { return item2 == null ? "" : item2; }
            set { item2 = value; }
        }

        public string Item3
        {
            get { return item3 == null ? "" : item3; }
            set { item3 = value; }
        }

        public string Item4
        {
            get { return item4 == null ? "" : item4; }
            set { item4 = value; }
        }

        public string Item5
        {
            get { return item5 == null ? "" : item5; }
            set { item5 = value; }
        }

        public string Item6
        {
            get { return item6 == null ? "" : item6; }
            set { item6 = value; }
        }

        public string Item7
        {
            get { return item7 == null ? "" : item7; }
            set { item7 = value; }
        }

        public string Item8
        {
            get { return item8 == null ? "" : item8; }
            set { item8 = value; }
        }

        public string Item9
        {
            get { return item9 == null ? "" : item9; }
            set { item9 = value; }
        }

        public string Item10
        {
            get { return item10 == null ? "" : item10; }
            set { item10 = value; }
        }

        public string Item11
        {
            get { return item11 == null ? "" : item11; }
            set { item11 = value; }
        }

        public string Item12
        {
            get { return item12 == null ? "" : item12; }
            set { item12 = value; }
        }

        public string Item13
        {
            get { return item13 == null ? "" : item13; }
            set { item13 = value; }
        }

        public string Item14
        {
            get { return item14 == null ? "" : item14; }
            set { item14 = value; }
        }

        public string Item15
        {
            get { return item15 == null ? "" : item15; }
            set { item15 = value; }
        }

        public string Item16
        {
            get { return item16 == null ? "" : item16; }
            set { item16 = value; }
        }

        public string Item17
        {
            get { return item17 == null ? "" : item17; }
            set { item17 = value; }
        }

        public string Item18
        {
            get { return item18 == null ? "" : item18; }
            set { item18 = value; }
        }

        public string Item19
        {
            get { return item19 == null ? "" : item19; }
            set { item19 = value; }
        }

        /// <summary>
        /// Item20 is the last slot, and there are no further column properties beyond it.
        /// </summary>
        public string Item20
        {
            get { return item20 == null ? "" : item20; }
            set { item20 = value; }
        }

        /// <summary>
        /// The backing fields come after the properties and start as "", so a new instance reads
        /// all twenty-one properties as empty strings before any value is set.
        /// </summary>
        private string refId = "";
        private string item1 = "";
        private string item2 = "";
        private string item3 = "";
        private string item4 = "";
        private string item5 = "";
        private string item6 = "";
        private string item7 = "";
        private string item8 = "";
        private string item9 = "";
        private string item10 = "";
        private string item11 = "";
        private string item12 = "";
        private string item13 = "";
        private string item14 = "";
        private string item15 = "";
        private string item16 = "";
        private string item17 = "";
        private string item18 = "";
        private string item19 = "";
        private string item20 = "";
    }
}
