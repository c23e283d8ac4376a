using System;
using System.IO;
using System.Xml.Serialization;

namespace TELRINIA.ConfigurationManager
{
    /// <summary>
    /// The ARM360 application settings of ARM360Configuration.xml.
    /// </summary>
    [XmlRoot("ARM360Configuration")]
    public class ARM360Configuration
    {
        public GeneralARM360ConfigClass GeneralARM360Config { get; set; } = new GeneralARM360ConfigClass();

        public ImpactAreasConfigClass ImpactAreasConfig { get; set; } = new ImpactAreasConfigClass();

        /// <summary>
        /// Reads the file; a relative name is looked up beside the assembly.
        /// </summary>
        public static ARM360Configuration Load(string fileName)
        {
            string path = Path.Combine(Path.GetDirectoryName(new Uri(typeof(ARM360Configuration).Assembly.CodeBase).LocalPath), fileName);
            using (FileStream stream = File.OpenRead(path))
                return (ARM360Configuration)new XmlSerializer(typeof(ARM360Configuration)).Deserialize(stream);
        }
    }

    public class GeneralARM360ConfigClass
    {
        /// <summary>
        /// The damage levels, in the order of the Add Impact Area drop-down.
        /// </summary>
        [XmlArrayItem("ImpactAreasMultiplier")]
        public ImpactAreasMultiplierClass[] ImpactAreasMultipliers { get; set; } = new ImpactAreasMultiplierClass[0];
    }

    public class ImpactAreasMultiplierClass
    {
        /// <summary>
        /// The damage level, as coded in the Impact Areas layer.
        /// </summary>
        [XmlAttribute] public string Category { get; set; } = "";

        [XmlAttribute] public bool Visibility { get; set; } = true;

        /// <summary>
        /// The share of a structure's value lost at this damage level.
        /// </summary>
        [XmlAttribute] public double Multiplier { get; set; }
    }

    /// <summary>
    /// The rule of each Impact Areas dialog field: "required", "not editable" or empty.
    /// </summary>
    public class ImpactAreasConfigClass
    {
        [XmlAttribute] public string DamageLevel { get; set; } = "";
        [XmlAttribute] public string Status { get; set; } = "";
        [XmlAttribute] public string FloodDamage { get; set; } = "";
        [XmlAttribute] public string FloodDepth { get; set; } = "";
        [XmlAttribute] public string TotalStructures { get; set; } = "";
        [XmlAttribute] public string TotalValue { get; set; } = "";
        [XmlAttribute] public string EstimatedLoss { get; set; } = "";
        [XmlAttribute] public string EstimatedPopulation { get; set; } = "";
        [XmlAttribute] public string Comments { get; set; } = "";
    }
}
