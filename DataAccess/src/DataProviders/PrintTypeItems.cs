/*
 * Describes one print entry: numeric type and code, a title, a file reference, and default and
 * status flags.
 */
namespace DataAccess.DataProviders
{
    public class PrintTypeItems
    {
        public string Id { get; set; }
        public int PrintType { get; set; }
        public int PrintCode { get; set; }
        public string PrintTitle { get; set; }
        public string PrintFile { get; set; }
        public bool IsDefault { get; set; }
        public bool PrintTypeStatus { get; set; }
    }
}
