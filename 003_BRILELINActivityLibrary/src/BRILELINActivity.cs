/*
 * Declares an empty public class that has only a parameterless constructor.
 */
namespace BRILELIN.ActivityLibrary {
	public class BRILELINActivity {
		public BRILELINActivity() {
		}
	}
}
