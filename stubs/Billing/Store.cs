// Stand-in for the app store's in-app billing. No store is reached here: every purchase answers
// unpaid, unless a test sets answerPaid itself.
using System;

namespace Billing
{
	public static class Store
	{
		// Set only by a test.
		public static bool answerPaid;

		// True when the purchase was paid.
		public static bool Purchase(string productId)
		{
			Console.WriteLine("store: purchase " + productId + ": " + (answerPaid ? "paid" : "unpaid"));
			return answerPaid;
		}
	}
}
