using System;

namespace Welrevio.BO.Applications
{
    /// <summary>
    /// Describes interface for all type of running application on client side.
    /// </summary>
    public interface IApplication
    {
        String Layout { get; set; }
        TypeApplication TypeApplication { get; set; }
    }
}
