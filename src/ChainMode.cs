/*
 * Three chaining modes with fixed integer values 0, 1 and 2.
 */
using System;

public enum ChainMode {
	None = 0,
	Queue = 1,
	Random = 2
}
