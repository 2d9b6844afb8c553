using System;
using System.Windows.Forms;

namespace BRILELIN.Framework.Form
{
    #region Enum
    /// <summary>
    /// BRILELIN_BI인 Icon처럼 3개의 색을 입힐 수 있는지 여부
    /// </summary>
    public enum IconType
    {
        /// <summary>EQ icon처럼 3개칠 가능</summary>
        BRILELIN_BI,
        /// <summary>FullBlack 일색 불가능</summary>
        Black,
        /// <summary>FullGreen 일색 불가능</summary>
        Green,
        /// <summary>FullYellow 일색 불가능</summary>
        Yellow,
        /// <summary>FullRed 일색 불가능</summary>
        Red,
        /// <summary>Yellow + Red</summary>
        Red_Yellow,
        /// <summary>Orange(Red + Yellow + 0) 일색 불가능</summary>
        Orange,
    }

    #endregion Enum
}
