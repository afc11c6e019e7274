/*
 * Carries one bank record as plain auto-properties with no logic. Every text field, including
 * FirstAmount and FirstStatus, is a string that callers must parse. PosDevice and IsActive are
 * booleans that start as false.
 */
namespace DataAccess.DataProviders
{
    public class DP_BankItem_ForMove
    {
        public string Id { get; set; }
        public string BankName { get; set; }
        public string BankCode { get; set; }
        public string BranchName { get; set; }
        public string AccountNumber { get; set; }
        public string CardNumber { get; set; }
        public string FirstAmount { get; set; }
        public bool PosDevice { get; set; }
        public bool IsActive { get; set; }
        public string Address { get; set; }
        public string Comment { get; set; }
        public string FirstStatus { get; set; }
    }
}
