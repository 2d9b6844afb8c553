/*
 * Workflow activity that calls a public instance method of a library chosen at design time.
 * Execute resolves LibraryName plus .dll against the current working directory, reuses that
 * assembly if this domain already holds it, finds the class by full name and a method by name and
 * parameter count, pulls each argument from Parameters by parameter name and invokes the method on
 * a new instance. The return value reaches the workflow only if CacheMetadata bound Result to a
 * runtime argument of ResultType.
 */
using System;
using System.Activities;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;

namespace BRILELIN.ActivityLibrary.DynamicInvoke {
	[Designer(typeof(DynamicInvokeActivityDesigner))]
	public sealed class DynamicInvokeActivity : NativeActivity {
		public DynamicInvokeActivity() {
			// Starts empty so Execute can count and look up entries without a null check; a
			// parameterless method matches only while it stays empty.
			Parameters = new Dictionary<string, Argument>();
		}

		/// <summary>
		/// Created in CacheMetadata only when both Result and ResultType are set; Execute writes
		/// the return value through it.
		/// </summary>
		private RuntimeArgument _resultArgument;

		#region - Properties -

		/// <summary>
		/// Workflow를 호출한 애플리케이션의 Working Directory
		/// </summary>
		[Browsable(false)]
		public string LibraryPath { get; set; }

		/// <summary>
		/// 라이브러리 명. (예: JsonAPI ==> JsonAPI.dll)
		/// </summary>
		[Browsable(false)]
		public string LibraryName { get; set; }

		/// <summary>
		/// 클래스 명.
		/// </summary>
		[Browsable(false)]
		public string ClassName { get; set; }

		/// <summary>
		/// 호출할 메소드 명.
		/// </summary>
		[Browsable(false)]
		public string MethodName { get; set; }

		/// <summary>
		/// 메소드를 호출할 때 필요한 파라미터 값.
		/// </summary>
		[Browsable(false)]
		public Dictionary<string, Argument> Parameters { get; set; }

		/// <summary>
		/// 실행결과 반환 값을 받을 변수.
		/// </summary>
		public OutArgument Result { get; set; }

		/// <summary>
		/// 실행결과 반환 값의 타입
		/// </summary>
		[Browsable(false)]
		public Type ResultType { get; set; }

		/// <summary>
		/// 속성창에 보여지는 텍스트
		/// </summary>
		[Editor(typeof(ParameterPropertyEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor)), DisplayName("Parameters")]
		public string DefineParameters { get; set; }

		/// <summary>
		/// 속성창을 띄울 지 여부.
		/// </summary>
		[Browsable(false), DefaultValue(false)]
		public bool ShowPropertyEditor { get; set; }

		#endregion

		protected override void CacheMetadata(NativeActivityMetadata metadata) {
			base.CacheMetadata(metadata);

			if (Result != null && ResultType != null) {
				_resultArgument = new RuntimeArgument("Result", ResultType, ArgumentDirection.Out);
				metadata.Bind(this.Result, _resultArgument);
				metadata.AddArgument(_resultArgument);
			}
		}

		protected override void Execute(NativeActivityContext context) {
			try {
				// Relative to the process working directory: LibraryName JsonAPI becomes the full
				// path of JsonAPI.dll in that folder.
				var dllPath = Path.GetFullPath(LibraryName + ".dll");

				Assembly asLibrary = null;
				AssemblyName aName = AssemblyName.GetAssemblyName(dllPath);
				List<Assembly> assemblies = AppDomain.CurrentDomain.GetAssemblies().ToList();

				// Comparing full names avoids loading a second copy of an assembly this domain
				// already holds.
				asLibrary = assemblies.Where(a => a.FullName == aName.FullName).FirstOrDefault();
				if (asLibrary == null)
					asLibrary = Assembly.LoadFrom(dllPath);

				var types = asLibrary.GetTypes();

				if (types != null && types.Length > 0) {
					foreach (Type asm in types) {
						if (asm.FullName.Equals(ClassName)) {
							var methods = asm.GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Public | BindingFlags.Instance);

							foreach (var method in methods) {
								// Overloads with the same name and count are tried in GetMethods
								// order; the first whose parameter names all appear in Parameters
								// and whose class can be instantiated is invoked, and Execute
								// returns.
								if (method.Name.Equals(MethodName) && method.GetParameters().Count() == Parameters.Count) {
									var methodType = method.GetParameters();

									bool executable = true;
									var parameters = new List<object>();
									// Values are added in the method's declared order, not
									// dictionary order, because Invoke takes them by position.
									foreach (var p in methodType) {
										if (Parameters.ContainsKey(p.Name)) {
											parameters.Add(Parameters[p.Name].Get(context));    //Parameter 값을 담아놓은 Argument로부터 실제 값을 가져오기.
										} else {
											executable = false;
										}
									}

									if (executable) {
										// Case-sensitive type lookup that creates the instance
										// through its parameterless constructor.
										var actualClass = asLibrary.CreateInstance(asm.FullName, false);

										if (actualClass != null) {
											if (method.ReturnType.Equals(typeof(void))) {
												method.Invoke(actualClass, parameters.ToArray());
											} else {
												var ret = method.Invoke(actualClass, parameters.ToArray());

												if (_resultArgument != null) {
													_resultArgument.Set(context, ret);
												}
											}

											return;
										}
									}
								}
							}
						}
					}

					Console.WriteLine("수행하고자 하는 Method와 Parameter 정보를 확인하십시오.");
					// Reached when no candidate matched; the message lists the Argument objects
					// held in Parameters.
					throw new Exception(string.Format("Not found Method. Class={0}, Method={1}, Parameters=[{2}]", ClassName, MethodName, string.Join(",", Parameters.Values)));
				}
			} catch (Exception ex) {
				Console.WriteLine(ex.Message);
				throw ex;  //워크플로우 서킷에서 비정상처리 되도록 던지기.
			}
		}
	}
}
