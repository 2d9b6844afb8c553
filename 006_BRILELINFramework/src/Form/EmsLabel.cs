using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace BRILELIN.Framework.Form
{
    #region Enum
    /// <summary>
    /// 진행 비율 조각
    /// </summary>
    public enum Ratio
    {
        /// <summary>0%</summary>
        [Description("0 %")]
        Ratio_0 = 0,
        /// <summary>10%</summary>
        [Description("10 %")]
        Ratio_10,
        /// <summary>20%</summary>
        [Description("20 %")]
        Ratio_20,
        /// <summary>30%</summary>
        [Description("30 %")]
        Ratio_30,
        /// <summary>40%</summary>
        [Description("40 %")]
        Ratio_40,
        /// <summary>50%</summary>
        [Description("50 %")]
        Ratio_50,
        /// <summary>60%</summary>
        [Description("60 %")]
        Ratio_60,
        /// <summary>70%</summary>
        [Description("70 %")]
        Ratio_70,
        /// <summary>80%</summary>
        [Description("80 %")]
        Ratio_80,
        /// <summary>90%</summary>
        [Description("90 %")]
        Ratio_90,
        /// <summary>100%</summary>
        [Description("100 %")]
        Ratio_100,
    }

    /// <summary>
    /// Status Bar Type
    /// </summary>
    public enum StatusBarType
    {
        /// <summary>간단한 Status Bar</summary>
        Simple,
        /// <summary>자세한 Status Bar</summary>
        Detail,
    }
    #endregion Enum
}
