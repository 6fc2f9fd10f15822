/*
 * Unit tests for the shared validators, the barcode processor and the line quantity recalculation.
 * The barcode tests build the product service on a throwaway test database, so a GTIN resolves to
 * a product only when the test adds one.
 */
using Shared.Client.Services;
using Shared.Common.Entities;
using Shared.Common.Enums;
using Shared.Common.Models;
using Shared.Common.Validators;
using Shared.DB.Services;
using Shared.Events;

namespace Tests;

public class SharedCommonTests
{
    [Theory]
    [InlineData("1PT1234567", true)]
    [InlineData("4PT1234567", false)]
    [InlineData("1P1234567", false)]
    [InlineData("1PT", false)]
    [InlineData(null, false)]
    public void EggProducerCodeValidator_ChecksSystemCountryAndEstablishment(string? code, bool valid)
    {
        // Only the first row passes; the others change the leading digit, drop a letter, stop
        // short or give null.
        Assert.Equal(valid, new EggProducerCodeValidator().Validate(code));
    }

    [Fact]
    public void LotValidator_RefusesAnEmptyRequiredAttributeAndNamesIt()
    {
        var lot = new Lot
        {
            LotType = new LotType
            {
                EggProducerCodeRequirement = PropertyRequirement.Optional,
                BestBeforeDateRequirement = PropertyRequirement.Required
            }
        };
        // The optional producer code stays empty without refusing the lot; only the required
        // best-before date refuses it.
        var validator = new LotValidator();

        var refused = validator.ValidateAttributes(lot);
        Assert.False(refused.IsValid);
        Assert.Contains("Data de Validade", refused.Reason);

        lot.BestBeforeDate = new DateTime(2025, 6, 30);
        Assert.True(validator.ValidateAttributes(lot).IsValid);
    }

    [Fact]
    public async Task BarcodeProcessor_ReadsLotBestBeforeAndCountOfAGs1128Label()
    {
        using var database = new TestDatabase();
        var processor = new BarcodeProcessor(new DBProductService(database.ContextFactory, new EntityEventStore()));

        // GS1 application identifiers 01, 15, 10 and 37 follow the GS1-128 symbology prefix; the
        // separator ends the variable-length lot so the count can follow.
        var result = await processor.ProcessIncoming("]C101056012345678901525063010L0T-42\u001d3712", null);

        Assert.Equal(BarcodeType.Gs1128, result.BarcodeType);
        // No product in this database holds the GTIN, so none is named.
        Assert.Null(result.ProductId);
        Assert.Equal("L0T-42", result.Gs1Data!.BatchOrLot);
        Assert.Equal(new DateTime(2025, 6, 30), result.Gs1Data.BestBeforeDate);
        Assert.Equal(12, result.Gs1Data.TradeItemCount);

        // Without the separator the lot runs on to the end and takes the count with it.
        var unseparated = await processor.ProcessIncoming("0105601234567890" + "10L0T-42" + "3712", null);
        Assert.Equal("L0T-423712", unseparated.Gs1Data!.BatchOrLot);
        Assert.Null(unseparated.Gs1Data.TradeItemCount);

        // A day of 00 is the month's last day; an unknown AI is not GS1-128 for this reader.
        Assert.Equal(new DateTime(2024, 2, 29), (await processor.ProcessIncoming("1524020010X", null)).Gs1Data!.BestBeforeDate);
        Assert.Equal(BarcodeType.Unknown, (await processor.ProcessIncoming("99ABC", null)).BarcodeType);
    }

    [Fact]
    public async Task BarcodeProcessor_NamesTheProductOfABareGtin()
    {
        using var database = new TestDatabase();
        // The product is stored under a 13-digit GTIN and found by the 14-digit form with a
        // leading zero.
        Product product = database.Add(TestDatabase.NewProduct("Ovos M", gtin: "5601234567890"));
        var processor = new BarcodeProcessor(new DBProductService(database.ContextFactory, new EntityEventStore()));

        var result = await processor.ProcessIncoming("05601234567890", null);

        Assert.Equal(BarcodeType.Gtin, result.BarcodeType);
        Assert.Equal(product.Id, result.ProductId);
    }

    [Fact]
    public void RecalculateQuantity_ConvertsEachAllocationByItsUnit()
    {
        var unit = new UOM { Id = Guid.NewGuid(), Name = "Un" };
        var dozen = new UOM { Id = Guid.NewGuid(), Name = "Dz" };
        var product = new Product { UOM = unit, ProductUoms = { new ProductUom { UOM = dozen, Factor = 12 } } };
        var line = new DocumentLineModel(new DocumentLine { Product = product });
        // The line counts in dozens while its allocations use their own units.
        line.SelectedUomOption = line.UomOptions.Single(x => x.Uom == dozen);

        var inDozens = new DocumentLineAllocationModel(new DocumentLineAllocation { Product = product, Quantity = 2 });
        inDozens.SelectedUomOption = inDozens.UomOptions.Single(x => x.Uom == dozen);
        var inUnits = new DocumentLineAllocationModel(new DocumentLineAllocation { Product = product, Quantity = 6 });
        inUnits.SelectedUomOption = inUnits.UomOptions.Single(x => x.Uom == unit);
        line.DocumentLineAllocations.Add(inDozens);
        line.DocumentLineAllocations.Add(inUnits);

        // 2 dozen is 24 units, plus 6 makes 30, which is 30 / 12 = 2.5 dozen in the line's unit.
        line.RecalculateQuantity();

        Assert.Equal(2.5m, line.Quantity);
        Assert.Equal(dozen.Id, line.GetEntity().UOMId);
        // The entity holds both allocations after the recalculation, and its UOMId follows the
        // selected dozen.
        Assert.Equal(2, line.GetEntity().DocumentLineAllocations.Count);
    }
}
