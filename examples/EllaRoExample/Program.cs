// Calls the licence helpers of EllaRo that the web app does not call, on codes it makes
// itself, and prints what they compute: system codes, serials and their checks, request codes and
// activation serials, in ToolFuncs and in the older Funcs.
// Usage: EllaRoExample.exe [pack number] [national code]
using System;
using EllaRo;

namespace EllaRoExample
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            string pack = args.Length > 0 ? args[0] : "1234";
            string nationalCode = args.Length > 1 ? args[1] : "0012345678";
            var tl = new ToolFuncs();

            string code = tl.Create_Code("11", pack, nationalCode, "13", "00155D01AB2C");
            string p = "", pn = "", cc = "", st = "", mac = "";
            tl.Get_Code_Objects(code, ref p, ref pn, ref cc, ref st, ref mac);
            Console.WriteLine($"ToolFuncs system code: {code} (product {p}, pack {pn}, national code {cc}, type {st}, machine {mac})");
            string serial = tl.CreateSerial(code, "02468");
            Console.WriteLine($"Serial: {serial}, checks: {tl.Check_Serial(code, serial)}, items: {tl.Get_Serial_Items(serial)}");
            Console.WriteLine($"Serial checked against another pack: {tl.Check_Serial(tl.Create_Code("11", "9999", nationalCode, "13", "00155D01AB2C"), serial)}");

            string request = tl.Merge_Codes(pack, mac, "2", "1");
            string rp = "", rs = "", status = "", type = "";
            tl.Split_Codes(request, ref rp, ref rs, ref status, ref type);
            Console.WriteLine($"Activation request: {request} (pack {rp}, system {rs}, status {status}, type {type})");
            string activation = tl.Get_ActivationSerialBySystemCode(rp, rs, new DateTime(DateTime.Now.Year, 3, 21, 9, 45, 0));
            DateTime when = default;
            string ac = "", ap = "";
            bool valid = tl.Check_ActivateSerial(activation, ref when, ref ac, ref ap);
            Console.WriteLine($"Activation serial: {activation}, valid: {valid}, issued {when:MM-dd HH:mm} for pack {ap}, system {ac}");

            var f = new Funcs();
            string dbCode = f.Get_DB_Code("BD");
            string systemCode = f.Create_System_Code("15", pack, nationalCode, "12", "DISK-SERIAL-1", "BD");
            f.Get_System_Code_Objects(systemCode, ref p, ref pn, ref cc, ref st, ref mac, ref ac);
            Console.WriteLine($"Funcs system code: {systemCode} (pack {pn}, national code {cc}, database code {dbCode})");
            string fserial = f.Create_Serial(systemCode, "0246813579");
            Console.WriteLine($"Funcs serial: {fserial}, checks: {f.Check_Code_And_Serial(systemCode, fserial)}, items: {f.Get_Serial_Items(fserial)}");
            Console.WriteLine($"Funcs activation serial: {f.Create_ActivationSerial(dbCode, pack, nationalCode, systemCode, "024681357902468")}");
        }
    }
}
