/*
 * Extension methods that classify a BACnetObjectType. IsBinary returns true only for the binary
 * input, output and value types. IsMultistate returns true only for the multistate input, output
 * and value types. Any other value, including analog types, falls through to false.
 */
using System;

namespace Welrevio.BO.Drivers.BACnet
{
    public static class BACnetObjectTypeOperations
    {
        public static Boolean IsBinary(this BACnetObjectType self)
        {
            switch (self)
            {
                case BACnetObjectType.OBJ_BINARY_INPUT:
                case BACnetObjectType.OBJ_BINARY_OUTPUT:
                case BACnetObjectType.OBJ_BINARY_VALUE:
                    return true;
            }

            return false;
        }

        public static Boolean IsMultistate(this BACnetObjectType self)
        {
            switch (self)
            {
                case BACnetObjectType.OBJ_MULTISTATE_INPUT:
                case BACnetObjectType.OBJ_MULTISTATE_OUTPUT:
                case BACnetObjectType.OBJ_MULTISTATE_VALUE:
                    return true;
            }

            return false;
        }
    }
}
