namespace Welrevio.BO.Tags
{
    /// <summary>
    /// Describes a ZP2400 time scheduler
    /// </summary>
    public class Zp2400TimeScheduler : TimeScheduler
    {
        public Zp2400TimeScheduler()
        {
            Disciminator = TimeSchedulerDisciminator.Zp2400;
        }

        /// <summary>
        /// Gets or sets the server
        /// </summary>
        public string Server { get; set; }

        /// <summary>
        /// Gets or sets the U S
        /// </summary>
        public string US { get; set; }

        /// <summary>
        /// Gets or sets the MFA
        /// </summary>
        public string MFA { get; set; }

        /// <summary>
        /// Gets or sets the VPI
        /// </summary>
        public string VPI { get; set; }

        /// <summary>
        /// Gets or sets the TEL
        /// </summary>
        public string TEL { get; set; }

        /// <summary>
        /// Gets or sets the WRITE
        /// </summary>
        public string WRITE { get; set; }

        /// <summary>
        /// Gets or sets the ANSW 0
        /// </summary>
        public string ANSW0 { get; set; }

        /// <summary>
        /// Gets or sets the ANSW 1
        /// </summary>
        public string ANSW1 { get; set; }

        /// <summary>
        /// Gets or sets the ANSW 2
        /// </summary>
        public string ANSW2 { get; set; }

        /// <summary>
        /// Gets or sets the ANSW 3
        /// </summary>
        public string ANSW3 { get; set; }

        /// <summary>
        /// Gets or sets the ANSW 4
        /// </summary>
        public string ANSW4 { get; set; }

        /// <summary>
        /// Clears all the properties
        /// </summary>
        public void Clear()
        {
            Server = string.Empty;
            US = string.Empty;
            MFA = string.Empty;
            VPI = string.Empty;
            TEL = string.Empty;
            WRITE = string.Empty;
            ANSW0 = string.Empty;
            ANSW1 = string.Empty;
            ANSW2 = string.Empty;
            ANSW3 = string.Empty;
            ANSW4 = string.Empty;
        }
    }
}
