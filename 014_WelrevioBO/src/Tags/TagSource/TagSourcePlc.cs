namespace Welrevio.BO.Tags.TagSource
{
    public class TagSourcePlc : TagSource
    {
        public static TagSourcePlc Empty { get { return _empty; } }
        private static TagSourcePlc _empty = new TagSourcePlc();

        /// <summary>
        /// Gets or sets the VPI id
        /// </summary>
        public int Vpi { get; set; }

        /// <summary>
        /// Gets or sets the tag address
        /// </summary>
        public string Address { get; set; }

        /// <summary>
        /// Gets or set the plc
        /// </summary>
        public string Plc { get; set; }
    }
}
