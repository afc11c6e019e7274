using EllaRo;
using Xunit;

namespace Backend.Tests
{
    // The licence serial rules of EllaRo.ToolFuncs that Service.Get_Customer_Serial rests on.
    public class ToolFuncsTests
    {
        readonly ToolFuncs tl = new ToolFuncs();

        [Fact]
        public void Code_objects_round_trip_through_Create_Code()
        {
            // The fields are 2, 4, 10, 2 and 12 characters long, so the code is 30 long.
            string code = tl.Create_Code("11", "1234", "0012345678", "12", "AABBCCDDEEFF");
            Assert.Equal(30, code.Length); // the MAC is stored with its letters mapped to digits
            string p = "", pack = "", cust = "", type = "", mac = "";
            tl.Get_Code_Objects(code, ref p, ref pack, ref cust, ref type, ref mac);
            Assert.Equal(new[] { "11", "1234", "0012345678", "12", "772244991100" }, new[] { p, pack, cust, type, mac });
        }

        [Fact]
        public void Malformed_code_gives_no_objects_and_no_serial()
        {
            // Each output is seeded with "x" to show that a malformed code clears all of them to
            // empty.
            string p = "x", pack = "x", cust = "x", type = "x", mac = "x";
            tl.Get_Code_Objects("12345", ref p, ref pack, ref cust, ref type, ref mac);
            Assert.Equal(new[] { "", "", "", "", "" }, new[] { p, pack, cust, type, mac });
            // A 5-character code cannot be split into its fields, so no serial is made.
            Assert.Equal("", tl.CreateSerial("12345", "02468"));
            // a code whose product code is not 11 gets no serial
            Assert.Equal("", tl.CreateSerial(tl.Create_Code("10", "1234", "0012345678", "12", "AABBCCDDEEFF"), "02468"));
        }

        [Fact]
        public void Serial_checks_against_its_code_and_carries_the_items()
        {
            string code = tl.Create_Code("11", "1234", "0012345678", "13", "AABBCCDDEEFF");
            string serial = tl.CreateSerial(code, "13579");
            Assert.Equal(30, serial.Length);
            Assert.True(tl.Check_Serial(code, serial));
            // The items given to CreateSerial come back unchanged from the serial.
            Assert.Equal("13579", tl.Get_Serial_Items(serial));
            // A code that differs only in the pack number must fail the check against the same
            // serial.
            Assert.False(tl.Check_Serial(tl.Create_Code("11", "1235", "0012345678", "13", "AABBCCDDEEFF"), serial));
        }
    }
}
