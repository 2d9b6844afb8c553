namespace SELTEVIA.Hsms.SECSII
{
    /// <summary>
    /// Both covers messages that either side may send.
    /// </summary>
    public enum MessageDirection
    {
        /// <summary>
        /// Product, Production System ...
        /// </summary>
        FromEquipment,

        /// <summary>
        /// Host, Manufacturing Execution System, Factory Execution System ...
        /// </summary>
        FromHost,

        /// <summary>
        /// 양쪽에서 다 보낼수 있다.
        /// </summary>
        Both
    }
}
