/*
 * Adds impact-area polygons to a map and edits existing ones, with the damage level chosen from a
 * split button and its drop-down items. The host sets LicenseType, Map and MobileCaches, then
 * calls Initialize, which applies the license state, registers map synchronization and relabels
 * the drop-down from the damage-level multipliers. A button or item click stores the damage level
 * and switches the map to a polygon sketch tool. SetupSketchAction and CompleteImpactAreaEvent
 * then arrange for a double-click to finish the shape through FinishPolygon. InitiateAddImpactArea
 * and AddImpactArea create and fill a row, show ImpactAreasForm, and on acceptance
 * SaveImpactAreaForm writes the form values and rebuilds the related structure rows. Login details
 * arrive earlier through ExecuteCommand and are copied into each new row.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using ESRI.ArcGIS.Mobile;
using ESRI.ArcGIS.Mobile.FeatureCaching;
using ESRI.ArcGIS.Mobile.Geometries;
using ESRI.ArcGIS.Mobile.WinForms;
using System.Reflection;
using TELRINIA.Core;
using TELRINIA.ConfigurationManager;
using TELRINIA.SyncManager;
using TELRINIA.Interfaces;

namespace TELRINIA.Extensions.ImpactAreas
{
    public partial class ImpactAreasControl : UserControl, TELRINIA.Interfaces.IARM360Actions
    {
        #region Class level variables

        // Application Settings.
        private const string APP_CONFIG_FILE_NAME = "TELRINIA.Extensions.ApplicationConfiguration.config";
        /// <summary>
        /// Static, so it is created once per type; it exists only to load the application-wide
        /// settings on the next line.
        /// </summary>
        private static ExtensionConfiguration config = new ExtensionConfiguration();
        /// <summary>
        /// Application-wide settings read once and shared by every instance: regional setting,
        /// photo permission, search tolerance and the census layer name.
        /// </summary>
        private static ExtensionConfiguration _appConfigExtension = config.GetConfiguration(APP_CONFIG_FILE_NAME);

        // Configuration File Settings.
        private const string CONFIG_FILE_NAME = "TELRINIA.Extensions.ImpactAreas.config";

        //Config Globals
        private static ARM360ConfigurationHelperClass _configurationHelper = null;

        /// <summary>
        /// Read in the constructor and passed to each ImpactAreasForm; SaveImpactAreaForm reads the
        /// same key again from the settings instead of using this field.
        /// </summary>
        string _regionalSetting;

        // Layers and implied domains from metadata config file.
        private string ImpactAreasLayerName = "Impact Areas Layer Name";
        /// <summary>
        /// These strings are keys into the extension configuration, not layer names;
        /// Configuration.GetStringProperty(key) returns the real layer name.
        /// </summary>
        private string ImpactAreaStructuresLayerName = "Impact Area Structures Layer Name";
        /// <summary>
        /// Used as part of a key: string.Format("Layer of {0}", ...) gives "Layer of Census
        /// Population Field", which is the setting that names the census layer.
        /// </summary>
        private string CensusDataPopulationFieldName = "Census Population Field";

        // Class globals.
        private string _syncID = string.Empty;
        /// <summary>
        /// Overwritten in the constructor; passed to every ImpactAreasForm that is created.
        /// </summary>
        private bool _allowTakingPhotos = true;

        // Agency logged in
        string agency = "";

        // Holds current sketch layer.
        private SketchGraphicLayer _sketchLayer = null;
        private ARM360Configuration _arm360Config = null;
        /// <summary>
        /// Holds a category string taken from a drop-down item's Tag. It is passed to the form as
        /// the initial damage level and is compared with the items' Tags in FinishPolygon.
        /// </summary>
        private string _selectedDamageLevel = "";

        // User logged in variables
        string assessor1;
        /// <summary>
        /// The assessor and incident fields are set only by the "login" command in ExecuteCommand;
        /// before that they are null and are passed to SetRowValue as null.
        /// </summary>
        string assessor2;
        string assessor3;
        string assessor4;
        string assessorID1;
        string assessorID2;
        string assessorID3;
        string assessorID4;
        // Incident Variables
        string incident;
        /// <summary>
        /// AddImpactArea writes incident_id and incident_date only when they are non-empty, while
        /// SaveImpactAreaStructures writes them to every structure row unconditionally.
        /// </summary>
        string incident_id;
        string incident_date;
        /// <summary>
        /// Passed unchanged to the ImpactAreasForm constructor for both adding and editing.
        /// </summary>
        string event_type;

        /// <summary>
        /// Defaults to FULL, so the panel stays enabled unless the host assigns LicenseType before
        /// Initialize calls SetUIForLicense.
        /// </summary>
        ARM360LicenseClass.APP_LICENSE_TYPE _licenseType = ARM360LicenseClass.APP_LICENSE_TYPE.FULL;
        /// <summary>
        /// Makes the version-mismatch warning in Configuration appear at most once per instance,
        /// even though that getter runs on every configuration lookup.
        /// </summary>
        bool showMessage = true;

        #endregion


        #region Constructors and methods

        public ImpactAreasControl()
        {
            // Must run first, because everything below and every handler depends on the controls
            // it creates.
            InitializeComponent();

            // Get the core configuration
            if (_arm360Config == null) _arm360Config = TELRINIA.Core.Configuration.ARM360ApplicationConfig;

            // Static field, so each new instance replaces the helper for all instances.
            _configurationHelper = new ARM360ConfigurationHelperClass();
            _regionalSetting = _appConfigExtension.GetStringProperty("TELRINIA Regional Setting");

            // Example: "Yes " lowercases and trims to "yes", so the result is true; "No" gives
            // false; an empty setting gives true through the second test.
            _allowTakingPhotos = _appConfigExtension.GetStringProperty("Allow Taking Photos").ToLower().Trim().Equals("yes") ||
                                 string.IsNullOrEmpty(_appConfigExtension.GetStringProperty("Allow Taking Photos"));
        }

        /// <summary>
        /// Write-only, and read only when SetUIForLicense runs from Initialize, so it must be
        /// assigned before Initialize.
        /// </summary>
        public ARM360LicenseClass.APP_LICENSE_TYPE LicenseType { set { _licenseType = value; } }
        /// <summary>
        /// Only FREE changes the UI; any license type not listed in the switch leaves everything as
        /// it is.
        /// </summary>
        private void SetUIForLicense()
        {
            switch (_licenseType)
            {
                case ARM360LicenseClass.APP_LICENSE_TYPE.FREE:
                    // Controls holds the toolstrip and the label, so this loop also disables the
                    // label, which is re-enabled below.
                    foreach (Control c in Controls) c.Enabled = false;
                    ARM360LicenseClass.ShowFreeRestrictionMessage(this);
                    UnlicensedLabel.Visible = true;
                    // Centers the label with a 20-pixel shift to the left. Example: width 435,
                    // label width 308 gives 217 - 154 - 20 = 43 with integer division.
                    UnlicensedLabel.Left = this.Width / 2 - UnlicensedLabel.Width / 2 - 20;
                    UnlicensedLabel.Enabled = true;
                    break;
                // BASIC and FULL share a branch: the warning is hidden and the controls keep their
                // enabled state.
                case ARM360LicenseClass.APP_LICENSE_TYPE.BASIC:
                case ARM360LicenseClass.APP_LICENSE_TYPE.FULL:
                    UnlicensedLabel.Visible = false;
                    break;
            }
        }

        #endregion


        #region TELRINIA Components

        /// <summary>
        /// Entry point from the host. The license UI is applied first, then sync is registered,
        /// then LoadControl relabels the damage levels. Any exception is shown in a message box,
        /// and the steps after the failing one are skipped.
        /// </summary>
        public void Initialize(ExtensionConfiguration arm360AppConfig)
        {
            try
            {
                SetUIForLicense();

                // Determine the sync interval.
                object syncInterval = Configuration.GeneralConfiguration.SyncInterval;
                // A null interval becomes "" so ToString works; TryParse then fails and no sync
                // entry is added.
                if (syncInterval == null) syncInterval = "";

                int seconds;
                // Sync is registered only when the interval parses as an integer. Example: "30"
                // gives 30 seconds. If the extension has no URL, the host's URL and the host's own
                // interval are used, and the parsed seconds are ignored.
                if (int.TryParse(syncInterval.ToString(), out seconds))
                {
                    // Add the sync thread.
                    if (!string.IsNullOrEmpty(Configuration.GeneralConfiguration.URL))
                        _syncID = MobileSynchronizer.Add(_mobileCacheList, _map,
                            Configuration.Layers, Configuration.GeneralConfiguration.URL, seconds);
                    else
                        _syncID = MobileSynchronizer.Add(_mobileCacheList, _map,
                            Configuration.Layers, arm360AppConfig.GeneralConfiguration.URL,
                            arm360AppConfig.GeneralConfiguration.SyncInterval);
                }


                // Load the control.
                LoadControl();
            }
            catch (Exception ex)
            {
                // Initialization errors are only reported, so the control can stay partly
                // initialized.
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Removes the entry registered in Initialize; _syncID is still string.Empty if Initialize
        /// registered nothing.
        /// </summary>
        public void Shutdown()
        {
            // Remove the sync handler.
            MobileSynchronizer.Remove(_syncID);

            // Release the map.
            _map = null;
        }

        /// <summary>
        /// The control itself is the content the host displays.
        /// </summary>
        public UserControl Content { get { return this; } }

        public string ControlName { get { return "Impact Areas"; } }

        /// <summary>
        /// Returns the file name of this extension.
        /// </summary>
        public string FileName
        {
            get
            {
                // The file name is the assembly's simple name with ".dll" appended, not a path
                // read from disk.
                Assembly a = Assembly.GetExecutingAssembly();
                return a.GetName().Name + ".dll";
            }
        }

        /// <summary>
        /// Returns the version of this extension.
        /// </summary>
        public string Version
        {
            get
            {
                Assembly a = Assembly.GetExecutingAssembly();
                return a.GetName().Version.ToString();
            }
        }

        public string DisplayText { get { return "Impact Areas"; } }

        public int Order
        {
            get
            {
                // Get the order from the config. if its not there, then set it at the last (-1)
                int order = Configuration.GeneralConfiguration.Order;
                // Zero or negative configured orders become -1. Example: 3 stays 3, 0 becomes -1.
                return order > 0 ? order : -1;
            }
        }

        /// <summary>
        /// The first and only image in imageList1, loaded from the resources at designer setup.
        /// </summary>
        public Image DisplayImage { get { return imageList1.Images[0]; } }

        /// <summary>
        /// Returns a list of all layers needed by the extension.
        /// </summary>
        public List<string> MapLayers { get { return new List<string>(); } }

        /// <summary>
        /// Every map action, sketch lookup and double-click hookup uses _map, so it must be set
        /// before Initialize.
        /// </summary>
        public Map Map { set { _map = value; } }
        private Map _map;

        /// <summary>
        /// Every layer lookup goes through this list, and it is also handed to the synchronizer in
        /// Initialize.
        /// </summary>
        public List<MobileCache> MobileCaches { set { _mobileCacheList = value; } }
        private List<MobileCache> _mobileCacheList;

        /// <summary>
        /// Called from ImpactAreasChangeTools before the sketch tool is installed.
        /// </summary>
        public void ResetToolStatus()
        {
            // Set all buttons to default icons.
            ToolStripItemCollection items = ImpactAreasToolStrip.Items;
            for (int i = 0; i < items.Count; i++)
            {
                try
                {
                    // An item of any other type, such as the split button, gives null here, and
                    // the catch passes over it, so only plain ToolStripButtons are unchecked.
                    ToolStripButton button = items[i] as ToolStripButton;
                    button.Checked = false;
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Called to set a control (Tool) enabled state
        /// </summary>
        /// <param name="controlName">The tool to change</param>
        /// <param name="enabled">Whether the tool is enabled or not</param>
        public void SetControlStatus(string controlName, bool enabled)
        {
            // Set status on all buttons.
            ToolStripItemCollection items = ImpactAreasToolStrip.Items;
            // Searches only the strip's top-level items by Name, ignoring case and surrounding
            // spaces, and stops at the first match. Example: "addimpactareabutton " matches
            // AddImpactAreaButton. Drop-down items are never searched.
            for (int i = 0; i < items.Count; i++)
            {
                try
                {
                    ToolStripItem item = items[i];
                    // A controlName that matches no item leaves every item unchanged.
                    if (item.Name.Trim().ToLower() == controlName.Trim().ToLower())
                    {
                        item.Enabled = enabled;
                        break;
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Only "login" is handled; any other command is accepted and ignored.
        /// </summary>
        public void ExecuteCommand(string command)
        {
            string cmd = command;
            string cmdInfo = "";
            string[] arrCmds = null;
            // Example: "login|agency^County|incident^Storm" gives arrCmds = ["login",
            // "agency^County", "incident^Storm"], cmd "login" and cmdInfo "agency^County".
            if (command.Contains("|"))
            {
                arrCmds = command.Split('|');

                cmd = arrCmds[0];
                cmdInfo = arrCmds[1];
            }
            // Matching ignores case and surrounding spaces, so " LOGIN" is handled too.
            switch (cmd.Trim().ToLower())
            {
                case "login":
                    // Splits the same string on '|' again, producing the same array as above.
                    if (command.Contains("^"))
                    {
                        arrCmds = command.Split('|');
                        cmd = arrCmds[0];
                        cmdInfo = arrCmds[1];
                    }

                    // Get the Attribute | Value pairs for now.
                    string[] arrAttrVal = null;
                    string val = "";
                    // Every segment is scanned, including the command itself; segments without '^'
                    // such as "login" are skipped.
                    for (int i = 0; i < arrCmds.Length; i++)
                    {
                        if (arrCmds[i].Contains("^"))
                        {
                            // Only the text after the first '^' is used. Example: "incident^A^B"
                            // gives val "A".
                            arrAttrVal = arrCmds[i].Split('^');
                            val = arrAttrVal[1];

                            // Attribute names match case-sensitively, and unknown names are
                            // ignored; a name sent twice keeps its last value.
                            switch (arrAttrVal[0])
                            {
                                // Login information from the main form.
                                #region Agency/Users Information
                                case "assessor1":
                                    assessor1 = val;
                                    break;
                                case "assessor2":
                                    assessor2 = val;
                                    break;
                                case "assessor3":
                                    assessor3 = val;
                                    break;
                                case "assessor4":
                                    assessor4 = val;
                                    break;
                                case "assessorID1":
                                    assessorID1 = val;
                                    break;
                                case "assessorID2":
                                    assessorID2 = val;
                                    break;
                                case "assessorID3":
                                    assessorID3 = val;
                                    break;
                                case "assessorID4":
                                    assessorID4 = val;
                                    break;
                                case "incident":
                                    incident = val;
                                    break;
                                case "incidentid":
                                    incident_id = val;
                                    break;
                                case "incidentdate":
                                    incident_date = val;
                                    break;
                                case "eventtype":
                                    event_type = val;
                                    break;
                                case "agency":
                                    agency = val;
                                    break;
                                    #endregion
                            }
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Each access loads the extension configuration file again, so every
        /// Configuration.GetStringProperty call in this class reads it fresh.
        /// </summary>
        public ExtensionConfiguration Configuration
        {
            get
            {
                // Get the configuration
                ExtensionConfiguration configuration = new ExtensionConfiguration();
                // The local name config hides the static field of the same name within this
                // getter.
                ExtensionConfiguration config = configuration.GetConfiguration(CONFIG_FILE_NAME);

                // Check if the version conflicts with the currently executing assembly name. Show a message.
                Assembly executingAssembly = Assembly.GetExecutingAssembly();
                string cleanVersion = executingAssembly.GetName().Version.ToString();
                string[] fullVersionArray = cleanVersion.Split('.');
                string version = fullVersionArray[0] + "." + fullVersionArray[1];

                object versionObject = config.ExtensionInfo.Version;
                // A configuration without a version skips the check entirely.
                if (versionObject == null) return config;

                var configVersionFullVersionString = versionObject.ToString();
                var configVersionFullVersionArray = configVersionFullVersionString.Split('.');
                // Example: config version "2.1.3" becomes "2.1" and matches; "2.2.0" becomes "2.2"
                // and triggers the warning.
                versionObject = configVersionFullVersionArray[0] + "." + configVersionFullVersionArray[1];

                if (version != versionObject.ToString())
                {
                    if (showMessage)
                    {
                        MessageBox.Show(string.Format("WARNING: Your configuration file {0} does not match the version of the extension you are running in the file {1}.\n\nPlease contact your application administrator for assistance.",
                                                      config.ExtensionInfo.ConfigFileName, config.ExtensionInfo.FileName),
                                        "TELRINIA Configuration Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        // Cleared after the first warning, so later mismatches still return the
                        // config but show nothing.
                        showMessage = false;
                    }


                }

                return config;
            }
        }

        /// <summary>
        /// Host-facing entry for editing; the row is handed straight to EditImpactArea.
        /// </summary>
        public void EditFeature(FeatureDataRow ftrDataRow)
        {
            EditImpactArea(ftrDataRow);
        }

        /// <summary>
        /// Called any time our control is to load to perform load-specific operations (i.e. set variable defaults, set list defaults, etc)
        /// </summary>
        private void LoadControl()
        {
            // Get the config files again to update / load on each load.
            _arm360Config = ARM360Configuration.Load("ARM360Configuration.xml");

            // Change the damage levels for Add Impact Area.
            for (int index = 0; index < _arm360Config.GeneralARM360Config.ImpactAreasMultipliers.Length; index++)
            {
                // Multiplier at index i relabels the i-th drop-down item in designer order:
                // Destroyed, Major, Minor, Affected, No Damage, Inaccessible, Fire, Flooded.
                // Visibility also comes from the multiplier, overriding the hidden Fire and
                // Flooded defaults.
                AddImpactAreaButton.DropDownItems[index].Text = _arm360Config.GeneralARM360Config.ImpactAreasMultipliers[index].Category;
                AddImpactAreaButton.DropDownItems[index].Visible = _arm360Config.GeneralARM360Config.ImpactAreasMultipliers[index].Visibility;
                // Tag carries the category text that becomes _selectedDamageLevel and is matched
                // again in FinishPolygon.
                AddImpactAreaButton.DropDownItems[index].Tag = _arm360Config.GeneralARM360Config.ImpactAreasMultipliers[index].Category;
            }

            // Preselects the first item, copying its Tag and image onto the split button, so
            // clicking the button face right away uses that level.
            ResetButtons(AddImpactAreaButton.DropDownItems[0]);
        }

        /// <summary>
        /// Checks only the item whose Name matches the selected one and unchecks its siblings. It
        /// then copies the item's Tag and Image to the owning split button and resets the button's
        /// color. Any failure is swallowed, leaving the UI as it was at that point.
        /// </summary>
        private void ResetButtons(object selectedObject)
        {
            try
            {
                var newToolStripMenuItem = selectedObject as ToolStripMenuItem;
                // For a drop-down item, OwnerItem is the split button; a sender that is not a
                // ToolStripMenuItem fails here and the outer catch ends the method.
                var ddl = newToolStripMenuItem.OwnerItem as ToolStripDropDownItem;
                ToolStripItemCollection tsCollection = ddl.DropDownItems;

                foreach (object o in tsCollection)
                {
                    try
                    {
                        var tsMenuItem = o as ToolStripMenuItem;
                        // Unchecking a sibling raises CheckedChanged, and
                        // ImpactAreaButtonItem_ItemCheckChanged then unhooks the map double-click.
                        tsMenuItem.Checked = tsMenuItem.Name == newToolStripMenuItem.Name;
                    }
                    catch
                    {
                    }
                }

                // ImpactAreaButton_ButtonClick reads this Tag, so clicking the button face repeats
                // the last chosen level.
                ddl.Tag = newToolStripMenuItem.Tag;
                ddl.Image = newToolStripMenuItem.Image;
                // Returning to Control marks the button as inactive; when the color actually
                // changes, BackColorChanged fires and ImpactAreaButton_BackColorChanged unhooks
                // the double-click handler.
                ddl.BackColor = Color.FromKnownColor(KnownColor.Control);
            }
            catch { }
        }


        #endregion

        #region Class level functions

        private void ImpactAreaButton_ButtonClick(object sender, EventArgs e)
        {
            // ControlLight marks the button as active; that change does not unhook the handler,
            // because only Control does.
            _selectedDamageLevel = (sender as ToolStripSplitButton).Tag.ToString();
            (sender as ToolStripSplitButton).BackColor = SystemColors.ControlLight;

            DrawImpactArea();
        }

        /// <summary>
        /// ResetButtons runs first, so color reset and unhooking happen before the new level is
        /// stored and drawing starts.
        /// </summary>
        private void ImpactAreaButtonItem_ItemClicked(object sender, EventArgs e)
        {
            // Reset the drop down menu items to all be unchecked.
            ResetButtons(sender);

            // Selected item damage level
            _selectedDamageLevel = (sender as ToolStripMenuItem).Tag.ToString();
            (sender as ToolStripMenuItem).Checked = true;

            DrawImpactArea();
        }

        private void ImpactAreaButton_BackColorChanged(object sender, EventArgs e)
        {
            // Only remove the event when the button is not selected.
            bool remove = (sender as ToolStripSplitButton).BackColor.Equals(Color.FromKnownColor(KnownColor.Control));

            // Only the change back to Control unhooks; the switch to ControlLight in ButtonClick
            // leaves the double-click subscription in place.
            if (remove) _map.MouseDoubleClick -= new EventHandler<MapMouseEventArgs>(_map_MouseDoubleClick);
        }

        private void ImpactAreaButtonItem_ItemCheckChanged(object sender, EventArgs e)
        {
            ToolStripMenuItem button = sender as ToolStripMenuItem;
            // Any item losing its check unhooks the handler, including siblings unchecked by
            // ResetButtons and the item unchecked in FinishPolygon.
            if (button.Checked == false) _map.MouseDoubleClick -= new EventHandler<MapMouseEventArgs>(_map_MouseDoubleClick);
        }

        #endregion


        #region Draw things on the map (for Impact Area)

        /// <summary>
        /// Sets up the action to a sketch one.
        /// </summary>
        /// <param name="type">The type of sketch mode to set the action to.</param>
        private void SetupSketchAction(GeometryType type)
        {
            // Types other than Point, Polygon and Polyline leave geom null, which is then assigned
            // to the sketch layer.
            Geometry geom = null;

            switch (type)
            {
                case GeometryType.Point:
                    geom = new ESRI.ArcGIS.Mobile.Geometries.Point();
                    break;
                case GeometryType.Polygon:
                    geom = new Polygon();
                    break;
                case GeometryType.Polyline:
                    geom = new Polyline();
                    break;
            }

            // Get the sketch layer
            foreach (MapGraphicLayer layer in _map.MapGraphicLayers)
            {
                // For a polygon, the first SketchGraphicLayer gets the geometry and the loop
                // stops. For other types the loop goes on, so every sketch layer gets the same
                // geometry and _sketchLayer ends as the last one.
                if (layer is SketchGraphicLayer)
                {
                    _sketchLayer = layer as SketchGraphicLayer;
                    // A fresh geometry object is assigned on every call, so the handler below is
                    // attached to the new object each time.
                    _sketchLayer.Geometry = geom;

                    // Only polygons get the GeometryChanged hookup that leads to
                    // CompleteImpactAreaEvent and the double-click finish.
                    if (geom is Polygon)
                    {
                        // This will listen to the last accepted click made on the map.
                        _sketchLayer.Geometry.GeometryChanged += new EventHandler<GeometryChangedEventArgs>(CompleteImpactAreaEvent);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Drawing an Impact Area
        /// </summary>
        private void DrawImpactArea()
        {
            // Calls the shared messenger with the "impactarea" key before this control installs
            // its own tool.
            MessengerClass.ResetARM360AreaTools("impactarea");

            ImpactAreasChangeTools();
        }

        /// <summary>
        /// Change the map action to use the graphics tools
        /// </summary>
        private void ImpactAreasChangeTools()
        {
            // Reset the toolbar
            ResetToolStatus();

            try
            {
                // The vertex tool is installed before the layer check, so it stays the map action
                // even when the check below throws.
                _map.MapAction = new AddVertexSketchTool();

                // Get the feature layer
                FeatureSource ftrLayer = MapHelpers.GetFeatureLayerFromMap(_mobileCacheList, Configuration.GetStringProperty(ImpactAreasLayerName));
                // The message includes the configured layer name; the catch below shows it, and
                // SetupSketchAction does not run.
                if (ftrLayer == null) throw new Exception("[MISSING LAYER] Unable to locate the map layer named '" + Configuration.GetStringProperty(ImpactAreasLayerName) + "'.");

                // Setup the sketch graphic layer
                SetupSketchAction(ESRI.ArcGIS.Mobile.Geometries.GeometryType.Polygon);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Runs when a valid polygon is finished. It creates and adds the row, sets its geometry
        /// and hands it to AddImpactArea, and any exception is reported in a message box.
        /// </summary>
        private void InitiateAddImpactArea(Geometry geom)
        {
            // Get the feature layer.
            try
            {
                FeatureSource ftrLayer = MapHelpers.GetFeatureLayerFromMap(_mobileCacheList, Configuration.GetStringProperty(ImpactAreasLayerName));
                // A missing layer ends the add silently here, unlike ImpactAreasChangeTools, which
                // reports it.
                if (ftrLayer == null) return;

                // Get the feature data table.
                FeatureDataTable ftrDataTable = ftrLayer.GetDataTable();

                // Get the relationship layer.
                FeatureSource relLayer = MapHelpers.GetFeatureLayerFromMap(_mobileCacheList, Configuration.GetStringProperty(ImpactAreaStructuresLayerName));

                // Get census data layer.
                FeatureSource censusLayer = null;
                // Read from the application-wide settings; EditImpactArea reads the same key from
                // the extension configuration instead.
                string censusLayerName = _appConfigExtension.GetStringProperty(string.Format("Layer of {0}",
                                                                                     CensusDataPopulationFieldName));
                // With no configured name, censusLayer stays null and is passed to the form as
                // null.
                if (!string.IsNullOrEmpty(censusLayerName))
                    censusLayer = MapHelpers.GetFeatureLayerFromMap(_mobileCacheList, censusLayerName);

                // create a new row (for in the feature layer)
                DataRow newDataRow = ftrDataTable.NewRow();

                // Add new Row to dataTable
                ftrDataTable.Rows.Add(newDataRow);

                // Sets the primary feature info
                newDataRow[ftrDataTable.GeometryColumnIndex] = geom;

                // Gets the search tolerance
                int searchTolerance = int.Parse(_appConfigExtension.GetStringProperty("Search Tolerance"));

                // int.Parse above throws on a missing or non-numeric "Search Tolerance", so the
                // catch reports it and neither this call nor the save runs. After a cancel,
                // AddImpactArea has already removed the row from the table before SaveData below
                // is reached.
                AddImpactArea(ftrLayer, relLayer, censusLayer, ftrDataTable, newDataRow, geom, searchTolerance);

                // Save the data generated
                DataHelpersClass.SaveData(newDataRow as FeatureDataRow);
            }
            catch (Exception ex)
            {
                // Reports errors from lookup, parsing, the form and the structure saves, since
                // SaveImpactAreaForm rethrows through DeleteRelatedRecords.
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Method that houses the main logic for the impact area
        /// </summary>
        private void AddImpactArea(FeatureSource ftrLayer, FeatureSource relLayer, FeatureSource censusLayer, FeatureDataTable ftrDataTable, DataRow newDataRow, Geometry geom, int searchTolerance)
        {
            // A null USNG result becomes "", so the field receives an empty string rather than
            // null.
            string usngStr = GetBaseInfo.getUSNG(_map, geom);
            if (usngStr == null) usngStr = "";

            // Get the State, County, City, Zip code...
            string state, county, city, zipCode;
            try
            {
                // Initialized to "" so that any value GetLocationInfo leaves untouched is written
                // as an empty string.
                state = "";
                county = "";
                city = "";
                zipCode = "";
                GetBaseInfo.GetLocationInfo(_map, _mobileCacheList, geom, ref state, ref county, ref city, ref zipCode);

                // Populate all the fields
                _configurationHelper.SetRowValue(ref newDataRow, usngStr, Configuration.GetStringProperty(ImpactAreasLayerName), ImpactAreaLayerDetails.USNGFieldName);
                // Only the state is upper-cased; city, county and zip are stored as returned.
                _configurationHelper.SetRowValue(ref newDataRow, state.ToUpper(), Configuration.GetStringProperty(ImpactAreasLayerName), ImpactAreaLayerDetails.StateFieldName);
                _configurationHelper.SetRowValue(ref newDataRow, city, Configuration.GetStringProperty(ImpactAreasLayerName), ImpactAreaLayerDetails.CityFieldName);
                _configurationHelper.SetRowValue(ref newDataRow, county, Configuration.GetStringProperty(ImpactAreasLayerName), ImpactAreaLayerDetails.CountyFieldName);
                _configurationHelper.SetRowValue(ref newDataRow, zipCode, Configuration.GetStringProperty(ImpactAreasLayerName), ImpactAreaLayerDetails.ZipCodeFieldName);

                _configurationHelper.SetRowValue(ref newDataRow, incident, Configuration.GetStringProperty(ImpactAreasLayerName), ImpactAreaLayerDetails.IncidentNameFieldName);
                // Incident number and date are written only when present, while name, inspection
                // date, inspectors and affiliation are written even when null.
                if (!string.IsNullOrEmpty(incident_id))
                    _configurationHelper.SetRowValue(ref newDataRow, incident_id, Configuration.GetStringProperty(ImpactAreasLayerName), ImpactAreaLayerDetails.IncidentNumberFieldName);
                if (!string.IsNullOrEmpty(incident_date))
                    _configurationHelper.SetRowValue(ref newDataRow, incident_date, Configuration.GetStringProperty(ImpactAreasLayerName), ImpactAreaLayerDetails.IncidentDateFieldName);
                // The inspection date is the local time at which the row is filled, not the
                // incident date.
                _configurationHelper.SetRowValue(ref newDataRow, DateTime.Now, Configuration.GetStringProperty(ImpactAreasLayerName), ImpactAreaLayerDetails.InspectionDateFieldName);

                // The assessors are written to the four inspector fields in order.
                _configurationHelper.SetRowValue(ref newDataRow, assessor1, Configuration.GetStringProperty(ImpactAreasLayerName), ImpactAreaLayerDetails.Inspector1FieldName);
                _configurationHelper.SetRowValue(ref newDataRow, assessor2, Configuration.GetStringProperty(ImpactAreasLayerName), ImpactAreaLayerDetails.Inspector2FieldName);
                _configurationHelper.SetRowValue(ref newDataRow, assessor3, Configuration.GetStringProperty(ImpactAreasLayerName), ImpactAreaLayerDetails.Inspector3FieldName);
                _configurationHelper.SetRowValue(ref newDataRow, assessor4, Configuration.GetStringProperty(ImpactAreasLayerName), ImpactAreaLayerDetails.Inspector4FieldName);

                // The agency from login goes into the affiliation field.
                _configurationHelper.SetRowValue(ref newDataRow, agency, Configuration.GetStringProperty(ImpactAreasLayerName), ImpactAreaLayerDetails.AffiliationFieldName);
            }
            catch (Exception ex)
            {
                // Remove the half-filled row, so that the caller's save has nothing to save.
                ftrDataTable.Rows.Remove(newDataRow);
                // The row has been removed and no form has been shown; returning here still lets
                // the caller run its save.
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Display the dialog box!
            ImpactAreasForm addForm = new ImpactAreasForm(event_type, _selectedDamageLevel, _regionalSetting, _mobileCacheList, _map, ftrLayer,
                newDataRow as FeatureDataRow, relLayer,
                censusLayer, Configuration.GetStringProperty("Default Status"), _allowTakingPhotos);
            // Structure data and population are prepared on the form before it is shown modally.
            addForm.ProcessStructureData();

            addForm.LoadPopulation();

            // Blocks until the dialog closes; return_value 1 means the user accepted.
            addForm.ShowDialog();

            // If the form saves correctly, save it to the internal and external datasets...
            if (addForm.return_value == 1)
            {
                // This writes the form values into the row and saves the structure rows, but the
                // impact-area row itself is saved by InitiateAddImpactArea after this method
                // returns.
                SaveImpactAreaForm(newDataRow, addForm);
            }
            else
            {
                // Else remove it from the feature layer's in-memory datatable.
                ftrDataTable.Rows.Remove(newDataRow);
            }
            // Disposed on both the accept and cancel paths, but not when an exception escapes from
            // the form or the save.
            addForm.Dispose();
        }

        /// <summary>
        /// Saves the values entered on the form to the impact area row.
        /// </summary>
        private void SaveImpactAreaForm(DataRow impactAreaRow, ImpactAreasForm form)
        {
            // Used by both add and edit. It writes form fields into the impact-area row, then
            // replaces that area's structure rows. It does not save the impact-area row itself.
            _configurationHelper.SetRowValue(ref impactAreaRow, form.Status, Configuration.GetStringProperty(ImpactAreasLayerName), ImpactAreaLayerDetails.StatusFieldName);
            _configurationHelper.SetRowValue(ref impactAreaRow, form.DamageLevel, Configuration.GetStringProperty(ImpactAreasLayerName), ImpactAreaLayerDetails.DamageLevelFieldName);
            // The detection-method field is looked up with the literal key "DetectionMethod", not
            // a constant from ImpactAreaLayerDetails.
            _configurationHelper.SetRowValue(ref impactAreaRow, form.DetectionMethod, Configuration.GetStringProperty(ImpactAreasLayerName), "DetectionMethod");

            // The setting is read again here, and matching ignores case. Example: "MFB" takes the
            // flood branch, while "Telrinia" or any other value takes the default branch.
            switch (_appConfigExtension.GetStringProperty("TELRINIA Regional Setting").ToLower())
            {
                case "mfb":
                    // Depth is written only together with a non-empty flood description; an empty
                    // description leaves both fields unchanged.
                    if (!string.IsNullOrEmpty(form.FloodDamage))
                    {
                        _configurationHelper.SetRowValue(ref impactAreaRow, form.FloodDamage, Configuration.GetStringProperty(ImpactAreasLayerName), ImpactAreaLayerDetails.FloodDescriptionFieldName);
                        _configurationHelper.SetRowValue(ref impactAreaRow, form.Depth, Configuration.GetStringProperty(ImpactAreasLayerName), ImpactAreaLayerDetails.FloodDepthFieldName);
                    }
                    break;
                case "telrinia":
                default:
                    // Without a configured event-type field, nothing is written for the event
                    // type.
                    if (string.IsNullOrEmpty(form._eventTypeField)) break;

                    string code = null, description = null;
                    // Only the description is stored; the domain code is read but not used.
                    DomainHelpersClass.SelectedDomainValues(form.eventTypeDescriptionComboBox, ref code, ref description);

                    // An empty combo box text leaves the event-type field unchanged.
                    if (!string.IsNullOrEmpty(form.eventTypeDescriptionComboBox.Text))
                        _configurationHelper.SetRowValue(ref impactAreaRow, description, Configuration.GetStringProperty(ImpactAreasLayerName), form._eventTypeField);

                    break;
            }

            // Totals and population come from the form, as prepared by ProcessStructureData and
            // LoadPopulation or by the user's edits.
            _configurationHelper.SetRowValue(ref impactAreaRow, form.TotalStructures, Configuration.GetStringProperty(ImpactAreasLayerName), ImpactAreaLayerDetails.TotalStructuresFieldName);
            _configurationHelper.SetRowValue(ref impactAreaRow, form.EstimatedPopulation, Configuration.GetStringProperty(ImpactAreasLayerName), ImpactAreaLayerDetails.EstimatedPopulationFieldName);
            _configurationHelper.SetRowValue(ref impactAreaRow, form.TotalValue, Configuration.GetStringProperty(ImpactAreasLayerName), ImpactAreaLayerDetails.TotalValueFieldName);
            _configurationHelper.SetRowValue(ref impactAreaRow, form.TotalEstimatedLoss, Configuration.GetStringProperty(ImpactAreasLayerName), ImpactAreaLayerDetails.TotalEstimatedLossFieldName);
            // Photos and comments are written last, before the structure rows are rebuilt.
            _configurationHelper.SetRowValue(ref impactAreaRow, form.Photos, Configuration.GetStringProperty(ImpactAreasLayerName), ImpactAreaLayerDetails.PhotosFieldName);
            _configurationHelper.SetRowValue(ref impactAreaRow, form.Comments, Configuration.GetStringProperty(ImpactAreasLayerName), ImpactAreaLayerDetails.CommentsFieldName);

            // Save the structures...
            SaveImpactAreaStructures(form);
        }

        /// <summary>
        /// Saves the structure data for a newly created impact area
        /// </summary>
        private void SaveImpactAreaStructures(ImpactAreasForm form)
        {
            // Only save the information if a relationship exists
            if (form.RelatedLayer != null)
            {
                // Delete existing structures as we start to save...
                DeleteRelatedRecords(GetGlobalIDWhereClause(ImpactAreaLayerDetails.ImpactAreaGlobalIDFieldName, form.Feature.GlobalId), form.RelatedLayer.Name);

                // The area's existing structure rows are deleted first, so saving an edit replaces
                // them rather than adding duplicates.
                FeatureDataTable relDataTable = form.RelatedLayer.GetDataTable();

                DataRow relRow;

                // Loop through each damage type and add a row for it...
                foreach (StructureDataItemClass di in form.structureDataItems)
                {
                    // One new row is created for each structure data item; with no items, the
                    // deletion above still runs and no rows are added.
                    relRow = relDataTable.NewRow();

                    // Each structure row copies the impact area's geometry.
                    relRow[relDataTable.GeometryColumnIndex] = form.Feature.Geometry;
                    _configurationHelper.SetRowValue(ref relRow, di.Type, relDataTable.FeatureSource.Name, ImpactAreaLayerDetails.StructureTypeFieldName);
                    _configurationHelper.SetRowValue(ref relRow, di.Count, relDataTable.FeatureSource.Name, ImpactAreaLayerDetails.StructureQuantityFieldName);
                    _configurationHelper.SetRowValue(ref relRow, di.Value, relDataTable.FeatureSource.Name, ImpactAreaLayerDetails.StructureValueFieldName);
                    _configurationHelper.SetRowValue(ref relRow, di.EstimatedLoss, relDataTable.FeatureSource.Name, ImpactAreaLayerDetails.StructureEstimatedLossFieldName);

                    _configurationHelper.SetRowValue(ref relRow, incident, relDataTable.FeatureSource.Name, ImpactAreaLayerDetails.IncidentNameFieldName);
                    _configurationHelper.SetRowValue(ref relRow, incident_id, relDataTable.FeatureSource.Name, ImpactAreaLayerDetails.IncidentNumberFieldName);
                    _configurationHelper.SetRowValue(ref relRow, incident_date, relDataTable.FeatureSource.Name, ImpactAreaLayerDetails.IncidentDateFieldName);

                    // The parent's GlobalId is the link that GetGlobalIDWhereClause later matches
                    // when these rows are deleted.
                    _configurationHelper.SetRowValue(ref relRow, form.Feature.GlobalId, relDataTable.FeatureSource.Name, ImpactAreaLayerDetails.ImpactAreaGlobalIDFieldName);

                    // Each row is added and saved immediately, so a failure partway leaves the
                    // earlier rows saved.
                    relDataTable.Rows.Add(relRow);

                    // Structure rows are saved one at a time, separately from the impact-area row.
                    DataHelpersClass.SaveData(relRow as FeatureDataRow);
                }
            }
        }

        /// <summary>
        /// Delete the structures associated with the impact area
        /// </summary>
        private void DeleteRelatedRecords(string whereClause, string layerName)
        {
            // Deletes every row of the named layer that matches whereClause, saving after each
            // deletion. Errors are rethrown to the caller unchanged.
            try
            {
                List<string> objectsToDelete = new List<string>();

                // Create a query filter and set the object id filter
                QueryFilter objectFilter = new QueryFilter(whereClause);

                // Find all objects that are associated with the globals of the parent feature deleted
                FeatureSource ftrLayer = MapHelpers.GetFeatureLayerFromMap(_mobileCacheList, layerName);
                FeatureDataTable tbl = ftrLayer.GetDataTable(objectFilter, null);

                // Delete Impact Area Structures if we delete impact area.
                for (int i = 0; i < tbl.Rows.Count; i++)
                {
                    // The row is marked deleted, and the save below writes that deletion before
                    // the next row is handled.
                    tbl.Rows[i].Delete();

                    // Save any deleted rows...
                    DataHelpersClass.SaveData(tbl);
                    // Restarts the scan at index 0 after the loop's i++, so the loop ends only
                    // when tbl.Rows.Count drops to zero.
                    i = -1;
                }
            }
            catch
            {
                // A plain throw keeps the original stack trace; the exception reaches the message
                // boxes in InitiateAddImpactArea or EditImpactArea.
                throw;
            }
        }
        /// <summary>
        /// Builds a filter that matches the GlobalId inside braces in either upper or original
        /// case.
        /// </summary>
        private string GetGlobalIDWhereClause(string columnName, GlobalId globalID)
        {
            // Doubled braces are literal braces in string.Format. Example: column col and id text
            // "ab-1" give "(col = '{AB-1}' OR col = '{ab-1}')".
            return string.Format("({0} = '{{{1}}}' OR {0} = '{{{2}}}')", columnName, globalID.ToString().ToUpper(), globalID.ToString());
        }
        #endregion

        #region Edit things on the map (for Impact Area)

        /// <summary>
        /// Opens the form on an existing row with an empty default status and without rewriting
        /// location, incident or assessor fields; only fields from the accepted form change.
        /// </summary>
        private void EditImpactArea(DataRow impactAreaRow)
        {
            // Get the feature layer.
            FeatureSource ftrLayer = MapHelpers.GetFeatureLayerFromMap(_mobileCacheList, Configuration.GetStringProperty(ImpactAreasLayerName));

            // Get the relationship layer.
            FeatureSource relLayer = MapHelpers.GetFeatureLayerFromMap(_mobileCacheList, Configuration.GetStringProperty(ImpactAreaStructuresLayerName));
            // The stored damage level becomes the form's initial level and replaces the level
            // chosen from the drop-down.
            _selectedDamageLevel = _configurationHelper.GetRowValue(impactAreaRow, ftrLayer.Name, ImpactAreaLayerDetails.DamageLevelFieldName).ToString();

            // Get census data layer.
            FeatureSource censusLayer =
                MapHelpers.GetFeatureLayerFromMap(_mobileCacheList, Configuration.GetStringProperty(string.Format("Layer of {0}",
                                                                                     CensusDataPopulationFieldName)));

            // Display the dialog box!
            ImpactAreasForm editForm = new ImpactAreasForm(event_type, _selectedDamageLevel, _regionalSetting, _mobileCacheList, _map, ftrLayer, impactAreaRow as FeatureDataRow, relLayer,
                censusLayer, "", _allowTakingPhotos);
            try
            {
                // Any active map action, such as a sketch in progress, is cancelled before the
                // modal form opens.
                _map.MapAction.Cancel();

                // Blocks until the form closes; return_value 1 means the edits were accepted.
                editForm.ShowDialog();

                // If the form saves correctly, save it to the internal and external datasets...
                if (editForm.return_value == 1)
                {
                    // Unlike the add path, the edit path saves the impact-area row here itself,
                    // after the structure rows have been rebuilt.
                    SaveImpactAreaForm(impactAreaRow, editForm);
                    DataHelpersClass.SaveData(impactAreaRow as FeatureDataRow);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            // Runs after the catch, so the form is disposed even when showing or saving failed.
            editForm.Dispose();
        }

        #endregion


        #region Event handlers for drawing things on the map (for Impact Area)

        /// <summary>
        /// Grabbing the sketch geometry
        /// </summary>
        private void CompleteImpactAreaEvent(object sender, GeometryChangedEventArgs e)
        {
            // Fires on every geometry change, such as each new vertex, and keeps a reference to
            // the current sketch geometry for FinishPolygon. Unsubscribing before subscribing
            // keeps exactly one double-click subscription no matter how many vertices are added.
            sketchGeometry = _sketchLayer.Geometry;

            // Remove the event before adding it again.
            _map.MouseDoubleClick -= new EventHandler<MapMouseEventArgs>(_map_MouseDoubleClick);
            _map.MouseDoubleClick += new EventHandler<MapMouseEventArgs>(_map_MouseDoubleClick);
        }

        /// <summary>
        /// When the map is double-clicked.
        /// </summary>
        private void _map_MouseDoubleClick(object sender, MapMouseEventArgs e)
        {
            try
            {
                // An InvalidOperationException from FinishPolygon is swallowed here as well, so an
                // invalid shape only shows its message box.
                CompleteImpactAreaClickEvent();
            }
            catch (InvalidOperationException)
            {
                // Ignore it...
            }
        }

        /// <summary>
        /// Double click event has occured.
        /// </summary>
        private void CompleteImpactAreaClickEvent()
        {
            try
            {
                // An invalid shape throws after showing its message; that exception is swallowed,
                // and the sketch stays so drawing can continue.
                FinishPolygon();
            }
            catch (InvalidOperationException) { }// need to do this since there is no way to stop the AddPolygonTool's mouse move event

        }

       

        // Stores our polygon geometry.
        private ESRI.ArcGIS.Mobile.Geometries.Geometry sketchGeometry = null;

        /// <summary>
        /// Completes a single polygon.
        /// </summary>
        private void FinishPolygon()
        {
            // Determine whether the sketch is finished.
            if (sketchGeometry == null) return;

            // A sketch is invalid, for example, with fewer than three points, as the message below
            // says.
            if (sketchGeometry.IsValid)
            {
                // Make sure the feature is clockwise.
                if (sketchGeometry.Parts[0].IsCounterClockwise) sketchGeometry.Parts[0].Reverse();

                // Continue with the type of method.
                InitiateAddImpactArea(sketchGeometry);


                // Reset button and remove checked for damage type...
                // Set colored background to false
                AddImpactAreaButton.BackColor = Color.FromKnownColor(KnownColor.Control);

                // Unchecking the matching item raises CheckedChanged, which unhooks the
                // double-click; the color reset above also unhooks it through BackColorChanged.
                foreach (ToolStripMenuItem item in AddImpactAreaButton.DropDownItems)
                {
                    if (item.Tag.Equals(_selectedDamageLevel))
                    {
                        // Only the first item whose Tag equals the level is unchecked; the other
                        // items keep their state.
                        item.Checked = false;
                        break;
                    }
                }


                // Reset the sketch.
                sketchGeometry = null;
            }
            else
            {
                // The shape is invalid. Throw and reset.
                MessageBox.Show("Invalid area drawn!\n\nPlease include at least 3 points to finish this area.",
                    "Invalid Area Drawn", MessageBoxButtons.OK, MessageBoxIcon.Error);

                // sketchGeometry is not cleared on this path, so another double-click after more
                // vertices tries to finish again.
                throw new InvalidOperationException("Invalid Shape!");
            }
        }
        #endregion
    }
}
