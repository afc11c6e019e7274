/*
 * Settings for sending factors to a server. Every field but SaveDate is a string, including
 * StatusSend, TimerInterval and ResendFactor, so any numeric or flag meaning has to be parsed out.
 */
using System;

namespace DataAccess.DataProviders
{
    public class SendFactorToServer_Setting
    {
        public string Id { get; set; }
        public string StatusSend { get; set; }
        public string SaveUserId { get; set; }
        public DateTime SaveDate { get; set; }
        public string FactorTheme { get; set; }
        public string FactorSendModel { get; set; }
        public string FactorSendType { get; set; }
        public string SystemId { get; set; }
        public string TimerInterval { get; set; }
        /// <summary>
        /// Bank, user and computer each appear both as an id and as a name; nothing here keeps the
        /// pairs in step.
        /// </summary>
        public string BankId { get; set; }
        public string UserId { get; set; }
        public string ResendFactor { get; set; }
        public string ComputerName { get; set; }
        public string ComputerId { get; set; }
        public string UserName { get; set; }
        public string BankName { get; set; }
        public string Packnumber { get; set; }
    }
}
