/*
 * Parses tag address text in two PLC address formats and classifies each tag as a setpoint,
 * measure, control point or none. Each Parse stores the text and then splits it: one format by
 * fixed positions, the other by underscores. The object-type part is then looked up in
 * comma-delimited lists.
 */
using System;

namespace Welrevio.BO.Tags
{
    public class EmptyTagAddress : TagAddress
    {
    }

    public class Zp2400TagAddress : TagAddress
    {
        public static Zp2400TagAddress Parse(String address)
        {
            Zp2400TagAddress result = new Zp2400TagAddress();
            result.AddressAsText = address;
            result.UpdateAddress();
            return result;
        }

        public String US { get; private set; }
        public String ObjTyp { get; private set; }
        public String MFA { get; private set; }

        private void UpdateAddress()
        {
            // With fewer than six characters, US, ObjTyp and MFA stay null and the type is None.
            if (AddressAsText.Length < 6)
            {
                PlcObjectType = PlcObjectType.None;
                return;
            }

            // For "ABCDEF", US is "ABC", ObjTyp is "D" (a measure) and MFA is "EF". Characters
            // past the sixth are ignored.
            US = AddressAsText.Substring(0, 3);
            ObjTyp = AddressAsText.Substring(3, 1);
            MFA = AddressAsText.Substring(4, 2);

            PlcObjectType = PlcObjectType.None;

            // Wrapping the code in commas matches only whole list entries. The search is
            // case-sensitive, so "j" matches a setpoint but "J" does not.
            String search = String.Format(",{0},", ObjTyp);

            if (",I,j,e,m,o,k,".IndexOf(search) > -1)
            {
                PlcObjectType = PlcObjectType.Setpoint;
            }

            if (",A,D,H,Y,".IndexOf(search) > -1)
            {
                PlcObjectType = PlcObjectType.Measure;
            }

            if (",C,P,B,M,".IndexOf(search) > -1)
            {
                PlcObjectType = PlcObjectType.ControlPoint;
            }
        }
    }

    public class Zp3600TagAddress : TagAddress
    {
        public static Zp3600TagAddress Parse(String address)
        {
            Zp3600TagAddress result = new Zp3600TagAddress();
            result.AddressAsText = address;
            result.UpdateAddress();
            return result;
        }

        public String ObjTyp { get; private set; }

        private void UpdateAddress()
        {
            // For "X_Y_AI_Z", the third slot "AI" gives Measure. Fewer than three slots leave
            // ObjTyp null.
            String[] slots = AddressAsText.Split(new Char [] { '_'}) ;
            
            PlcObjectType = PlcObjectType.None;

            if (slots.Length < 3)
            {
                return;
            }

            ObjTyp = slots[2];

            String search = String.Format(",{0},", ObjTyp);

            if (",AI,BI,BN,CI,DA,NDA,TO,HR,".IndexOf(search) > -1)
            {
                PlcObjectType = PlcObjectType.Measure;
            }

            if (",AO,CFB,DO,".IndexOf(search) > -1)
            {
                PlcObjectType = PlcObjectType.ControlPoint;
            }
        }
    }
}
