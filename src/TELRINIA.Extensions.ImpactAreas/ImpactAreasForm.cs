/*
 * Shows one impact-area feature row in a dialog for editing, along with the structures recorded
 * against it in a related layer. The constructor stores the map, caches and layers, then LoadForm
 * fills the structure list from related rows matched by global id. It then picks the event-type
 * field, fills combo boxes from field domains, applies a default status, copies the row's
 * attributes into fields and controls, and hides or disables controls by event type, regional
 * setting and configuration. Control events copy edits back into private fields, and callers read
 * them through the read-only properties once OK has set return_value to 1. Changing the damage
 * level recomputes each structure's estimated loss and the value and loss totals, while the public
 * ProcessStructureData and LoadPopulation refill structures from the map and population from a
 * census layer.
 */
using System;
using System.Configuration;
using System.Collections.Generic;
using System.Windows.Forms;
using ESRI.ArcGIS.Mobile.FeatureCaching;
using ESRI.ArcGIS.Mobile.Geometries;
using ESRI.ArcGIS.Mobile.WinForms;
using ESRI.ArcGIS.Mobile;
using TELRINIA.Core;


namespace TELRINIA.Extensions.ImpactAreas
{
    public class ImpactAreasForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Static, so every instance shares it, and each constructor replaces it with a new helper;
        /// every GetRowValue read in this form goes through it.
        /// </summary>
        private static ConfigurationManager.ARM360ConfigurationHelperClass _configurationHelper = null;
        /// <summary>
        /// Passed to ExtensionConfiguration by the static initializer below; LoadPopulation reads
        /// its "census population field" property.
        /// </summary>
        private const string APP_CONFIG_FILE_NAME = "TELRINIA.Extensions.ApplicationConfiguration.config";
        /// <summary>
        /// Taken from Core.Configuration in the constructor; its ImpactAreasConfig strings decide
        /// per field whether a control is disabled ("not editable") or must be filled before OK
        /// ("required").
        /// </summary>
        private ConfigurationManager.ARM360Configuration _arm360Config = null;
        /// <summary>
        /// Stays 0 unless OK passes ValidateData, which sets it to 1 before closing; Cancel leaves
        /// it at 0, and so does closing the window any other way.
        /// </summary>
        public int return_value = 0;

        #region Member Declarations
        /// <summary>
        /// Compared trimmed and lower-cased; "mfb" hides the value and loss text boxes and their
        /// list columns.
        /// </summary>
        private string _regionalSetting = "";
        /// <summary>
        /// Chooses the description field in LoadEventTypeField and the visible controls in
        /// SetControlStatus; both call ToLower on it, so a null value throws during construction.
        /// </summary>
        private string _eventType;
        /// <summary>
        /// Set only for the fire, hazmat and collapsed event types and left null otherwise, which
        /// tells LoadDomains to skip the description combo.
        /// </summary>
        public string _eventTypeField;
        /// <summary>
        /// Domain source used by the SelectedIndexChanged handlers to turn displayed combo text
        /// back into a stored value.
        /// </summary>
        private FeatureSource _layer;
        /// <summary>
        /// Holds the structure rows linked to the feature by global id; LoadRelatedRecords queries
        /// it.
        /// </summary>
        private FeatureSource _relatedLayer;
        /// <summary>
        /// Optional; when null, LoadPopulation writes 0.
        /// </summary>
        private FeatureSource _censusLayer;

        private string _status;
        private string _damageLevel;
        private string _floodDamage;
        private string _detection;
        /// <summary>
        /// Whole number only: entered text is parsed as double and cast, so "4.9" becomes 4.
        /// </summary>
        private int _depth;
        private int _totalStructures;
        private double _totalEstimatedLoss;
        private double _totalValue;
        private int _estimatedPopulation;
        private string _comments;
        private string _photos;
        
        /// <summary>
        /// Rebuilt from the map by ProcessStructureData or from the list view by
        /// ProcessEstimatedLoss; LoadStructureListView redraws the list view from it. Rows from
        /// LoadRelatedRecords go straight into the list view and are added here only once one of
        /// those two methods runs.
        /// </summary>
        public List<StructureDataItemClass> structureDataItems = new List<StructureDataItemClass>();
        private bool _allowTakingPhotos = true;

        /// <summary>
        /// Format key handed to TranslateCoordinate; it starts as "usng" and changes only through
        /// the coordinate options dialog.
        /// </summary>
        private string _mapCoordString = "usng";

        /// <summary>
        /// False while LoadForm writes values into the text boxes, so their TextChanged handlers do
        /// nothing then; it becomes true as the last loading step.
        /// </summary>
        private bool _loadingDone = false;

        private Map _map = null;
        private List<MobileCache> _caches = new List<MobileCache>();
        /// <summary>
        /// The row being edited; its FeatureSource, Geometry and GlobalId are used throughout, so
        /// it must not be null when LoadForm runs.
        /// </summary>
        private FeatureDataRow _feature = null;

        #endregion

        #region properties
        public Map Map
        {
            get { return _map; }
            set { _map = value; }
        }

        public List<MobileCache> MapCaches
        {
            set { _caches = value; }
        }

        public FeatureSource Layer
        {
            set { _layer = value; }
        }

        public FeatureSource RelatedLayer
        {
            get { return _relatedLayer; }
            set { _relatedLayer = value; }
        }

        public FeatureSource CensusLayer
        {
            set { _censusLayer = value; }
        }

        public FeatureDataRow Feature
        {
            get { return _feature; }
            set { _feature = value; }
        }
        public string Status
        {
            get { return _status; }
        }

        public string DamageLevel
        {
            get { return _damageLevel; }
        }

        public string FloodDamage
        {
            get { return _floodDamage; }
        }

        public string DetectionMethod
        {
            get { return _detection; }
        }

        public int Depth
        {
            get { return _depth; }
        }

        public int TotalStructures
        {
            get { return _totalStructures; }
        }

        public double TotalEstimatedLoss
        {
            get { return _totalEstimatedLoss; }
        }

        public double TotalValue
        {
            get { return _totalValue; }
        }

        public int EstimatedPopulation
        {
            get { return _estimatedPopulation; }
        }

        public string Comments
        {
            get { return _comments; }
        }

        public string Photos
        {
            get { return _photos; }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Static initializers run once per type, so the extension configuration file is read once
        /// and shared by every form instance.
        /// </summary>
        static Interfaces.ExtensionConfiguration config = new TELRINIA.Interfaces.ExtensionConfiguration();
        private static Interfaces.ExtensionConfiguration _appConfigExtension = config.GetConfiguration(APP_CONFIG_FILE_NAME);

        /// <summary>
        /// InitializeComponent has to run before LoadForm, because every loading step writes into
        /// controls that it creates.
        /// </summary>
        public ImpactAreasForm(string eventType, string selectedDamageLevel, 
            string regionalSetting, List<MobileCache> caches, Map map, 
            FeatureSource lyr,FeatureDataRow row, FeatureSource rellyr, 
            FeatureSource censuslyr, string defaultStatus, bool allowTakingPhotos)
        {
            // A new instance always has a null field here, so this assignment runs on every
            // construction.
            if (_arm360Config == null)
                _arm360Config = Core.Configuration.ARM360ApplicationConfig;
            _configurationHelper = new TELRINIA.ConfigurationManager.ARM360ConfigurationHelperClass();

            InitializeComponent();
            _regionalSetting = regionalSetting;
            _allowTakingPhotos = allowTakingPhotos;
            _eventType = eventType;

            LoadForm(selectedDamageLevel, caches, map, lyr, row, rellyr, censuslyr, defaultStatus);
        }

        /// <summary>
        /// The call order matters. LoadRelatedRecords needs the feature and related layer that
        /// LoadMapData stores, and LoadDomains needs the field picked by LoadEventTypeField.
        /// LoadDefaultStatus runs after the status combo has items. LoadImpactArea runs later
        /// still, so a non-empty status on the row replaces the default.
        /// </summary>
        private void LoadForm(string selectedDamageLevel,
            List<MobileCache> caches, Map map, FeatureSource lyr,
            FeatureDataRow row, FeatureSource rellyr, FeatureSource censuslyr, string defaultStatus)
        {
            LoadMapData(caches, map, lyr, row, rellyr, censuslyr);
            LoadRelatedRecords();
            LoadEventTypeField();
            LoadDomains();
            LoadDefaultStatus(defaultStatus);
            LoadImpactArea(selectedDamageLevel);

            // Shows the feature's geometry as a coordinate string in the current format on the
            // button face.
            CoordinateOptionsButton.Text = DataHelpersClass.TranslateCoordinate(_feature.Geometry, _map, _mapCoordString);
            switch (_regionalSetting.ToLower().Trim())
            {
                #region Regional customizations
                case "mfb":
                    totalValueLabel.Visible = false;
                    TotalValueTextBox.Visible = false;
                    totalEstimatedLossLabel.Visible = false;
                    TotalEstimatedLossTextBox.Visible = false;

                    // Widths 200, 200, 0, 0 keep type and quantity and collapse value and loss;
                    // StructuresAffectedListView_ColumnWidthChanged holds columns 2 and 3 at zero
                    // afterwards.
                    StructuresAffectedListView.Columns[0].Width = 200;
                    StructuresAffectedListView.Columns[1].Width = 200;
                    StructuresAffectedListView.Columns[2].Width = 0;
                    StructuresAffectedListView.Columns[3].Width = 0;

                    break;
                #endregion
            }

            // SetControlStatus changes only the flood and event-type controls' visibility plus
            // Enabled states, so the regional hiding above stays in effect.
            SetControlStatus();

            _loadingDone = true;
        }

        private void LoadMapData(List<MobileCache> caches, Map map, FeatureSource lyr, FeatureDataRow row, FeatureSource rellyr, FeatureSource censuslyr)
        {
            _map = map;
            _layer = lyr;
            _feature = row;
            _caches = caches;
            _relatedLayer = rellyr;
            _censusLayer = censuslyr;
        }

        /// <summary>
        /// Damage level, status, detection method and flood damage take their domains from the
        /// feature's own source; the event-type description takes its domain from _layer.
        /// </summary>
        private void LoadDomains()
        {
            DomainHelpersClass.LoadDomainValues(DamageLevelComboBox, _feature.FeatureSource, TELRINIA.ConfigurationManager.ImpactAreaLayerDetails.DamageLevelFieldName);
            DomainHelpersClass.LoadDomainValues(StatusComboBox, _feature.FeatureSource, TELRINIA.ConfigurationManager.ImpactAreaLayerDetails.StatusFieldName);
            DomainHelpersClass.LoadDomainValues(DetectionMethodComboBox, _feature.FeatureSource, "DetectionMethod");
            if (!string.IsNullOrEmpty(_eventTypeField))
                DomainHelpersClass.LoadDomainValues(eventTypeDescriptionComboBox, _layer, _eventTypeField);
            DomainHelpersClass.LoadDomainValues(FloodDamageComboBox, _feature.FeatureSource, TELRINIA.ConfigurationManager.ImpactAreaLayerDetails.FloodDescriptionFieldName);
        }

        /// <summary>
        /// An empty or null default leaves the status combo as LoadDomains filled it; otherwise, on
        /// a drop-down list, setting Text selects an item with matching text.
        /// </summary>
        private void LoadDefaultStatus(string defaultStatus)
        {
            if (!string.IsNullOrEmpty(defaultStatus))
            {
                StatusComboBox.Text = defaultStatus;
            }
        }

        private void LoadEventTypeField()
        {
            // Trimmed and lower-cased before matching, so " Fire " selects the fire field; "flood"
            // and any unknown type leave _eventTypeField null.
            switch (_eventType.Trim().ToLower())
            {
                case "fire":
                    _eventTypeField = TELRINIA.ConfigurationManager.ImpactAreaLayerDetails.FireDescriptionFieldName;
                    break;
                case "hazmat":
                    _eventTypeField = TELRINIA.ConfigurationManager.ImpactAreaLayerDetails.HazMatDescriptionFieldName;
                    break;
                case "collapsed":
                    _eventTypeField = TELRINIA.ConfigurationManager.ImpactAreaLayerDetails.CollapsedDescriptionFieldName;
                    break;
            }
        }

        /// <summary>
        /// Flood and any unrecognised event type show the flood damage and depth controls and hide
        /// the description combo. Fire, hazmat and collapsed do the opposite and relabel the
        /// description. The empty catch means an exception on any line skips every Enabled setting
        /// after it.
        /// </summary>
        private void SetControlStatus()
        {
            try
            {
                switch (_eventType.ToLower())
                {
                    case "fire":
                        floodDamageLabel.Visible = false;
                        FloodDamageComboBox.Visible = false;
                        floodDepthLabel.Visible = false;
                        FloodDepthTextBox.Visible = false;
                        eventTypeDescriptionLabel.Text = "Fire Type:";
                        eventTypeDescriptionLabel.Visible = true;
                        eventTypeDescriptionComboBox.Visible = true;
                        break;
                    case "hazmat":
                        floodDamageLabel.Visible = false;
                        FloodDamageComboBox.Visible = false;
                        floodDepthLabel.Visible = false;
                        FloodDepthTextBox.Visible = false;
                        eventTypeDescriptionLabel.Text = "Hazmat Type:";
                        eventTypeDescriptionLabel.Visible = true;
                        eventTypeDescriptionComboBox.Visible = true;
                        break;
                    case "collapsed":
                        floodDamageLabel.Visible = false;
                        FloodDamageComboBox.Visible = false;
                        floodDepthLabel.Visible = false;
                        FloodDepthTextBox.Visible = false;
                        eventTypeDescriptionLabel.Text = "Collapsed Type:";
                        eventTypeDescriptionLabel.Visible = true;
                        eventTypeDescriptionComboBox.Visible = true;
                        break;
                    case "flood":
                    default:
                        floodDamageLabel.Visible = true;
                        FloodDamageComboBox.Visible = true;
                        floodDepthLabel.Visible = true;
                        FloodDepthTextBox.Visible = true;
                        eventTypeDescriptionLabel.Visible = false;
                        eventTypeDescriptionComboBox.Visible = false;
                        break;
                }

                // Only the exact text "not editable", ignoring case and surrounding spaces,
                // disables a control; any other setting leaves it enabled.
                DamageLevelComboBox.Enabled = _arm360Config.ImpactAreasConfig.DamageLevel.Trim().ToLower() != "not editable";
                StatusComboBox.Enabled = _arm360Config.ImpactAreasConfig.Status.Trim().ToLower() != "not editable";
                FloodDamageComboBox.Enabled = _arm360Config.ImpactAreasConfig.FloodDamage.Trim().ToLower() != "not editable";
                FloodDepthTextBox.Enabled = _arm360Config.ImpactAreasConfig.FloodDepth.Trim().ToLower() != "not editable";
                TotalStructuresTextBox.Enabled = _arm360Config.ImpactAreasConfig.TotalStructures.Trim().ToLower() != "not editable";
                TotalValueTextBox.Enabled = _arm360Config.ImpactAreasConfig.TotalValue.Trim().ToLower() != "not editable";
                TotalEstimatedLossTextBox.Enabled = _arm360Config.ImpactAreasConfig.EstimatedLoss.Trim().ToLower() != "not editable";
                EstimatedPopulationTextBox.Enabled = _arm360Config.ImpactAreasConfig.EstimatedPopulation.Trim().ToLower() != "not editable";
                CommentsTextBox.Enabled = _arm360Config.ImpactAreasConfig.Comments.Trim().ToLower() != "not editable";
            }
            catch { }
        }

        /// <summary>
        /// Replaces the structure list with structures derived from the map caches for the feature
        /// geometry at the current damage level, which discards rows loaded from the related layer.
        /// It then redraws the list and resets all three totals, including Total Structures.
        /// </summary>
        public void ProcessStructureData()
        {
            structureDataItems = GetBaseInfo.BuildStructureData(_caches, _map, _feature.Geometry, true, _damageLevel);

            LoadStructureListView();

            UpdateTextFields(true);
        }

        /// <summary>
        /// Finds related rows whose impact-area global id equals the feature's GlobalId and adds
        /// one list item per row. It returns true when at least one row came back, and false when
        /// there were none or the query threw. A row whose quantity, value or loss fails to parse
        /// is skipped by the inner catch.
        /// </summary>
        private bool LoadRelatedRecords()
        {
            try
            {
                // Both the upper-cased and as-is forms of the id are matched; see
                // GetGlobalIDWhereClause.
                string whereClause = GetGlobalIDWhereClause(TELRINIA.ConfigurationManager.ImpactAreaLayerDetails.ImpactAreaGlobalIDFieldName, _feature.GlobalId);

                QueryFilter queryFilter = new QueryFilter(whereClause);

                FeatureDataTable results = _relatedLayer.GetDataTable(queryFilter, new string[0]);
                if (results != null && results.Rows.Count > 0)
                {
                    foreach (FeatureDataRow fr in results.Rows)
                    {
                        try
                        {
                            string structureType = _configurationHelper.GetRowValue(fr, _relatedLayer.Name, TELRINIA.ConfigurationManager.ImpactAreaLayerDetails.StructureTypeFieldName).ToString();
                            // int.Parse rejects decimal text such as "2.0", which throws and drops
                            // that row.
                            int quantity = int.Parse(_configurationHelper.GetRowValue(fr, _relatedLayer.Name, TELRINIA.ConfigurationManager.ImpactAreaLayerDetails.StructureQuantityFieldName).ToString());
                            double structureValue = double.Parse(_configurationHelper.GetRowValue(fr, _relatedLayer.Name, TELRINIA.ConfigurationManager.ImpactAreaLayerDetails.StructureValueFieldName).ToString());
                            double structureEstimatedLoss = double.Parse(_configurationHelper.GetRowValue(fr, _relatedLayer.Name, TELRINIA.ConfigurationManager.ImpactAreaLayerDetails.StructureEstimatedLossFieldName).ToString());

                            StructureDataItemClass newStructure = new StructureDataItemClass(structureType, quantity, structureValue, structureEstimatedLoss);
                            StructuresAffectedListView.Items.Add(newStructure.ToListViewItem());
                        }
                        catch (Exception) { }
                    }

                    return true;
                }
            }
            catch (Exception)
            {
                return false;
            }
            return false;

        }

        /// <summary>
        /// Rebuilds each structure from the list view's type, quantity and value text, recomputing
        /// its loss from the value and the current _damageLevel. For example, a row "House, 2,
        /// 1000" is rebuilt with whatever CalculateEstimatedLoss returns for 1000. There is no
        /// catch here, so unparseable text throws into the damage-level handler.
        /// </summary>
        private void ProcessEstimatedLoss()
        {
            structureDataItems.Clear();

            // Sub-item positions follow the list columns: 0 type, 1 quantity, 2 value, 3 estimated
            // loss, the same indexes SumListViewColumn uses.
            foreach (ListViewItem lvi in StructuresAffectedListView.Items)
            {
                structureDataItems.Add(new StructureDataItemClass(lvi.SubItems[0].Text,
                    int.Parse(lvi.SubItems[1].Text),
                    double.Parse(lvi.SubItems[2].Text),
                    GetBaseInfo.CalculateEstimatedLoss(double.Parse(lvi.SubItems[2].Text), _damageLevel)));
            }

            LoadStructureListView();
        }

        private void LoadStructureListView()
        {
            // Cleared first so that each call shows exactly the items in structureDataItems, with
            // no duplicates.
            StructuresAffectedListView.Items.Clear();

            foreach (StructureDataItemClass sdi in structureDataItems)
            {
                StructuresAffectedListView.Items.Add(sdi.ToListViewItem());

            }
        }

        /// <summary>
        /// Writes 0 when there is no census layer or the configured field name is empty. Once
        /// loading is done, setting the text also updates _estimatedPopulation through its
        /// TextChanged handler.
        /// </summary>
        public void LoadPopulation()
        {
            int estPop = 0;
            string censusPopulationField = _appConfigExtension.GetStringProperty("census population field");
            if (_censusLayer != null && !string.IsNullOrEmpty(censusPopulationField))
            {
                estPop = GetBaseInfo.GetPopulationValue(_censusLayer, censusPopulationField, _feature.Geometry);
            }
            EstimatedPopulationTextBox.Text = estPop.ToString();
        }

        /// <summary>
        /// With false, Total Structures keeps its current value and only value and loss are
        /// re-summed; the damage-level handler uses that path. Once loading is done, each
        /// assignment passes through the matching TextChanged handler, which stores the number.
        /// </summary>
        private void UpdateTextFields(bool updateAll)
        {
            if (updateAll)
            {
                TotalStructuresTextBox.Text = SumListViewColumn(1);
                TotalValueTextBox.Text = SumListViewColumn(2);
                TotalEstimatedLossTextBox.Text = SumListViewColumn(3);
            }
            else
            {
                TotalValueTextBox.Text = SumListViewColumn(2);
                TotalEstimatedLossTextBox.Text = SumListViewColumn(3);
            }
        }

        /// <summary>
        /// Adds the parsed sub-item at this column index across all rows. On the first parse
        /// failure it returns the partial sum: "100", "abc", "50" gives "100". An empty list gives
        /// "0".
        /// </summary>
        private string SumListViewColumn(int index)
        {
            double total = 0;
            try
            {
                foreach (ListViewItem lvi in StructuresAffectedListView.Items)
                    total += double.Parse(lvi.SubItems[index].Text);
                return total.ToString();
            }
            catch (Exception)
            {
                return total.ToString();
            }
        }

        /// <summary>
        /// Reads each attribute of the row as text. Status, flood damage and detection are kept
        /// only when non-empty, so otherwise they stay null and their combos keep what loading set.
        /// Damage level falls back to selectedDamageLevel, and the numeric fields fall back to 0.
        /// The values then go into the controls.
        /// </summary>
        private void LoadImpactArea(string selectedDamageLevel)
        {
            if (!string.IsNullOrEmpty(_configurationHelper.GetRowValue(Feature, Feature.FeatureSource.Name, TELRINIA.ConfigurationManager.ImpactAreaLayerDetails.StatusFieldName).ToString()))
                _status = _configurationHelper.GetRowValue(Feature, Feature.FeatureSource.Name, TELRINIA.ConfigurationManager.ImpactAreaLayerDetails.StatusFieldName).ToString();
            if (!string.IsNullOrEmpty(_configurationHelper.GetRowValue(Feature, Feature.FeatureSource.Name, TELRINIA.ConfigurationManager.ImpactAreaLayerDetails.FloodDescriptionFieldName).ToString()))
                _floodDamage = _configurationHelper.GetRowValue(Feature, Feature.FeatureSource.Name, TELRINIA.ConfigurationManager.ImpactAreaLayerDetails.FloodDescriptionFieldName).ToString();
            if (!string.IsNullOrEmpty(_configurationHelper.GetRowValue(Feature, Feature.FeatureSource.Name, "DetectionMethod").ToString()))
                _detection = _configurationHelper.GetRowValue(Feature, Feature.FeatureSource.Name, "DetectionMethod").ToString();
            if (!string.IsNullOrEmpty(_configurationHelper.GetRowValue(Feature, Feature.FeatureSource.Name, TELRINIA.ConfigurationManager.ImpactAreaLayerDetails.DamageLevelFieldName).ToString()))
                _damageLevel = _configurationHelper.GetRowValue(Feature, Feature.FeatureSource.Name, TELRINIA.ConfigurationManager.ImpactAreaLayerDetails.DamageLevelFieldName).ToString();
            else
                _damageLevel = selectedDamageLevel;

            if (!string.IsNullOrEmpty(_configurationHelper.GetRowValue(Feature, Feature.FeatureSource.Name, TELRINIA.ConfigurationManager.ImpactAreaLayerDetails.FloodDepthFieldName).ToString()))
                _depth = int.Parse(_configurationHelper.GetRowValue(Feature, Feature.FeatureSource.Name, TELRINIA.ConfigurationManager.ImpactAreaLayerDetails.FloodDepthFieldName).ToString());
            else
                _depth = 0;

            if (!string.IsNullOrEmpty(_configurationHelper.GetRowValue(Feature, Feature.FeatureSource.Name, TELRINIA.ConfigurationManager.ImpactAreaLayerDetails.TotalStructuresFieldName).ToString()))
                _totalStructures = int.Parse(_configurationHelper.GetRowValue(Feature, Feature.FeatureSource.Name, TELRINIA.ConfigurationManager.ImpactAreaLayerDetails.TotalStructuresFieldName).ToString());
            else
                _totalStructures = 0;

            if (!string.IsNullOrEmpty(_configurationHelper.GetRowValue(Feature, Feature.FeatureSource.Name, TELRINIA.ConfigurationManager.ImpactAreaLayerDetails.EstimatedPopulationFieldName).ToString()))
                _estimatedPopulation = int.Parse(_configurationHelper.GetRowValue(Feature, Feature.FeatureSource.Name, TELRINIA.ConfigurationManager.ImpactAreaLayerDetails.EstimatedPopulationFieldName).ToString());
            else
                _estimatedPopulation = 0;

            if (!string.IsNullOrEmpty(_configurationHelper.GetRowValue(Feature, Feature.FeatureSource.Name, TELRINIA.ConfigurationManager.ImpactAreaLayerDetails.TotalValueFieldName).ToString()))
                _totalValue = double.Parse(_configurationHelper.GetRowValue(Feature, Feature.FeatureSource.Name, TELRINIA.ConfigurationManager.ImpactAreaLayerDetails.TotalValueFieldName).ToString());
            else
                _totalValue = 0;

            if (!string.IsNullOrEmpty(_configurationHelper.GetRowValue(Feature, Feature.FeatureSource.Name, TELRINIA.ConfigurationManager.ImpactAreaLayerDetails.TotalEstimatedLossFieldName).ToString()))
                _totalEstimatedLoss = double.Parse(_configurationHelper.GetRowValue(Feature, Feature.FeatureSource.Name, TELRINIA.ConfigurationManager.ImpactAreaLayerDetails.TotalEstimatedLossFieldName).ToString());
            else
                _totalEstimatedLoss = 0;

            // Photos and comments are taken as they are, empty or not.
            _photos = _configurationHelper.GetRowValue(Feature, Feature.FeatureSource.Name, TELRINIA.ConfigurationManager.ImpactAreaLayerDetails.PhotosFieldName).ToString();
            _comments = _configurationHelper.GetRowValue(Feature, Feature.FeatureSource.Name, TELRINIA.ConfigurationManager.ImpactAreaLayerDetails.CommentsFieldName).ToString();

            // Each combo gets a value only when one was found, so empty attributes never clear a
            // selection.
            if (!string.IsNullOrEmpty(_status))
                DomainHelpersClass.SetDomainValue(StatusComboBox, _status);
            if (!string.IsNullOrEmpty(_damageLevel))
                DomainHelpersClass.SetDomainValue(DamageLevelComboBox, _damageLevel);
            if (!string.IsNullOrEmpty(_floodDamage))
                DomainHelpersClass.SetDomainValue(FloodDamageComboBox, _floodDamage);
            if (!string.IsNullOrEmpty(_detection))
                DomainHelpersClass.SetDomainValue(DetectionMethodComboBox, _detection);



            // _loadingDone is still false here, so these writes do not go back through the
            // TextChanged validators.
            FloodDepthTextBox.Text = _depth.ToString();
            TotalStructuresTextBox.Text = _totalStructures.ToString();
            EstimatedPopulationTextBox.Text = _estimatedPopulation.ToString();
            TotalValueTextBox.Text = _totalValue.ToString();
            TotalEstimatedLossTextBox.Text = _totalEstimatedLoss.ToString();
            txtPhotos.Text = _photos;
            CommentsTextBox.Text = _comments;
        }

        /// <summary>
        /// Opens the coordinate dialog with the current format and text. The button label is
        /// recomputed only when the user picks a different format, and the dialog is disposed
        /// either way.
        /// </summary>
        private void CoordinateOptionsButton_Click(object sender, EventArgs e)
        {
            CoordinateOptionForm cof = new CoordinateOptionForm();
            cof.MapCoordinate = _mapCoordString;
            cof.Coordinate = CoordinateOptionsButton.Text;
            cof.ShowDialog();
            if (_mapCoordString != cof.MapCoordinate)
            {
                _mapCoordString = cof.MapCoordinate;
                CoordinateOptionsButton.Text = DataHelpersClass.TranslateCoordinate(_feature.Geometry, _map, _mapCoordString);
            }
            cof.Dispose();
        }

        private void CommentsTextBox_LostFocus(object sender, EventArgs e)
        {
            // Comments are copied only when the box loses focus, not on each keystroke.
            _comments = (sender as TextBox).Text;
        }

        #endregion

        #region Domain Events
        private void FloodDamageComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Turns the displayed domain text into its stored value through _layer's domain for
            // the flood description field.
            _floodDamage = DomainHelpersClass.GetDomainValue(_layer, TELRINIA.ConfigurationManager.ImpactAreaLayerDetails.FloodDescriptionFieldName, (sender as ComboBox).Text);
        }

        private void StatusComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            _status = DomainHelpersClass.GetDomainValue(_layer, TELRINIA.ConfigurationManager.ImpactAreaLayerDetails.StatusFieldName, (sender as ComboBox).Text);
        }

        private void DetectionMethodComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            _detection = DomainHelpersClass.GetDomainValue(_layer, "DetectionMethod", (sender as ComboBox).Text);
        }
        #endregion

        #region Textbox Events
        /// <summary>
        /// Runs on Leave rather than on each keystroke. Valid text sets _depth, truncated, so "4.9"
        /// gives 4. Invalid text shows an error and restores the last depth. Empty text becomes "0"
        /// without changing _depth.
        /// </summary>
        private void FloodDepthTextBox_Leave(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty((sender as TextBox).Text))
            {
                if (ValidateTextBox(sender as TextBox))
                {
                    _depth = (int)double.Parse((sender as TextBox).Text);
                }
                else
                    (sender as TextBox).Text = _depth.ToString();
            }
            else
                (sender as TextBox).Text = "0";
        }

        /// <summary>
        /// Inactive during loading. Restoring the last good value, or writing "0" for empty text,
        /// raises this event again, and that second pass validates and stores it, so empty ends
        /// with _totalEstimatedLoss at 0.
        /// </summary>
        private void TotalEstimatedLossTextBox_TextChanged(object sender, EventArgs e)
        {
            if (_loadingDone)
            {
                if (!string.IsNullOrEmpty((sender as TextBox).Text))
                {
                    if (ValidateTextBox(sender as TextBox))
                    {
                        _totalEstimatedLoss = double.Parse((sender as TextBox).Text);
                    }
                    else
                        (sender as TextBox).Text = _totalEstimatedLoss.ToString();
                }
                else
                    (sender as TextBox).Text = "0";
            }
        }

        /// <summary>
        /// Same pattern as the loss box, but cast to int, so "12.7" stores 12.
        /// </summary>
        private void EstimatedPopulationTextBox_TextChanged(object sender, EventArgs e)
        {
            if (_loadingDone)
            {
                if (!string.IsNullOrEmpty((sender as TextBox).Text))
                {
                    if (ValidateTextBox(sender as TextBox))
                    {
                        _estimatedPopulation = (int)double.Parse((sender as TextBox).Text);
                    }
                    else
                        (sender as TextBox).Text = _estimatedPopulation.ToString();
                }
                else
                    (sender as TextBox).Text = "0";
            }
        }

        /// <summary>
        /// Same pattern, truncating to an int; UpdateTextFields(true) also writes the summed
        /// quantity column here.
        /// </summary>
        private void TotalStructuresTextBox_TextChanged(object sender, EventArgs e)
        {
            if (_loadingDone)
            {
                if (!string.IsNullOrEmpty((sender as TextBox).Text))
                {
                    if (ValidateTextBox(sender as TextBox))
                    {
                        _totalStructures = (int)double.Parse((sender as TextBox).Text);
                    }
                    else
                        (sender as TextBox).Text = _totalStructures.ToString();
                }
                else
                    (sender as TextBox).Text = "0";
            }
        }

        /// <summary>
        /// Same pattern as the loss box; UpdateTextFields writes the summed value column here.
        /// </summary>
        private void TotalValueTextBox_TextChanged(object sender, EventArgs e)
        {
            if (_loadingDone)
            {
                if (!string.IsNullOrEmpty((sender as TextBox).Text))
                {
                    if (ValidateTextBox(sender as TextBox))
                    {
                        _totalValue = double.Parse((sender as TextBox).Text);
                    }
                    else
                        (sender as TextBox).Text = _totalValue.ToString();
                }
                else
                    (sender as TextBox).Text = "0";
            }
        }
        #endregion

        #region DamageLevelComboBox Event
        /// <summary>
        /// Stores the new damage level's domain value, recomputes every structure's estimated loss
        /// with it, then re-sums value and loss while leaving Total Structures untouched.
        /// </summary>
        private void DamageLevelComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            _damageLevel = DomainHelpersClass.GetDomainValue(_layer, TELRINIA.ConfigurationManager.ImpactAreaLayerDetails.DamageLevelFieldName, (sender as ComboBox).Text);

            ProcessEstimatedLoss();
            UpdateTextFields(false);
        }
        #endregion

        #region Photo Events
        private void txtPhotos_TextChanged(object sender, EventArgs e)
        {
            // txtPhotos is hidden and read-only, so it changes only through the link and view
            // buttons; this keeps _photos in step.
            _photos = txtPhotos.Text;

        }

        /// <summary>
        /// When taking photos is not allowed, the dialog is never shown and its Photos value is
        /// copied straight back into txtPhotos.
        /// </summary>
        private void LinkPhotosButton_Click(object sender, EventArgs e)
        {
            PhotoMethodForm photoMethod = new PhotoMethodForm(_feature, txtPhotos.Text, _allowTakingPhotos);
            if (_allowTakingPhotos)
                photoMethod.ShowDialog();

            txtPhotos.Text = photoMethod.Photos;
        }

        private void ViewPhotosButton_Click(object sender, EventArgs e)
        {
            if (txtPhotos.Text.Trim().Length == 0)
            {
                MessageBox.Show("No photo linked.  Use Link Photos button to link a photo.");
            }
            else
            {
                // Photos are stored as one comma-separated string; the preview may change the
                // list, and its result is written back.
                string[] strPhotos = txtPhotos.Text.Split(',');

                PreviewPhotoForm photoPreview = new PreviewPhotoForm(strPhotos, true);
                photoPreview.ShowDialog();

                txtPhotos.Text = photoPreview.Photos();
                photoPreview.Dispose();
            }


        }
        #endregion

        #region Button Events
        /// <summary>
        /// ValidateData shows its own box for missing required fields and returns with msg empty,
        /// so the error box here appears only when validation threw.
        /// </summary>
        private void OKButton_Click(object sender, EventArgs e)
        {
            string msg;
            if (!ValidateData(out msg))
            {
                if (msg.Length > 0) MessageBox.Show(msg, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            return_value = 1;
            Close();
        }

        private void CancelButton_Click(object sender, EventArgs e)
        {
            Close();
        }
        #endregion

        #region ListView Events
        /// <summary>
        /// Cancels every width change started by dragging a column divider.
        /// </summary>
        private void StructuresAffectedListView_ColumnWidthChanging(object sender, ColumnWidthChangingEventArgs e)
        {
            e.Cancel = true;
        }

        private void StructuresAffectedListView_ColumnWidthChanged(object sender, ColumnWidthChangedEventArgs e)
        {
            // For "mfb", whatever changed the width of column 2 or 3 is undone by setting it back
            // to 0.
            switch (_regionalSetting.ToLower().Trim())
            {
                #region Regional customizations
                case "mfb":
                    if (e.ColumnIndex == 2 || e.ColumnIndex == 3)
                    {
                        if (StructuresAffectedListView.Columns[e.ColumnIndex].Width != 0)
                        {
                            StructuresAffectedListView.Columns[e.ColumnIndex].Width = 0;
                        }
                    }
                    break;
                #endregion
            }


        }
        #endregion

        #region Validation Routines

        /// <summary>
        /// For each field whose setting is "required", blank or whitespace-only control text adds a
        /// label to the list. The check runs even on hidden controls, so a required flood damage
        /// blocks OK for a fire event. Comments are listed under CommentsFieldName rather than a
        /// fixed label. An exception returns false with its message in msg.
        /// </summary>
        private bool ValidateData(out string msg)
        {
            msg = "";
            try
            {
                List<string> requiredMissing = new List<string>();

                if (_arm360Config.ImpactAreasConfig.DamageLevel.Trim().ToLower() == "required" && DamageLevelComboBox.Text.Trim().Length == 0)
                    requiredMissing.Add("Damage Level");
                if (_arm360Config.ImpactAreasConfig.Status.Trim().ToLower() == "required" && StatusComboBox.Text.Trim().Length == 0)
                    requiredMissing.Add("Status");
                if (_arm360Config.ImpactAreasConfig.FloodDamage.Trim().ToLower() == "required" && FloodDamageComboBox.Text.Trim().Length == 0)
                    requiredMissing.Add("Flood Damage");
                if (_arm360Config.ImpactAreasConfig.FloodDepth.Trim().ToLower() == "required" && FloodDepthTextBox.Text.Trim().Length == 0)
                    requiredMissing.Add("Flood Depth");
                if (_arm360Config.ImpactAreasConfig.TotalValue.Trim().ToLower() == "required" && TotalValueTextBox.Text.Trim().Length == 0)
                    requiredMissing.Add("Total Value");
                if (_arm360Config.ImpactAreasConfig.EstimatedPopulation.Trim().ToLower() == "required" && EstimatedPopulationTextBox.Text.Trim().Length == 0)
                    requiredMissing.Add("Estimated Population");
                if (_arm360Config.ImpactAreasConfig.TotalStructures.Trim().ToLower() == "required" && TotalStructuresTextBox.Text.Trim().Length == 0)
                    requiredMissing.Add("Total Structures");
                if (_arm360Config.ImpactAreasConfig.EstimatedLoss.Trim().ToLower() == "required" && TotalEstimatedLossTextBox.Text.Trim().Length == 0)
                    requiredMissing.Add("Total Estimated Loss");
                if (_arm360Config.ImpactAreasConfig.Comments.Trim().ToLower() == "required" && CommentsTextBox.Text.Trim().Length == 0)
                    requiredMissing.Add(ConfigurationManager.ImpactAreaLayerDetails.CommentsFieldName);

                if (requiredMissing.Count > 0)
                {
                    // Labels go one per line beneath this heading.
                    string missingMessage = "Please complete the following fields on the Site page:\n\n";
                    for (int i = 0; i < requiredMissing.Count; i++)
                    {
                        missingMessage += requiredMissing[i] + "\n";
                    }
                    MessageBox.Show(missingMessage, "Fields Required", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                msg = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Empty text counts as valid. On invalid text it shows an error and moves focus back to
        /// the box.
        /// </summary>
        private bool ValidateTextBox(object sender)
        {
            bool result = true;

            if (!string.IsNullOrEmpty(((TextBox)sender).Text))
            {
                result = CheckDouble(((TextBox)sender).Text);
            }

            if (!result)
            {
                MessageBox.Show("Value must be a number", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                (sender as TextBox).Focus();
            }
            return result;
        }


        /// <summary>
        /// Accepts only digits and at most one '.', so "-5", "1e3", "1,000" and " 5" all fail. It
        /// then keeps at most two digits after the dot and requires Double.TryParse to succeed on
        /// the result.
        /// </summary>
        private bool CheckDouble(string value)
        {
            bool rtnValue = true;

            int dotCount = 0;

            foreach (char c in value)
            {
                if (c == '.')
                    dotCount++;

                if (dotCount > 1)
                {
                    rtnValue = false;
                    break;
                }

                if (!char.IsDigit(c))
                {
                    if (c != '.')
                    {
                        rtnValue = false;
                        break;
                    }
                }
            }

            if (rtnValue)
            {
                int indexOfDot = value.IndexOf(".");
                string truncatedValue = "";

                if (indexOfDot == -1)
                    truncatedValue = value;
                else
                {
                    try
                    {
                        // "3.14159" is cut to "3.14". For "3.1" the requested length of 4 exceeds
                        // the length of 3 and Substring throws, so the whole string is used. A
                        // lone "." falls back the same way and then fails TryParse.
                        truncatedValue = value.Substring(0, indexOfDot + 3);
                    }
                    catch
                    {
                        truncatedValue = value;
                    }

                }

                double d;
                if (!Double.TryParse(truncatedValue, out d))
                    rtnValue = false;
            }


            return rtnValue;
        }

        #endregion Validation Routines

        /// <summary>
        /// The doubled braces in the format produce literal braces. For column C and an id whose
        /// text is g, the result is "(C = '{G}' OR C = '{g}')" with G the upper-cased g, so either
        /// stored casing matches.
        /// </summary>
        public string GetGlobalIDWhereClause(string columnName, GlobalId globalID)
        {
            return String.Format("({0} = '{{{1}}}' OR {0} = '{{{2}}}')",
                 columnName, globalID.ToString().ToUpper(), globalID.ToString());
        }

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Label damageLevelLabel;
        private System.Windows.Forms.Label floodDepthLabel;
        private System.Windows.Forms.Label commentsLabel;
        private System.Windows.Forms.Button OKButton;
        private System.Windows.Forms.Button CancelButton;
        private System.Windows.Forms.Button LinkPhotosButton;
        private System.Windows.Forms.Button ViewPhotosButton;
        public System.Windows.Forms.ComboBox StatusComboBox;
        private System.Windows.Forms.Label statusLabel;
        public System.Windows.Forms.ComboBox FloodDamageComboBox;
        private System.Windows.Forms.Label floodDamageLabel;
        public System.Windows.Forms.TextBox txtPhotos;
        public System.Windows.Forms.TextBox CommentsTextBox;
        public System.Windows.Forms.TextBox FloodDepthTextBox;
        public System.Windows.Forms.ComboBox DamageLevelComboBox;
        private System.Windows.Forms.ColumnHeader structureTypeColumnHeader;
        private System.Windows.Forms.ColumnHeader structureQuantityColumnHeader;
        public System.Windows.Forms.TextBox EstimatedPopulationTextBox;
        public System.Windows.Forms.Label estimatedPopulationLabel;
        public System.Windows.Forms.TextBox TotalStructuresTextBox;
        public System.Windows.Forms.Label totalStructuresLabel;
        public System.Windows.Forms.TextBox TotalValueTextBox;
        public System.Windows.Forms.Label totalValueLabel;
        public System.Windows.Forms.TextBox TotalEstimatedLossTextBox;
        public System.Windows.Forms.Label structuresAffectedLabel;
        private System.Windows.Forms.Label totalEstimatedLossLabel;
        public System.Windows.Forms.ListView StructuresAffectedListView;
        public System.Windows.Forms.ColumnHeader valueColumnHeader;
        public System.Windows.Forms.ColumnHeader estimatedLossColumnHeader;
        public System.Windows.Forms.ComboBox eventTypeDescriptionComboBox;
        private System.Windows.Forms.Label eventTypeDescriptionLabel;
        public System.Windows.Forms.ComboBox DetectionMethodComboBox;
        private System.Windows.Forms.Label detectionMethodLabel;
        private System.Windows.Forms.Button CoordinateOptionsButton;

        /// <summary>
        /// Disposes the components container when it exists, then the form itself through the base
        /// class.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and positions the controls and wires their handlers. The flood damage combo and
        /// the event-type description combo share the location (162,155), and SetControlStatus
        /// shows only one of them. txtPhotos is hidden and read-only.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImpactAreasForm));
            this.txtPhotos = new System.Windows.Forms.TextBox();
            this.damageLevelLabel = new System.Windows.Forms.Label();
            this.floodDepthLabel = new System.Windows.Forms.Label();
            this.commentsLabel = new System.Windows.Forms.Label();
            this.CommentsTextBox = new System.Windows.Forms.TextBox();
            this.FloodDepthTextBox = new System.Windows.Forms.TextBox();
            this.OKButton = new System.Windows.Forms.Button();
            this.CancelButton = new System.Windows.Forms.Button();
            this.LinkPhotosButton = new System.Windows.Forms.Button();
            this.ViewPhotosButton = new System.Windows.Forms.Button();
            this.StatusComboBox = new System.Windows.Forms.ComboBox();
            this.statusLabel = new System.Windows.Forms.Label();
            this.FloodDamageComboBox = new System.Windows.Forms.ComboBox();
            this.floodDamageLabel = new System.Windows.Forms.Label();
            this.DamageLevelComboBox = new System.Windows.Forms.ComboBox();
            this.StructuresAffectedListView = new System.Windows.Forms.ListView();
            this.structureTypeColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.structureQuantityColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.valueColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.estimatedLossColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.EstimatedPopulationTextBox = new System.Windows.Forms.TextBox();
            this.estimatedPopulationLabel = new System.Windows.Forms.Label();
            this.TotalStructuresTextBox = new System.Windows.Forms.TextBox();
            this.totalStructuresLabel = new System.Windows.Forms.Label();
            this.TotalValueTextBox = new System.Windows.Forms.TextBox();
            this.totalValueLabel = new System.Windows.Forms.Label();
            this.TotalEstimatedLossTextBox = new System.Windows.Forms.TextBox();
            this.structuresAffectedLabel = new System.Windows.Forms.Label();
            this.totalEstimatedLossLabel = new System.Windows.Forms.Label();
            this.eventTypeDescriptionComboBox = new System.Windows.Forms.ComboBox();
            this.eventTypeDescriptionLabel = new System.Windows.Forms.Label();
            this.DetectionMethodComboBox = new System.Windows.Forms.ComboBox();
            this.detectionMethodLabel = new System.Windows.Forms.Label();
            this.CoordinateOptionsButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // txtPhotos
            // 
            this.txtPhotos.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtPhotos.Location = new System.Drawing.Point(452, 463);
            this.txtPhotos.Multiline = true;
            this.txtPhotos.Name = "txtPhotos";
            this.txtPhotos.ReadOnly = true;
            this.txtPhotos.Size = new System.Drawing.Size(17, 16);
            this.txtPhotos.TabIndex = 13;
            this.txtPhotos.Visible = false;
            this.txtPhotos.TextChanged += new System.EventHandler(this.txtPhotos_TextChanged);
            // 
            // damageLevelLabel
            // 
            this.damageLevelLabel.AutoSize = true;
            this.damageLevelLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.damageLevelLabel.ForeColor = System.Drawing.Color.White;
            this.damageLevelLabel.Location = new System.Drawing.Point(16, 110);
            this.damageLevelLabel.Name = "damageLevelLabel";
            this.damageLevelLabel.Size = new System.Drawing.Size(115, 20);
            this.damageLevelLabel.TabIndex = 17;
            this.damageLevelLabel.Text = "Damage Level:";
            // 
            // floodDepthLabel
            // 
            this.floodDepthLabel.AutoSize = true;
            this.floodDepthLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.floodDepthLabel.ForeColor = System.Drawing.Color.White;
            this.floodDepthLabel.Location = new System.Drawing.Point(384, 158);
            this.floodDepthLabel.Name = "floodDepthLabel";
            this.floodDepthLabel.Size = new System.Drawing.Size(57, 20);
            this.floodDepthLabel.TabIndex = 3;
            this.floodDepthLabel.Text = "Depth:";
            // 
            // commentsLabel
            // 
            this.commentsLabel.AutoSize = true;
            this.commentsLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.commentsLabel.ForeColor = System.Drawing.Color.White;
            this.commentsLabel.Location = new System.Drawing.Point(16, 451);
            this.commentsLabel.Name = "commentsLabel";
            this.commentsLabel.Size = new System.Drawing.Size(90, 20);
            this.commentsLabel.TabIndex = 24;
            this.commentsLabel.Text = "Comments:";
            // 
            // CommentsTextBox
            // 
            this.CommentsTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CommentsTextBox.Location = new System.Drawing.Point(20, 477);
            this.CommentsTextBox.MaxLength = 255;
            this.CommentsTextBox.Multiline = true;
            this.CommentsTextBox.Name = "CommentsTextBox";
            this.CommentsTextBox.Size = new System.Drawing.Size(394, 74);
            this.CommentsTextBox.TabIndex = 12;
            this.CommentsTextBox.LostFocus += new System.EventHandler(this.CommentsTextBox_LostFocus);
            // 
            // FloodDepthTextBox
            // 
            this.FloodDepthTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FloodDepthTextBox.Location = new System.Drawing.Point(449, 155);
            this.FloodDepthTextBox.Name = "FloodDepthTextBox";
            this.FloodDepthTextBox.Size = new System.Drawing.Size(94, 26);
            this.FloodDepthTextBox.TabIndex = 4;
            this.FloodDepthTextBox.Leave += new System.EventHandler(this.FloodDepthTextBox_Leave);
            // 
            // OKButton
            // 
            this.OKButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.OKButton.Location = new System.Drawing.Point(88, 574);
            this.OKButton.Name = "OKButton";
            this.OKButton.Size = new System.Drawing.Size(117, 56);
            this.OKButton.TabIndex = 15;
            this.OKButton.Text = "OK";
            this.OKButton.UseVisualStyleBackColor = true;
            this.OKButton.Click += new System.EventHandler(this.OKButton_Click);
            // 
            // CancelButton
            // 
            this.CancelButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CancelButton.Location = new System.Drawing.Point(353, 574);
            this.CancelButton.Name = "CancelButton";
            this.CancelButton.Size = new System.Drawing.Size(117, 56);
            this.CancelButton.TabIndex = 16;
            this.CancelButton.Text = "Cancel";
            this.CancelButton.UseVisualStyleBackColor = true;
            this.CancelButton.Click += new System.EventHandler(this.CancelButton_Click);
            // 
            // LinkPhotosButton
            // 
            this.LinkPhotosButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LinkPhotosButton.Location = new System.Drawing.Point(436, 451);
            this.LinkPhotosButton.Name = "LinkPhotosButton";
            this.LinkPhotosButton.Size = new System.Drawing.Size(107, 48);
            this.LinkPhotosButton.TabIndex = 13;
            this.LinkPhotosButton.Text = "Link Photos";
            this.LinkPhotosButton.UseVisualStyleBackColor = true;
            this.LinkPhotosButton.Click += new System.EventHandler(this.LinkPhotosButton_Click);
            // 
            // ViewPhotosButton
            // 
            this.ViewPhotosButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ViewPhotosButton.Location = new System.Drawing.Point(436, 503);
            this.ViewPhotosButton.Name = "ViewPhotosButton";
            this.ViewPhotosButton.Size = new System.Drawing.Size(107, 48);
            this.ViewPhotosButton.TabIndex = 14;
            this.ViewPhotosButton.Text = "View Photos";
            this.ViewPhotosButton.UseVisualStyleBackColor = true;
            this.ViewPhotosButton.Click += new System.EventHandler(this.ViewPhotosButton_Click);
            // 
            // StatusComboBox
            // 
            this.StatusComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.StatusComboBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.StatusComboBox.FormattingEnabled = true;
            this.StatusComboBox.Location = new System.Drawing.Point(162, 60);
            this.StatusComboBox.Name = "StatusComboBox";
            this.StatusComboBox.Size = new System.Drawing.Size(381, 28);
            this.StatusComboBox.TabIndex = 1;
            this.StatusComboBox.SelectedIndexChanged += new System.EventHandler(this.StatusComboBox_SelectedIndexChanged);
            // 
            // statusLabel
            // 
            this.statusLabel.AutoSize = true;
            this.statusLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.statusLabel.ForeColor = System.Drawing.Color.White;
            this.statusLabel.Location = new System.Drawing.Point(16, 63);
            this.statusLabel.Name = "statusLabel";
            this.statusLabel.Size = new System.Drawing.Size(60, 20);
            this.statusLabel.TabIndex = 26;
            this.statusLabel.Text = "Status:";
            // 
            // FloodDamageComboBox
            // 
            this.FloodDamageComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.FloodDamageComboBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FloodDamageComboBox.FormattingEnabled = true;
            this.FloodDamageComboBox.Location = new System.Drawing.Point(162, 155);
            this.FloodDamageComboBox.Name = "FloodDamageComboBox";
            this.FloodDamageComboBox.Size = new System.Drawing.Size(216, 28);
            this.FloodDamageComboBox.TabIndex = 3;
            this.FloodDamageComboBox.SelectedIndexChanged += new System.EventHandler(this.FloodDamageComboBox_SelectedIndexChanged);
            // 
            // floodDamageLabel
            // 
            this.floodDamageLabel.AutoSize = true;
            this.floodDamageLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.floodDamageLabel.ForeColor = System.Drawing.Color.White;
            this.floodDamageLabel.Location = new System.Drawing.Point(16, 158);
            this.floodDamageLabel.Name = "floodDamageLabel";
            this.floodDamageLabel.Size = new System.Drawing.Size(118, 20);
            this.floodDamageLabel.TabIndex = 18;
            this.floodDamageLabel.Text = "Flood Damage:";
            // 
            // DamageLevelComboBox
            // 
            this.DamageLevelComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.DamageLevelComboBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.DamageLevelComboBox.FormattingEnabled = true;
            this.DamageLevelComboBox.Location = new System.Drawing.Point(162, 107);
            this.DamageLevelComboBox.Name = "DamageLevelComboBox";
            this.DamageLevelComboBox.Size = new System.Drawing.Size(381, 28);
            this.DamageLevelComboBox.TabIndex = 2;
            this.DamageLevelComboBox.SelectedIndexChanged += new System.EventHandler(this.DamageLevelComboBox_SelectedIndexChanged);
            // 
            // StructuresAffectedListView
            // 
            this.StructuresAffectedListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.structureTypeColumnHeader,
            this.structureQuantityColumnHeader,
            this.valueColumnHeader,
            this.estimatedLossColumnHeader});
            this.StructuresAffectedListView.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.StructuresAffectedListView.FullRowSelect = true;
            this.StructuresAffectedListView.Location = new System.Drawing.Point(20, 269);
            this.StructuresAffectedListView.Name = "StructuresAffectedListView";
            this.StructuresAffectedListView.Size = new System.Drawing.Size(523, 81);
            this.StructuresAffectedListView.TabIndex = 6;
            this.StructuresAffectedListView.UseCompatibleStateImageBehavior = false;
            this.StructuresAffectedListView.View = System.Windows.Forms.View.Details;
            this.StructuresAffectedListView.ColumnWidthChanged += new System.Windows.Forms.ColumnWidthChangedEventHandler(this.StructuresAffectedListView_ColumnWidthChanged);
            this.StructuresAffectedListView.ColumnWidthChanging += new System.Windows.Forms.ColumnWidthChangingEventHandler(this.StructuresAffectedListView_ColumnWidthChanging);
            // 
            // structureTypeColumnHeader
            // 
            this.structureTypeColumnHeader.Text = "Structure Type";
            this.structureTypeColumnHeader.Width = 160;
            // 
            // structureQuantityColumnHeader
            // 
            this.structureQuantityColumnHeader.Text = "Quantity";
            this.structureQuantityColumnHeader.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.structureQuantityColumnHeader.Width = 111;
            // 
            // valueColumnHeader
            // 
            this.valueColumnHeader.Text = "Value";
            this.valueColumnHeader.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.valueColumnHeader.Width = 100;
            // 
            // estimatedLossColumnHeader
            // 
            this.estimatedLossColumnHeader.Text = "Estimated Loss";
            this.estimatedLossColumnHeader.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.estimatedLossColumnHeader.Width = 143;
            // 
            // EstimatedPopulationTextBox
            // 
            this.EstimatedPopulationTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.EstimatedPopulationTextBox.Location = new System.Drawing.Point(449, 367);
            this.EstimatedPopulationTextBox.Name = "EstimatedPopulationTextBox";
            this.EstimatedPopulationTextBox.Size = new System.Drawing.Size(94, 26);
            this.EstimatedPopulationTextBox.TabIndex = 10;
            this.EstimatedPopulationTextBox.TextChanged += new System.EventHandler(this.EstimatedPopulationTextBox_TextChanged);
            // 
            // estimatedPopulationLabel
            // 
            this.estimatedPopulationLabel.AutoSize = true;
            this.estimatedPopulationLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.estimatedPopulationLabel.ForeColor = System.Drawing.Color.White;
            this.estimatedPopulationLabel.Location = new System.Drawing.Point(279, 370);
            this.estimatedPopulationLabel.Name = "estimatedPopulationLabel";
            this.estimatedPopulationLabel.Size = new System.Drawing.Size(164, 20);
            this.estimatedPopulationLabel.TabIndex = 23;
            this.estimatedPopulationLabel.Text = "Estimated Population:";
            // 
            // TotalStructuresTextBox
            // 
            this.TotalStructuresTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TotalStructuresTextBox.Location = new System.Drawing.Point(148, 367);
            this.TotalStructuresTextBox.Name = "TotalStructuresTextBox";
            this.TotalStructuresTextBox.Size = new System.Drawing.Size(94, 26);
            this.TotalStructuresTextBox.TabIndex = 8;
            this.TotalStructuresTextBox.TextChanged += new System.EventHandler(this.TotalStructuresTextBox_TextChanged);
            // 
            // totalStructuresLabel
            // 
            this.totalStructuresLabel.AutoSize = true;
            this.totalStructuresLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.totalStructuresLabel.ForeColor = System.Drawing.Color.White;
            this.totalStructuresLabel.Location = new System.Drawing.Point(16, 370);
            this.totalStructuresLabel.Name = "totalStructuresLabel";
            this.totalStructuresLabel.Size = new System.Drawing.Size(126, 20);
            this.totalStructuresLabel.TabIndex = 20;
            this.totalStructuresLabel.Text = "Total Structures:";
            // 
            // TotalValueTextBox
            // 
            this.TotalValueTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TotalValueTextBox.Location = new System.Drawing.Point(148, 409);
            this.TotalValueTextBox.Name = "TotalValueTextBox";
            this.TotalValueTextBox.Size = new System.Drawing.Size(94, 26);
            this.TotalValueTextBox.TabIndex = 9;
            this.TotalValueTextBox.TextChanged += new System.EventHandler(this.TotalValueTextBox_TextChanged);
            // 
            // totalValueLabel
            // 
            this.totalValueLabel.AutoSize = true;
            this.totalValueLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.totalValueLabel.ForeColor = System.Drawing.Color.White;
            this.totalValueLabel.Location = new System.Drawing.Point(16, 412);
            this.totalValueLabel.Name = "totalValueLabel";
            this.totalValueLabel.Size = new System.Drawing.Size(93, 20);
            this.totalValueLabel.TabIndex = 22;
            this.totalValueLabel.Text = "Total Value:";
            // 
            // TotalEstimatedLossTextBox
            // 
            this.TotalEstimatedLossTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TotalEstimatedLossTextBox.Location = new System.Drawing.Point(449, 409);
            this.TotalEstimatedLossTextBox.Name = "TotalEstimatedLossTextBox";
            this.TotalEstimatedLossTextBox.Size = new System.Drawing.Size(94, 26);
            this.TotalEstimatedLossTextBox.TabIndex = 11;
            this.TotalEstimatedLossTextBox.TextChanged += new System.EventHandler(this.TotalEstimatedLossTextBox_TextChanged);
            // 
            // structuresAffectedLabel
            // 
            this.structuresAffectedLabel.AutoSize = true;
            this.structuresAffectedLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.structuresAffectedLabel.ForeColor = System.Drawing.Color.White;
            this.structuresAffectedLabel.Location = new System.Drawing.Point(16, 246);
            this.structuresAffectedLabel.Name = "structuresAffectedLabel";
            this.structuresAffectedLabel.Size = new System.Drawing.Size(152, 20);
            this.structuresAffectedLabel.TabIndex = 19;
            this.structuresAffectedLabel.Text = "Structures Affected:";
            // 
            // totalEstimatedLossLabel
            // 
            this.totalEstimatedLossLabel.AutoSize = true;
            this.totalEstimatedLossLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.totalEstimatedLossLabel.ForeColor = System.Drawing.Color.White;
            this.totalEstimatedLossLabel.Location = new System.Drawing.Point(279, 412);
            this.totalEstimatedLossLabel.Name = "totalEstimatedLossLabel";
            this.totalEstimatedLossLabel.Size = new System.Drawing.Size(162, 20);
            this.totalEstimatedLossLabel.TabIndex = 21;
            this.totalEstimatedLossLabel.Text = "Total Estimated Loss:";
            // 
            // eventTypeDescriptionComboBox
            // 
            this.eventTypeDescriptionComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.eventTypeDescriptionComboBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.eventTypeDescriptionComboBox.FormattingEnabled = true;
            this.eventTypeDescriptionComboBox.Location = new System.Drawing.Point(162, 155);
            this.eventTypeDescriptionComboBox.Name = "eventTypeDescriptionComboBox";
            this.eventTypeDescriptionComboBox.Size = new System.Drawing.Size(381, 28);
            this.eventTypeDescriptionComboBox.TabIndex = 7;
            // 
            // eventTypeDescriptionLabel
            // 
            this.eventTypeDescriptionLabel.AutoSize = true;
            this.eventTypeDescriptionLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.eventTypeDescriptionLabel.ForeColor = System.Drawing.Color.White;
            this.eventTypeDescriptionLabel.Location = new System.Drawing.Point(16, 158);
            this.eventTypeDescriptionLabel.Name = "eventTypeDescriptionLabel";
            this.eventTypeDescriptionLabel.Size = new System.Drawing.Size(78, 20);
            this.eventTypeDescriptionLabel.TabIndex = 28;
            this.eventTypeDescriptionLabel.Text = "Fire Type:";
            // 
            // DetectionMethodComboBox
            // 
            this.DetectionMethodComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.DetectionMethodComboBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.DetectionMethodComboBox.FormattingEnabled = true;
            this.DetectionMethodComboBox.Location = new System.Drawing.Point(162, 202);
            this.DetectionMethodComboBox.Name = "DetectionMethodComboBox";
            this.DetectionMethodComboBox.Size = new System.Drawing.Size(381, 28);
            this.DetectionMethodComboBox.TabIndex = 5;
            this.DetectionMethodComboBox.SelectedIndexChanged += new System.EventHandler(this.DetectionMethodComboBox_SelectedIndexChanged);
            // 
            // detectionMethodLabel
            // 
            this.detectionMethodLabel.AutoSize = true;
            this.detectionMethodLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.detectionMethodLabel.ForeColor = System.Drawing.Color.White;
            this.detectionMethodLabel.Location = new System.Drawing.Point(16, 205);
            this.detectionMethodLabel.Name = "detectionMethodLabel";
            this.detectionMethodLabel.Size = new System.Drawing.Size(140, 20);
            this.detectionMethodLabel.TabIndex = 30;
            this.detectionMethodLabel.Text = "Detection Method:";
            // 
            // CoordinateOptionsButton
            // 
            this.CoordinateOptionsButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CoordinateOptionsButton.Location = new System.Drawing.Point(20, 7);
            this.CoordinateOptionsButton.Name = "CoordinateOptionsButton";
            this.CoordinateOptionsButton.Size = new System.Drawing.Size(523, 35);
            this.CoordinateOptionsButton.TabIndex = 0;
            this.CoordinateOptionsButton.UseVisualStyleBackColor = true;
            this.CoordinateOptionsButton.Click += new System.EventHandler(this.CoordinateOptionsButton_Click);
            // 
            // ImpactAreasForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.DimGray;
            this.ClientSize = new System.Drawing.Size(559, 637);
            this.Controls.Add(this.CoordinateOptionsButton);
            this.Controls.Add(this.DetectionMethodComboBox);
            this.Controls.Add(this.detectionMethodLabel);
            this.Controls.Add(this.eventTypeDescriptionLabel);
            this.Controls.Add(this.eventTypeDescriptionComboBox);
            this.Controls.Add(this.totalEstimatedLossLabel);
            this.Controls.Add(this.TotalEstimatedLossTextBox);
            this.Controls.Add(this.structuresAffectedLabel);
            this.Controls.Add(this.TotalValueTextBox);
            this.Controls.Add(this.totalValueLabel);
            this.Controls.Add(this.TotalStructuresTextBox);
            this.Controls.Add(this.totalStructuresLabel);
            this.Controls.Add(this.EstimatedPopulationTextBox);
            this.Controls.Add(this.estimatedPopulationLabel);
            this.Controls.Add(this.StructuresAffectedListView);
            this.Controls.Add(this.DamageLevelComboBox);
            this.Controls.Add(this.FloodDamageComboBox);
            this.Controls.Add(this.floodDamageLabel);
            this.Controls.Add(this.StatusComboBox);
            this.Controls.Add(this.statusLabel);
            this.Controls.Add(this.ViewPhotosButton);
            this.Controls.Add(this.LinkPhotosButton);
            this.Controls.Add(this.CancelButton);
            this.Controls.Add(this.OKButton);
            this.Controls.Add(this.FloodDepthTextBox);
            this.Controls.Add(this.CommentsTextBox);
            this.Controls.Add(this.commentsLabel);
            this.Controls.Add(this.floodDepthLabel);
            this.Controls.Add(this.damageLevelLabel);
            this.Controls.Add(this.txtPhotos);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "ImpactAreasForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Impact Areas";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
