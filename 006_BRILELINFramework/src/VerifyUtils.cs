/*
 * Static guard checks that raise a BRILELINException when a condition fails. They cover value
 * equality and inequality for each numeric type plus bool and char, boolean tests, null tests,
 * exact-type tests, inclusive range tests and membership tests on string or int lists. The
 * equality and membership checks reduce to IsTrue or IsFalse; the null, type and range checks
 * throw directly.
 */
using BRILELIN;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BRILELIN.Framework
{
    /// <summary>
    /// Assertion helpers. Every failed check throws BRILELINException carrying eMsg and returns nothing.
    /// </summary>
    static class VerifyUtils
    {
        #region AreEqual
        /// <summary>
        /// Equality goes through the type's Equals, so for double and float NaN equals NaN and 0.0
        /// equals -0.0. There is no int overload: two int arguments bind to the long overload, and
        /// mixed float and double arguments bind to double.
        /// </summary>
        public static void AreEqual(bool a, bool b, string eMsg, Exception innerExctption = null) => IsTrue(b.Equals(a), eMsg);
        public static void AreEqual(byte a, byte b, string eMsg, Exception innerExctption = null) => IsTrue(b.Equals(a), eMsg);
        public static void AreEqual(char a, char b, string eMsg, Exception innerExctption = null) => IsTrue(b.Equals(a), eMsg);
        public static void AreEqual(decimal a, decimal b, string eMsg, Exception innerExctption = null) => IsTrue(b.Equals(a), eMsg);
        public static void AreEqual(double a, double b, string eMsg, Exception innerExctption = null) => IsTrue(b.Equals(a), eMsg);
        public static void AreEqual(float a, float b, string eMsg, Exception innerExctption = null) => IsTrue(b.Equals(a), eMsg);
        public static void AreEqual(long a, long b, string eMsg, Exception innerExctption = null) => IsTrue(b.Equals(a), eMsg);
        public static void AreEqual(sbyte a, sbyte b, string eMsg, Exception innerExctption = null) => IsTrue(b.Equals(a), eMsg);
        public static void AreEqual(short a, short b, string eMsg, Exception innerExctption = null) => IsTrue(b.Equals(a), eMsg);
        public static void AreEqual(uint a, uint b, string eMsg, Exception innerExctption = null) => IsTrue(b.Equals(a), eMsg);
        public static void AreEqual(ulong a, ulong b, string eMsg, Exception innerExctption = null) => IsTrue(b.Equals(a), eMsg);
        public static void AreEqual(ushort a, ushort b, string eMsg, Exception innerExctption = null) => IsTrue(b.Equals(a), eMsg);
        #endregion

        #region AreNotEqual
        /// <summary>
        /// Throws when the two values are equal by Equals, so two NaN doubles fail this check.
        /// </summary>
        public static void AreNotEqual(bool a, bool b, string eMsg, Exception innerExctption = null) => IsFalse(b.Equals(a), eMsg);
        public static void AreNotEqual(byte a, byte b, string eMsg, Exception innerExctption = null) => IsFalse(b.Equals(a), eMsg);
        public static void AreNotEqual(char a, char b, string eMsg, Exception innerExctption = null) => IsFalse(b.Equals(a), eMsg);
        public static void AreNotEqual(decimal a, decimal b, string eMsg, Exception innerExctption = null) => IsFalse(b.Equals(a), eMsg);
        public static void AreNotEqual(double a, double b, string eMsg, Exception innerExctption = null) => IsFalse(b.Equals(a), eMsg);
        public static void AreNotEqual(float a, float b, string eMsg, Exception innerExctption = null) => IsFalse(b.Equals(a), eMsg);
        public static void AreNotEqual(long a, long b, string eMsg, Exception innerExctption = null) => IsFalse(b.Equals(a), eMsg);
        public static void AreNotEqual(sbyte a, sbyte b, string eMsg, Exception innerExctption = null) => IsFalse(b.Equals(a), eMsg);
        public static void AreNotEqual(short a, short b, string eMsg, Exception innerExctption = null) => IsFalse(b.Equals(a), eMsg);
        public static void AreNotEqual(uint a, uint b, string eMsg, Exception innerExctption = null) => IsFalse(b.Equals(a), eMsg);
        public static void AreNotEqual(ulong a, ulong b, string eMsg, Exception innerExctption = null) => IsFalse(b.Equals(a), eMsg);
        public static void AreNotEqual(ushort a, ushort b, string eMsg, Exception innerExctption = null) => IsFalse(b.Equals(a), eMsg);
        #endregion
        
        #region IsTrue, IsFalse
        /// <summary>
        /// Both pass the given inner exception into the BRILELINException they throw.
        /// </summary>
        public static void IsTrue(bool a, string eMsg, Exception innerExctption = null) 
        { if (!a) throw new BRILELINException(eMsg, innerExctption); }
        public static void IsFalse(bool a, string eMsg, Exception innerExctption = null) 
        { if (a) throw new BRILELINException(eMsg, innerExctption); }
        #endregion

        #region IsNull, IsNotNull
        /// <summary>
        /// IsNull throws for any non-null value and IsNotNull for null; the argument is taken as
        /// object, so a non-nullable value type is boxed and never counts as null.
        /// </summary>
        public static void IsNull(object a, string eMsg, Exception innerExctption = null) 
        { if (a != null) throw new BRILELINException(eMsg, innerExctption); }
        public static void IsNotNull(object a, string eMsg, Exception innerExctption = null) 
        { if (a == null) throw new BRILELINException(eMsg, innerExctption); }

        /// <summary>
        /// Throws only when both arguments are non-null, so it passes as long as at least one of
        /// them is null.
        /// </summary>
        public static void IsNull(object a, object b, string eMsg, Exception innerExctption = null) 
        { if (a != null && b != null) throw new BRILELINException(eMsg, innerExctption); }

        /// <summary>
        /// Throws only when both arguments are null; one non-null argument is enough to pass.
        /// </summary>
        public static void IsNotNull(object a, object b, string eMsg, Exception innerExctption = null) 
        { if (a == null && b == null) throw new BRILELINException(eMsg, innerExctption); }
        #endregion
        
        #region IsTypeEquals
        /// <summary>
        /// Compares exact runtime types, so a derived instance does not match its base type; a null
        /// a or b throws NullReferenceException from GetType instead of the BRILELINException.
        /// </summary>
        public static void IsTypeEquals(object a, object b, string eMsg, Exception innerExctption = null)
        { if (!a.GetType().Equals(b.GetType())) throw new BRILELINException(eMsg, innerExctption); }
        #endregion

        #region IsRangeIn
        /// <summary>
        /// Both bounds are inclusive: with min 0 and max 10, the values 0 and 10 pass and 11
        /// throws; if min is above max, every value throws.
        /// </summary>
        public static void IsRangeIn(byte v, byte min, byte max, string eMsg, Exception innerExctption = null) { if (v < min || v > max) throw new BRILELINException(eMsg, innerExctption); }
        /// <summary>
        /// char bounds compare UTF-16 code unit values, so 'a' (97) lies outside 'A' to 'Z' (65 to
        /// 90).
        /// </summary>
        public static void IsRangeIn(char v, char min, char max, string eMsg, Exception innerExctption = null) { if (v < min || v > max) throw new BRILELINException(eMsg, innerExctption); }
        public static void IsRangeIn(decimal v, decimal min, decimal max, string eMsg, Exception innerExctption = null) { if (v < min || v > max) throw new BRILELINException(eMsg, innerExctption); }
        /// <summary>
        /// The double range check is named Check. NaN makes both comparisons false, so a NaN value
        /// passes for any bounds; the same holds for the float overload below.
        /// </summary>
        public static void Check(double v, double min, double max, string eMsg, Exception innerExctption = null) { if (v < min || v > max) throw new BRILELINException(eMsg, innerExctption); }
        public static void IsRangeIn(float v, float min, float max, string eMsg, Exception innerExctption = null) { if (v < min || v > max) throw new BRILELINException(eMsg, innerExctption); }
        public static void IsRangeIn(long v, long min, long max, string eMsg, Exception innerExctption = null) { if (v < min || v > max) throw new BRILELINException(eMsg, innerExctption); }
        public static void IsRangeIn(sbyte v, sbyte min, sbyte max, string eMsg, Exception innerExctption = null) { if (v < min || v > max) throw new BRILELINException(eMsg, innerExctption); }
        public static void IsRangeIn(uint v, uint min, uint max, string eMsg, Exception innerExctption = null) { if (v < min || v > max) throw new BRILELINException(eMsg, innerExctption); }
        public static void IsRangeIn(ulong v, ulong min, ulong max, string eMsg, Exception innerExctption = null) { if (v < min || v > max) throw new BRILELINException(eMsg, innerExctption); }
        public static void IsRangeIn(ushort v, ushort min, ushort max, string eMsg, Exception innerExctption = null) { if (v < min || v > max) throw new BRILELINException(eMsg, innerExctption); }
        #endregion

        #region IsExist, IsNotExist
        /// <summary>
        /// Throws when the key is present, so IsExist passes only for a key missing from the list;
        /// string keys match by ordinal, case-sensitive equality, and a null list throws
        /// NullReferenceException.
        /// </summary>
        public static void IsExist(List<string> list, string key, string eMsg, Exception innerExctption = null)
            => IsFalse(list.Contains(key), eMsg, null);

        public static void IsExist(List<int> list , int key, string eMsg, Exception innerExctption = null)
            => IsFalse(list.Contains(key), eMsg, null);

        /// <summary>
        /// Throws when the key is absent, so IsNotExist passes only for a key that the list holds.
        /// </summary>
        public static void IsNotExist(List<string> list, string key, string eMsg, Exception innerExctption = null)
            => IsTrue(list.Contains(key), eMsg, null);

        public static void IsNotExist(List<int> list, int key, string eMsg, Exception innerExctption = null)
            => IsTrue(list.Contains(key), eMsg, null);
        #endregion
    }
}
