/*
 * Holds driver-factor management settings: when and by whom they were saved, a row-check switch,
 * int operation and print types, and printer name and size as strings.
 */
using System;

namespace DataAccess.DataProviders
{
    public class ManageFactorDriver_Settings
    {
        public string Id { get; set; }

        public DateTime SaveDate { get; set; }

        public string SaveUserId { get; set; }


        public bool CheckRowAfterSelect { get; set; }

        public int SaveDriverKeyOperation { get; set; }

        public int PrintTypeDriverFactors { get; set; }

        public string PrinterName { get; set; }
        public string PrinterSize { get; set; }

    }
}
