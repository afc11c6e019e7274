/*
 * Carries one record as settable properties with no logic; Sex and FormOpen_From are Int32 and
 * everything else is a string, so BirthDate is held as text rather than a DateTime.
 */
using System;


namespace DataAccess.DataProviders
{
    public class DP_AddFastPerson_Items
    {
        public string Person_Id { get; set; }
        public string PersonNumber { get; set; }
        public Int32 Sex { get; set; }
        public string FullName { get; set; }
        public string Phone { get; set; }
        public string BirthDate { get; set; }
        public string Address { get; set; }
        public Int32 FormOpen_From { get; set; }
        public string Factor_Id { get; set; }
        public string PersonIdInCentral { get; set; }
        public string ReagentId { get; set; }
        public string Reagent_MobileName { get; set; }
    }
}
