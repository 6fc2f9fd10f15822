/*
 * A production batch entity that adds no fields to BaseEntity.
 */
namespace Shared.Common.Entities;

public class ProductionBatch : BaseEntity
{
}
