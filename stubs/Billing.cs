// Stand-in for the app store's billing: no store is reachable here, so every price is empty and
// every purchase answers unpaid, unless a test's own call sets testPaid.
using System;

public static class Billing
{
	/// <summary>Stand-in only: set by tests, never by the game.</summary>
	public static bool testPaid;

	public static string GetLocalizedPrice(string productId) { return string.Empty; }

	public static bool Purchase(string productId)
	{
		Console.WriteLine("Billing stand-in: " + productId + (testPaid ? " paid" : " not paid"));
		return testPaid;
	}
}
