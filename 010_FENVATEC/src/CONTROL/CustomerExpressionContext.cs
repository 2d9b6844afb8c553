/*
 * Adds Int2Hex to the Telerik expression context: "255" yields "0xff", while unparsable text
 * yields an empty string.
 */
namespace FENVATEC.CONTROL
{
    public class CustomerExpressionContext : Telerik.Data.Expressions.ExpressionContext
    {
        public string Int2Hex(string strDecimal)
        {
            int val = 0;
            if (!int.TryParse(strDecimal, out val)) return string.Empty;

            return "0x" + val.ToString("x");
        }

    }
}
