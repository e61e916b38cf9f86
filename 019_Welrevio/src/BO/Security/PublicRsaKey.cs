/*
 * Holds an RSA public key's modulus and exponent as strings and renders them in the RSAKeyValue
 * XML layout that .NET RSA key import reads.
 */
namespace Welrevio.BO.Security
{
    public class PublicRsaKey
    {
        public string Modulus
        { get; set; }

        public string Exponent
        { get; set; }

        public string ToXML
        {
            get
            {
                // Inserts both values as given, without escaping. A null value produces an empty
                // element.
                return string.Format("<RSAKeyValue><Modulus>{0}</Modulus><Exponent>{1}</Exponent></RSAKeyValue>", Modulus, Exponent);
            }
        }
    }
}
