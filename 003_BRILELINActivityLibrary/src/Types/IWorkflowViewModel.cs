using System.Collections;

namespace BRILELIN.Types {
	/// <summary>
	/// DataContext of the workflow designer host: the custom libraries (DTO_LIBRARY_INFO items).
	/// </summary>
	public interface IWorkflowViewModel {
		IEnumerable GetLibraryInfo();
	}
}
