using Microsoft.EntityFrameworkCore.Migrations;
using Migrations.SqlServer.Data.Migrations;

#nullable disable

namespace Migrations.SqlServer.Data.Migrations;

public partial class AddTerminalPrinters : Migration
{
    /// <summary>
    /// EF Core creates migrations through reflection, which needs this public parameterless
    /// constructor.
    /// </summary>
    public AddTerminalPrinters()
    {
    }
}
