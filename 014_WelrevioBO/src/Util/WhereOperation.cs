/*
 * Lists comparison and text-matching operations, each tagged through StringValue with a distinct
 * two-letter code. The members have no explicit numbers, so they take 0 to 13 in declaration order
 * and Equal is the default.
 */
namespace Welrevio.BO.Util
{
    public enum WhereOperation
    {
        /// <summary>
        /// Inserting a member shifts the number of every member after it, which changes integers
        /// already stored, while the string codes stay the same.
        /// </summary>
        [StringValue("eq")]
        Equal,
        
        [StringValue("ne")]
        NotEqual,
        
        [StringValue("lt")]
        LessThan,
        
        [StringValue("le")]
        LessThanOrEqual,
        
        [StringValue("gt")]
        GreaterThan,
        
        [StringValue("ge")]
        GreaterThanOrEqual,
        
        [StringValue("bw")]
        BeginsWith,
        
        [StringValue("bn")]
        DoesNotBeginWith,
        
        [StringValue("in")]
        IsIn,
        
        [StringValue("ni")]
        IsNotIn,
        
        [StringValue("ew")]
        EndsWith,
        
        [StringValue("en")]
        DoesNotEndWith,
        
        [StringValue("cn")]
        Contains,
        
        [StringValue("nc")]
        DoesNotContain,     
    }
}
