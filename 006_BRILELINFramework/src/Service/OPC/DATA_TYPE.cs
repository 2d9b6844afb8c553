/*
 * Lists OPC value types; Unknown comes first, so it is the default value.
 */
namespace BRILELIN.Framework.Service.OPC
{
    /// <summary>
    /// OPC data type
    /// </summary>
    public enum DATA_TYPE
    {
        Unknown,
        Boolean,
        UInt16,
        UInt16Array,
        UInt32,
        Single,
        Double,
        DateTime,
    }
}
