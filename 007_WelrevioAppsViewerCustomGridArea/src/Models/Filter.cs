/*
 * A named filter offered in a custom-grid filter list.
 */
namespace Welrevio.Apps.Viewer.CustomGrid.Models
{
    public class Filter
    {
        public string Name { get; set; }
    }
}
