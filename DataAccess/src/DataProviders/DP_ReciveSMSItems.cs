/*
 * Holds one received SMS as private fields behind plain get/set properties, with no validation or
 * conversion in any accessor. Dates, times, part count and credit are all kept as strings, so
 * callers parse them, and the three flags read false until set.
 */
namespace DataAccess.DataProviders
{
    public class DP_ReciveSMSItems
    {
        /// <summary>
        /// Each backing field is read and written only through its matching property below, and a
        /// field left unset stays null or false.
        /// </summary>
        private string id;
        private string sMSCode;
        private string message;
        private string udh;
        private string sendDate;
        private string sendTime;
        private string sender;
        private string receiver;
        private string parts;
        private bool isFlash;
        private bool isRead;
        private bool isUnicode;
        private string credit;

        public string Id
        {
            get { return id; }
            set { id = value; }
        }

        public string SMSCode
        {
            get { return sMSCode; }
            set { sMSCode = value; }
        }

        public string Message
        {
            get { return message; }
            set { message = value; }
        }

        public string Udh
        {
            get { return udh; }
            set { udh = value; }
        }

        /// <summary>
        /// SendDate and SendTime are separate strings, and nothing here joins or checks them, so
        /// their format depends on whoever fills them.
        /// </summary>
        public string SendDate
        {
            get { return sendDate; }
            set { sendDate = value; }
        }

        public string SendTime
        {
            get { return sendTime; }
            set { sendTime = value; }
        }

        public string Sender
        {
            get { return sender; }
            set { sender = value; }
        }

        public string Receiver
        {
            get { return receiver; }
            set { receiver = value; }
        }

        public string Parts
        {
            get { return parts; }
            set { parts = value; }
        }

        public bool IsFlash
        {
            get { return isFlash; }
            set { isFlash = value; }
        }

        public bool IsRead
        {
            get { return isRead; }
            set { isRead = value; }
        }

        public bool IsUnicode
        {
            get { return isUnicode; }
            set { isUnicode = value; }
        }

        /// <summary>
        /// Credit is text, not a number, so any arithmetic on it needs a parse first.
        /// </summary>
        public string Credit
        {
            get { return credit; }
            set { credit = value; }
        }
    }
}
