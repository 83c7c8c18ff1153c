// Stand-in for the app store's billing service: it takes no payment, so every purchase answers
// unpaid. Only a test's own call may set it to paid (the field is visible to the tests alone).
using System;

public static class AppStore
{
	internal static bool paid;

	public static void Purchase (string productId, Action<bool> onResult)
	{
		Console.WriteLine ("[store] purchase " + productId + ": " + (paid ? "paid" : "not paid"));
		onResult (paid);
	}
}
