/*
 * Holds one queued SMS entry as private fields behind plain get/set properties, with no
 * validation, defaults or conversions. It records when the entry was saved and when it is to be
 * sent, which line and number send it, the recipient and mobile, the text, and references to a
 * program, a user and a related record. Unset strings stay null, both flags false and both dates
 * DateTime.MinValue.
 */
using System;

namespace DataAccess.DataProviders
{
    public class DP_SendQueueItems
    {
        private string id;
        /// <summary>
        /// SendLater and SendDate are independent fields, and nothing in this class ties them
        /// together or clears SendDate when SendLater is false.
        /// </summary>
        private bool sendLater;
        private DateTime saveDate;
        private DateTime sendDate;
        private string lineId;
        private string lineNumber;
        /// <summary>
        /// PersonType is a string, not an enum, so the values it may hold are set by the caller.
        /// </summary>
        private string personType;
        private string personId;
        private string mobile;
        private string sMSText;
        private bool signature;
        private string programId;
        private string userId;
        /// <summary>
        /// RefType and RefId are strings here, unlike the int RefType in
        /// DP_ReceivedDocumentItem_Items.
        /// </summary>
        private string refType;
        private string refId;

        public string Id
        {
            get { return id; }
            set { id = value; }
        }

        public bool SendLater
        {
            get { return sendLater; }
            set { sendLater = value; }
        }

        public DateTime SaveDate
        {
            get { return saveDate; }
            set { saveDate = value; }
        }

        public DateTime SendDate
        {
            get { return sendDate; }
            set { sendDate = value; }
        }

        public string LineId
        {
            get { return lineId; }
            set { lineId = value; }
        }

        public string LineNumber
        {
            get { return lineNumber; }
            set { lineNumber = value; }
        }

        public string PersonType
        {
            get { return personType; }
            set { personType = value; }
        }

        public string PersonId
        {
            get { return personId; }
            set { personId = value; }
        }

        public string Mobile
        {
            get { return mobile; }
            set { mobile = value; }
        }

        public string SMSText
        {
            get { return sMSText; }
            set { sMSText = value; }
        }

        public bool Signature
        {
            get { return signature; }
            set { signature = value; }
        }

        public string ProgramId
        {
            get { return programId; }
            set { programId = value; }
        }

        public string UserId
        {
            get { return userId; }
            set { userId = value; }
        }

        public string RefType
        {
            get { return refType; }
            set { refType = value; }
        }

        public string RefId
        {
            get { return refId; }
            set { refId = value; }
        }
    }
}
