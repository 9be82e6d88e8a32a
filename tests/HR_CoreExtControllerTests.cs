using System;
using System.Configuration;
using System.Linq;
using System.Web.Mvc;
using MySqlConnector;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using RenviLio.ZentaRa.Extended.HR.Web.Core.Ext.Plugin;
using SolreraIS.ZentaRa.Product.HR.WebComponent.Util;
using Xunit;

namespace RenviLio.ZentaRa.Extended.Tests
{
    /// <summary>
    /// Calls the controller's actions as the host does, on rows put into the stand-in database,
    /// which these tests empty first.
    /// </summary>
    public class HR_CoreExtControllerTests
    {
        /// <summary>
        /// Dates in the same 8-character yyyyMMdd form the tables hold; for this fixed-width form,
        /// string order matches date order.
        /// </summary>
        static readonly string Today = Converter.DatetimeToDateStrDB8(DateTime.Today);
        static readonly string Yesterday = Converter.DatetimeToDateStrDB8(DateTime.Today.AddDays(-1));
        static readonly string Tomorrow = Converter.DatetimeToDateStrDB8(DateTime.Today.AddDays(1));
        const string Past = "20000101", Never = "99991231";

        static HR_CoreExtControllerTests()
        {
            // Clears old rows so each expected result counts only the rows seeded below.
            Exec("DELETE FROM hr_md_violation_subcategory; DELETE FROM hr_md_orm_object; DELETE FROM hr_md_orm_o_o");
            Subcategory("100", "A", "A1");
            Subcategory("100", "B", "B1");
            // Same category "A" as the first row but landscape "200", so it must never appear in a
            // result.
            Subcategory("200", "A", "A2");
            foreach (var c in new[] { "P", "J", "O" })
            {
                // Valid today at either inclusive bound (1, 2), expired (3), future (4), another landscape (5).
                Object("100", c + "1", Today, Never);
                Object("100", c + "2", Past, Today);
                Object("100", c + "3", Past, Yesterday);
                Object("100", c + "4", Tomorrow, Never);
                // Gives P5, J5 and O5, which are valid today but outside landscape "100".
                Object("200", c + "5", Past, Never);
            }
            // Directorates: a level "01" relation valid today at either inclusive bound makes O1 and O2
            // directorates; O6 to O9 are valid objects whose only relation is of level "02",
            // expired, future or of another landscape.
            foreach (var o in new[] { "O6", "O7", "O8", "O9" })
                Object("100", o, Past, Never);
            Relation("100", "O1", "01", Today, Never);
            Relation("100", "O2", "01", Past, Today);
            // These relations are valid, but O3 is expired, O4 is future and O5 is of landscape
            // "200", so a directorate must also pass the object's own validity check.
            foreach (var o in new[] { "O3", "O4", "O5" })
                Relation("100", o, "01", Past, Never);
            Relation("100", "O6", "02", Past, Never);
            Relation("100", "O7", "01", Past, Yesterday);
            Relation("100", "O8", "01", Tomorrow, Never);
            Relation("200", "O9", "01", Past, Never);
        }

        [Fact]
        public void GetSubViolCatFilter_ReturnsTheCategorysSubcategoriesOfLandscape100()
        {
            // Only A1 is expected; A2 shares the category but not the landscape.
            Assert.Equal("A1=dA1", Rows(new HR_CoreExtController().GetSubViolCatFilter("A")));
        }

        [Fact]
        public void GetSubViolCatFilter_WithoutCategory_ReturnsAllSubcategoriesOfLandscape100()
        {
            Assert.Equal("A1=dA1,B1=dB1", Rows(new HR_CoreExtController().GetSubViolCatFilter(null)));
        }

        [Fact]
        public void GetPositionActive_ReturnsPositionsValidTodayOfLandscape100()
        {
            // Excludes P3 (expired), P4 (future), P5 (landscape "200"), and every J and O row,
            // since those have another class.
            Assert.Equal("P1=dP1,P2=dP2", Rows(new HR_CoreExtController().GetPositionActive()));
        }

        [Fact]
        public void GetPositionAbbrActive_ReturnsAbbreviationsOfPositionsValidToday()
        {
            // Same rows as the position test, but "desc" must carry the abbreviation, e.g. "aP1".
            Assert.Equal("P1=aP1,P2=aP2", Rows(new HR_CoreExtController().GetPositionAbbrActive()));
        }

        [Fact]
        public void GetJobActive_ReturnsJobsValidToday()
        {
            Assert.Equal("J1=dJ1,J2=dJ2", Rows(new HR_CoreExtController().GetJobActive()));
        }

        [Fact]
        public void GetJobAbbrActive_ReturnsAbbreviationsOfJobsValidToday()
        {
            Assert.Equal("J1=aJ1,J2=aJ2", Rows(new HR_CoreExtController().GetJobAbbrActive()));
        }

        [Fact]
        public void GetDirectorateActive_ReturnsOrgUnitsValidTodayWithALevel01RelationValidToday()
        {
            // O6 to O9 fail on their relation and O3 to O5 on their object, which leaves O1 and
            // O2.
            Assert.Equal("O1=dO1,O2=dO2", Rows(new HR_CoreExtController().GetDirectorateActive()));
        }

        static string Rows(ActionResult result)
        {
            // The actions may return either a ContentResult holding JSON text or a JsonResult; the
            // latter's Data is serialized with Json.NET, and any other result type throws an
            // InvalidCastException.
            var json = result is ContentResult ? ((ContentResult)result).Content : JsonConvert.SerializeObject(((JsonResult)result).Data);
            // Sorting the pairs makes the comparison independent of the order in which the action
            // returns its rows.
            return string.Join(",", JArray.Parse(json).Select(row => row["code"] + "=" + row["desc"]).OrderBy(row => row));
        }

        static void Subcategory(string landscape, string category, string code)
        {
            // VALUES is positional, so the table's columns must run landscape, category,
            // subcategory, description.
            Exec("INSERT INTO hr_md_violation_subcategory VALUES (@p0, @p1, @p2, @p3)", landscape, category, code, "d" + code);
        }

        static void Object(string landscape, string code, string start, string end)
        {
            // The class is the code's first letter, so "P1" gets class "P"; the positional order
            // must be landscape, class, object, start, end, description, abbreviation.
            Exec("INSERT INTO hr_md_orm_object VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6)", landscape, code.Substring(0, 1), code, start, end, "d" + code, "a" + code);
        }

        static void Relation(string landscape, string code, string level, string start, string end)
        {
            Exec("INSERT INTO hr_md_orm_o_o VALUES (@p0, @p1, @p2, @p3, @p4)", landscape, code, level, start, end);
        }

        static void Exec(string sql, params object[] values)
        {
            using (var connection = new MySqlConnection(ConfigurationManager.ConnectionStrings["ZentaRa"].ConnectionString))
            {
                connection.Open();
                var command = new MySqlCommand(sql, connection);
                // Binds @p0, @p1 and so on to the values in the order given.
                for (int i = 0; i < values.Length; i++)
                    command.Parameters.AddWithValue("@p" + i, values[i]);
                command.ExecuteNonQuery();
            }
        }
    }
}
