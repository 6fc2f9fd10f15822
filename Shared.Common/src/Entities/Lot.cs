/*
 * A stock lot with its codes, dates, producer code, production system, product and lot type. The
 * lot type's four requirement settings are read through the lot. A lot with no lot type answers
 * Ignore to all four, and HasBestBeforeDate is true only when the best-before requirement is
 * Optional or Required.
 */
using Shared.Common.Enums;

namespace Shared.Common.Entities;

public class Lot : BaseEntity
{
    public string? Code { get; set; }
    public string? SupplierLotCode { get; set; }
    public DateTime? LayDate { get; set; }
    public DateTime? BestBeforeDate { get; set; }
    public DateTime? ProductionDate { get; set; }
    public string? EggProducerCode { get; set; }
    public Guid? EggProductionSystemId { get; set; }
    public EggProductionSystem? EggProductionSystem { get; set; }
    public Guid? ProductId { get; set; }
    public Product? Product { get; set; }
    public Guid? LotTypeId { get; set; }
    public LotType? LotType { get; set; }

    // The lot type says which attributes a lot of its kind asks for.
    public PropertyRequirement EggProducerCodeRequirement => LotType?.EggProducerCodeRequirement ?? PropertyRequirement.Ignore;
    public PropertyRequirement LayDateRequirement => LotType?.LayDateRequirement ?? PropertyRequirement.Ignore;
    public PropertyRequirement BestBeforeDateRequirement => LotType?.BestBeforeDateRequirement ?? PropertyRequirement.Ignore;
    public PropertyRequirement ProductionDateRequirement => LotType?.ProductionDateRequirement ?? PropertyRequirement.Ignore;
    public bool HasBestBeforeDate => BestBeforeDateRequirement != PropertyRequirement.Ignore;
}
