// Stand-in for the app store's billing service, not a store: it answers every request unpaid.
// Only a test's own call (the internal field, seen by the tests alone) can make it answer paid.
using System;

public static class AppStoreBilling {
	internal static bool paid;

	// Asks the store to buy, consume or restore a product; true only when it is paid for.
	public static bool Request(string productId) {
		Console.WriteLine("Store: " + productId + (paid ? " paid" : " not paid"));
		return paid;
	}
}
