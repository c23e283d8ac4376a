using System.Collections.Generic;
using System.Windows.Forms;
using ESRI.ArcGIS.Mobile.FeatureCaching;

namespace TELRINIA.Core
{
    /// <summary>
    /// Coded-value domains in combo boxes: the box lists the descriptions and keeps the domain in its Tag.
    /// </summary>
    public static class DomainHelpersClass
    {
        public static void LoadDomainValues(ComboBox comboBox, FeatureSource layer, string fieldName)
        {
            CodedValueDomain domain = layer == null ? null : layer.GetDomain(fieldName);
            comboBox.Items.Clear();
            comboBox.Tag = domain;
            if (domain == null) return;
            foreach (string description in domain.Values) comboBox.Items.Add(description);
        }

        /// <summary>
        /// Selects the description of a code.
        /// </summary>
        public static void SetDomainValue(ComboBox comboBox, string code)
        {
            CodedValueDomain domain = comboBox.Tag as CodedValueDomain;
            string description;
            if (domain != null && domain.TryGetValue(code, out description)) comboBox.SelectedItem = description;
        }

        /// <summary>
        /// The code of a description of a field's domain; the text itself where it is not coded.
        /// </summary>
        public static string GetDomainValue(FeatureSource layer, string fieldName, string description)
        {
            return FindCode(layer == null ? null : layer.GetDomain(fieldName), description);
        }

        /// <summary>
        /// The code and description selected in a combo box.
        /// </summary>
        public static void SelectedDomainValues(ComboBox comboBox, ref string code, ref string description)
        {
            description = comboBox.Text;
            code = FindCode(comboBox.Tag as CodedValueDomain, description);
        }

        private static string FindCode(CodedValueDomain domain, string description)
        {
            if (domain != null)
                foreach (KeyValuePair<string, string> codedValue in domain)
                    if (codedValue.Value == description) return codedValue.Key;
            return description;
        }
    }
}
