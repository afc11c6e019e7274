/*
 * Carries one user record with account, contact, group, box and storage details. Each id is paired
 * with a display text, for example GroupId with GroupText. Everything is a string except
 * ShowState, an int that starts at 0.
 */
namespace DataAccess.DataProviders
{
    public class DP_UserItems
    {
        public string Id { get; set; }
        public string Username { get; set; }
        public string JobTitle { get; set; }
        /// <summary>
        /// IsDefault is a string here rather than a bool.
        /// </summary>
        public string IsDefault { get; set; }

        public string UserType { get; set; }
        public string UserTypeText { get; set; }

        public string Password { get; set; }

        public string GroupId { get; set; }

        public string GroupText { get; set; }

        public string FullName { get; set; }

        public string PhoneNumbers { get; set; }

        public string Address { get; set; }

        public string FirstAmount { get; set; }

        public string BoxId { get; set; }
        public string BoxName { get; set; }

        public string StorageId { get; set; }

        public string StorageName { get; set; }

        public int ShowState { get; set; }
    }
}
