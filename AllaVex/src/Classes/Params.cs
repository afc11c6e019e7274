/*
 * Holds one static DataTable shared process-wide, which stays null until assigned.
 */
using System.Data;

namespace AllaVex.Classes
{
    public class Params
    {
        public static DataTable Moadian_AllserviceStuff = null;
    }
}
