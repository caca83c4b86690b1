/*
 * Lists the payment methods with fixed integer values; Full, being zero, is the default.
 */
namespace ClientBase {
	public enum PaymentType : int {
		Full = 0,
		Interim = 1,
		Credit = 2,
	}
}
