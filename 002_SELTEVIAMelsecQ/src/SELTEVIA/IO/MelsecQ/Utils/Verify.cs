using SELTEVIA.MelsecQ.Melsec;
using System.Collections.Generic;
using System.Linq;

namespace SELTEVIA.IO.MelsecQ.Utils
{
    /// <summary>
    /// Verification methods.
    /// </summary>
    internal static class Verify
    {
        #region [ AreEqual .. ]

        /// <summary>
        /// Assert equal two objects.
        /// </summary>
        /// <param name="a">extendstack test argument.</param>
        /// <param name="b">extendstack test argument.</param>
        public static void AreEqual(bool a, bool b, string eMsg)
        {
            IsTrue(b.Equals(a), eMsg);
        }

        /// <summary>
        /// Assert equal two objects.
        /// </summary>
        /// <param name="a">extendstack test argument.</param>
        /// <param name="b">extendstack test argument.</param>
        public static void AreEqual(byte a, byte b, string eMsg)
        {
            IsTrue(b.Equals(a), eMsg);
        }

        /// <summary>
        /// Assert equal two objects.
        /// </summary>
        /// <param name="a">extendstack test argument.</param>
        /// <param name="b">extendstack test argument.</param>
        public static void AreEqual(char a, char b, string eMsg)
        {
            IsTrue(b.Equals(a), eMsg);
        }

        /// <summary>
        /// Assert equal two objects.
        /// </summary>
        /// <param name="a">extendstack test argument.</param>
        /// <param name="b">extendstack test argument.</param>
        public static void AreEqual(decimal a, decimal b, string eMsg)
        {
            IsTrue(b.Equals(a), eMsg);
        }

        /// <summary>
        /// Assert equal two objects.
        /// </summary>
        /// <param name="a">extendstack test argument.</param>
        /// <param name="b">extendstack test argument.</param>
        public static void AreEqual(double a, double b, string eMsg)
        {
            IsTrue(b.Equals(a), eMsg);
        }

        /// <summary>
        /// Assert equal two objects.
        /// </summary>
        /// <param name="a">extendstack test argument.</param>
        /// <param name="b">extendstack test argument.</param>
        public static void AreEqual(float a, float b, string eMsg)
        {
            IsTrue(b.Equals(a), eMsg);
        }

        /// <summary>
        /// Assert equal two objects.
        /// </summary>
        /// <param name="a">extendstack test argument.</param>
        /// <param name="b">extendstack test argument.</param>
        public static void AreEqual(long a, long b, string eMsg)
        {
            IsTrue(b.Equals(a), eMsg);
        }

        /// <summary>
        /// Assert equal two objects.
        /// </summary>
        /// <param name="a">extendstack test argument.</param>
        /// <param name="b">extendstack test argument.</param>
        public static void AreEqual(sbyte a, sbyte b, string eMsg)
        {
            IsTrue(b.Equals(a), eMsg);
        }

        /// <summary>
        /// Assert equal two objects.
        /// </summary>
        /// <param name="a">extendstack test argument.</param>
        /// <param name="b">extendstack test argument.</param>
        public static void AreEqual(short a, short b, string eMsg)
        {
            IsTrue(b.Equals(a), eMsg);
        }

        /// <summary>
        /// Assert equal two objects.
        /// </summary>
        /// <param name="a">extendstack test argument.</param>
        /// <param name="b">extendstack test argument.</param>
        public static void AreEqual(uint a, uint b, string eMsg)
        {
            IsTrue(b.Equals(a), eMsg);
        }

        /// <summary>
        /// Assert equal two objects.
        /// </summary>
        /// <param name="a">extendstack test argument.</param>
        /// <param name="b">extendstack test argument.</param>
        public static void AreEqual(ulong a, ulong b, string eMsg)
        {
            IsTrue(b.Equals(a), eMsg);
        }

        /// <summary>
        /// Assert equal two objects.
        /// </summary>
        /// <param name="a">extendstack test argument.</param>
        /// <param name="b">extendstack test argument.</param>
        public static void AreEqual(ushort a, ushort b, string eMsg)
        {
            IsTrue(b.Equals(a), eMsg);
        }
        #endregion

        #region [ AreNotEqual .. ]

        /// <summary>
        /// Assert not equal two objects.
        /// </summary>
        /// <param name="a">extendstack Test argument.</param>
        /// <param name="b">extendstack Test argument.</param>
        public static void AreNotEqual(bool a, bool b, string eMsg)
        {
            IsFalse(b.Equals(a), eMsg);
        }

        /// <summary>
        /// Assert not equal two objects.
        /// </summary>
        /// <param name="a">extendstack Test argument.</param>
        /// <param name="b">extendstack Test argument.</param>
        public static void AreNotEqual(byte a, byte b, string eMsg)
        {
            IsFalse(b.Equals(a), eMsg);
        }

        /// <summary>
        /// Assert not equal two objects.
        /// </summary>
        /// <param name="a">extendstack Test argument.</param>
        /// <param name="b">extendstack Test argument.</param>
        public static void AreNotEqual(char a, char b, string eMsg)
        {
            IsFalse(b.Equals(a), eMsg);
        }

        /// <summary>
        /// Assert not equal two objects.
        /// </summary>
        /// <param name="a">extendstack Test argument.</param>
        /// <param name="b">extendstack Test argument.</param>
        public static void AreNotEqual(decimal a, decimal b, string eMsg)
        {
            IsFalse(b.Equals(a), eMsg);
        }

        /// <summary>
        /// Assert not equal two objects.
        /// </summary>
        /// <param name="a">extendstack Test argument.</param>
        /// <param name="b">extendstack Test argument.</param>
        public static void AreNotEqual(double a, double b, string eMsg)
        {
            IsFalse(b.Equals(a), eMsg);
        }

        /// <summary>
        /// Assert not equal two objects.
        /// </summary>
        /// <param name="a">extendstack Test argument.</param>
        /// <param name="b">extendstack Test argument.</param>
        public static void AreNotEqual(float a, float b, string eMsg)
        {
            IsFalse(b.Equals(a), eMsg);
        }

        /// <summary>
        /// Assert not equal two objects.
        /// </summary>
        /// <param name="a">extendstack Test argument.</param>
        /// <param name="b">extendstack Test argument.</param>
        public static void AreNotEqual(long a, long b, string eMsg)
        {
            IsFalse(b.Equals(a), eMsg);
        }

        /// <summary>
        /// Assert not equal two objects.
        /// </summary>
        /// <param name="a">extendstack Test argument.</param>
        /// <param name="b">extendstack Test argument.</param>
        public static void AreNotEqual(sbyte a, sbyte b, string eMsg)
        {
            IsFalse(b.Equals(a), eMsg);
        }

        /// <summary>
        /// Assert not equal two objects.
        /// </summary>
        /// <param name="a">extendstack Test argument.</param>
        /// <param name="b">extendstack Test argument.</param>
        public static void AreNotEqual(short a, short b, string eMsg)
        {
            IsFalse(b.Equals(a), eMsg);
        }

        /// <summary>
        /// Assert not equal two objects.
        /// </summary>
        /// <param name="a">extendstack Test argument.</param>
        /// <param name="b">extendstack Test argument.</param>
        public static void AreNotEqual(uint a, uint b, string eMsg)
        {
            IsFalse(b.Equals(a), eMsg);
        }

        /// <summary>
        /// Assert not equal two objects.
        /// </summary>
        /// <param name="a">extendstack Test argument.</param>
        /// <param name="b">extendstack Test argument.</param>
        public static void AreNotEqual(ulong a, ulong b, string eMsg)
        {
            IsFalse(b.Equals(a), eMsg);
        }

        /// <summary>
        /// Assert not equal two objects.
        /// </summary>
        /// <param name="a">extendstack Test argument.</param>
        /// <param name="b">extendstack Test argument.</param>
        public static void AreNotEqual(ushort a, ushort b, string eMsg)
        {
            IsFalse(b.Equals(a), eMsg);
        }
        #endregion

        #region [ IsTrue-IsFalse .. ]

        /// <summary>
        /// If not true occure error.
        /// </summary>
        /// <param name="a">extendstack Test argument.</param>
        public static void IsTrue(bool a, string eMsg)
        {
            if (!a) throw new MelsecQException(eMsg);
        }

        /// <summary>
        /// If not false occure error.
        /// </summary>
        /// <param name="a">extendstack Test argument.</param>
        public static void IsFalse(bool a, string eMsg)
        {
            if (a) throw new MelsecQException(eMsg);
        }

        #endregion

        #region [ IsNull-IsNotNull .. ]

        /// <summary>
        /// Assert null object.
        /// </summary>
        /// <param name="a">object</param>
        ///<returns>object</returns>  
        public static T IsNull<T>(object a, string eMsg)
        {
            // Passes only when a is null and then returns default(T) from the cast.
            if (a != null) throw new MelsecQException(eMsg);
            return (T)a;
        }

        /// <summary>
        /// Assert null object.
        /// </summary>
        /// <param name="a">object</param>
        public static void IsNull(object a, object b, string eMsg)
        {
            // Throws only when both are non-null; one null is enough to pass.
            if (a != null && b != null) throw new MelsecQException(eMsg);
        }

        /// <summary>
        /// Assert not null object.
        /// </summary>
        /// <param name="a">object</param>
        ///<returns>object</returns>  
        public static T IsNotNull<T>(object a, string eMsg)
        {
            if (a == null) throw new MelsecQException(eMsg);
            return (T)a;
        }

        /// <summary>
        /// Assert not null object.
        /// </summary>
        /// <param name="a">object</param>
        public static void IsNotNull(object a, string eMsg)
        {
            if (a == null) throw new MelsecQException(eMsg);
        }

        /// <summary>
        /// Assert not null object.
        /// </summary>
        /// <param name="a">object</param>
        public static void IsNotNull(object a, object b, string eMsg)
        {
            // Throws only when both are null; one non-null value is enough to pass.
            if (a == null && b == null) throw new MelsecQException(eMsg);
        }

        /// <summary>
        /// Assert type check.
        /// </summary>
        /// <param name="a">object</param>
        /// <param name="b">object</param>
        public static void IsTypeEquals(object a, object b, string eMsg)
        {
            // Compares runtime types exactly, so a subclass does not match its base; a null
            // argument throws NullReferenceException.
            if (!(a.GetType()).Equals(b.GetType())) throw new MelsecQException(eMsg);
        }

        #endregion

        #region [ range check .. ]

        /// <summary>
        /// byte range check.
        /// </summary>
        public static void IsRangeIn(byte v, byte min, byte max, string eMsg)
        {
            if (v < min || v > max) throw new MelsecQException(eMsg);
        }

        /// <summary>
        /// char range check.
        /// </summary>
        public static void IsRangeIn(char v, char min, char max, string eMsg)
        {
            if (v < min || v > max) throw new MelsecQException(eMsg);
        }

        /// <summary>
        /// decimal range check.
        /// </summary>
        public static void IsRangeIn(decimal v, decimal min, decimal max, string eMsg)
        {
            if (v < min || v > max) throw new MelsecQException(eMsg);
        }

        /// <summary>
        /// double range check.
        /// </summary>
        public static void Check(double v, double min, double max, string eMsg)
        {
            // Unlike the other range checks this double version is named Check, so IsRangeIn calls
            // with doubles bind to another overload.
            if (v < min || v > max) throw new MelsecQException(eMsg);
        }

        /// <summary>
        /// float range check.
        /// </summary>
        public static void IsRangeIn(float v, float min, float max, string eMsg)
        {
            if (v < min || v > max) throw new MelsecQException(eMsg);
        }

        /// <summary>
        /// long range check.
        /// </summary>
        public static void IsRangeIn(long v, long min, long max, string eMsg)
        {
            if (v < min || v > max) throw new MelsecQException(eMsg);
        }

        /// <summary>
        /// sbyte range check.
        /// </summary>
        public static void IsRangeIn(sbyte v, sbyte min, sbyte max, string eMsg)
        {
            if (v < min || v > max) throw new MelsecQException(eMsg);
        }

        /// <summary>
        /// uint range check.
        /// </summary>
        public static void IsRangeIn(uint v, uint min, uint max, string eMsg)
        {
            if (v < min || v > max) throw new MelsecQException(eMsg);
        }

        /// <summary>
        /// ulong range check.
        /// </summary>
        public static void IsRangeIn(ulong v, ulong min, ulong max, string eMsg)
        {
            if (v < min || v > max) throw new MelsecQException(eMsg);
        }

        /// <summary>
        /// ushort range check.
        /// </summary>
        public static void IsRangeIn(ushort v, ushort min, ushort max, string eMsg)
        {
            if (v < min || v > max) throw new MelsecQException(eMsg);
        }

        #endregion

        #region [ exist and notexist .. ]

        /// <summary>
        /// list string key Ĺ¸ŔÔŔÇ List - Áßşą ĂĽĹ© ŔÖŔ¸¸é ĽöÇŕ ľČÇÔ
        /// </summary>
        /// <param name="list"> String ListŔÎŔÚ </param>
        /// <param name="key">  °Ë»ö°ŞŔÎŔÚ </param>
        public static void IsExist(List<string> list, string key, string eMsg)
        {
            // Throws when the key is already present, so it passes only for a new key.
            IsFalse(list.Contains(key), eMsg);
        }

        /// <summary>
        /// list int key Ĺ¸ŔÔŔÇ List - Áßşą ĂĽĹ© ŔÖŔ¸¸é ĽöÇŕ ľČÇÔ
        /// </summary>
        /// <param name="list"> List ŔÎŔÚ </param>
        /// <param name="key">  °Ë»ö°ŞŔÎŔÚ </param>
        public static void IsExist(List<int> list, int key, string eMsg)
        {
            IsFalse(list.Contains(key), eMsg);
        }

        /// <summary>
        /// list string key Ĺ¸ŔÔŔÇ List - Áßşą ĂĽĹ© ŔÖŔ¸¸é ĽöÇŕ ľČÇÔ
        /// </summary>
        /// <param name="list"> List ŔÎŔÚ </param>
        /// <param name="key">  °Ë»ö°ŞŔÎŔÚ </param>
        public static void IsNotExist(List<string> list, string key, string eMsg)
        {
            // Throws when the key is absent, so it passes only when the key is already in the
            // list.
            IsTrue(list.Contains(key), eMsg);
        }

        /// <summary>
        /// list int key Ĺ¸ŔÔŔÇ List - Áßşą ĂĽĹ© ŔÖŔ¸¸é ĽöÇŕ ľČÇÔ
        /// </summary>
        /// <param name="list"> List ŔÎŔÚ </param>
        /// <param name="key">  °Ë»ö°ŞŔÎŔÚ </param>
        public static void IsNotExist(List<int> list, int key, string eMsg)
        {
            IsTrue(list.Contains(key), eMsg);
        }

        #endregion

    }
}
