/*
 * Plain settable properties with no behaviour, holding a name, an integer value, a checked flag
 * and a width.
 */
namespace Welrevio.BO.WebControls.CheckedListBoxColumn
{
    public class CheckedListBoxColumn
    {
        public string Name { get; set; }
        public int Value { get; set; }
        public bool IsChecked { get; set; }
        public int Width { get; set; }
    }
}
