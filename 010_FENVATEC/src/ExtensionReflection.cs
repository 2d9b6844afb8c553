/*
 * Reflection helpers that move values into objects by property name: from another object, from the
 * first row of a DataTable, from a dictionary, or from a single name and value. They also read a
 * property as text, invoke a method by name, dump all properties, clone, and map DataTable rows or
 * object arrays into new instances of T. Failures on a single property are logged or ignored and
 * the loop moves on, while failures outside the loop are logged through XLogger and rethrown.
 * Smaller extensions cover enum string attributes, title casing, control screenshots and
 * string-to-enum parsing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Text;
using System.Reflection;
using System.Windows.Forms;

namespace FENVATEC
{
    public static class ExtensionReflection
    {
        /// <summary>
        /// Copies every public property of sender onto dest when dest has a writable property with
        /// the same name and exactly the same property type.
        /// </summary>
        public static void PropertiesCopy(this object sender, object dest, bool overwrite = true)
        {
            try
            {
                PropertyInfo[] srcInfos = sender.GetType().GetProperties();
                foreach (PropertyInfo srcInfo in srcInfos)
                {
                    try
                    {
                        PropertyInfo destInfo = dest.GetType()
                            .GetProperty(srcInfo.Name, srcInfo.PropertyType);
                        if (destInfo == null ||
                            (srcInfo.GetType() != destInfo.GetType()))
                            continue;
                        if (!destInfo.CanWrite)
                            continue;

                        // When overwrite is false only null destination values are filled; a
                        // value-type property such as an int at 0 boxes to a non-null object, so
                        // it is never replaced in that mode.
                        object oval = destInfo.GetValue(dest);
                        if (!overwrite && oval != null)
                            continue;

                        destInfo.SetValue(dest, srcInfo.GetValue(sender));
                    }
                    catch (Exception e)
                    {
                        XLogger.Instance.Fatal(e);
                        continue;
                    }
                }
            }
            catch (Exception e)
            {
                XLogger.Instance.Fatal(e);
                throw e;
            }
        }
        /// <summary>
        /// Copies only the first row; an empty table leaves dest untouched.
        /// </summary>
        public static void PropertiesCopy(this DataTable sender, object dest)
        {
            try
            {
                if (sender.Rows.Count < 1) return;

                DataRow row = sender.Rows[0];
                foreach (DataColumn dc in sender.Columns)
                {
                    try
                    {
                        // The column's DataType must equal the property type exactly, so an Int32
                        // column does not match a long property.
                        PropertyInfo destInfo = dest.GetType()
                            .GetProperty(dc.ColumnName, dc.DataType);
                        if (destInfo == null)
                            continue;

                        // Assignment failures, for example a DBNull cell going into a string
                        // property, are dropped silently, leaving that property unchanged.
                        try
                        {
                            object value = row[dc.ColumnName];
                            destInfo.SetValue(dest, value);
                        }
                        catch { }
                    }
                    catch (Exception e)
                    {
                        XLogger.Instance.Fatal(e);
                        continue;
                    }
                }
            }
            catch (Exception e)
            {
                XLogger.Instance.Fatal(e);
                throw e;
            }
        }
        /// <summary>
        /// Each key names a writable property on dest; the value is converted to the property's
        /// type before it is set.
        /// </summary>
        public static void PropertiesCopy(this Dictionary<string, object> sender, object dest)
        {
            try
            {
                foreach (KeyValuePair<string, object> pair in sender)
                {
                    try
                    {
                        PropertyInfo destInfo = dest.GetType()
                            .GetProperty(pair.Key);
                        if (destInfo == null)
                            continue;
                        if (!destInfo.CanWrite)
                            continue;

                        // Nullable properties are converted to their underlying type: "42" going
                        // to an int? becomes the int 42.
                        Type destType = Nullable.GetUnderlyingType(destInfo.PropertyType) ?? destInfo.PropertyType;
                        // A null going to a Nullable property stays null; a null going to a plain
                        // value type makes Convert.ChangeType throw, which is logged, and the key
                        // is skipped.
                        object value = pair.Value == null && destType != destInfo.PropertyType ? null : Convert.ChangeType(pair.Value, destType);
                        destInfo.SetValue(dest, value);
                    }
                    catch (Exception e)
                    {
                        XLogger.Instance.Fatal(e);
                        continue;
                    }
                }
            }
            catch (Exception e)
            {
                XLogger.Instance.Fatal(e);
                throw e;
            }
        }
        /// <summary>
        /// Sets one property by name, trying an exact match first and then the first property whose
        /// name matches ignoring case.
        /// </summary>
        public static void PropertySet(this object sender, string name, object value)
        {
            try
            {
                PropertyInfo destInfo = sender.GetType().GetProperty(name);
                if (destInfo == null)
                {
                    foreach (PropertyInfo pInfo in sender.GetType().GetProperties())
                        if (string.Compare(pInfo.Name, name, true) == 0)
                        {
                            destInfo = pInfo;
                            break;
                        }
                }
                if (destInfo == null) return;

                // A value of another type is converted with Convert.ChangeType; if conversion
                // fails the method returns without setting anything, while a null value is
                // assigned as is.
                if (value != null && destInfo.PropertyType != value.GetType())
                {
                    try { value = Convert.ChangeType(value, destInfo.PropertyType); }
                    catch { return; }
                }

                destInfo.SetValue(sender, value);
            }
            catch (Exception e)
            {
                XLogger.Instance.Fatal(e);
                throw e;
            }
        }
        /// <summary>
        /// Looks up the property the same way as PropertySet; an unknown name or any exception
        /// gives an empty string, but a property whose value is null gives null.
        /// </summary>
        public static string PropertyGet(this object sender, string name)
        {
            try
            {
                PropertyInfo destInfo = sender.GetType().GetProperty(name);
                if (destInfo == null)
                {
                    foreach (PropertyInfo pInfo in sender.GetType().GetProperties())
                    {
                        if (string.Compare(pInfo.Name, name, true) == 0)
                        {
                            destInfo = pInfo;
                            break;
                        }
                    }
                }
                if (destInfo == null) return string.Empty;
                return destInfo.GetValue(sender)?.ToString();
            }
            catch (Exception e)
            {
                XLogger.Instance.Fatal(e);
                return string.Empty;
            }
        }
        /// <summary>
        /// Finds a public method by name only, so an overloaded name makes GetMethod throw; an
        /// unknown name returns a boxed false, and a void method returns null.
        /// </summary>
        public static object CallMethod(this object sender, string name, object[] parameters)
        {
            MethodInfo info = sender.GetType().GetMethod(name);
            if (info == null) return false;
            else return info.Invoke(sender, parameters);
        }
        /// <summary>
        /// Builds one line with the runtime type and then one indented "name = value" line per
        /// public property; properties whose getter throws are left out.
        /// </summary>
        public static string GetPropertiesString(this object sender)
        {
            try
            {
                StringBuilder sb = new StringBuilder();
                sb.AppendLine(string.Format("Type is {0}", sender.GetType()));
                foreach (PropertyInfo prop in sender.GetType().GetProperties())
                {
                    try
                    {
                        sb.AppendLine(string.Format("  > {0} = {1}", prop.Name, prop.GetValue(sender)));
                    }
                    catch { }
                }
                return sb.ToString();
            }
            catch (Exception e)
            {
                XLogger.Instance.Fatal(e);
                throw e;
            }
        }
        /// <summary>
        /// A shallow copy: properties that hold reference types end up sharing the same instances
        /// as sender.
        /// </summary>
        public static T Clone<T>(this T sender) where T : class, new()
        {
            T result = new T();

            try
            {
                PropertiesCopy(sender, result);
                return result;
            }
            catch (Exception e)
            {
                XLogger.Instance.Fatal(e);
                throw e;
            }
        }
        /// <summary>
        /// Reads the StringValueAttribute on the enum field whose name is the value's ToString
        /// text, and returns null when the field has none.
        /// </summary>
        public static string GetStringValue(this Enum value)
        {
            Type type = value.GetType();
            System.Reflection.FieldInfo fieldInfo = type.GetField(value.ToString());

            StringValueAttribute[] attribs = fieldInfo.GetCustomAttributes(typeof(StringValueAttribute), false) as StringValueAttribute[];
            return attribs.Length > 0 ? attribs[0].StringValue : null;
        }
        /// <summary>
        /// Applied to enum members to attach a display or storage string that GetStringValue reads
        /// back.
        /// </summary>
        public class StringValueAttribute : System.Attribute
        {
            public string StringValue { get; protected set; }
            public StringValueAttribute(string value)
            {
                this.StringValue = value;
            }
        }

        /// <summary>
        /// Creates one T per row and fills each property that has a same-named column with a
        /// non-DBNull cell; any property that fails to convert keeps its default.
        /// </summary>
        public static T[] ToClass<T>(this DataTable dataTable) where T : class, new()
        {
            try
            {
                List<T> list = new List<T>();
                foreach (var row in dataTable.AsEnumerable())
                {
                    T obj = new T();
                    foreach (var prop in obj.GetType().GetProperties())
                    {
                        try
                        {
                            if (!dataTable.Columns.Contains(prop.Name))
                                continue;
                            if (row[prop.Name] is DBNull)
                                continue;

                            var value = row[prop.Name];
                            Type propType = Nullable.GetUnderlyingType(prop.PropertyType) ?? prop.PropertyType;
                            // Enum properties accept names parsed ignoring case, so "active" sets
                            // Status.Active, or numbers through Enum.ToObject; other types go
                            // through Convert.ChangeType with the current culture.
                            prop.SetValue(obj,
                                propType.IsEnum
                                    ? (value is string ? Enum.Parse(propType, (string)value, true) : Enum.ToObject(propType, value))
                                    : Convert.ChangeType(value, propType, CultureInfo.CurrentCulture),
                                null);
                        }
                        catch { }
                    }
                    list.Add(obj);
                }
                return list.ToArray();
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Maps each source object onto a new T by matching property names, converting values when
        /// the two property types differ.
        /// </summary>
        public static T[] ToClass<T>(this object[] srcArray) where T : class, new()
        {
            try
            {
                List<T> list = new List<T>();
                foreach (var item in srcArray)
                {
                    T obj = new T();
                    // The instance is added before it is filled, so a T whose properties partly
                    // fail still appears in the result, with each failure logged as a warning.
                    list.Add(obj);

                    var destType = obj.GetType();
                    // A null element in srcArray throws here, and the outer catch rethrows it.
                    var srcType = item.GetType();

                    foreach (var srcProp in srcType.GetProperties())
                    {
                        try
                        {
                            var destProp = destType.GetProperty(srcProp.Name);
                            if (destProp == null)
                                continue;

                            object destValue = srcProp.GetValue(item);
                            if (srcProp.PropertyType != destProp.PropertyType)
                            {
                                destValue = Convert.ChangeType(destValue, destProp.PropertyType);
                            }
                            destProp.SetValue(obj, destValue);
                        }
                        catch (Exception e)
                        {
                            XLogger.Instance.Warn(e);
                        }
                    }
                }
                return list.ToArray();
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Evaluated once when the class is first used; LicenseManager reports Designtime while a
        /// forms designer hosts the code.
        /// </summary>
        public static bool IsDesignMode = System.ComponentModel.LicenseManager.UsageMode == LicenseUsageMode.Designtime;

        /// <summary>
        /// Shared by every ToTitleCase call; when it is unset the first call fills it with the
        /// current culture.
        /// </summary>
        public static CultureInfo CultureInfo { get; set; }
        public static string ToTitleCase(this string sender)
        {
            if (CultureInfo == null) CultureInfo = CultureInfo.CurrentCulture;

            TextInfo ti = CultureInfo.TextInfo;
            // Lowering first matters because TextInfo.ToTitleCase leaves all-uppercase words as
            // they are, so "HELLO WORLD" becomes "Hello World" only after ToLower.
            return ti.ToTitleCase(sender.ToLower());
        }
        /// <summary>
        /// Renders the whole control at its current size into a new bitmap, which the caller must
        /// dispose, and optionally copies it to the clipboard.
        /// </summary>
        public static Bitmap ControlCapture(this Control control, bool clipboard = true)
        {
            if (control == null) throw new ArgumentNullException("control");

            Bitmap bm = new Bitmap(control.Width, control.Height);
            control.DrawToBitmap(bm, new Rectangle(new Point(0, 0), control.Size));
            if (clipboard) Clipboard.SetImage(bm);
            return bm;
        }
        /// <summary>
        /// Renders the full control, then copies the rect area, given in control coordinates, into
        /// a bitmap of the rect's size; the full render is disposed.
        /// </summary>
        public static Bitmap ControlCapture(this Control control, Rectangle rect, bool clipboard = true)
        {
            if (control == null) throw new ArgumentNullException("control");

            Bitmap bm = new Bitmap(rect.Width, rect.Height);
            using (Bitmap full = new Bitmap(control.Width, control.Height))
            {
                control.DrawToBitmap(full, new Rectangle(new Point(0, 0), control.Size));
                using (Graphics g = Graphics.FromImage(bm))
                    g.DrawImage(full, new Rectangle(0, 0, rect.Width, rect.Height), rect, GraphicsUnit.Pixel);
            }
            if (clipboard) Clipboard.SetImage(bm);
            return bm;
        }

        /// <summary>
        /// Parses the enum name ignoring case, so "red" gives Color.Red; unparsable text is logged
        /// and the supplied default is returned.
        /// </summary>
        public static T ToEnum<T>(this string sender, T value)
        {
            try { return (T)Enum.Parse(typeof(T), sender, true); }
            catch (Exception e)
            {
                XLogger.Instance.Fatal(e);
                return value;
            }
        }
    }
}
