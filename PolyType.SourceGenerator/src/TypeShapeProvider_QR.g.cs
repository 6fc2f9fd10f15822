namespace PolyType.SourceGenerator
{
    /// <summary>
    /// A source generated type shape provider.
    /// </summary>
#pragma warning disable 0162 // Unused expression value warnings due to constant propagation
#pragma warning disable 0219 // Unused variables
#pragma warning disable 1591 // Missing XML documentation
#pragma warning disable RS0016 // Requires public API spec
    [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    [global::System.CodeDom.Compiler.GeneratedCode("PolyType.SourceGenerator.PolyTypeGenerator", "1.2.1+ac6dc95871")]
    internal sealed partial class TypeShapeProvider_QR : global::PolyType.SourceGenModel.SourceGenTypeShapeProvider
    {
        const global::System.Reflection.BindingFlags __BindingFlags_Instance_All = global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic;
        const global::System.Reflection.BindingFlags __BindingFlags_All = global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Static | global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic;

        private global::PolyType.ITypeShape<global::System.Nullable<global::Shared.Common.Enums.InfeedTypeCode>>? __Nullable_InfeedTypeCode;
        private global::PolyType.ITypeShape<global::System.Nullable<long>>? __Nullable_Int64;
        private global::PolyType.ITypeShape<global::System.Nullable<global::System.DateTime>>? __Nullable_DateTime;
        private global::PolyType.ITypeShape<global::System.Nullable<decimal>>? __Nullable_Decimal;
        private global::PolyType.ITypeShape<global::System.Nullable<global::Shared.Common.Enums.EggProducerTypeCode>>? __Nullable_EggProducerTypeCode;
        private global::PolyType.ITypeShape<global::System.Nullable<global::System.Guid>>? __Nullable_Guid;
        private global::PolyType.ITypeShape<global::System.Nullable<int>>? __Nullable_Int32;
        private global::PolyType.ITypeShape<global::System.Nullable<global::Data.Entities.Enums.StockMovementType>>? __Nullable_StockMovementType;
        private global::PolyType.ITypeShape<global::System.Collections.Generic.List<global::Shared.Common.Entities.Product>>? __List_Product;
        private global::PolyType.ITypeShape<global::System.Collections.Generic.List<global::Shared.Common.Entities.DocumentTypeDocumentStatusMapping>>? __List_DocumentTypeDocumentStatusMapping;
        private global::PolyType.ITypeShape<global::System.Collections.Generic.List<global::Shared.Common.Entities.ProductPackaging>>? __List_ProductPackaging;
        private global::PolyType.ITypeShape<global::System.Collections.Generic.List<global::Shared.Common.Entities.ProductionRunBox>>? __List_ProductionRunBox;
        private global::PolyType.ITypeShape<global::System.Collections.Generic.List<global::Shared.Common.Entities.ProductionBatch>>? __List_ProductionBatch;
        private global::PolyType.ITypeShape<global::System.Collections.Generic.List<global::Shared.Common.Entities.ProductUom>>? __List_ProductUom;
        private global::PolyType.ITypeShape<global::System.Collections.Generic.List<global::Shared.Common.Entities.BOMLine>>? __List_BOMLine;
        private global::PolyType.ITypeShape<global::System.Collections.Generic.List<global::Shared.Common.Entities.EggGraderProduct>>? __List_EggGraderProduct;
        private global::PolyType.ITypeShape<global::System.Collections.Generic.List<global::Shared.Common.Entities.HandlingUnitProduct>>? __List_HandlingUnitProduct;
        private global::PolyType.ITypeShape<global::System.Collections.Generic.List<global::Shared.Common.Entities.DocumentProductionBatch>>? __List_DocumentProductionBatch;
        private global::PolyType.ITypeShape<global::System.Collections.Generic.List<global::Shared.Common.Entities.ProductionRunSupply>>? __List_ProductionRunSupply;
        private global::PolyType.ITypeShape<global::System.Collections.Generic.List<global::Shared.Common.Entities.TerminalTemplateScreen>>? __List_TerminalTemplateScreen;
        private global::PolyType.ITypeShape<global::System.Collections.Generic.List<global::Shared.Common.Entities.PackSpecProduct>>? __List_PackSpecProduct;
        private global::PolyType.ITypeShape<global::System.Collections.Generic.List<global::Shared.Common.Entities.EggGraderLayingHouse>>? __List_EggGraderLayingHouse;
        private global::PolyType.ITypeShape<global::System.Collections.Generic.List<global::Shared.Common.Entities.ProductionRunProduct>>? __List_ProductionRunProduct;
        private global::PolyType.ITypeShape<global::System.Collections.Generic.List<global::Shared.Common.Entities.PackagingMaterialAllocation>>? __List_PackagingMaterialAllocation;
        private global::PolyType.ITypeShape<global::System.Collections.Generic.List<global::Shared.Common.Entities.EggGraderEquipmentConsumable>>? __List_EggGraderEquipmentConsumable;
        private global::PolyType.ITypeShape<global::System.Collections.Generic.List<global::Shared.Common.Entities.ProductionRunSupplyBatch>>? __List_ProductionRunSupplyBatch;
        private global::PolyType.ITypeShape<global::System.Collections.Generic.List<global::Shared.Common.Entities.UOM>>? __List_UOM;
        private global::PolyType.ITypeShape<global::System.Collections.Generic.List<global::Shared.Common.Entities.Document>>? __List_Document;
        private global::PolyType.ITypeShape<global::System.Collections.Generic.List<global::Shared.Common.Entities.TerminalDocumentTemplateRule>>? __List_TerminalDocumentTemplateRule;
        private global::PolyType.ITypeShape<global::System.Collections.Generic.List<global::Shared.Common.Entities.CustomerAddress>>? __List_CustomerAddress;
        private global::PolyType.ITypeShape<global::System.Collections.Generic.List<global::Shared.Common.Entities.DocumentLineAllocation>>? __List_DocumentLineAllocation;
        private global::PolyType.ITypeShape<global::System.Collections.Generic.List<global::Shared.Common.Entities.PackSpecOperationType>>? __List_PackSpecOperationType;
        private global::PolyType.ITypeShape<global::System.Collections.Generic.List<global::Shared.Common.Entities.SupplierLayingHouse>>? __List_SupplierLayingHouse;
        private global::PolyType.ITypeShape<global::System.Collections.Generic.List<global::Shared.Common.Entities.PackSpecMaterial>>? __List_PackSpecMaterial;
        private global::PolyType.ITypeShape<global::System.Collections.Generic.List<global::Shared.Common.Entities.SupplierProductType>>? __List_SupplierProductType;
        private global::PolyType.ITypeShape<global::System.Collections.Generic.List<global::Shared.Common.Entities.ProductSupplier>>? __List_ProductSupplier;
        private global::PolyType.ITypeShape<global::System.Collections.Generic.List<global::Shared.Common.Entities.EggGraderProductMapping>>? __List_EggGraderProductMapping;
        private global::PolyType.ITypeShape<global::System.Collections.Generic.List<global::Shared.Common.Entities.ProductionRunProductBatch>>? __List_ProductionRunProductBatch;
        private global::PolyType.ITypeShape<global::System.Collections.Generic.List<global::Shared.Common.Entities.ProductPackagingLine>>? __List_ProductPackagingLine;
        private global::PolyType.ITypeShape<global::System.Collections.Generic.List<global::Shared.Common.Entities.BOM>>? __List_BOM;
        private global::PolyType.ITypeShape<global::System.Collections.Generic.List<global::Shared.Common.Entities.EggGraderEquipment>>? __List_EggGraderEquipment;
        private global::PolyType.ITypeShape<global::System.Collections.Generic.List<global::Shared.Common.Entities.PackSpecWarehouse>>? __List_PackSpecWarehouse;
        private global::PolyType.ITypeShape<global::System.Collections.Generic.List<global::Shared.Common.Entities.Terminal>>? __List_Terminal;
        private global::PolyType.ITypeShape<global::System.Collections.Generic.List<global::Shared.Common.Entities.DocumentLine>>? __List_DocumentLine;
        private global::PolyType.ITypeShape<global::System.Collections.Generic.List<global::Shared.Common.Entities.ProductHandlingUnitTypeMapping>>? __List_ProductHandlingUnitTypeMapping;
        private global::PolyType.ITypeShape<global::System.Collections.Generic.List<global::Shared.Common.Entities.ProductEggSizeMapping>>? __List_ProductEggSizeMapping;
        private global::PolyType.ITypeShape<global::System.Collections.Generic.List<global::Shared.Common.Entities.Location>>? __List_Location;
        private global::PolyType.ITypeShape<global::System.Collections.Generic.List<global::Shared.Common.Entities.TerminalPrinter>>? __List_TerminalPrinter;
        private global::PolyType.ITypeShape<global::System.Collections.Generic.List<global::Shared.Common.Entities.DocumentStatusChange>>? __List_DocumentStatusChange;
        private global::PolyType.ITypeShape<global::System.Collections.Generic.List<global::Shared.Common.Entities.PackSpecLevel>>? __List_PackSpecLevel;
        private global::PolyType.ITypeShape<global::Shared.Common.Entities.Product>? __Product;
        private global::PolyType.ITypeShape<global::Shared.Common.Entities.DocumentTypeDocumentStatusMapping>? __DocumentTypeDocumentStatusMapping;
        private global::PolyType.ITypeShape<global::Shared.Common.Entities.ProductPackaging>? __ProductPackaging;
        private global::PolyType.ITypeShape<double>? __Double;
        private global::PolyType.ITypeShape<global::Shared.Common.Entities.EggGrade>? __EggGrade;
        private global::PolyType.ITypeShape<global::Shared.Common.Enums.CarrierTypeCode>? __CarrierTypeCode;
        private global::PolyType.ITypeShape<global::Shared.Common.Entities.ProductionState>? __ProductionState;
        const ulong __RequiredMembersMask_ProductionState = 7UL;
        private global::PolyType.ITypeShape<global::Shared.Common.Entities.ProductionRunBox>? __ProductionRunBox;
        private global::PolyType.ITypeShape<global::Shared.Common.Entities.LocationType>? __LocationType;
        private global::PolyType.ITypeShape<global::Shared.Common.Entities.Driver>? __Driver;
        private global::PolyType.ITypeShape<global::Shared.Common.Entities.ProductionBatch>? __ProductionBatch;
        private global::PolyType.ITypeShape<global::Shared.Common.Entities.TradeLot>? __TradeLot;
        private global::PolyType.ITypeShape<global::Shared.Common.Entities.EggProductionSystem>? __EggProductionSystem;
        private global::PolyType.ITypeShape<bool>? __Boolean;
        private global::PolyType.ITypeShape<global::Shared.Common.Entities.User>? __User;
        private global::PolyType.ITypeShape<global::Shared.Common.Entities.ProductUom>? __ProductUom;
        private global::PolyType.ITypeShape<global::Shared.Common.Entities.BOMLine>? __BOMLine;
        private global::PolyType.ITypeShape<global::Shared.Common.Entities.EggGrader>? __EggGrader;
        private global::PolyType.ITypeShape<global::Shared.Common.Entities.EggGraderProduct>? __EggGraderProduct;
        private global::PolyType.ITypeShape<global::Shared.Common.Entities.HandlingUnitProduct>? __HandlingUnitProduct;
        private global::PolyType.ITypeShape<global::Shared.Common.Entities.DocumentProductionBatch>? __DocumentProductionBatch;
        private global::PolyType.ITypeShape<global::Shared.Common.Entities.Employee>? __Employee;
        private global::PolyType.ITypeShape<global::Shared.Common.Entities.ProductionRunSupply>? __ProductionRunSupply;
        private global::PolyType.ITypeShape<global::Shared.Common.Enums.InfeedTypeCode>? __InfeedTypeCode;
        private global::PolyType.ITypeShape<global::Shared.Common.Entities.TerminalTemplateScreen>? __TerminalTemplateScreen;
        private global::PolyType.ITypeShape<global::Shared.Common.Entities.PackSpecProduct>? __PackSpecProduct;
        private global::PolyType.ITypeShape<global::Shared.Common.Entities.ProductType>? __ProductType;
        private global::PolyType.ITypeShape<global::Shared.Common.Entities.Series>? __Series;
        private global::PolyType.ITypeShape<global::Shared.Common.Entities.EggGraderLayingHouse>? __EggGraderLayingHouse;
        private global::PolyType.ITypeShape<global::Shared.Common.Entities.ProductionRunProduct>? __ProductionRunProduct;
        private global::PolyType.ITypeShape<global::Shared.Common.Entities.Country>? __Country;
        const ulong __RequiredMembersMask_Country = 15UL;
        private global::PolyType.ITypeShape<global::Shared.Common.Entities.EggDefect>? __EggDefect;
        private global::PolyType.ITypeShape<global::Shared.Common.Entities.Vehicle>? __Vehicle;
        private global::PolyType.ITypeShape<global::Shared.Common.Entities.Supplier>? __Supplier;
        private global::PolyType.ITypeShape<global::Shared.Common.Entities.DocumentStatus>? __DocumentStatus;
        private global::PolyType.ITypeShape<global::Shared.Common.ValueObjects.OperationType>? __OperationType;
        private global::PolyType.ITypeShape<global::Shared.Common.ValueObjects.CarrierType>? __CarrierType;
        private global::PolyType.ITypeShape<global::Shared.Common.Entities.PackagingMaterialAllocation>? __PackagingMaterialAllocation;
        private global::PolyType.ITypeShape<global::Shared.Common.Entities.EggGraderEquipmentConsumable>? __EggGraderEquipmentConsumable;
        private global::PolyType.ITypeShape<string>? __String;
        private global::PolyType.ITypeShape<long>? __Int64;
        private global::PolyType.ITypeShape<global::Shared.Common.Entities.DocumentType>? __DocumentType;
        private global::PolyType.ITypeShape<global::Shared.Common.Entities.EggSize>? __EggSize;
        private global::PolyType.ITypeShape<global::Shared.Common.Entities.ProductionRunSupplyBatch>? __ProductionRunSupplyBatch;
        private global::PolyType.ITypeShape<global::Shared.Common.Entities.EggGraderType>? __EggGraderType;
        private global::PolyType.ITypeShape<global::Shared.Common.Entities.UOM>? __UOM;
        private global::PolyType.ITypeShape<global::Shared.Common.Entities.PackSpec>? __PackSpec;
        private global::PolyType.ITypeShape<global::Shared.Common.Entities.Document>? __Document;
        private global::PolyType.ITypeShape<global::Shared.Common.Entities.LotType>? __LotType;
        private global::PolyType.ITypeShape<global::Shared.Common.Entities.TerminalDocumentTemplateRule>? __TerminalDocumentTemplateRule;
        private global::PolyType.ITypeShape<global::Shared.Common.Entities.ProductionRunStatus>? __ProductionRunStatus;
        private global::PolyType.ITypeShape<global::Shared.Common.Enums.PackSpecMaterialType>? __PackSpecMaterialType;
        private global::PolyType.ITypeShape<global::Shared.Common.Entities.CustomerAddress>? __CustomerAddress;
        private global::PolyType.ITypeShape<global::Shared.Common.Entities.DocumentLineAllocation>? __DocumentLineAllocation;
        private global::PolyType.ITypeShape<global::Shared.Common.Entities.PackSpecOperationType>? __PackSpecOperationType;
        private global::PolyType.ITypeShape<global::Shared.Common.Entities.SupplierLayingHouse>? __SupplierLayingHouse;
        private global::PolyType.ITypeShape<global::Shared.Common.Entities.PackSpecMaterial>? __PackSpecMaterial;
        private global::PolyType.ITypeShape<global::Shared.Common.Entities.Customer>? __Customer;
        private global::PolyType.ITypeShape<global::System.DateTime>? __DateTime;
        private global::PolyType.ITypeShape<decimal>? __Decimal;
        private global::PolyType.ITypeShape<global::Shared.Common.Entities.TerminalTemplate>? __TerminalTemplate;
        private global::PolyType.ITypeShape<global::Shared.Common.ValueObjects.EggProducerType>? __EggProducerType;
        private global::PolyType.ITypeShape<global::Shared.Common.Entities.SupplierProductType>? __SupplierProductType;
        private global::PolyType.ITypeShape<global::Shared.Common.Enums.DocumentLineType>? __DocumentLineType;
        private global::PolyType.ITypeShape<global::Shared.Common.Entities.ProductSupplier>? __ProductSupplier;
        private global::PolyType.ITypeShape<global::Shared.Common.Entities.EggGraderProductMapping>? __EggGraderProductMapping;
        private global::PolyType.ITypeShape<global::Shared.Common.Entities.Lot>? __Lot;
        private global::PolyType.ITypeShape<global::Shared.Common.Entities.HandlingUnit>? __HandlingUnit;
        private global::PolyType.ITypeShape<global::Shared.Common.Entities.ProductionRunProductBatch>? __ProductionRunProductBatch;
        private global::PolyType.ITypeShape<global::Shared.Common.Entities.ProductPackagingLine>? __ProductPackagingLine;
        private global::PolyType.ITypeShape<global::Shared.Common.Entities.BOM>? __BOM;
        private global::PolyType.ITypeShape<global::Shared.Common.Entities.EggGraderEquipment>? __EggGraderEquipment;
        private global::PolyType.ITypeShape<global::Shared.Common.Enums.OperationTypeCode>? __OperationTypeCode;
        private global::PolyType.ITypeShape<global::Shared.Common.Entities.PackSpecWarehouse>? __PackSpecWarehouse;
        private global::PolyType.ITypeShape<global::Data.Entities.Enums.UomType>? __UomType;
        private global::PolyType.ITypeShape<global::Shared.Common.Entities.Terminal>? __Terminal;
        private global::PolyType.ITypeShape<global::Shared.Common.Entities.DocumentLine>? __DocumentLine;
        private global::PolyType.ITypeShape<global::Shared.Common.Entities.TerminalType>? __TerminalType;
        private global::PolyType.ITypeShape<global::Shared.Common.Entities.ProductionRun>? __ProductionRun;
        private global::PolyType.ITypeShape<global::Shared.Common.Entities.ProductHandlingUnitTypeMapping>? __ProductHandlingUnitTypeMapping;
        private global::PolyType.ITypeShape<global::Shared.Common.Entities.ProductionRunSupplyStatus>? __ProductionRunSupplyStatus;
        const ulong __RequiredMembersMask_ProductionRunSupplyStatus = 7UL;
        private global::PolyType.ITypeShape<global::Shared.Common.Enums.CustomerAddressTypeCode>? __CustomerAddressTypeCode;
        private global::PolyType.ITypeShape<global::Shared.Common.Enums.EggProducerTypeCode>? __EggProducerTypeCode;
        private global::PolyType.ITypeShape<global::Shared.Common.Entities.ProductEggSizeMapping>? __ProductEggSizeMapping;
        private global::PolyType.ITypeShape<global::Shared.Common.Entities.Carrier>? __Carrier;
        private global::PolyType.ITypeShape<global::Shared.Common.Entities.TerminalScreen>? __TerminalScreen;
        private global::PolyType.ITypeShape<ulong>? __UInt64;
        private global::PolyType.ITypeShape<global::Shared.Common.Enums.HandlingUnitIdentifierScheme>? __HandlingUnitIdentifierScheme;
        private global::PolyType.ITypeShape<global::System.Guid>? __Guid;
        private global::PolyType.ITypeShape<global::Shared.Common.Entities.HandlingUnitType>? __HandlingUnitType;
        private global::PolyType.ITypeShape<global::Shared.Common.Entities.Location>? __Location;
        private global::PolyType.ITypeShape<global::Shared.Common.Entities.TerminalPrinter>? __TerminalPrinter;
        private global::PolyType.ITypeShape<int>? __Int32;
        private global::PolyType.ITypeShape<global::Shared.Common.Entities.DocumentStatusChange>? __DocumentStatusChange;
        private global::PolyType.ITypeShape<global::Data.Entities.Enums.StockMovementType>? __StockMovementType;
        private global::PolyType.ITypeShape<global::Shared.Common.Enums.PropertyRequirement>? __PropertyRequirement;
        private global::PolyType.ITypeShape<global::Shared.Common.Entities.UOMCategory>? __UOMCategory;
        private global::PolyType.ITypeShape<global::Shared.Common.Entities.StockTrackingType>? __StockTrackingType;
        private global::PolyType.ITypeShape<global::Shared.Common.Entities.PackSpecLevel>? __PackSpecLevel;

        TypeShapeProvider_QR()
        {
        }

        T __Init_Singleton<T>(ref T field, T value)
            where T : class
        {
            return global::System.Threading.Interlocked.CompareExchange(ref field, value, null) ?? value;
        }

        /// <summary>
        /// Returns an <see cref="global::PolyType.ITypeShape"/> instance associated with the supplied type.
        /// </summary>
        /// <param name="type">The requested type.</param>
        /// <returns>An <see cref="global::PolyType.ITypeShape"/> instance associated with the supplied type or <see langword="null"/> if the type is not supported.</returns>
        public override global::PolyType.ITypeShape? GetTypeShape(global::System.Type type)
        {
            switch (type?.ToString())
            {
                case "System.Nullable`1[Shared.Common.Enums.InfeedTypeCode]": return __GetTypeShape_Nullable_InfeedTypeCode(type);
                case "System.Nullable`1[System.Int64]": return __GetTypeShape_Nullable_Int64(type);
                case "System.Nullable`1[System.DateTime]": return __GetTypeShape_Nullable_DateTime(type);
                case "System.Nullable`1[System.Decimal]": return __GetTypeShape_Nullable_Decimal(type);
                case "System.Nullable`1[Shared.Common.Enums.EggProducerTypeCode]": return __GetTypeShape_Nullable_EggProducerTypeCode(type);
                case "System.Nullable`1[System.Guid]": return __GetTypeShape_Nullable_Guid(type);
                case "System.Nullable`1[System.Int32]": return __GetTypeShape_Nullable_Int32(type);
                case "System.Nullable`1[Data.Entities.Enums.StockMovementType]": return __GetTypeShape_Nullable_StockMovementType(type);
                case "System.Collections.Generic.List`1[Shared.Common.Entities.Product]": return __GetTypeShape_List_Product(type);
                case "System.Collections.Generic.List`1[Shared.Common.Entities.DocumentTypeDocumentStatusMapping]": return __GetTypeShape_List_DocumentTypeDocumentStatusMapping(type);
                case "System.Collections.Generic.List`1[Shared.Common.Entities.ProductPackaging]": return __GetTypeShape_List_ProductPackaging(type);
                case "System.Collections.Generic.List`1[Shared.Common.Entities.ProductionRunBox]": return __GetTypeShape_List_ProductionRunBox(type);
                case "System.Collections.Generic.List`1[Shared.Common.Entities.ProductionBatch]": return __GetTypeShape_List_ProductionBatch(type);
                case "System.Collections.Generic.List`1[Shared.Common.Entities.ProductUom]": return __GetTypeShape_List_ProductUom(type);
                case "System.Collections.Generic.List`1[Shared.Common.Entities.BOMLine]": return __GetTypeShape_List_BOMLine(type);
                case "System.Collections.Generic.List`1[Shared.Common.Entities.EggGraderProduct]": return __GetTypeShape_List_EggGraderProduct(type);
                case "System.Collections.Generic.List`1[Shared.Common.Entities.HandlingUnitProduct]": return __GetTypeShape_List_HandlingUnitProduct(type);
                case "System.Collections.Generic.List`1[Shared.Common.Entities.DocumentProductionBatch]": return __GetTypeShape_List_DocumentProductionBatch(type);
                case "System.Collections.Generic.List`1[Shared.Common.Entities.ProductionRunSupply]": return __GetTypeShape_List_ProductionRunSupply(type);
                case "System.Collections.Generic.List`1[Shared.Common.Entities.TerminalTemplateScreen]": return __GetTypeShape_List_TerminalTemplateScreen(type);
                case "System.Collections.Generic.List`1[Shared.Common.Entities.PackSpecProduct]": return __GetTypeShape_List_PackSpecProduct(type);
                case "System.Collections.Generic.List`1[Shared.Common.Entities.EggGraderLayingHouse]": return __GetTypeShape_List_EggGraderLayingHouse(type);
                case "System.Collections.Generic.List`1[Shared.Common.Entities.ProductionRunProduct]": return __GetTypeShape_List_ProductionRunProduct(type);
                case "System.Collections.Generic.List`1[Shared.Common.Entities.PackagingMaterialAllocation]": return __GetTypeShape_List_PackagingMaterialAllocation(type);
                case "System.Collections.Generic.List`1[Shared.Common.Entities.EggGraderEquipmentConsumable]": return __GetTypeShape_List_EggGraderEquipmentConsumable(type);
                case "System.Collections.Generic.List`1[Shared.Common.Entities.ProductionRunSupplyBatch]": return __GetTypeShape_List_ProductionRunSupplyBatch(type);
                case "System.Collections.Generic.List`1[Shared.Common.Entities.UOM]": return __GetTypeShape_List_UOM(type);
                case "System.Collections.Generic.List`1[Shared.Common.Entities.Document]": return __GetTypeShape_List_Document(type);
                case "System.Collections.Generic.List`1[Shared.Common.Entities.TerminalDocumentTemplateRule]": return __GetTypeShape_List_TerminalDocumentTemplateRule(type);
                case "System.Collections.Generic.List`1[Shared.Common.Entities.CustomerAddress]": return __GetTypeShape_List_CustomerAddress(type);
                case "System.Collections.Generic.List`1[Shared.Common.Entities.DocumentLineAllocation]": return __GetTypeShape_List_DocumentLineAllocation(type);
                case "System.Collections.Generic.List`1[Shared.Common.Entities.PackSpecOperationType]": return __GetTypeShape_List_PackSpecOperationType(type);
                case "System.Collections.Generic.List`1[Shared.Common.Entities.SupplierLayingHouse]": return __GetTypeShape_List_SupplierLayingHouse(type);
                case "System.Collections.Generic.List`1[Shared.Common.Entities.PackSpecMaterial]": return __GetTypeShape_List_PackSpecMaterial(type);
                case "System.Collections.Generic.List`1[Shared.Common.Entities.SupplierProductType]": return __GetTypeShape_List_SupplierProductType(type);
                case "System.Collections.Generic.List`1[Shared.Common.Entities.ProductSupplier]": return __GetTypeShape_List_ProductSupplier(type);
                case "System.Collections.Generic.List`1[Shared.Common.Entities.EggGraderProductMapping]": return __GetTypeShape_List_EggGraderProductMapping(type);
                case "System.Collections.Generic.List`1[Shared.Common.Entities.ProductionRunProductBatch]": return __GetTypeShape_List_ProductionRunProductBatch(type);
                case "System.Collections.Generic.List`1[Shared.Common.Entities.ProductPackagingLine]": return __GetTypeShape_List_ProductPackagingLine(type);
                case "System.Collections.Generic.List`1[Shared.Common.Entities.BOM]": return __GetTypeShape_List_BOM(type);
                case "System.Collections.Generic.List`1[Shared.Common.Entities.EggGraderEquipment]": return __GetTypeShape_List_EggGraderEquipment(type);
                case "System.Collections.Generic.List`1[Shared.Common.Entities.PackSpecWarehouse]": return __GetTypeShape_List_PackSpecWarehouse(type);
                case "System.Collections.Generic.List`1[Shared.Common.Entities.Terminal]": return __GetTypeShape_List_Terminal(type);
                case "System.Collections.Generic.List`1[Shared.Common.Entities.DocumentLine]": return __GetTypeShape_List_DocumentLine(type);
                case "System.Collections.Generic.List`1[Shared.Common.Entities.ProductHandlingUnitTypeMapping]": return __GetTypeShape_List_ProductHandlingUnitTypeMapping(type);
                case "System.Collections.Generic.List`1[Shared.Common.Entities.ProductEggSizeMapping]": return __GetTypeShape_List_ProductEggSizeMapping(type);
                case "System.Collections.Generic.List`1[Shared.Common.Entities.Location]": return __GetTypeShape_List_Location(type);
                case "System.Collections.Generic.List`1[Shared.Common.Entities.TerminalPrinter]": return __GetTypeShape_List_TerminalPrinter(type);
                case "System.Collections.Generic.List`1[Shared.Common.Entities.DocumentStatusChange]": return __GetTypeShape_List_DocumentStatusChange(type);
                case "System.Collections.Generic.List`1[Shared.Common.Entities.PackSpecLevel]": return __GetTypeShape_List_PackSpecLevel(type);
                case "Shared.Common.Entities.Product": return __GetTypeShape_Product(type);
                case "Shared.Common.Entities.DocumentTypeDocumentStatusMapping": return __GetTypeShape_DocumentTypeDocumentStatusMapping(type);
                case "Shared.Common.Entities.ProductPackaging": return __GetTypeShape_ProductPackaging(type);
                case "System.Double": return __GetTypeShape_Double(type);
                case "Shared.Common.Entities.EggGrade": return __GetTypeShape_EggGrade(type);
                case "Shared.Common.Enums.CarrierTypeCode": return __GetTypeShape_CarrierTypeCode(type);
                case "Shared.Common.Entities.ProductionState": return __GetTypeShape_ProductionState(type);
                case "Shared.Common.Entities.ProductionRunBox": return __GetTypeShape_ProductionRunBox(type);
                case "Shared.Common.Entities.LocationType": return __GetTypeShape_LocationType(type);
                case "Shared.Common.Entities.Driver": return __GetTypeShape_Driver(type);
                case "Shared.Common.Entities.ProductionBatch": return __GetTypeShape_ProductionBatch(type);
                case "Shared.Common.Entities.TradeLot": return __GetTypeShape_TradeLot(type);
                case "Shared.Common.Entities.EggProductionSystem": return __GetTypeShape_EggProductionSystem(type);
                case "System.Boolean": return __GetTypeShape_Boolean(type);
                case "Shared.Common.Entities.User": return __GetTypeShape_User(type);
                case "Shared.Common.Entities.ProductUom": return __GetTypeShape_ProductUom(type);
                case "Shared.Common.Entities.BOMLine": return __GetTypeShape_BOMLine(type);
                case "Shared.Common.Entities.EggGrader": return __GetTypeShape_EggGrader(type);
                case "Shared.Common.Entities.EggGraderProduct": return __GetTypeShape_EggGraderProduct(type);
                case "Shared.Common.Entities.HandlingUnitProduct": return __GetTypeShape_HandlingUnitProduct(type);
                case "Shared.Common.Entities.DocumentProductionBatch": return __GetTypeShape_DocumentProductionBatch(type);
                case "Shared.Common.Entities.Employee": return __GetTypeShape_Employee(type);
                case "Shared.Common.Entities.ProductionRunSupply": return __GetTypeShape_ProductionRunSupply(type);
                case "Shared.Common.Enums.InfeedTypeCode": return __GetTypeShape_InfeedTypeCode(type);
                case "Shared.Common.Entities.TerminalTemplateScreen": return __GetTypeShape_TerminalTemplateScreen(type);
                case "Shared.Common.Entities.PackSpecProduct": return __GetTypeShape_PackSpecProduct(type);
                case "Shared.Common.Entities.ProductType": return __GetTypeShape_ProductType(type);
                case "Shared.Common.Entities.Series": return __GetTypeShape_Series(type);
                case "Shared.Common.Entities.EggGraderLayingHouse": return __GetTypeShape_EggGraderLayingHouse(type);
                case "Shared.Common.Entities.ProductionRunProduct": return __GetTypeShape_ProductionRunProduct(type);
                case "Shared.Common.Entities.Country": return __GetTypeShape_Country(type);
                case "Shared.Common.Entities.EggDefect": return __GetTypeShape_EggDefect(type);
                case "Shared.Common.Entities.Vehicle": return __GetTypeShape_Vehicle(type);
                case "Shared.Common.Entities.Supplier": return __GetTypeShape_Supplier(type);
                case "Shared.Common.Entities.DocumentStatus": return __GetTypeShape_DocumentStatus(type);
                case "Shared.Common.ValueObjects.OperationType": return __GetTypeShape_OperationType(type);
                case "Shared.Common.ValueObjects.CarrierType": return __GetTypeShape_CarrierType(type);
                case "Shared.Common.Entities.PackagingMaterialAllocation": return __GetTypeShape_PackagingMaterialAllocation(type);
                case "Shared.Common.Entities.EggGraderEquipmentConsumable": return __GetTypeShape_EggGraderEquipmentConsumable(type);
                case "System.String": return __GetTypeShape_String(type);
                case "System.Int64": return __GetTypeShape_Int64(type);
                case "Shared.Common.Entities.DocumentType": return __GetTypeShape_DocumentType(type);
                case "Shared.Common.Entities.EggSize": return __GetTypeShape_EggSize(type);
                case "Shared.Common.Entities.ProductionRunSupplyBatch": return __GetTypeShape_ProductionRunSupplyBatch(type);
                case "Shared.Common.Entities.EggGraderType": return __GetTypeShape_EggGraderType(type);
                case "Shared.Common.Entities.UOM": return __GetTypeShape_UOM(type);
                case "Shared.Common.Entities.PackSpec": return __GetTypeShape_PackSpec(type);
                case "Shared.Common.Entities.Document": return __GetTypeShape_Document(type);
                case "Shared.Common.Entities.LotType": return __GetTypeShape_LotType(type);
                case "Shared.Common.Entities.TerminalDocumentTemplateRule": return __GetTypeShape_TerminalDocumentTemplateRule(type);
                case "Shared.Common.Entities.ProductionRunStatus": return __GetTypeShape_ProductionRunStatus(type);
                case "Shared.Common.Enums.PackSpecMaterialType": return __GetTypeShape_PackSpecMaterialType(type);
                case "Shared.Common.Entities.CustomerAddress": return __GetTypeShape_CustomerAddress(type);
                case "Shared.Common.Entities.DocumentLineAllocation": return __GetTypeShape_DocumentLineAllocation(type);
                case "Shared.Common.Entities.PackSpecOperationType": return __GetTypeShape_PackSpecOperationType(type);
                case "Shared.Common.Entities.SupplierLayingHouse": return __GetTypeShape_SupplierLayingHouse(type);
                case "Shared.Common.Entities.PackSpecMaterial": return __GetTypeShape_PackSpecMaterial(type);
                case "Shared.Common.Entities.Customer": return __GetTypeShape_Customer(type);
                case "System.DateTime": return __GetTypeShape_DateTime(type);
                case "System.Decimal": return __GetTypeShape_Decimal(type);
                case "Shared.Common.Entities.TerminalTemplate": return __GetTypeShape_TerminalTemplate(type);
                case "Shared.Common.ValueObjects.EggProducerType": return __GetTypeShape_EggProducerType(type);
                case "Shared.Common.Entities.SupplierProductType": return __GetTypeShape_SupplierProductType(type);
                case "Shared.Common.Enums.DocumentLineType": return __GetTypeShape_DocumentLineType(type);
                case "Shared.Common.Entities.ProductSupplier": return __GetTypeShape_ProductSupplier(type);
                case "Shared.Common.Entities.EggGraderProductMapping": return __GetTypeShape_EggGraderProductMapping(type);
                case "Shared.Common.Entities.Lot": return __GetTypeShape_Lot(type);
                case "Shared.Common.Entities.HandlingUnit": return __GetTypeShape_HandlingUnit(type);
                case "Shared.Common.Entities.ProductionRunProductBatch": return __GetTypeShape_ProductionRunProductBatch(type);
                case "Shared.Common.Entities.ProductPackagingLine": return __GetTypeShape_ProductPackagingLine(type);
                case "Shared.Common.Entities.BOM": return __GetTypeShape_BOM(type);
                case "Shared.Common.Entities.EggGraderEquipment": return __GetTypeShape_EggGraderEquipment(type);
                case "Shared.Common.Enums.OperationTypeCode": return __GetTypeShape_OperationTypeCode(type);
                case "Shared.Common.Entities.PackSpecWarehouse": return __GetTypeShape_PackSpecWarehouse(type);
                case "Data.Entities.Enums.UomType": return __GetTypeShape_UomType(type);
                case "Shared.Common.Entities.Terminal": return __GetTypeShape_Terminal(type);
                case "Shared.Common.Entities.DocumentLine": return __GetTypeShape_DocumentLine(type);
                case "Shared.Common.Entities.TerminalType": return __GetTypeShape_TerminalType(type);
                case "Shared.Common.Entities.ProductionRun": return __GetTypeShape_ProductionRun(type);
                case "Shared.Common.Entities.ProductHandlingUnitTypeMapping": return __GetTypeShape_ProductHandlingUnitTypeMapping(type);
                case "Shared.Common.Entities.ProductionRunSupplyStatus": return __GetTypeShape_ProductionRunSupplyStatus(type);
                case "Shared.Common.Enums.CustomerAddressTypeCode": return __GetTypeShape_CustomerAddressTypeCode(type);
                case "Shared.Common.Enums.EggProducerTypeCode": return __GetTypeShape_EggProducerTypeCode(type);
                case "Shared.Common.Entities.ProductEggSizeMapping": return __GetTypeShape_ProductEggSizeMapping(type);
                case "Shared.Common.Entities.Carrier": return __GetTypeShape_Carrier(type);
                case "Shared.Common.Entities.TerminalScreen": return __GetTypeShape_TerminalScreen(type);
                case "System.UInt64": return __GetTypeShape_UInt64(type);
                case "Shared.Common.Enums.HandlingUnitIdentifierScheme": return __GetTypeShape_HandlingUnitIdentifierScheme(type);
                case "System.Guid": return __GetTypeShape_Guid(type);
                case "Shared.Common.Entities.HandlingUnitType": return __GetTypeShape_HandlingUnitType(type);
                case "Shared.Common.Entities.Location": return __GetTypeShape_Location(type);
                case "Shared.Common.Entities.TerminalPrinter": return __GetTypeShape_TerminalPrinter(type);
                case "System.Int32": return __GetTypeShape_Int32(type);
                case "Shared.Common.Entities.DocumentStatusChange": return __GetTypeShape_DocumentStatusChange(type);
                case "Data.Entities.Enums.StockMovementType": return __GetTypeShape_StockMovementType(type);
                case "Shared.Common.Enums.PropertyRequirement": return __GetTypeShape_PropertyRequirement(type);
                case "Shared.Common.Entities.UOMCategory": return __GetTypeShape_UOMCategory(type);
                case "Shared.Common.Entities.StockTrackingType": return __GetTypeShape_StockTrackingType(type);
                case "Shared.Common.Entities.PackSpecLevel": return __GetTypeShape_PackSpecLevel(type);
                default: return null;
            }
        }

        /// <summary>
        /// Gets an <see cref="global::PolyType.ITypeShape"/> instance that models the provided type.
        /// </summary>
        public global::PolyType.ITypeShape<global::System.Nullable<global::Shared.Common.Enums.InfeedTypeCode>> Nullable_InfeedTypeCode => __Nullable_InfeedTypeCode ?? __Init_Singleton(ref __Nullable_InfeedTypeCode, __Create_Nullable_InfeedTypeCode());
        private global::PolyType.ITypeShape<global::System.Nullable<global::Shared.Common.Enums.InfeedTypeCode>> __Create_Nullable_InfeedTypeCode()
        {
            var optionTypeShape = new global::PolyType.SourceGenModel.SourceGenOptionalTypeShape<global::System.Nullable<global::Shared.Common.Enums.InfeedTypeCode>, global::Shared.Common.Enums.InfeedTypeCode>() { ElementTypeFactory = () => InfeedTypeCode, NoneConstructor = () => default(global::System.Nullable<global::Shared.Common.Enums.InfeedTypeCode>), SomeConstructor = t => new global::System.Nullable<global::Shared.Common.Enums.InfeedTypeCode>(t), Deconstructor = __OptionDeconstructor<global::System.Nullable<global::Shared.Common.Enums.InfeedTypeCode>, global::Shared.Common.Enums.InfeedTypeCode>.Instance.DeconstructNullable };
            ((global::PolyType.SourceGenModel.SourceGenTypeShape<global::System.Nullable<global::Shared.Common.Enums.InfeedTypeCode>>)optionTypeShape).Provider = this;
            return optionTypeShape;
        }

        /// <summary>
        /// Gets an <see cref="global::PolyType.ITypeShape"/> instance that models the provided type.
        /// </summary>
        public global::PolyType.ITypeShape<global::System.Nullable<long>> Nullable_Int64 => __Nullable_Int64 ?? __Init_Singleton(ref __Nullable_Int64, __Create_Nullable_Int64());
    }
}
