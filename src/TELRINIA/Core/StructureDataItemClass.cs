using System.Windows.Forms;

namespace TELRINIA.Core
{
    /// <summary>
    /// The structures of one type inside an impact area.
    /// </summary>
    public class StructureDataItemClass
    {
        public StructureDataItemClass(string type, int count, double value, double estimatedLoss)
        {
            Type = type;
            Count = count;
            Value = value;
            EstimatedLoss = estimatedLoss;
        }

        public string Type { get; private set; }
        public int Count { get; private set; }
        public double Value { get; private set; }
        public double EstimatedLoss { get; private set; }

        /// <summary>
        /// A row of the structures list: type, count, value and estimated loss, as plain numbers.
        /// </summary>
        public ListViewItem ToListViewItem()
        {
            return new ListViewItem(new[] { Type, Count.ToString(), Value.ToString(), EstimatedLoss.ToString() });
        }
    }
}
