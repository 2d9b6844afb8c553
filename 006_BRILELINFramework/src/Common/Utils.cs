/*
 * Inspects and loads driver DLLs by reflection. GetDriverParameterList and IsLoadable create a
 * throwaway AppDomain, build the nested AssemblyLoader inside it through a proxy, let it load the
 * DLL with a resolver that looks for dependencies in the DLL's own folder, and unload the domain
 * afterwards. CreateInstance and SetDriverParameter work in the calling domain instead.
 * ObjectToByteArray and ByteArrayToObject are a BinaryFormatter round trip. EmbeddedAssembly loads
 * assemblies stored as manifest resources, first from memory and otherwise from a copy in the temp
 * folder, and keeps each loaded one in a static map for lookup by full name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BRILELIN.Framework.Driver;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Reflection;


namespace BRILELIN.Framework.Common
{
    public class Utils
    {
        /// <summary>
        /// Returns the public, non-indexed properties of the first IDriver type in the DLL as
        /// "Name=Value" strings read from a freshly built instance. The reading happens inside a
        /// separate AppDomain, so the DLL is not left loaded in the calling domain. Failures are
        /// written to the error log and thrown again.
        /// </summary>
        public static string[] GetDriverParameterList(string filename)
        {
            FileInfo info = new FileInfo(filename);

            if (string.IsNullOrEmpty(info.Directory.FullName))
            {
                throw new InvalidOperationException("Directory can't be null or empty.");
            }

            // A missing folder is reported here as InvalidOperationException naming the folder,
            // before any AppDomain is created.
            if (!Directory.Exists(info.Directory.FullName))
            {
                throw new InvalidOperationException(string.Format("Directory not found {0}", info.Directory.FullName));
            }

            AppDomain appDomain = AppDomain.CreateDomain("myDomain");

            try
            {
                Type loaderType = typeof(AssemblyLoader);

                if (loaderType.Assembly != null)
                {

                    // CreateInstanceFrom loads the assembly holding AssemblyLoader into the new
                    // domain, and Unwrap returns a proxy because the loader derives from
                    // MarshalByRefObject. The call below therefore runs inside that domain, and
                    // only the string array comes back.
                    AssemblyLoader loader = (AssemblyLoader)appDomain.CreateInstanceFrom(loaderType.Assembly.Location, loaderType.FullName).Unwrap();

                    return loader.GetDriverParameterList(info.FullName);
                }
                else
                {
                    return new string[0];
                }
            }
            catch (Exception ex)
            {
                BRILELINApplication.GetBRILELINApplication().ErrorLogWrite("GetDriverParameterList()", ex);
                throw ex;
            }
            finally
            {
                // Runs on success and on failure, so each call unloads the domain it created,
                // together with the driver DLL and its dependencies.
                AppDomain.Unload(appDomain);
            }
        }

        /// <summary>
        /// Sets a public property of driverInstance by name, converting the value with
        /// Convert.ChangeType; for example "500" becomes 500 for an Int32 property. Returns false
        /// when no such property exists. A failed conversion, such as "abc" to Int32, is logged and
        /// thrown again.
        /// </summary>
        public static bool SetDriverParameter(string paraName,object paraValue ,object driverInstance)
        {
            try
            {
                PropertyInfo property = driverInstance.GetType().GetProperty(paraName);

                if(property != null)
                {
                    property.SetValue(driverInstance, Convert.ChangeType(paraValue ,property.PropertyType ), null);
                    return true;
                }
            }
            catch(Exception ex)
            {
                BRILELINApplication.GetBRILELINApplication().ErrorLogWrite("SetDriverParameter()", ex);
                throw ex;
            }

            return false;
        }

        /// <summary>
        /// A null argument gives null rather than an exception; ByteArrayToObject reverses this
        /// conversion and also maps null to null.
        /// </summary>
        public static byte[] ObjectToByteArray(object obj)
        {
            if(obj == null)
            {
                return null;
            }

            MemoryStream memStream = new MemoryStream();

            BinaryFormatter binFormatter = new BinaryFormatter();

            binFormatter.Serialize(memStream, obj);

            return memStream.ToArray();
        }

        public static object ByteArrayToObject(byte[] array)
        {
            if(array == null)
            {
                return null;
            }

            MemoryStream memStream = new MemoryStream();

            BinaryFormatter binFormatter = new BinaryFormatter();

            memStream.Write(array, 0, array.Length);

            // Writing leaves the position at the end of the stream, so it must be moved back to
            // the start before Deserialize can read.
            memStream.Seek(0, SeekOrigin.Begin);

            return binFormatter.Deserialize(memStream);


        }

        /// <summary>
        /// 지정된 경로에 있는 DLL어셈블리를 로드하여 지정된 타입의 개체를 리턴합니다.
        /// 지정된 타입과 일치하는 타입이 없으면 Null을 리턴합니다.
        /// </summary>
        public static object  CreateInstance(string filename, Type type)
        {
            Assembly assembly;

            try
            {
                // The DLL is loaded into the calling domain and stays there. The first exported
                // non-interface type assignable to type, in GetExportedTypes order, is built with
                // its parameterless constructor, and null comes back when none matches.
                assembly = Assembly.LoadFrom(filename);

                foreach (var exportType in assembly.GetExportedTypes())
                {
                    if (!exportType.IsInterface)
                    {
                        if (type.IsAssignableFrom(exportType) || exportType == type)
                        {
                            var driver = assembly.CreateInstance(exportType.FullName);
                            return driver;
                        }
                    }
                }

                return null;
            }
            catch (Exception ex)
            {
                BRILELINApplication.GetBRILELINApplication().ErrorLogWrite("CreateInstance()", ex);
                throw ex;
            }
        }
       

        /// <summary>
        /// 지정된 경로에 있는 DLL어셈블리를 로드 가능 여부를 조회 합니다.
        /// </summary>
        public static bool IsLoadable(string filename, Type type)
        {
            FileInfo info = new FileInfo(filename);

            if (string.IsNullOrEmpty(info.Directory.FullName))
            {
                throw new InvalidOperationException("Directory can't be null or empty.");
            }

            if (!Directory.Exists(info.Directory.FullName))
            {
                throw new InvalidOperationException(string.Format("Directory not found {0}", info.Directory.FullName));
            }

            // Uses the same isolation as GetDriverParameterList: the check runs in a temporary
            // domain that the finally block unloads, so asking about a DLL does not keep it loaded
            // here.
            AppDomain appDomain = AppDomain.CreateDomain("myDomain");
            
            try
            {           
                Type loaderType = typeof(AssemblyLoader);

                if (loaderType.Assembly != null)
                {

                    AssemblyLoader loader = (AssemblyLoader)appDomain.CreateInstanceFrom(loaderType.Assembly.Location, loaderType.FullName).Unwrap();

                    return loader.IsLoadable(info.FullName , type);
                }
                else
                {
                    return false;
                }              
            }
            catch (Exception ex)
            {
                BRILELINApplication.GetBRILELINApplication().ErrorLogWrite("IsLoadable()", ex);
                throw ex;
            }
            finally
            {
                AppDomain.Unload(appDomain);
            }
        }

        /// <summary>
        /// Lives inside the temporary domain; callers in the creating domain reach it through a
        /// proxy.
        /// </summary>
        private class AssemblyLoader : MarshalByRefObject
        {
            public string[] GetDriverParameterList(string filename)
            {
                var directory = new DirectoryInfo(Path.GetDirectoryName(filename));             
                // The handler captures the DLL's folder so that dependencies are found beside the
                // DLL. It is removed in finally so that repeated calls do not stack handlers.
                ResolveEventHandler loadHandler = (s, e) => OnAssemblyResolve(e, directory);

                AppDomain.CurrentDomain.AssemblyResolve += loadHandler;

                try
                {
                    Assembly asm = Assembly.LoadFrom(filename);
                    
                    foreach (var exportType in asm.GetExportedTypes())
                    {
                        // Matching by full interface name means any implemented interface with
                        // that name counts, even one from a different loaded copy of the framework
                        // assembly.
                        if (exportType.GetInterface("BRILELIN.Framework.Driver.IDriver") != null)
                        {
                            var driver = asm.CreateInstance(exportType.FullName);
                            var paraList = new List<string>();
                            

                            foreach (PropertyInfo item in exportType.GetProperties())
                            {                               
                                // Indexers are skipped because GetValue with no index arguments
                                // would throw for them.
                                if (item.GetIndexParameters().Length > 0)
                                {
                                    continue;
                                }
                                // A Port property holding 5000 gives "Port=5000". A null value
                                // gives "Port=" because Convert.ToString on a null object returns
                                // an empty string.
                                paraList.Add(item.Name + "=" + Convert.ToString(item.GetValue(driver, null)));
                            }

                            // Only the first type implementing IDriver is reported; an assembly
                            // with no such type yields an empty array.
                            return paraList.ToArray();
                        }
                    }

                    return new string[0];
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    AppDomain.CurrentDomain.AssemblyResolve -= loadHandler;
                }
            }

            
            public bool IsLoadable(string filename, Type type)
            {
                var directory = new DirectoryInfo(Path.GetDirectoryName(filename));
                ResolveEventHandler loadHandler = (s, e) => OnAssemblyResolve(e, directory);


                AppDomain.CurrentDomain.AssemblyResolve += loadHandler;

                try
                {
                    Assembly asm = Assembly.LoadFrom(filename);

                    foreach (Type exportType in asm.GetExportedTypes())
                    {
                        if (!exportType.IsInterface)
                        {
                            if (type.IsAssignableFrom(exportType) || exportType == type)
                            {
                                return true;
                            }
                        }
                    }

                    return false;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    AppDomain.CurrentDomain.AssemblyResolve -= loadHandler;
                }
            }

            private Assembly OnAssemblyResolve(ResolveEventArgs args, DirectoryInfo directory)
            {
                // Resolution first reuses an assembly already loaded in this domain whose full
                // name equals the requested one, ignoring case.
                var existingAssembly = AppDomain.CurrentDomain.GetAssemblies().FirstOrDefault(asm => String.Equals(asm.FullName, args.Name, StringComparison.OrdinalIgnoreCase));

                if (existingAssembly != null) // 이미 로드한 프로세스에 있다면...
                {
                    return existingAssembly;
                }

                // Otherwise only the simple name is used: a request for "Foo.Core,
                // Culture=neutral, PublicKeyToken=null" looks for Foo.Core.dll in the driver's
                // folder. Returning null lets the load fail as usual.
                var assemblyName = new AssemblyName(args.Name);

                // 특정 폴더에서 Assembly를 찾고 있는지 확인 후 리턴합니다, 찾지 못하면 null을 리턴합니다.
                var dependentAssemblyFilename = Path.Combine(directory.FullName, assemblyName.Name + ".dll");

                if (File.Exists(dependentAssemblyFilename))
                {
                    return Assembly.LoadFrom(dependentAssemblyFilename);
                }

                return null;
            }
        }
    }

    public class EmbeddedAssembly
    {
        static Dictionary<string, Assembly> dic;

        /// <summary>
        /// Loads an assembly from an embedded resource.
        /// </summary>
        /// <param name="embeddedResource">The name of the embedded resource.</param>
        /// <param name="fileName">The file name used to store the assembly in the temp folder
        /// when it can't be loaded directly from memory.</param>
        /// <param name="loader">An object whose assembly holds the resource; the executing assembly is used if null.</param>
        public static void Load(string embeddedResource, string fileName, object loader = null)
        {

            // The map is created on first use, so Get returns null until Load has run at least
            // once.
            if (dic == null)
            {
                dic = new Dictionary<string, Assembly>();
            }

            Byte[] assemblyData = null;
            Assembly asm = null;
            // The resource is looked up in the assembly that defines loader's type, or in this
            // framework assembly when loader is null.
            var asmDefine = loader == null ? System.Reflection.Assembly.GetExecutingAssembly() : loader.GetType().Assembly;

            using (Stream stream = asmDefine.GetManifestResourceStream(embeddedResource))
            {
                if(stream == null)
                {
                    throw new Exception(embeddedResource + " is not found in Embedded Resources.");
                }

                assemblyData = new Byte[stream.Length];
                stream.Read(assemblyData, 0, assemblyData.Length);

                try
                {
                    // Loading from the byte array is tried first. On success the assembly is
                    // recorded once under its full name and no temp file is touched.
                    asm = Assembly.Load(assemblyData);
                    // 이미 로드 되었다면 generic exception이 발생함으로,,.굳이 로드 과정을 거칠필요가 없다. return. 
                    if(!dic.ContainsKey(asm.FullName))
                    {
                        dic.Add(asm.FullName , asm);
                    }

                    return;
                }
                catch
                {
                    // This is the fallback when loading from memory throws: the bytes are placed
                    // at fileName in the temp folder and loaded from there.
                    bool AssemblyIsLoaded = false;
                    {
                        string tempFile = "";                       
                        using (var sha1 = new System.Security.Cryptography.SHA1CryptoServiceProvider())
                        {
                            // The hex SHA-1 of the embedded bytes is compared with that of any
                            // existing temp file. Only equal hashes let the file be reused; a
                            // different file of the same name is overwritten.
                            string assemblySHA1 = BitConverter.ToString(sha1.ComputeHash(assemblyData)).Replace("-", string.Empty);

                            tempFile = Path.GetTempPath() + fileName;
                            if (System.IO.File.Exists(tempFile))
                            {
                                Byte[] assemblyFile = System.IO.File.ReadAllBytes(tempFile);
                                string assemblySHA1_File = BitConverter.ToString(sha1.ComputeHash(assemblyFile)).Replace("-", string.Empty);

                                if (assemblySHA1 == assemblySHA1_File)
                                {
                                    AssemblyIsLoaded = true;
                                }
                                else
                                {
                                    AssemblyIsLoaded = false;
                                }
                            }
                            else
                            {
                                AssemblyIsLoaded = false;
                            }
                        }

                        //Write the assembly to the temp folder.
                        if (!AssemblyIsLoaded)
                        {
                            System.IO.File.WriteAllBytes(tempFile, assemblyData);
                        }

                        // LoadFile loads from that exact path, and the result is stored under its
                        // full name unless an entry already exists.
                        asm = Assembly.LoadFile(tempFile);
                        if (!dic.ContainsKey(asm.FullName))
                        {
                            dic.Add(asm.FullName, asm);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the assembly stored under that exact full name, or null when nothing matches or
        /// nothing has been loaded.
        /// </summary>
        public static Assembly Get(string assemblyFullName)
        {
            if(dic == null || dic.Count == 0)
            {
                return null;
            }

            if(dic.ContainsKey(assemblyFullName))
            {
                return dic[assemblyFullName];
            }

            return null;
        }
    }

}
