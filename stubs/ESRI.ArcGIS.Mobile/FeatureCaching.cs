// Stand-in for the feature cache of the ESRI ArcGIS Mobile SDK (ESRI.ArcGIS.Mobile.FeatureCaching).
// A MobileCache is a folder holding one XML file per feature source (layer): its fields, their coded-value
// domains and its features. Only the members that the extension and its framework call; see the README.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using ESRI.ArcGIS.Mobile.Geometries;

namespace ESRI.ArcGIS.Mobile.FeatureCaching
{
    public class MobileCache
    {
        private readonly List<FeatureSource> _featureSources = new List<FeatureSource>();

        public MobileCache(string storagePath) { StoragePath = storagePath; }

        public string StoragePath { get; private set; }

        public List<FeatureSource> FeatureSources { get { return _featureSources; } }

        /// <summary>
        /// Loads every layer file of the cache folder.
        /// </summary>
        public void Open()
        {
            _featureSources.Clear();
            foreach (string file in Directory.GetFiles(StoragePath, "*.xml").OrderBy(f => f))
                _featureSources.Add(new FeatureSource(file));
        }
    }

    public class GlobalId
    {
        private readonly Guid _guid;
        public GlobalId(Guid guid) { _guid = guid; }
        public override string ToString() { return _guid.ToString(); }
    }

    public class QueryFilter
    {
        public QueryFilter(string whereClause) { WhereClause = whereClause; }
        public string WhereClause { get; set; }
    }

    /// <summary>
    /// The coded values of a field: code to description.
    /// </summary>
    public class CodedValueDomain : Dictionary<string, string> { }

    public class FeatureSource
    {
        public const string GlobalIdColumnName = "GlobalID";
        public const string ShapeColumnName = "Shape";

        private readonly string _fileName;
        private readonly List<KeyValuePair<string, Type>> _fields = new List<KeyValuePair<string, Type>>();
        private readonly Dictionary<string, CodedValueDomain> _domains = new Dictionary<string, CodedValueDomain>(StringComparer.OrdinalIgnoreCase);
        private readonly FeatureDataTable _features;
        private readonly XElement _schema;

        internal FeatureSource(string fileName)
        {
            _fileName = fileName;
            XElement root = XDocument.Load(fileName).Root;
            Name = (string)root.Attribute("Name");
            GeometryType = (GeometryType)Enum.Parse(typeof(GeometryType), (string)root.Attribute("GeometryType"));
            foreach (XElement field in root.Elements("Field"))
            {
                string name = (string)field.Attribute("Name");
                _fields.Add(new KeyValuePair<string, Type>(name, Type.GetType("System." + (string)field.Attribute("Type"))));
                if (!field.Elements("Code").Any()) continue;
                CodedValueDomain domain = new CodedValueDomain();
                foreach (XElement code in field.Elements("Code")) domain[(string)code.Attribute("Value")] = code.Value;
                _domains[name] = domain;
            }

            _features = NewTable();
            foreach (XElement feature in root.Elements("Feature"))
            {
                DataRow row = _features.NewRow();
                foreach (DataColumn column in _features.Columns)
                {
                    string text = (string)feature.Attribute(column.ColumnName);
                    if (text == null) row[column] = DBNull.Value;
                    else if (column.Ordinal == _features.GeometryColumnIndex) row[column] = ParseGeometry(text);
                    else row[column] = Convert.ChangeType(text, column.DataType, CultureInfo.InvariantCulture);
                }
                _features.Rows.Add(row);
            }
            _features.AcceptChanges();

            root.Elements("Feature").Remove();
            _schema = root;
        }

        public string Name { get; private set; }

        public GeometryType GeometryType { get; private set; }

        /// <summary>
        /// The file that holds this layer in its cache folder.
        /// </summary>
        internal string FileName { get { return _fileName; } }

        /// <summary>
        /// The coded-value domain of a field, or null when it has none.
        /// </summary>
        public CodedValueDomain GetDomain(string fieldName)
        {
            CodedValueDomain domain;
            return _domains.TryGetValue(fieldName, out domain) ? domain : null;
        }

        /// <summary>
        /// A copy of all the layer's features.
        /// </summary>
        public FeatureDataTable GetDataTable()
        {
            return GetDataTable(new QueryFilter(""), null);
        }

        /// <summary>
        /// A copy of the features matching the filter's where clause (all columns are returned).
        /// </summary>
        public FeatureDataTable GetDataTable(QueryFilter filter, string[] fields)
        {
            FeatureDataTable table = NewTable();
            foreach (DataRow row in _features.Select(filter == null ? "" : filter.WhereClause))
                table.ImportRow(row);
            return table;
        }

        /// <summary>
        /// Writes the added, modified and deleted rows of a table of this layer to the cache and accepts them.
        /// </summary>
        public void SaveEdits(FeatureDataTable table)
        {
            foreach (DataRow row in table.Rows)
            {
                switch (row.RowState)
                {
                    case DataRowState.Added:
                        _features.ImportRow(row);
                        break;
                    case DataRowState.Modified:
                        Find(row[GlobalIdColumnName]).ItemArray = row.ItemArray;
                        break;
                    case DataRowState.Deleted:
                        DataRow stored = Find(row[GlobalIdColumnName, DataRowVersion.Original]);
                        if (stored != null) _features.Rows.Remove(stored);
                        break;
                }
            }
            table.AcceptChanges();
            _features.AcceptChanges();
            Write();
        }

        private DataRow Find(object globalId)
        {
            return _features.Rows.Cast<DataRow>().FirstOrDefault(r => r[GlobalIdColumnName].Equals(globalId));
        }

        private FeatureDataTable NewTable()
        {
            FeatureDataTable table = new FeatureDataTable(this);
            table.Columns.Add(GlobalIdColumnName, typeof(string));
            table.Columns.Add(ShapeColumnName, typeof(Geometry));
            foreach (KeyValuePair<string, Type> field in _fields) table.Columns.Add(field.Key, field.Value);
            return table;
        }

        private void Write()
        {
            XDocument document = new XDocument(new XElement(_schema));
            foreach (DataRow row in _features.Rows)
            {
                XElement feature = new XElement("Feature");
                foreach (DataColumn column in _features.Columns)
                {
                    if (row.IsNull(column)) continue;
                    string text = column.Ordinal == _features.GeometryColumnIndex
                        ? FormatGeometry((Geometry)row[column])
                        : Convert.ToString(row[column], CultureInfo.InvariantCulture);
                    feature.SetAttributeValue(column.ColumnName, text);
                }
                document.Root.Add(feature);
            }
            document.Save(_fileName);
        }

        // Parts are separated by '|', vertices by ';', and a vertex is "x y".
        private Geometry ParseGeometry(string text)
        {
            Geometry geometry = GeometryType == GeometryType.Point ? new Point()
                : GeometryType == GeometryType.Polyline ? (Geometry)new Polyline() : new Polygon();
            foreach (string part in text.Split('|'))
            {
                CoordinateCollection coordinates = new CoordinateCollection();
                foreach (string vertex in part.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    string[] xy = vertex.Trim().Split(' ');
                    coordinates.Add(new Coordinate(double.Parse(xy[0], CultureInfo.InvariantCulture), double.Parse(xy[1], CultureInfo.InvariantCulture)));
                }
                geometry.Parts.Add(coordinates);
            }
            return geometry;
        }

        private static string FormatGeometry(Geometry geometry)
        {
            return string.Join("|", geometry.Parts.Select(part => string.Join(";",
                part.Select(c => c.X.ToString("R", CultureInfo.InvariantCulture) + " " + c.Y.ToString("R", CultureInfo.InvariantCulture)))));
        }
    }

    public class FeatureDataTable : DataTable
    {
        internal FeatureDataTable(FeatureSource featureSource)
        {
            FeatureSource = featureSource;
            TableName = featureSource.Name;
        }

        public FeatureSource FeatureSource { get; private set; }

        public int GeometryColumnIndex { get { return Columns.IndexOf(FeatureSource.ShapeColumnName); } }

        /// <summary>
        /// A new feature row with a new GlobalID.
        /// </summary>
        public new FeatureDataRow NewRow()
        {
            FeatureDataRow row = (FeatureDataRow)base.NewRow();
            row[FeatureSource.GlobalIdColumnName] = "{" + Guid.NewGuid().ToString().ToUpper() + "}";
            return row;
        }

        protected override Type GetRowType() { return typeof(FeatureDataRow); }

        protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new FeatureDataRow(builder); }
    }

    public class FeatureDataRow : DataRow
    {
        internal FeatureDataRow(DataRowBuilder builder) : base(builder) { }

        public FeatureSource FeatureSource { get { return ((FeatureDataTable)Table).FeatureSource; } }

        public Geometry Geometry { get { return this[((FeatureDataTable)Table).GeometryColumnIndex] as Geometry; } }

        public GlobalId GlobalId { get { return new GlobalId(new Guid(this[FeatureSource.GlobalIdColumnName].ToString())); } }
    }
}
