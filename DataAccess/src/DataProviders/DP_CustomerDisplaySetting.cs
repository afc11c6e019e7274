/*
 * Settable properties with no logic; IsActive and ShowFactorAmount are bools, LogoData and
 * MediaData are byte arrays, and everything else, BandRate included, is a string.
 */
using System;

namespace DataAccess.DataProviders
{
    public class DP_CustomerDisplaySetting
    {
        public string Id { get; set; }
        public bool IsActive { get; set; }
        public string SystemId { get; set; }
        public string SystemName { get; set; }
        public string DisplayType { get; set; }
        public string PortName { get; set; }
        public string BandRate { get; set; }
        public string Line1 { get; set; }
        public string Line2 { get; set; }
        public Boolean ShowFactorAmount { get; set; }
        /// <summary>
        /// Arrays are held by reference, so the getter returns the stored array itself.
        /// </summary>
        public Byte[] LogoData { get; set; }
        public Byte[] MediaData { get; set; }
    }
}
