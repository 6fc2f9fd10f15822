/*
 * Adds five egg grade code rows, then turns nine existing template components into "Grade"
 * components. Up does the insert first. It then loops over a table of per-component values and
 * issues one update per row. Each update finds its row by ImportIdCode and writes fixed settings
 * along with the values from that row.
 */
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace Migrations.Sqlite.Data.Migrations
{
    public partial class FixEggGradeCodeSeeds : Migration
    {
        public FixEggGradeCodeSeeds()
        {
        }

        /// <summary>
        /// As on SQL Server: the five egg grade codes, and the grade components of the templates
        /// renamed from "EGG GRADE" to "Grade", each found by its import code.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Each row's SortOrder, 0 to 4, follows the weight bands from under 45g to over 60g.
            // Every row is active, and its CreatedTime equals its UpdatedTime.
            migrationBuilder.InsertData(
                table: "EggGradeCodes",
                columns: ["TransactionCode", "Code", "Description", "SortOrder", "IsActive", "CreatedTime", "UpdatedTime"],
                columnTypes: ["TEXT", "TEXT", "TEXT", "INTEGER", "INTEGER", "TEXT", "TEXT"],
                values: new object[,]
                {
                    { new string('0', 24), "EG1 (<45g)", "<45g", 0, true, new DateTime(2025, 4, 15, 14, 3, 26, 766), new DateTime(2025, 4, 15, 14, 3, 26, 766) },
                    { new string('0', 24), "EG2 (45-50g)", "45-50g", 1, true, new DateTime(2025, 4, 15, 14, 3, 26, 767), new DateTime(2025, 4, 15, 14, 3, 26, 767) },
                    { new string('0', 24), "EG3 (50-55g)", "50-55g", 2, true, new DateTime(2025, 4, 15, 14, 3, 26, 767), new DateTime(2025, 4, 15, 14, 3, 26, 767) },
                    { new string('0', 24), "EG4 (55-60g)", "55-60g", 3, true, new DateTime(2025, 4, 15, 14, 3, 26, 767), new DateTime(2025, 4, 15, 14, 3, 26, 767) },
                    { new string('0', 24), "EG5 (>60g)", ">60g", 4, true, new DateTime(2025, 4, 15, 14, 3, 26, 767), new DateTime(2025, 4, 15, 14, 3, 26, 767) }
                });

            // ImportIdCode, DepartmentName, ParentIdCode, Answer, SortOrder, IsDecimal, Link_Code
            object[][] gradeComponents =
            [
                ["BTB_FIRSTLINE_RESULT_1", "Beetlebox", "1st Line - Result", "-", 11, 2, null],
                ["NFC_FIRSTLINE_RESULT_3", "NFC", "1st Line - Result", " ", 11, 0, "_CEICWOOOO82B"],
                ["NFC_FIRSTLINE_RESULT_2", "NFC", "1st Line - Result", "-", 12, 0, null],
                ["FREEMART_FIRSTLINE_RESULT_3", "FREEMART", "1st Line - Result", "-", 17, 0, null],
                ["FREEMART_FIRSTLINE_RESULT_4", "FREEMART", "1st Line - Result", " ", 18, 0, null],
                ["LARVAE_FIRSTLINE_RESULT_3", "LARVAE", "1st Line - Result", "-", 17, 0, null],
                ["LARVAE_FIRSTLINE_RESULT_4", "LARVAE", "1st Line - Result", " ", 18, 0, null],
                ["LAYING_FIRSTLINE_RESULT_1", "FRESHEGG", "1st Line - Result", "-", 13, 0, null],
                ["LAYING_SECONDLINE_RESULT_1", "FRESHEGG", "2ND GRADE", "-", 16, 0, null]
            ];

            // Each inner array is read by position, in the order given by the column comment above
            // it. For example, the first row updates ImportIdCode BTB_FIRSTLINE_RESULT_1 and
            // writes DepartmentName Beetlebox, ParentIdCode "1st Line - Result", Answer "-",
            // SortOrder 11, IsDecimal 2 and a null Link_Code.
            foreach (object[] component in gradeComponents)
            {
                // The columns and values arrays both hold thirteen entries in matching order, so
                // adding a column means adding its value at the same position. IdCode, TextSize,
                // TextType, Entry, EntryDropdownType, InclusiveZero and PageIdx get the same value
                // for every component.
                migrationBuilder.UpdateData(
                    table: "TemplateComponents",
                    keyColumns: ["ImportIdCode"],
                    keyColumnTypes: ["TEXT"],
                    keyValues: new object[,] { { component[0] } },
                    columns: ["DepartmentName", "ParentIdCode", "IdCode", "Answer", "SortOrder", "TextSize", "TextType", "Entry", "EntryDropdownType", "IsDecimal", "InclusiveZero", "Link_Code", "PageIdx"],
                    columnTypes: ["TEXT", "TEXT", "TEXT", "TEXT", "INTEGER", "TEXT", "TEXT", "INTEGER", "INTEGER", "INTEGER", "INTEGER", "TEXT", "INTEGER"],
                    values: new object[,] { { component[1], component[2], "Grade", component[3], component[4], "20", "Alphabet", 1, 0, component[5], null, component[6], 0 } });
            }
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
        }
    }
}
