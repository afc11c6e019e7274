/*
 * Data holder for a titled item with a numeric id and a boolean status.
 */
namespace AllaVex.Classes
{
    public class KnowWays
    {
        public long Id { get; set; }
        public string Title { get; set; }
        public bool Status { get; set; }
    }
}
