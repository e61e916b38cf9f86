/*
 * What a print of a grid shows in its heading: the template (the app), the instance printed and its filter options.
 */
namespace Welrevio.Web.Framework.Models {
    public class Print {
        public string TemplateName { get; set; }
        public string InstanceName { get; set; }
        public string FilterOptions { get; set; }
    }
}
