using System;
using System.Data;
using System.Globalization;
using ESRI.ArcGIS.Mobile.FeatureCaching;

namespace TELRINIA.ConfigurationManager
{
    /// <summary>
    /// Reads and writes the fields of a layer's rows.
    /// </summary>
    public class ARM360ConfigurationHelperClass
    {
        /// <summary>
        /// Sets a field of a row of the named layer, converted to the field's type; a field the layer
        /// does not have is left alone, and null or "" clears a field that is not text.
        /// A GlobalID is written as ArcGIS writes it: upper case in braces.
        /// </summary>
        public void SetRowValue(ref DataRow row, object value, string layerName, string fieldName)
        {
            DataColumn column = row.Table.Columns[fieldName];
            if (column == null) return;

            if (value is GlobalId) value = "{" + value.ToString().ToUpper() + "}";
            if (value == null || (value as string == "" && column.DataType != typeof(string)))
                row[column] = DBNull.Value;
            else
                row[column] = Convert.ChangeType(value, column.DataType, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// The value of a field of a row of the named layer; "" when the field is empty or missing.
        /// </summary>
        public object GetRowValue(DataRow row, string layerName, string fieldName)
        {
            DataColumn column = row.Table.Columns[fieldName];
            if (column == null || row.IsNull(column)) return "";
            return row[column];
        }
    }
}
