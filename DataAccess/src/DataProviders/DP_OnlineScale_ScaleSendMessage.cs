/*
 * Describes a message to send to one scale: its title and text, whether to beep, and a Duration
 * int whose unit the class does not fix.
 */
using System;

namespace DataAccess.DataProviders
{
    public class DP_OnlineScale_ScaleSendMessage
    {
        public string Id { get; set; }
        public DateTime SaveDate { get; set; }
        public string SaveUserId { get; set; }
        public string ScaleId { get; set; }
        public int Duration { get; set; }
        public bool Beep { get; set; }
        public string MessageTitle { get; set; }
        public string MessageText { get; set; }
    }
}
