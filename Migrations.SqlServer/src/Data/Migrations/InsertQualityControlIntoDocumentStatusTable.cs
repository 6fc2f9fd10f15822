/*
 * Up inserts the quality control row into DocumentStatuses under QualityControlStatusId, and Down
 * deletes it by the same id, so both directions act on one known row.
 */
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace Migrations.SqlServer.Data.Migrations
{
    public partial class InsertQualityControlIntoDocumentStatusTable
    {
        /// <summary>The id of the quality control document status, the same on every database.</summary>
        public static readonly Guid QualityControlStatusId = new("00000000-0000-0000-000a-000000000001");

        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The receipt mapping migration finds this status by Code 'qualitycontrol', so this
            // row must exist before that migration runs and the code must stay exactly as written.
            migrationBuilder.InsertData(
                table: "DocumentStatuses",
                columns: ["Id", "Code", "Description"],
                columnTypes: ["uniqueidentifier", "nvarchar(max)", "nvarchar(max)"],
                values: new object[] { QualityControlStatusId, "qualitycontrol", "Controlo de Qualidade" });
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DeleteData(
                table: "DocumentStatuses",
                keyColumn: "Id",
                keyColumnType: "uniqueidentifier",
                keyValue: QualityControlStatusId);
        }
    }
}
