/*
 * Reads the public methods of a library file without loading it into the caller's application
 * domain, by creating a helper object inside a separate AppDomain and letting it reflection-load
 * the file there. The static GetMathodInfoList and GetMathodNameList each create a fresh domain,
 * run one query through the helper and unload the domain in a finally block, so each call starts
 * clean. The instance form keeps one child domain from construction until UnloadAll or Dispose,
 * and Load must run before the helper exists. The helper looks for dependencies of the target
 * first among assemblies already loaded, then beside the target file, then by name.
 */
using BRILELIN.Types;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace BRILELIN.ActivityLibrary.DynamicInvoke {
	/// <summary>
	/// Wraps one child domain created at construction; UnloadAll and Dispose unload it, after which
	/// this instance is not reusable.
	/// </summary>
	public class AssemblyLoader : IDisposable {
		private AppDomain _childDomain;
		/// <summary>
		/// Proxy to the helper living in the child domain, set by Load.
		/// </summary>
		private _AssemblyLoader _worker;

		public AssemblyLoader() {
			_childDomain = AppDomain.CreateDomain("myDomain");
		}

		/// <summary>
		/// Checks that the file's directory exists, then creates the helper in the child domain and
		/// has it load the target; the returned name list is discarded, so the only lasting effect
		/// is that the target now sits in the child domain.
		/// </summary>
		public void Load(string filepath) {
			FileInfo fileInfo = new FileInfo(filepath);

			if (string.IsNullOrEmpty(fileInfo.Directory.FullName))
				throw new InvalidOperationException("Directory can't be null or empty.");

			if (!Directory.Exists(fileInfo.Directory.FullName))
				throw new InvalidOperationException(string.Format("Directory not found {0}", fileInfo.Directory.FullName));

			try {
				var type = typeof(_AssemblyLoader);

				if (type.Assembly != null) {
					// CreateInstanceFrom loads the helper's own assembly by path into the child
					// domain, and Unwrap yields a proxy, so later calls on the helper run in that
					// domain.
					_worker = (_AssemblyLoader)_childDomain.CreateInstanceFrom(type.Assembly.Location, type.FullName).Unwrap();
					// The worker loads the library reflection-only inside the child domain.
					_worker.GetMethodNames(fileInfo.FullName);
				}
			} catch (Exception ex) {
				throw ex;
			}
		}

		/// <summary>
		/// Returns the assemblies currently loaded in the child domain, typed as object.
		/// </summary>
		public object Test() {
			return _childDomain.GetAssemblies();
		}

		public void UnloadAll() {
			AppDomain.Unload(_childDomain);
		}

		public void Dispose() {
			UnloadAll();
		}

		#region - Static -

		/// <summary>
		/// 지정된 경로에 있는 라이브러리 파일에 포함된 클래스 및 메소드 정보를 가져옵니다.
		/// </summary>
		/// <param name="filepath"></param>
		/// <returns></returns>
		public static List<DTO_METHOD_INFO> GetMathodInfoList(string filepath) {
			FileInfo fileInfo = new FileInfo(filepath);

			if (string.IsNullOrEmpty(fileInfo.Directory.FullName))
				throw new InvalidOperationException("Directory can't be null or empty.");

			if (!Directory.Exists(fileInfo.Directory.FullName))
				throw new InvalidOperationException(string.Format("Directory not found {0}", fileInfo.Directory.FullName));

			// A new domain per call keeps the reflection-loaded target and its dependencies out of
			// this domain, and the finally unloads it even when the helper throws.
			AppDomain appDomain = AppDomain.CreateDomain("myDomain");
			try {
				var type = typeof(_AssemblyLoader);

				if (type.Assembly != null) {
					var worker = (_AssemblyLoader)appDomain.CreateInstanceFrom(type.Assembly.Location, type.FullName).Unwrap();

					return worker.GetMethodInfos(fileInfo.FullName);
				}

				// Reached only when typeof(_AssemblyLoader).Assembly is null.
				return null;
			} catch (Exception ex) {
				throw ex;
			} finally {
				AppDomain.Unload(appDomain);
			}
		}

		/// <summary>
		/// 지정된 경로에 있는 라이브러리 파일에 포함된 메소드 이름 목록을 가져옵니다.
		/// </summary>
		/// <param name="filepath"></param>
		/// <returns></returns>
		public static List<string> GetMathodNameList(string filepath) {
			FileInfo fileInfo = new FileInfo(filepath);

			if (string.IsNullOrEmpty(fileInfo.Directory.FullName))
				throw new InvalidOperationException("Directory can't be null or empty.");

			if (!Directory.Exists(fileInfo.Directory.FullName))
				throw new InvalidOperationException(string.Format("Directory not found {0}", fileInfo.Directory.FullName));

			AppDomain appDomain = AppDomain.CreateDomain("myDomain");
			try {
				var type = typeof(_AssemblyLoader);

				if (type.Assembly != null) {
					var worker = (_AssemblyLoader)appDomain.CreateInstanceFrom(type.Assembly.Location, type.FullName).Unwrap();

					// Here the helper catches its own errors, so a failed load comes back as null
					// rather than as an exception.
					return worker.GetMethodNames(fileInfo.FullName);
				}

				return null;
			} catch (Exception ex) {
				throw ex;
			} finally {
				AppDomain.Unload(appDomain);
			}
		}

		#endregion

		/// <summary>
		/// Derives from MarshalByRefObject so each instance stays in the domain that created it and
		/// callers reach it through a proxy; both resolve handlers share the counter below.
		/// </summary>
		private class _AssemblyLoader : MarshalByRefObject {
			/// <summary>
			/// Counts name-based fallback loads since the last one that succeeded: values 1 to 19
			/// still try a load, but after 19 attempts that threw, every later fallback returns
			/// null for this helper's lifetime.
			/// </summary>
			private int _asmResolvingCount;

			/// <summary>
			/// Builds one DTO per qualifying method of each top-level exported class, with both
			/// resolve handlers attached only for the duration; detaching them in finally keeps
			/// repeated calls from stacking handlers.
			/// </summary>
			public List<DTO_METHOD_INFO> GetMethodInfos(string assemblyPath) {
				var directory = new DirectoryInfo(Path.GetDirectoryName(assemblyPath));
				ResolveEventHandler resolveReflectionHandler = (s, e) => OnReflectionOnlyResolve(e, directory);
				ResolveEventHandler resolveHandler = (s, e) => OnAssemblyResolve(e, directory);

				AppDomain.CurrentDomain.ReflectionOnlyAssemblyResolve += resolveReflectionHandler;
				AppDomain.CurrentDomain.AssemblyResolve += resolveHandler;

				try {
					var methodList = new List<DTO_METHOD_INFO>();
					var asm = Assembly.ReflectionOnlyLoadFrom(assemblyPath);
					var exportedTypes = asm.GetExportedTypes();

					if (exportedTypes != null && exportedTypes.Length > 0) {
						foreach (var exportedType in exportedTypes) {
							if (exportedType.IsClass && !exportedType.IsNested) {    //내부 클래스 제외
								// DeclaredOnly keeps only methods the class itself declares, so
								// inherited ones such as those from Object are left out.
								var methods = exportedType.GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Public | BindingFlags.Instance);

								foreach (var method in methods) {
									if (method.IsSpecialName)                       //IL 키워드가 붙어있는 인스턴스 *_prop 제외
										continue;
									if (method.IsPrivate)                           //Private 접근제한자 제외
										continue;
									if (method.IsVirtual)                          //만약, Inherited 여부를 가지고 가려내고자 한다면 IsVirtual이 아닌 DeclaredOnly에서 구할 것
										continue;
									if (method.IsConstructor)                       //생성자
										continue;
									if (method.IsAbstract)                          //추상 메소드
										continue;

									DTO_METHOD_INFO methodInfo = new DTO_METHOD_INFO();
									var parameters = method.GetParameters();

									methodInfo.CLASS_NAME = exportedType.FullName;
									methodInfo.METHOD_NAME = method.Name;
									// RETURN_TYPE_NAME uses FullName while RETURN_TYPE uses
									// ToString; for a generic parameter type FullName is null, so
									// the two can differ.
									methodInfo.RETURN_TYPE_NAME = method.ReturnType.FullName;
									methodInfo.RETURN_TYPE = method.ReturnType.ToString();

									// For Add(int a, string b), PARAM_LIST holds a with order 0
									// and b with order 1, following declaration order.
									int paramorder = 0;
									foreach (var item in parameters) {
										methodInfo.PARAM_LIST.Add(new DTO_PARAMETER_INFO() { PARAM_TYPE = item.ParameterType.FullName, PARAM_NAME = item.Name, PARAM_ORDER = paramorder++ });
									}

									methodList.Add(methodInfo);
								}
							}
						}
					}

					// OrderBy is stable, so overloads of one name keep the order GetMethods
					// returned them in.
					return methodList.OrderBy(o => o.CLASS_NAME).ThenBy(o => o.METHOD_NAME).ToList();
				} catch (Exception ex) {
					throw ex;
				} finally {
					AppDomain.CurrentDomain.ReflectionOnlyAssemblyResolve -= resolveReflectionHandler;
					AppDomain.CurrentDomain.AssemblyResolve -= resolveHandler;
				}
			}

			/// <summary>
			/// Lists the name of every public method, inherited and static ones included, of every
			/// type in the target, repeating names for overloads; any failure yields null.
			/// </summary>
			public List<string> GetMethodNames(string assemblyPath) {
				var directory = new DirectoryInfo(Path.GetDirectoryName(assemblyPath));
				ResolveEventHandler resolveHandler = (s, e) => OnReflectionOnlyResolve(e, directory);
				AppDomain.CurrentDomain.ReflectionOnlyAssemblyResolve += resolveHandler;

				try {
					var methodList = new List<string>();
					var assembly = Assembly.ReflectionOnlyLoadFrom(assemblyPath);

					foreach (var type in assembly.GetTypes()) {
						foreach (var method in type.GetMethods()) {
							methodList.Add(method.Name);
						}
					}

					return methodList;
				} catch {
					return null;
				} finally {
					AppDomain.CurrentDomain.ReflectionOnlyAssemblyResolve -= resolveHandler;
				}
			}

			/// <summary>
			/// Looks up methodName only on the first type from GetTypes; a missing method or an
			/// ambiguous overload ends in the catch and yields null.
			/// </summary>
			public List<string> GetParameterNames(string assemblyPath, string methodName) {
				var directory = new DirectoryInfo(Path.GetDirectoryName(assemblyPath));
				ResolveEventHandler resolveHandler = (s, e) => OnReflectionOnlyResolve(e, directory);
				AppDomain.CurrentDomain.ReflectionOnlyAssemblyResolve += resolveHandler;

				try {
					var assembly = Assembly.ReflectionOnlyLoadFrom(assemblyPath);

					foreach (var type in assembly.GetTypes()) {
						return type.GetMethod(methodName).GetParameters().Select(p => p.Name).ToList();
					}

					return null;
				} catch {
					return null;
				} finally {
					AppDomain.CurrentDomain.ReflectionOnlyAssemblyResolve -= resolveHandler;
				}
			}

			/// <summary>
			/// Resolves in three steps: an assembly already reflection-loaded whose full name
			/// matches without regard to case, then a file named after the simple name plus .dll in
			/// the target's folder (a request for Foo, Version=... looks for Foo.dll there), then a
			/// load by the full display name.
			/// </summary>
			private Assembly OnReflectionOnlyResolve(ResolveEventArgs args, DirectoryInfo directory) {
				Assembly asm = AppDomain.CurrentDomain
					.ReflectionOnlyGetAssemblies()
					.FirstOrDefault(a => string.Equals(a.FullName, args.Name, StringComparison.OrdinalIgnoreCase));

				if (asm != null)
					return asm;

				var asmName = new AssemblyName(args.Name);
				string dependencyPath = Path.Combine(directory.FullName, asmName.Name + ".dll");

				if (File.Exists(dependencyPath))
					return Assembly.ReflectionOnlyLoadFrom(dependencyPath);

				// If ReflectionOnlyLoad throws, the count stays raised and the exception reaches
				// the load that triggered this resolve.
				if (++_asmResolvingCount < 20) {
					var assembly = Assembly.ReflectionOnlyLoad(args.Name);
					_asmResolvingCount = 0;
					return assembly;
				}

				return null;
			}

			/// <summary>
			/// Mirrors OnReflectionOnlyResolve for ordinary loads, searching normally loaded
			/// assemblies and using LoadFrom and Load.
			/// </summary>
			private Assembly OnAssemblyResolve(ResolveEventArgs args, DirectoryInfo directory) {
				Assembly asm = AppDomain.CurrentDomain
					.GetAssemblies()
					.FirstOrDefault(a => string.Equals(a.FullName, args.Name, StringComparison.OrdinalIgnoreCase));

				if (asm != null)
					return asm;

				var asmName = new AssemblyName(args.Name);
				string dependencyPath = Path.Combine(directory.FullName, asmName.Name + ".dll");

				if (File.Exists(dependencyPath))
					return Assembly.LoadFrom(dependencyPath);

				if (++_asmResolvingCount < 20) {
					var assembly = Assembly.Load(args.Name);
					_asmResolvingCount = 0;
					return assembly;
				}

				return null;
			}
		}
	}
}
