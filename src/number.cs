/// <summary>
/// Small numbers by name: (int)number.TWO is 2.
/// </summary>
public enum number {
	ZERO = 0,
	ONE = 1,
	TWO = 2
}
