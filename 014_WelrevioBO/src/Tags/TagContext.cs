/*
 * Pairs an integer identifier with a name for one tag context.
 */
using System;
namespace Welrevio.BO.Tags
{
    public class TagContext
    {
        public Int32 Id { get; set; }
        public String Name { get; set; }
    }
}
