/*
 * Holds one setting row with its save date and user, plus two int switches that start at 0.
 */
using System;

namespace DataAccess.DataProviders
{
    public class KnowWaySetting_Items
    {

        public string Id { get; set; }

        public string UserId { get; set; }

        public DateTime SaveDate { get; set; }
        public int ShowKnowWayFormAfterSaveFactor { get; set; }
        public int SaveKnowWayFor { get; set; }
    }
}
