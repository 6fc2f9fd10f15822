/*
 * Up gives each document type whose OperationType is 'Receipt' a mapping to the status whose Code
 * is 'qualitycontrol', and Down removes the mappings to that status.
 */
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace Migrations.SqlServer.Data.Migrations
{
    /// <summary>
    /// Lets raw material receipts (the document types that receive) take the quality control
    /// status.
    /// </summary>
    public partial class AddQualityControlToRMDocumentTypeMappings : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The cross join yields one pair for each receipt type and the matching status. If no
            // such status exists, nothing is inserted, and NOT EXISTS keeps a rerun from adding
            // duplicate pairs.
            migrationBuilder.Sql("""
                INSERT INTO DocumentTypeDocumentStatusMappings (Id, DocumentTypeId, DocumentStatusId)
                SELECT NEWID(), dt.Id, ds.Id
                FROM DocumentTypes dt
                CROSS JOIN DocumentStatuses ds
                WHERE dt.OperationType = 'Receipt'
                  AND ds.Code = 'qualitycontrol'
                  AND NOT EXISTS (SELECT 1 FROM DocumentTypeDocumentStatusMappings m
                                  WHERE m.DocumentTypeId = dt.Id AND m.DocumentStatusId = ds.Id);
                """);
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // The delete matches on the status code alone, so it removes that status's mappings
            // for every document type, not only receipts.
            migrationBuilder.Sql("""
                DELETE m FROM DocumentTypeDocumentStatusMappings m
                INNER JOIN DocumentStatuses ds ON ds.Id = m.DocumentStatusId
                WHERE ds.Code = 'qualitycontrol';
                """);
        }
    }
}
