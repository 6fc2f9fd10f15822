/*
 * Adds egg grade codes and updates template components on SQL Server, all through one raw SQL
 * batch in Up. The batch alternates two kinds of MERGE. Inserts into EggGradeCodes only add codes
 * that are missing, matched on Code. Updates to TemplateComponents only change rows that already
 * exist, matched on ImportIdCode, and set their IdCode to 'Grade' along with their layout fields.
 * Down is empty, so reverting this migration leaves the inserted codes and the updated components
 * in place.
 */
using System;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Shared.Data.DbContexts;

#nullable disable

namespace Migrations.SqlServer.Data.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(AppDbContext))]
    [Migration("20250415140338_FixEggGradeCodeSeeds")]
    public partial class FixEggGradeCodeSeeds : Migration
    {
        /// <summary>
        /// A fixed UTC instant with sub-millisecond precision. The constructor only accepts whole
        /// milliseconds, so AddTicks supplies the rest: one tick is 100 ns, so 9585 ticks add
        /// 0.9585 ms. DateTimeKind.Utc marks the value as UTC, so comparisons and ToUniversalTime
        /// leave it unchanged instead of treating it as local time.
        /// </summary>
        public static readonly DateTime AppliedTimeUtc = new DateTime(2025, 04, 15, 14, 03, 26, 673, DateTimeKind.Utc).AddTicks(9585);

        #region [ Overrides ]

        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Each MERGE ends with a semicolon because SQL Server requires MERGE to be terminated.
            // The four EggGradeCodes blocks list the same five Code values and have only a WHEN
            // NOT MATCHED branch. If codes are missing, the first block inserts them with its own
            // timestamps, and the later blocks then find every Code already present and insert
            // nothing. Rows that already exist are never changed, so their SortOrder and IsActive
            // stay as they are. The TemplateComponents blocks have only a WHEN MATCHED branch, so
            // an ImportIdCode with no existing row is skipped rather than added. Their source
            // lists carry TransactionCode and CreatedTime, but neither appears in UPDATE SET, so
            // existing values are kept. Setting ImportIdCode to the value it was just matched on
            // leaves it unchanged. Within each block every source ImportIdCode is distinct, which
            // matters because MERGE fails if two source rows match the same target row. Running
            // the batch a second time inserts nothing and rewrites the same values.
            migrationBuilder.Sql("""
                -- Template First
                MERGE INTO EggGradeCodes AS T
                USING (VALUES
                    (REPLICATE('0', 24), 'EG1 (<45g)', '<45g', 0, 1, '2025-04-15 14:03:26.7669213', '2025-04-15 14:03:26.7669233'),
                    (REPLICATE('0', 24), 'EG2 (45-50g)', '45-50g', 1, 1, '2025-04-15 14:03:26.7670306', '2025-04-15 14:03:26.7670310'),
                    (REPLICATE('0', 24), 'EG3 (50-55g)', '50-55g', 2, 1, '2025-04-15 14:03:26.7670312', '2025-04-15 14:03:26.7670313'),
                    (REPLICATE('0', 24), 'EG4 (55-60g)', '55-60g', 3, 1, '2025-04-15 14:03:26.7670314', '2025-04-15 14:03:26.7670314'),
                    (REPLICATE('0', 24), 'EG5 (>60g)', '>60g', 4, 1, '2025-04-15 14:03:26.7670314', '2025-04-15 14:03:26.7670315')
                ) AS S (TransactionCode, Code, Description, SortOrder, IsActive, CreatedTime, UpdatedTime)
                ON T.Code = S.Code
                WHEN NOT MATCHED THEN
                INSERT (TransactionCode, Code, Description, SortOrder, IsActive, CreatedTime, UpdatedTime)
                VALUES (S.TransactionCode, S.Code, S.Description, S.SortOrder, S.IsActive, S.CreatedTime, S.UpdatedTime);

                -- Rename EGG GRADE to Grade
                MERGE INTO TemplateComponents AS T
                USING (VALUES
                    (REPLICATE('0', 24), 'Beetlebox', '1st Line - Result', 'Grade', '-', 11, '20', 'Alphabet', 1, 0, 2, NULL, NULL, 0, NULL, 'BTB_FIRSTLINE_RESULT_1', '2025-04-15 14:03:26.7042964')
                ) AS S (TransactionCode, DepartmentName, ParentIdCode, IdCode, Answer, SortOrder, [TextSize], TextType, Entry, EntryDropdownType, IsDecimal, InclusiveZero, Link_Code, PageIdx, ImportIdx, ImportIdCode, CreatedTime)
                ON T.ImportIdCode = S.ImportIdCode
                WHEN MATCHED THEN
                UPDATE SET
                    DepartmentName = S.DepartmentName,
                    ParentIdCode = S.ParentIdCode,
                    IdCode = S.IdCode,
                    Answer = S.Answer,
                    SortOrder = S.SortOrder,
                    [TextSize] = S.[TextSize],
                    TextType = S.TextType,
                    Entry = S.Entry,
                    EntryDropdownType = S.EntryDropdownType,
                    IsDecimal = S.IsDecimal,
                    InclusiveZero = S.InclusiveZero,
                    Link_Code = S.Link_Code,
                    PageIdx = S.PageIdx,
                    ImportIdx = S.ImportIdx,
                    ImportIdCode = S.ImportIdCode;

                -- Rename EGG GRADE to Grade
                MERGE INTO TemplateComponents AS T
                USING (VALUES
                    (REPLICATE('0', 24), 'NFC', '1st Line - Result', 'Grade', ' ', 11, '20', 'Alphabet', 1, 0, 0, NULL, '_CEICWOOOO82B', 0, NULL, 'NFC_FIRSTLINE_RESULT_3', '2025-04-15 14:03:26.7438817'),
                    (REPLICATE('0', 24), 'NFC', '1st Line - Result', 'Grade', '-', 12, '20', 'Alphabet', 1, 0, 0, NULL, NULL, 0, NULL, 'NFC_FIRSTLINE_RESULT_2', '2025-04-15 14:03:26.7439908')
                ) AS S (TransactionCode, DepartmentName, ParentIdCode, IdCode, Answer, SortOrder, [TextSize], TextType, Entry, EntryDropdownType, IsDecimal, InclusiveZero, Link_Code, PageIdx, ImportIdx, ImportIdCode, CreatedTime)
                ON T.ImportIdCode = S.ImportIdCode
                WHEN MATCHED THEN
                UPDATE SET
                    DepartmentName = S.DepartmentName,
                    ParentIdCode = S.ParentIdCode,
                    IdCode = S.IdCode,
                    Answer = S.Answer,
                    SortOrder = S.SortOrder,
                    [TextSize] = S.[TextSize],
                    TextType = S.TextType,
                    Entry = S.Entry,
                    EntryDropdownType = S.EntryDropdownType,
                    IsDecimal = S.IsDecimal,
                    InclusiveZero = S.InclusiveZero,
                    Link_Code = S.Link_Code,
                    PageIdx = S.PageIdx,
                    ImportIdx = S.ImportIdx,
                    ImportIdCode = S.ImportIdCode;

                -- Template Freemart
                MERGE INTO EggGradeCodes AS T
                USING (VALUES
                    (REPLICATE('0', 24), 'EG1 (<45g)', '<45g', 0, 1, '2025-04-15 14:03:26.7673166', '2025-04-15 14:03:26.7673169'),
                    (REPLICATE('0', 24), 'EG2 (45-50g)', '45-50g', 1, 1, '2025-04-15 14:03:26.7673170', '2025-04-15 14:03:26.7673172'),
                    (REPLICATE('0', 24), 'EG3 (50-55g)', '50-55g', 2, 1, '2025-04-15 14:03:26.7673173', '2025-04-15 14:03:26.7673174'),
                    (REPLICATE('0', 24), 'EG4 (55-60g)', '55-60g', 3, 1, '2025-04-15 14:03:26.7673175', '2025-04-15 14:03:26.7673176'),
                    (REPLICATE('0', 24), 'EG5 (>60g)', '>60g', 4, 1, '2025-04-15 14:03:26.7673176', '2025-04-15 14:03:26.7673177')
                ) AS S (TransactionCode, Code, Description, SortOrder, IsActive, CreatedTime, UpdatedTime)
                ON T.Code = S.Code
                WHEN NOT MATCHED THEN
                INSERT (TransactionCode, Code, Description, SortOrder, IsActive, CreatedTime, UpdatedTime)
                VALUES (S.TransactionCode, S.Code, S.Description, S.SortOrder, S.IsActive, S.CreatedTime, S.UpdatedTime);

                -- Rename EGG GRADE to Grade
                MERGE INTO TemplateComponents AS T
                USING (VALUES
                    (REPLICATE('0', 24), 'FREEMART', '1st Line - Result', 'Grade', '-', 17, '20', 'Alphabet', 1, 0, 0, NULL, NULL, 0, NULL, 'FREEMART_FIRSTLINE_RESULT_3', '2025-04-15 14:03:26.7515816'),
                    (REPLICATE('0', 24), 'FREEMART', '1st Line - Result', 'Grade', ' ', 18, '20', 'Alphabet', 1, 0, 0, NULL, NULL, 0, NULL, 'FREEMART_FIRSTLINE_RESULT_4', '2025-04-15 14:03:26.7516804')
                ) AS S (TransactionCode, DepartmentName, ParentIdCode, IdCode, Answer, SortOrder, [TextSize], TextType, Entry, EntryDropdownType, IsDecimal, InclusiveZero, Link_Code, PageIdx, ImportIdx, ImportIdCode, CreatedTime)
                ON T.ImportIdCode = S.ImportIdCode
                WHEN MATCHED THEN
                UPDATE SET
                    DepartmentName = S.DepartmentName,
                    ParentIdCode = S.ParentIdCode,
                    IdCode = S.IdCode,
                    Answer = S.Answer,
                    SortOrder = S.SortOrder,
                    [TextSize] = S.[TextSize],
                    TextType = S.TextType,
                    Entry = S.Entry,
                    EntryDropdownType = S.EntryDropdownType,
                    IsDecimal = S.IsDecimal,
                    InclusiveZero = S.InclusiveZero,
                    Link_Code = S.Link_Code,
                    PageIdx = S.PageIdx,
                    ImportIdx = S.ImportIdx,
                    ImportIdCode = S.ImportIdCode;

                -- Template Larvae
                MERGE INTO EggGradeCodes AS T
                USING (VALUES
                    (REPLICATE('0', 24), 'EG1 (<45g)', '<45g', 0, 1, '2025-04-15 14:03:26.7677322', '2025-04-15 14:03:26.7677324'),
                    (REPLICATE('0', 24), 'EG2 (45-50g)', '45-50g', 1, 1, '2025-04-15 14:03:26.7677325', '2025-04-15 14:03:26.7677326'),
                    (REPLICATE('0', 24), 'EG3 (50-55g)', '50-55g', 2, 1, '2025-04-15 14:03:26.7677326', '2025-04-15 14:03:26.7677327'),
                    (REPLICATE('0', 24), 'EG4 (55-60g)', '55-60g', 3, 1, '2025-04-15 14:03:26.7677328', '2025-04-15 14:03:26.7677329'),
                    (REPLICATE('0', 24), 'EG5 (>60g)', '>60g', 4, 1, '2025-04-15 14:03:26.7677330', '2025-04-15 14:03:26.7677331')
                ) AS S (TransactionCode, Code, Description, SortOrder, IsActive, CreatedTime, UpdatedTime)
                ON T.Code = S.Code
                WHEN NOT MATCHED THEN
                INSERT (TransactionCode, Code, Description, SortOrder, IsActive, CreatedTime, UpdatedTime)
                VALUES (S.TransactionCode, S.Code, S.Description, S.SortOrder, S.IsActive, S.CreatedTime, S.UpdatedTime);

                -- Rename EGG GRADE to Grade
                MERGE INTO TemplateComponents AS T
                USING (VALUES
                    (REPLICATE('0', 24), 'LARVAE', '1st Line - Result', 'Grade', '-', 17, '20', 'Alphabet', 1, 0, 0, NULL, NULL, 0, NULL, 'LARVAE_FIRSTLINE_RESULT_3', '2025-04-15 14:03:26.7563157'),
                    (REPLICATE('0', 24), 'LARVAE', '1st Line - Result', 'Grade', ' ', 18, '20', 'Alphabet', 1, 0, 0, NULL, NULL, 0, NULL, 'LARVAE_FIRSTLINE_RESULT_4', '2025-04-15 14:03:26.7564197')
                ) AS S (TransactionCode, DepartmentName, ParentIdCode, IdCode, Answer, SortOrder, [TextSize], TextType, Entry, EntryDropdownType, IsDecimal, InclusiveZero, Link_Code, PageIdx, ImportIdx, ImportIdCode, CreatedTime)
                ON T.ImportIdCode = S.ImportIdCode
                WHEN MATCHED THEN
                UPDATE SET
                    DepartmentName = S.DepartmentName,
                    ParentIdCode = S.ParentIdCode,
                    IdCode = S.IdCode,
                    Answer = S.Answer,
                    SortOrder = S.SortOrder,
                    [TextSize] = S.[TextSize],
                    TextType = S.TextType,
                    Entry = S.Entry,
                    EntryDropdownType = S.EntryDropdownType,
                    IsDecimal = S.IsDecimal,
                    InclusiveZero = S.InclusiveZero,
                    Link_Code = S.Link_Code,
                    PageIdx = S.PageIdx,
                    ImportIdx = S.ImportIdx,
                    ImportIdCode = S.ImportIdCode;

                -- Template LayingHen
                MERGE INTO EggGradeCodes AS T
                USING (VALUES
                    (REPLICATE('0', 24), 'EG1 (<45g)', '<45g', 0, 1, '2025-04-15 14:03:26.7545144', '2025-04-15 14:03:26.7545145'),
                    (REPLICATE('0', 24), 'EG2 (45-50g)', '45-50g', 1, 1, '2025-04-15 14:03:26.7675148', '2025-04-15 14:03:26.7675150'),
                    (REPLICATE('0', 24), 'EG3 (50-55g)', '50-55g', 2, 1, '2025-04-15 14:03:26.7675150', '2025-04-15 14:03:26.7675151'),
                    (REPLICATE('0', 24), 'EG4 (55-60g)', '55-60g', 3, 1, '2025-04-15 14:03:26.7675151', '2025-04-15 14:03:26.7675152'),
                    (REPLICATE('0', 24), 'EG5 (>60g)', '>60g', 4, 1, '2025-04-15 14:03:26.7675152', '2025-04-15 14:03:26.7675153')
                ) AS S (TransactionCode, Code, Description, SortOrder, IsActive, CreatedTime, UpdatedTime)
                ON T.Code = S.Code
                WHEN NOT MATCHED THEN
                INSERT (TransactionCode, Code, Description, SortOrder, IsActive, CreatedTime, UpdatedTime)
                VALUES (S.TransactionCode, S.Code, S.Description, S.SortOrder, S.IsActive, S.CreatedTime, S.UpdatedTime);

                -- Rename EGG GRADE to Grade
                MERGE INTO TemplateComponents AS T
                USING (VALUES
                    (REPLICATE('0', 24), 'FRESHEGG', '1st Line - Result', 'Grade', '-', 13, '20', 'Alphabet', 1, 0, 0, NULL, NULL, 0, NULL, 'LAYING_FIRSTLINE_RESULT_1', '2025-04-15 14:03:26.7606445'),
                    (REPLICATE('0', 24), 'FRESHEGG', '2ND GRADE', 'Grade', '-', 16, '20', 'Alphabet', 1, 0, 0, NULL, NULL, 0, NULL, 'LAYING_SECONDLINE_RESULT_1', '2025-04-15 14:03:26.7607422')
                ) AS S (TransactionCode, DepartmentName, ParentIdCode, IdCode, Answer, SortOrder, [TextSize], TextType, Entry, EntryDropdownType, IsDecimal, InclusiveZero, Link_Code, PageIdx, ImportIdx, ImportIdCode, CreatedTime)
                ON T.ImportIdCode = S.ImportIdCode
                WHEN MATCHED THEN
                UPDATE SET
                    DepartmentName = S.DepartmentName,
                    ParentIdCode = S.ParentIdCode,
                    IdCode = S.IdCode,
                    Answer = S.Answer,
                    SortOrder = S.SortOrder,
                    [TextSize] = S.[TextSize],
                    TextType = S.TextType,
                    Entry = S.Entry,
                    EntryDropdownType = S.EntryDropdownType,
                    IsDecimal = S.IsDecimal,
                    InclusiveZero = S.InclusiveZero,
                    Link_Code = S.Link_Code,
                    PageIdx = S.PageIdx,
                    ImportIdx = S.ImportIdx,
                    ImportIdCode = S.ImportIdCode;
                """);
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
        }

        #endregion
    }
}
