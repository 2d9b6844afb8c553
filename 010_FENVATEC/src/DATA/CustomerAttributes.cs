/*
 * Extension helper and attribute types for annotating properties: LengthAttribute carries an int
 * length, PrimaryKeyAttribute a bool flag, and GetPropertyLength reads the length back from a
 * PropertyInfo through reflection.
 */
using System;
using System.Reflection;

namespace FENVATEC.DATA
{
    public static class CustomerAttributes
    {        
        public static int GetPropertyLength(this PropertyInfo property)
        {
            try
            {
                // Inherited attributes count too. A property without LengthAttribute yields 0, and
                // lookup failures are logged as fatal before being rethrown.
                LengthAttribute lengthAttribute = (LengthAttribute)Attribute.GetCustomAttribute(property, typeof(LengthAttribute), true);
                if (lengthAttribute == null)
                    return 0;

                return lengthAttribute.Length;
            }
            catch (Exception ex)
            {
                XLogger.Instance.Fatal(ex);
                throw ex;
            }           
        }

        public sealed class PrimaryKeyAttribute : Attribute
        {
            public bool PrimaryKey { get; }

            public PrimaryKeyAttribute(bool value)
            {
                PrimaryKey = value;
            }
        }        

        public sealed class LengthAttribute : Attribute
        {
            public int Length { get; }

            public LengthAttribute(int length)
            {
                this.Length = length;
            }
        }
    }
}
