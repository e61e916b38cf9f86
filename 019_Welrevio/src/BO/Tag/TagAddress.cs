/*
 * Turns a driver's address text into a typed TagAddress and classifies it as a PlcObjectType.
 * GetTagAddress picks the parser from the driver name. Each Parse stores the raw text in
 * AddressAsText, then a private UpdateAddress splits it into fields and sets PlcObjectType from
 * lookup lists, falling back to None when parsing throws. BacNetTagAddress instead classifies from
 * a DeviceObject's type code and commandable flag. EmptyTagAddress stands for having no address.
 */
using System;
using System.Runtime.Serialization;
using System.ServiceModel;

using Welrevio.BO.Driver;

namespace Welrevio.BO.Tag
{
    [KnownType(typeof(EmptyTagAddress))]
    [KnownType(typeof(Zp2400TagAddress))]
    [KnownType(typeof(Zp3600TagAddress))]
    [KnownType(typeof(BacNetTagAddress))]
    public abstract class TagAddress
    {
        /// <summary>
        /// This shared instance is what GetTagAddress returns for blank text or an unhandled
        /// driver, so GetTagAddress never returns null.
        /// </summary>
        private static TagAddress _empty = new EmptyTagAddress();

        public static TagAddress Empty
        {
            get
            {
                return _empty;
            }
        }

        public TagAddress() { }

        /// <summary>
        /// Returns Empty for a null or empty address before driverName is read, so a null
        /// driverName throws only when an address is given. Only VPIWNS24 and VPIWNS36 reach a
        /// parser. Every other name, VPIWNBCN and VPIWNDUM included, yields Empty.
        /// </summary>
        public static TagAddress GetTagAddress(string driverName, string address, DeviceObject tagStatus)
        {
            if (string.IsNullOrEmpty(address))
            {
                return Empty;
            }

            // Upper-casing the name makes the match ignore case, so 'vpiwns24' selects the ZP2400
            // parser.
            switch (driverName.ToUpper())
            {
                case DriverName.VPIWNS24:
                    return Zp2400TagAddress.Parse(address);
                case DriverName.VPIWNS36:
                    return Zp3600TagAddress.Parse(address);
            }

            return Empty;
        }

        private string _addressAsText;

        public string AddressAsText
        {
            get { return _addressAsText; }
            set { _addressAsText = value; }
        }

        /// <summary>
        /// Only subclasses set this, while parsing. A new or Empty address keeps the default, None.
        /// </summary>
        public PlcObjectType PlcObjectType { get; protected set; }
    }

    public class EmptyTagAddress : TagAddress
    {
        public EmptyTagAddress() : base() { }
    }

    public class BacNetTagAddress : TagAddress
    {
        private DeviceObject _tagStatus;

        public BacNetTagAddress() : base() { }

        /// <summary>
        /// Stores tagStatus before calling UpdateAddress, because the private UpdateAddress reads
        /// it.
        /// </summary>
        public static BacNetTagAddress Parse(string address, DeviceObject tagStatus)
        {
            BacNetTagAddress tagAddress = new BacNetTagAddress();
            tagAddress._tagStatus = tagStatus;
            tagAddress.AddressAsText = address;
            tagAddress.UpdateAddress();
            
            return tagAddress;
        }
    
        public string ObjTyp
        {
            get;
            private set;
        }

        private void UpdateAddress()
        {
            this.PlcObjectType = PlcObjectType.None;
            UpdateAddress(_tagStatus);
        }

        /// <summary>
        /// Classifies by the type code. An analog value becomes Setpoint when commandable and
        /// AnalogValue otherwise, inputs and pulse converters become Measure, outputs become
        /// ControlPoint, and other codes stay None. A null tagStatus or ObjectId throws inside the
        /// try, and the catch traces it and leaves None. For example, type 2 with commandable false
        /// gives AnalogValue.
        /// </summary>
        public void UpdateAddress(DeviceObject tagStatus)
        {
            this.PlcObjectType = PlcObjectType.None;
            try
            {
                switch ((BacstacObjectType)tagStatus.ObjectId.Type)
                {
                    case BacstacObjectType.OBJ_ANALOG_VALUE:
                        if (tagStatus.commandable == true)
                        {
                            PlcObjectType = PlcObjectType.Setpoint;
                        }
                        else
                        {
                            PlcObjectType = PlcObjectType.AnalogValue;
                        }
                        break;
                    case BacstacObjectType.OBJ_ANALOG_INPUT:
                    case BacstacObjectType.OBJ_BINARY_INPUT:
                    case BacstacObjectType.OBJ_MULTISTATE_INPUT:
                    case BacstacObjectType.OBJ_PULSE_CONVERTER:
                        PlcObjectType = PlcObjectType.Measure;
                        break;
                    case BacstacObjectType.OBJ_ANALOG_OUTPUT:
                    case BacstacObjectType.OBJ_BINARY_OUTPUT:
                    case BacstacObjectType.OBJ_MULTISTATE_OUTPUT:
                        PlcObjectType = PlcObjectType.ControlPoint;
                        break;
                    default:
                        break;
                }
            }
            catch (Exception exc)
            {
                System.Diagnostics.Trace.WriteLine(exc.Message);
                PlcObjectType = PlcObjectType.None;
            }
        }
    }

    public class Zp2400TagAddress : TagAddress
    {
        public Zp2400TagAddress() : base() { }

        public static Zp2400TagAddress Parse(string address)
        {
            Zp2400TagAddress tagAddress = new Zp2400TagAddress();
            tagAddress.AddressAsText = address;
            tagAddress.UpdateAddress();
            
            return tagAddress;
        }
        
        /// <summary>
        /// Reads fixed positions: characters 0 to 2 become US, character 3 becomes ObjTyp, and
        /// characters 4 and 5 become MFA. Text shorter than six characters throws, and the catch
        /// blanks all three fields and leaves None. For example, 'XYZA12' gives US 'XYZ', ObjTyp
        /// 'A', MFA '12' and Measure.
        /// </summary>
        private void UpdateAddress()
        {
            try
            {
                this.US = AddressAsText.Substring(0, 3);
                this.ObjTyp = AddressAsText.Substring(3, 1);
                this.MFA = AddressAsText.Substring(4, 2);
                this.PlcObjectType = PlcObjectType.None;
                // The commas make each lookup match only a whole list entry, and the match is
                // case-sensitive, so 'M' is a ControlPoint while 'm' is a Setpoint. No letter
                // appears in two lists, so at most one branch applies, and any other letter stays
                // None.
                string s = string.Format(",{0},", this.ObjTyp);
                if (",I,j,e,m,o,k,".IndexOf(s) > -1)
                {
                    PlcObjectType = PlcObjectType.Setpoint;
                }
                if (",A,D,H,Y,".IndexOf(s) > -1)
                {
                    PlcObjectType = PlcObjectType.Measure;
                }
                if (",C,P,B,M,".IndexOf(s) > -1)
                {
                    PlcObjectType = PlcObjectType.ControlPoint;
                }
            }
            catch (Exception exc)
            {
                System.Diagnostics.Trace.WriteLine(exc.Message);
                US = "";
                ObjTyp = "";
                MFA = "";
                PlcObjectType = PlcObjectType.None;
            }
        }

        public string US
        {
            get;
            private set;
        }

        public string ObjTyp
        {
            get;
            private set;
        }

        public string MFA
        {
            get;
            private set;
        }
    }

    public class Zp3600TagAddress : TagAddress
    {
        public Zp3600TagAddress() : base() { }

        public static Zp3600TagAddress Parse(string address)
        {
            Zp3600TagAddress tagAddress = new Zp3600TagAddress();
            tagAddress.AddressAsText = address;
            tagAddress.UpdateAddress();
            
            return tagAddress;
        }

        /// <summary>
        /// Splits on underscores and takes the third part as ObjTyp, ignoring any later parts. With
        /// fewer than three parts, ObjTyp stays null and the type stays None. For example,
        /// 'x_y_AO_z' gives ControlPoint and 'x_y_NDA' gives Measure. A null AddressAsText throws,
        /// and the catch leaves None.
        /// </summary>
        private void UpdateAddress()
        {
            try
            {
                string[] parts = AddressAsText.Split('_');
                PlcObjectType = PlcObjectType.None;
                if (parts.Length >= 3)
                {
                    ObjTyp = parts[2];
                    // The commas stop partial matches, so 'N' matches nothing even though the
                    // entry 'NDA' contains it. Lowercase codes match no entry.
                    string s = string.Format(",{0},", ObjTyp);
                    if (",AI,BI,BN,CI,DA,NDA,TO,HR,".IndexOf(s) > -1)
                    {
                        PlcObjectType = PlcObjectType.Measure;
                    }
                    if (",AO,CFB,DO,".IndexOf(s) > -1)
                    {
                        PlcObjectType = PlcObjectType.ControlPoint;
                    }
                }
            }
            catch (Exception exc)
            {
                System.Diagnostics.Trace.WriteLine(exc.Message);
                PlcObjectType = PlcObjectType.None;
            }
        }

        public string ObjTyp
        {
            get;
            private set;
        }
    }
}
