/*
 * How FormValueRequiredAttribute compares the posted field names with the submit button names.
 */
namespace Welrevio.Web.Framework.Controllers {
    public enum FormValueRequirement {
        Equal,
        StartsWith
    }
}
