/*
 * Turns one scan into a BarcodeResult. ProcessIncoming trims the text and drops a leading "]C1".
 * An all-digit code of GTIN length is then matched against active products. Anything else goes to
 * ParseGs1128, which reads AIs left to right and moves one shared position forward through
 * ReadFixed and ReadVariable. Any unknown AI, short field or bad value makes the whole parse null,
 * which ProcessIncoming reports as Unknown.
 */
using Shared.Common.Enums;
using Shared.Common.Filters;
using Shared.Interfaces;

namespace Shared.Client.Services;

/// <summary>
/// Reads what a scanner types. A bare GTIN names a product; anything else is read as GS1-128
/// (AIs 01, 10, 15, 30 and 37), where a variable-length field ends at a group separator (FNC1)
/// or at the end of the text.
/// </summary>
public class BarcodeProcessor
{
    private const char GroupSeparator = '\u001d';
    private const string SymbologyIdentifier = "]C1";

    private readonly IProductService _productService;

    public BarcodeProcessor(IProductService productService)
    {
        _productService = productService;
    }

    public async Task<BarcodeResult> ProcessIncoming(string text, Guid? supplierId)
    {
        string code = text.Trim();
        // Removes the symbology prefix a scanner may send first, so the digit check and the AI
        // parse both see only the data.
        if (code.StartsWith(SymbologyIdentifier))
        {
            code = code[SymbologyIdentifier.Length..];
        }

        // A code of 8, 12, 13 or 14 digits is treated as a GTIN before any AI parsing. A
        // digit-only string of one of those lengths therefore never reaches ParseGs1128.
        if (code.All(char.IsAsciiDigit) && code.Length is 8 or 12 or 13 or 14)
        {
            var products = await _productService.GetAllAsync(new ProductFilter { IsActive = true }, []);
            // Both sides are padded with zeros to 14 digits, so a stored 13-digit GTIN matches its
            // 14-digit form that has a leading zero. With no match, ProductId is null but the type
            // stays Gtin.
            var product = products.FirstOrDefault(x => x.Gtin?.PadLeft(14, '0') == code.PadLeft(14, '0'));
            return new BarcodeResult { BarcodeType = BarcodeType.Gtin, ProductId = product?.Id };
        }

        Gs1Data? gs1Data = ParseGs1128(code);
        return gs1Data == null
            ? new BarcodeResult { BarcodeType = BarcodeType.Unknown }
            : new BarcodeResult { BarcodeType = BarcodeType.Gs1128, Gs1Data = gs1Data };
    }

    /// <summary>Returns null when the text is not made only of the known AIs.</summary>
    private static Gs1Data? ParseGs1128(string code)
    {
        Gs1Data data = new();
        int position = 0;
        // Set after the first field is read, so text made only of separators gives null rather
        // than an empty result.
        bool read = false;

        while (position < code.Length)
        {
            // Separators between fields are skipped. One after a fixed-length field is accepted
            // but not required.
            if (code[position] == GroupSeparator)
            {
                position++;
                continue;
            }

            // Fewer than two characters left cannot hold an AI, so the whole text is rejected.
            if (position + 2 > code.Length)
            {
                return null;
            }

            string ai = code.Substring(position, 2);
            position += 2;

            switch (ai)
            {
                case "01":
                    // The GTIN is checked to be 14 digits but is not stored in the result.
                    if (ReadFixed(code, ref position, 14) is not { } gtin || !gtin.All(char.IsAsciiDigit))
                        return null;
                    break;
                case "15":
                    // ReadFixed returns null past the end of the text, and ParseDate turns that
                    // null into a rejection.
                    if (ParseDate(ReadFixed(code, ref position, 6)) is not { } bestBeforeDate)
                        return null;
                    data.BestBeforeDate = bestBeforeDate;
                    break;
                case "10":
                    if (ReadVariable(code, ref position, 20) is not { } batchOrLot)
                        return null;
                    data.BatchOrLot = batchOrLot;
                    break;
                case "30":
                    // A null from ReadVariable also fails TryParse, so an empty, too long or
                    // non-numeric count rejects the text.
                    if (!int.TryParse(ReadVariable(code, ref position, 8), out int variableCount))
                        return null;
                    data.VariableCount = variableCount;
                    break;
                case "37":
                    if (!int.TryParse(ReadVariable(code, ref position, 8), out int tradeItemCount))
                        return null;
                    data.TradeItemCount = tradeItemCount;
                    break;
                default:
                    return null;
            }

            read = true;
        }

        return read ? data : null;
    }

    private static string? ReadFixed(string code, ref int position, int length)
    {
        // A field that would run past the end returns null and leaves position unchanged.
        if (position + length > code.Length)
        {
            return null;
        }

        string value = code.Substring(position, length);
        position += length;
        return value;
    }

    private static string? ReadVariable(string code, ref int position, int maxLength)
    {
        // Reads up to the next separator or the end of the text, leaving position on the separator
        // so the main loop skips it. For "10ABC", then a separator, then "15…", the lot is "ABC".
        int end = code.IndexOf(GroupSeparator, position);
        if (end < 0)
        {
            end = code.Length;
        }

        string value = code[position..end];
        position = end;
        // Empty values and values longer than maxLength give null, although position has already
        // moved.
        return value.Length == 0 || value.Length > maxLength ? null : value;
    }

    /// <summary>YYMMDD; a day of 00 stands for the last day of the month.</summary>
    private static DateTime? ParseDate(string? yymmdd)
    {
        if (yymmdd == null || !yymmdd.All(char.IsAsciiDigit))
        {
            return null;
        }

        // The two year digits are added to 2000, so 99 gives year 2099.
        int year = 2000 + int.Parse(yymmdd[..2]);
        int month = int.Parse(yymmdd[2..4]);
        int day = int.Parse(yymmdd[4..]);
        if (month is < 1 or > 12)
        {
            return null;
        }

        // Day 00 passes this check and is replaced by daysInMonth below. A day past the month's
        // end, such as 31 in a 30-day month, is rejected.
        int daysInMonth = DateTime.DaysInMonth(year, month);
        if (day > daysInMonth)
        {
            return null;
        }

        return new DateTime(year, month, day == 0 ? daysInMonth : day);
    }
}
