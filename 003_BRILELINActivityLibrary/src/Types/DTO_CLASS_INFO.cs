using System;
using System.Collections.Generic;

namespace BRILELIN.Types {
	/// <summary>
	/// A class of a library with its listed methods, grouped by the designer.
	/// </summary>
	[Serializable]
	public class DTO_CLASS_INFO {
		public string CLASS_NAME { get; set; }
		public string LIBRARY_FULL_NAME { get; set; }
		public List<DTO_METHOD_INFO> METHOD_LIST { get; set; }
	}
}
