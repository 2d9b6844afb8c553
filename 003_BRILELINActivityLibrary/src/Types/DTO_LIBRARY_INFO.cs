using System;

namespace BRILELIN.Types {
	/// <summary>
	/// A custom library the designer offers; LIBRARY_FULL_NAME is the DLL's path.
	/// </summary>
	[Serializable]
	public class DTO_LIBRARY_INFO {
		public string LIBRARY_FULL_NAME { get; set; }
	}
}
