/*
 * Data holder pairing a legend label with its value, both kept as strings.
 */
namespace AllaVex.Classes
{
    public class ChartItems
    {
        public string LegendName { get; set; }
        public string Value { get; set; }
    }
}
