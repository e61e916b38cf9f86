using System.Web.Routing;
using System.ComponentModel.Composition;

namespace Welrevio.Apps.Core.Mvc
{
    /// <summary>
    /// Interface per gli attributi del modello
    /// </summary>
    public interface IModelAttribute
    {
        /// <summary>
        /// Nome dell'attributo
        /// </summary>
        string Name { get; }
    }
    /// <summary>
    /// Tipo di colore
    /// </summary>
    public enum TypeRangeColorEnum
    {
        /// <summary>
        /// Values start at 1, so a default-zero field matches no member.
        /// </summary>
        ZONE = 1,

        SEVERITY = 2
    }
    /// <summary>
    /// Tipo di giustificazione della colonna
    /// </summary>
    public enum TypeColumnEnum
    {
        /// <summary>
        /// Values start at 1, so zero means unset.
        /// </summary>
        TEXT = 1,

        DATETIME = 2
    }
}
