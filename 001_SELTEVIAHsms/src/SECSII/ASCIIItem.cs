namespace SELTEVIA.Hsms.SECSII
{
    #region using

    using System;
    using System.Collections.Generic;

    #endregion

    /// <summary>
    /// SECS ASCII Item
    /// </summary>
    [Serializable()]
    public class ASCIIItem : SecsItem
    {
        #region  Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="name">SECS item name</param>
        /// <param name="encoding">ASCII character encoding</param>
        /// <param name="value">ASCII item value</param>
        public ASCIIItem(string name, CharacterEncoding encoding, string value)
        {
            this.Name = name;
            this.FormatCode = ItemFormatCode.A;
            this.FixedCount = false;
            this.CharacterEncoding = encoding;
            this.Items = new SecsItemCollection();
            this.Value = value;
            this.ErrorDescription = string.Empty;
            this.ItemDictionary = new Dictionary<string, string>();
            // Validate runs before ClearErrorDescription, so any error text it records is wiped
            // before construction returns; the item is built even when the value fails validation.
            Validate();
            ClearErrorDescription();
            // The count comes from the encoded byte length rather than the character length, so a
            // multi-byte character counts as more than one. Value must not be null here, or
            // GetBytes throws.
            this._count = this.encoding.GetBytes(value).Length;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="name">SECS item name</param>
        /// <param name="encoding">ASCII character encoding</param>
        /// <param name="value">ASCII item value</param>
        /// <param name="length">SECS item length</param>
        public ASCIIItem(string name, CharacterEncoding encoding, string value, int length)
        {
            this.Name = name;
            this.FormatCode = ItemFormatCode.A;
            // Fixed-count items take their count from the caller's length argument and not from
            // the value, so the two may differ.
            this.FixedCount = true;
            this.CharacterEncoding = encoding;
            this.Items = new SecsItemCollection();
            this.Value = value;
            this.ErrorDescription = string.Empty;
            this.ItemDictionary = new Dictionary<string, string>();
            Validate();
            ClearErrorDescription();
            // The length is stored as given, with no check against the byte length of the value.
            this._count = length;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="name">SECS item name</param>
        /// <param name="value">ASCII item value</param>
        /// <param name="length">SECS item length</param>
        public ASCIIItem(string name, string value, int length)
        {
            this.Name = name;
            this.FormatCode = ItemFormatCode.A;
            this.FixedCount = true;
            // With no encoding argument the item uses CharacterEncoding.None, and the count is
            // still the caller's length.
            this.CharacterEncoding = CharacterEncoding.None;
            this.Items = new SecsItemCollection();
            this.Value = value;
            this.ErrorDescription = string.Empty;
            this.ItemDictionary = new Dictionary<string, string>();
            Validate();
            ClearErrorDescription();
            this._count = length;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="name">SECS item name</param>
        /// <param name="value">ASCII item value</param>
        public ASCIIItem(string name, string value)
        {
            this.Name = name;
            this.FormatCode = ItemFormatCode.A;
            this.FixedCount = false;
            this.CharacterEncoding = CharacterEncoding.None;
            this.Items = new SecsItemCollection();
            this.Value = value;
            this.ErrorDescription = string.Empty;
            this.ItemDictionary = new Dictionary<string, string>();
            Validate();
            ClearErrorDescription();
            // As in the encoding constructor, the count is the byte length of the value under the
            // current encoding, and a null value throws here.
            this._count = this.encoding.GetBytes(value).Length;
        }
        #endregion

    }
}
