using System;

namespace BRILELIN.Types {
	/// <summary>
	/// One parameter of a listed method; crosses the AppDomain boundary by value.
	/// </summary>
	[Serializable]
	public class DTO_PARAMETER_INFO {
		public string PARAM_TYPE { get; set; }
		public string PARAM_NAME { get; set; }
		public int PARAM_ORDER { get; set; }
	}
}
