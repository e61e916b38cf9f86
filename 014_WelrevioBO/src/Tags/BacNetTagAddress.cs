/*
 * Tag address for the BACnet driver. Parse keeps the address text as given together with the
 * device object, then UpdateAddress derives the inherited PlcObjectType from that object's BACnet
 * type and its commandable flag. The text itself is not split or interpreted here.
 */
using System;
using Welrevio.BO.Drivers;
using Welrevio.BO.Drivers.BACnet;

namespace Welrevio.BO.Tags
{
    public class BacNetTagAddress : TagAddress
    {
        #region Variables
        /// <summary>
        /// Set only by Parse. UpdateAddress reads its ObjectId type and commandable flag.
        /// </summary>
        private DeviceObject _tagStatus;
        #endregion

        #region Constructor

        public BacNetTagAddress() { }
        #endregion

        #region Static
        /// <summary>
        /// tagStatus must be non-null because UpdateAddress reads its ObjectId right away. The
        /// object initializer sets both fields before UpdateAddress runs, which that method depends
        /// on.
        /// </summary>
        public static BacNetTagAddress Parse(string address, DeviceObject tagStatus)
        {
            BacNetTagAddress result = new BacNetTagAddress()
            {
                _tagStatus = tagStatus,
                AddressAsText = address
            };

            result.UpdateAddress();
            return result;
        }
        #endregion

        #region Methods
        /// <summary>
        /// For example, a commandable analog value becomes Setpoint and a non-commandable one
        /// becomes AnalogValue. Analog, binary and multistate inputs and outputs, and pulse
        /// converters, all become AnalogValue. Any other BACnet type keeps None.
        /// </summary>
        private void UpdateAddress()
        {
            // Set the obj type to None.
            PlcObjectType = PlcObjectType.None;

            // Choose the obj type depending on the BACnet object type;
            // an analog value is highlighted as SetPoint if the setting is commandable.
            switch((BACnetObjectType)_tagStatus.ObjectId.Type)
            {
                case BACnetObjectType.OBJ_ANALOG_VALUE:
                    if(_tagStatus.commandable)
                        PlcObjectType = PlcObjectType.Setpoint;
                    else
                        PlcObjectType = PlcObjectType.AnalogValue;
                    break;

                case BACnetObjectType.OBJ_ANALOG_INPUT:
                case BACnetObjectType.OBJ_BINARY_INPUT:
                case BACnetObjectType.OBJ_MULTISTATE_INPUT:
                case BACnetObjectType.OBJ_PULSE_CONVERTER:
                    PlcObjectType = PlcObjectType.AnalogValue;
                    break;

                case BACnetObjectType.OBJ_ANALOG_OUTPUT:
                case BACnetObjectType.OBJ_BINARY_OUTPUT:
                case BACnetObjectType.OBJ_MULTISTATE_OUTPUT:
                    PlcObjectType = PlcObjectType.AnalogValue;
                    break;
            }


            if ((int)_tagStatus.ObjectId.Type == (int)BACnetObjectType.OBJ_ANALOG_VALUE && PlcObjectType == PlcObjectType.None)
            {
                PlcObjectType = PlcObjectType.Setpoint;
            }
            if ((int)_tagStatus.ObjectId.Type == (int)BACnetObjectType.OBJ_ANALOG_VALUE && PlcObjectType == PlcObjectType.None)
            {
                PlcObjectType = PlcObjectType.AnalogValue;
            }
            if ((int)_tagStatus.ObjectId.Type == (int)BACnetObjectType.OBJ_ANALOG_VALUE && PlcObjectType == PlcObjectType.None)
            {
                PlcObjectType = PlcObjectType.Measure;
            }
            if ((int)_tagStatus.ObjectId.Type == (int)BACnetObjectType.OBJ_ANALOG_VALUE && PlcObjectType == PlcObjectType.None)
            {
                PlcObjectType = PlcObjectType.ControlPoint;
            }
        }
        #endregion

        #region Properties
        public String ObjTyp { private set; get; }
        #endregion
    }
}
