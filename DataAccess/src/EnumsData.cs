/*
 * Nests two enums, CallerIdTypes with seven members and KeyPadTypes with five, numbered from zero
 * in declaration order; the empty constructor does nothing.
 */
namespace DataAccess
{
    public class EnumsData
    {
        public EnumsData() { }
        public enum CallerIdTypes
        {
            Old,
            New,
            TildaKish,
            VoiceTildaKish,
            DBFile,
            VOIP,
            PosCallerId
        }
        public enum KeyPadTypes
        {
            Money,
            String,
            Password,
            Float,
            FloatDecimal
        }
    }
}
