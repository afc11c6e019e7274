/*
 * Plain settings holder with an Id, five boolean status flags, and string fields for server
 * address, database server, user name and password; it has no behavior.
 */
namespace DataAccess.DataProviders
{
    public class AccSoftSetting_Items
    {
        public string Id { get; set; }
        public bool StatusEdit { get; set; }
        public bool StatusDel { get; set; }
        public bool StatusSend { get; set; }
        public bool StatusSanad { get; set; }
        public string AdressServer { get; set; }
        public string DbServer { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
        public bool StatusConAcc { get; set; }
    }
}
