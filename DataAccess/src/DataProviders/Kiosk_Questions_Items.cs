/*
 * Holds one kiosk message with its save date, user, show time, kiosk and check types, menu group
 * and text. IsActive is false and the int fields are 0 until set.
 */
using System;

namespace DataAccess.DataProviders
{
    public class Kiosk_Questions_Items
    {

        public string Id { get; set; }

        public DateTime SaveDate { get; set; }

        public string UserId { get; set; }

        public int ShowTime { get; set; }

        public int KioskType { get; set; }
        public int CheckType { get; set; }
        public string MenuGroupId { get; set; }

        public string MessageText { get; set; }

        public bool IsActive { get; set; }
        public string Kiosk_Id { get; set; }
    }
}
