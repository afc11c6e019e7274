using System;

namespace Customer_DataAccess
{
    /// <summary>
    /// Shared enums used across the application.
    /// </summary>
    public class Enumes
    {
        public enum MessageType
        {
            Error, Success, Warning, Question
        }
        public enum TextBox_DataType
        {
            String, Long, Double, Money, PhoneNumber, Time
        }
        public enum Languages
        {
            Persian, English
        }
        /// <summary>
        /// SMSNotFound is -1, so Unknown is 0 and the following members count up from 1.
        /// </summary>
        public enum SMS_States
        {
            SMSNotFound = -1, Unknown, Sended, ErrorInSend, WaitForDelivery, DeliverToMobile, NotDeliverToMobile, DeliverToOperator, NotDeliverToOperator, BlackList
        }
    }
}
