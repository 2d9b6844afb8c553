using System;
using System.Collections.Generic;
using System.Linq;

namespace BRILELIN.Types {
	/// <summary>
	/// A public instance method of a library class, as AssemblyLoader lists it; crosses the
	/// AppDomain boundary by value.
	/// </summary>
	[Serializable]
	public class DTO_METHOD_INFO {
		public DTO_METHOD_INFO() {
			PARAM_LIST = new List<DTO_PARAMETER_INFO>();
		}

		public string CLASS_NAME { get; set; }
		public string METHOD_NAME { get; set; }
		public string RETURN_TYPE_NAME { get; set; }
		public string RETURN_TYPE { get; set; }
		public List<DTO_PARAMETER_INFO> PARAM_LIST { get; set; }

		public override string ToString() {
			return string.Format("{0}.{1} -> {2} ({3})", CLASS_NAME, METHOD_NAME, RETURN_TYPE,
				string.Join(", ", PARAM_LIST.Select(p => string.Format("{0} {1}#{2}", p.PARAM_TYPE, p.PARAM_NAME, p.PARAM_ORDER))));
		}
	}
}
