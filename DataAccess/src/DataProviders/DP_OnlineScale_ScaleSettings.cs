/*
 * Stores settings saved for one scale: beep, packing tare and memory map flags, plus CurrencyType
 * and DisplayBrightness as ints with no range check.
 */
using System;

namespace DataAccess.DataProviders
{
    public class DP_OnlineScale_ScaleSettings
    {
        public string Id { get; set; }
        public DateTime SaveDate { get; set; }
        public string SaveUserId { get; set; }
        public string ScaleId { get; set; }
        public bool Beep { get; set; }
        public int CurrencyType { get; set; }
        public bool PackingTareActive { get; set; }
        public int DisplayBrightness { get; set; }
        public bool MemoryMap { get; set; }
    }
}
