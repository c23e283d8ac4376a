/*
 * Field names used when reading and writing the Impact Areas and Impact Area Structures layers.
 * Each value must match the field name in the map cache exactly. With a misspelt value,
 * ARM360ConfigurationHelperClass.SetRowValue skips the write and GetRowValue returns "" with no
 * error.
 */
namespace TELRINIA.ConfigurationManager
{
    /// <summary>
    /// The field names of the Impact Areas and Impact Area Structures layers.
    /// </summary>
    public static class ImpactAreaLayerDetails
    {
        // Impact Areas
        public const string USNGFieldName = "USNG";
        public const string StateFieldName = "State";
        public const string CountyFieldName = "County";
        public const string CityFieldName = "City";
        public const string ZipCodeFieldName = "ZipCode";
        public const string InspectionDateFieldName = "InspectionDate";
        public const string Inspector1FieldName = "Inspector1";
        public const string Inspector2FieldName = "Inspector2";
        public const string Inspector3FieldName = "Inspector3";
        public const string Inspector4FieldName = "Inspector4";
        public const string AffiliationFieldName = "Affiliation";
        public const string StatusFieldName = "Status";
        /// <summary>
        /// The host's saved-area list reads "DamageLevel" and "USNG" as literal names, so changing
        /// this value or USNGFieldName means changing that list too.
        /// </summary>
        public const string DamageLevelFieldName = "DamageLevel";
        public const string FloodDescriptionFieldName = "FloodDescription";
        public const string FloodDepthFieldName = "FloodDepth";
        public const string FireDescriptionFieldName = "FireDescription";
        public const string HazMatDescriptionFieldName = "HazMatDescription";
        public const string CollapsedDescriptionFieldName = "CollapsedDescription";
        public const string TotalStructuresFieldName = "TotalStructures";
        public const string EstimatedPopulationFieldName = "EstimatedPopulation";
        public const string TotalValueFieldName = "TotalValue";
        /// <summary>
        /// The area's loss field is "TotalEstimatedLoss", while structure rows use "EstimatedLoss"
        /// under StructureEstimatedLossFieldName, so the two are not interchangeable.
        /// </summary>
        public const string TotalEstimatedLossFieldName = "TotalEstimatedLoss";
        public const string PhotosFieldName = "Photos";
        public const string CommentsFieldName = "Comments";

        // Both layers
        public const string IncidentNameFieldName = "IncidentName";
        public const string IncidentNumberFieldName = "IncidentNumber";
        public const string IncidentDateFieldName = "IncidentDate";

        // Impact Area Structures
        public const string ImpactAreaGlobalIDFieldName = "ImpactAreaGlobalID";
        public const string StructureTypeFieldName = "StructureType";
        /// <summary>
        /// The stored field is "Quantity", not a name built from the constant's.
        /// </summary>
        public const string StructureQuantityFieldName = "Quantity";
        public const string StructureValueFieldName = "StructureValue";
        public const string StructureEstimatedLossFieldName = "EstimatedLoss";
    }
}
