/*
 * Declares a class with only an empty constructor and no state.
 */
namespace ClientBase {
	public class Jobs {
		public Jobs() {
		}
	}
}
