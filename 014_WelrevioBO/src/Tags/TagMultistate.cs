namespace Welrevio.BO.Tags
{
    /// <summary>
    /// handle when returning text for binary point || multi state text
    /// </summary>
    public class TagMultistate
    {
        /// <summary>
        /// state index
        /// </summary>
        public int Id { get; set; }
        /// <summary>
        /// the text for that state
        /// </summary>
        public string Name { get; set; }
    }
}
