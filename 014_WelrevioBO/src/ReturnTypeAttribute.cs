/*
 * An attribute for methods and classes that records a Type in info. The constructor sets it, and
 * the public setter can replace it.
 */
using System;

namespace Welrevio.BO
{
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Class)]
    public class ReturnTypeAttribute : Attribute
    {
        public Type info { get; set; }
        public ReturnTypeAttribute(Type type)
        {
            this.info = type;
        }}
}
