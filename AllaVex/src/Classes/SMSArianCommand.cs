namespace AllaVex.Classes
{
    /// <summary>
    /// Holds one RalvirioWebServiceFuncs, created on first access and shared by all callers.
    /// </summary>
    public class SMSArianCommand
    {
        private static RalvirioWebServiceFuncs sMSInstance;

        public static RalvirioWebServiceFuncs SMSInstance
        {
            get
            {
                if (sMSInstance == null)
                    sMSInstance = new RalvirioWebServiceFuncs();
                return sMSInstance;
            }
        }
    }
}
