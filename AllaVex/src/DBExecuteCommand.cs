/*
 * Keeps one lazily created DBFunctions object in a static field and hands it to every page and web
 * service that runs a database procedure.
 */
using System.Web;
using Customer_BusinessLogic;

namespace AllaVex
{
    public class DBExecuteCommand
    {
        private static Customer_BusinessLogic.DBFunctions dbInstance;
        public static Customer_BusinessLogic.DBFunctions DbInstance
        {
            get
            {
                if (dbInstance == null)
                    dbInstance = new Customer_BusinessLogic.DBFunctions();

                return dbInstance;
            }
        }
    }
}
