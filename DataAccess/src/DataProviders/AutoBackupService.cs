/*
 * Carries plain settable values with no logic; three bool-and-DateTime pairs share a number
 * suffix, and any DateTime left unset stays at DateTime.MinValue.
 */
using System;

namespace DataAccess.DataProviders
{
    public class AutoBackupService
    {
        public string SaveUserId { get; set; }
        public string BackupPath { get; set; }
        public bool Time1Check { get; set; }
        public DateTime Time1 { get; set; }
        public bool Time2Check { get; set; }
        public DateTime Time2 { get; set; }
        public bool Time3Check { get; set; }
        public DateTime Time3 { get; set; }
        public DateTime LastGetBackup { get; set; }
    }
}
