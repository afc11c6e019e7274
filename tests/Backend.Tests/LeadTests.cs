using System;
using System.Text.RegularExpressions;
using AllaVex;
using Xunit;

namespace Backend.Tests
{
    // Marketer leads, from MarketerService and Survey.ashx, listed and cleared on Survey.aspx.
    [Collection("back end")]
    public class LeadTests
    {
        readonly BackEnd be;
        public LeadTests(BackEnd be) { this.be = be; }

        /// <summary>
        /// Reads a hidden input's value from the page so that a postback can send it back.
        /// </summary>
        static string Field(string page, string name) => Regex.Match(page, "id=\"" + name + "\" value=\"([^\"]*)\"").Groups[1].Value;

        [Fact]
        public void Leads_are_saved_listed_and_cleared()
        {
            var svc = new MarketerService();
            string first = svc.Insert_PersonInfo("12", "مهدی", "سارا", "نوری", "گل فروشی", "سارا", "09120000011", "021", "قم", 1, 2, "", new DateTime(2024, 5, 1));
            string second = svc.Insert_PersonInfo("12", "مهدی", "امین", "راد", "کتاب فروشی", "امین", "09120000012", "021", "قم", 0, 1, "", new DateTime(2024, 5, 2));
            // Consecutive ids hold only because no other insert reaches MarketerPersons between
            // the two calls.
            Assert.Equal(long.Parse(first) + 1, long.Parse(second));
            // The handler's id is agent code, hyphen, then name. The name shows up on the list as
            // its own cell.
            Assert.Equal(200, be.Http("Survey.ashx?id=15-Reza").Status);

            var list = be.Http("Survey.aspx").Body;
            Assert.Contains("گل فروشی", list);
            Assert.Contains("کتاب فروشی", list);
            Assert.Contains("<td>Reza</td>", list);

            // A WebForms postback is accepted only with the page's own __VIEWSTATE and
            // __EVENTVALIDATION. The button's name and text select the clear-all handler.
            string form = "__VIEWSTATE=" + Uri.EscapeDataString(Field(list, "__VIEWSTATE")) + "&__EVENTVALIDATION=" + Uri.EscapeDataString(Field(list, "__EVENTVALIDATION"))
                + "&btnClearAll=" + Uri.EscapeDataString("Clear all");
            var cleared = be.Http("Survey.aspx", form).Body;
            Assert.DoesNotContain("گل فروشی", cleared);
            // Clear all empties the whole table, not only the leads added here.
            Assert.Equal(0, be.Sql("BradetoCustomers", "SELECT Id FROM MarketerPersons").Rows.Count);
        }

        [Fact]
        public void A_non_numeric_agent_code_saves_nothing()
        {
            // Counted first rather than assumed zero, since other tests in the collection also
            // write leads.
            int before = be.Sql("BradetoCustomers", "SELECT Id FROM MarketerPersons").Rows.Count;
            // A non-numeric agent code returns "-1" and inserts nothing. The handler answers 200
            // but saves nothing either.
            Assert.Equal("-1", new MarketerService().Insert_PersonInfo("x", "m", "", "", "", "", "", "", "", 0, 0, "", DateTime.Now));
            Assert.Equal(200, be.Http("Survey.ashx?id=abc-Reza").Status);
            Assert.Equal(before, be.Sql("BradetoCustomers", "SELECT Id FROM MarketerPersons").Rows.Count);
        }
    }
}
