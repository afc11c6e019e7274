/*
 * Stores one user activity log entry in explicit private fields, each wrapped by a get/set
 * property that adds no checks. The action, part, sub-part and table are typed by Enumes enums.
 * The user id, date, time, row id, row values and comment are strings.
 */
using System;

namespace DataAccess.DataProviders
{
    public class DP_UserLogs
    {
        private string userID;
        /// <summary>
        /// Date and Time are two separate strings, so their formats and how they combine are left
        /// to the caller.
        /// </summary>
        private string date;
        private string time;
        /// <summary>
        /// Each enum field starts at the underlying value 0 until set, whether or not a member has
        /// that value.
        /// </summary>
        private Enumes.ActionEnums action;
        private Enumes.PartEnums part;
        private Enumes.SubPartEnums subPart;
        private Enumes.TableName tableName;
        private string rowID;
        /// <summary>
        /// RowValues is a single string, so any encoding of several column values into it is up to
        /// the writer.
        /// </summary>
        private string rowValues;
        private string comment;

        public string UserID
        {
            get { return userID; }
            set { userID = value; }
        }

        public string Date
        {
            get { return date; }
            set { date = value; }
        }

        public string Time
        {
            get { return time; }
            set { time = value; }
        }

        public Enumes.ActionEnums Action
        {
            get { return action; }
            set { action = value; }
        }

        public Enumes.PartEnums Part
        {
            get { return part; }
            set { part = value; }
        }

        public Enumes.SubPartEnums SubPart
        {
            get { return subPart; }
            set { subPart = value; }
        }

        public Enumes.TableName TableName
        {
            get { return tableName; }
            set { tableName = value; }
        }

        public string RowID
        {
            get { return rowID; }
            set { rowID = value; }
        }

        public string RowValues
        {
            get { return rowValues; }
            set { rowValues = value; }
        }

        public string Comment
        {
            get { return comment; }
            set { comment = value; }
        }
    }
}
