// Stand-in for prime31 StoreKit (the iOS App Store in-app purchase): StoreKitEventListener receives the
// store's answers, StoreKitBinding.purchaseProduct asks for a purchase. On the next frame the store answers
// every live listener unpaid (purchaseCancelled); only a test that sets StoreKitBinding.PayNextPurchase gets
// purchaseSuccessful with a fresh transaction id.
using System;
using System.Collections.Generic;
using UnityEngine;

public class StoreKitEventListener : MonoBehaviour
{
	internal static List<StoreKitEventListener> listeners = new List<StoreKitEventListener>();

	protected void OnEnable()
	{
		if (!listeners.Contains(this))
		{
			listeners.Add(this);
		}
	}

	protected void OnDisable()
	{
		listeners.Remove(this);
	}

	protected virtual void purchaseSuccessful(string transactionId, string productIdentifier, string receipt, int quantity)
	{
	}

	protected virtual void purchaseFailed(string transactionId, string error)
	{
	}

	protected virtual void purchaseCancelled(string transactionId, string error)
	{
	}

	internal void Answer(bool paid, string transactionId, string productIdentifier, int quantity)
	{
		if (paid)
		{
			purchaseSuccessful(transactionId, productIdentifier, "receipt-" + transactionId, quantity);
		}
		else
		{
			purchaseCancelled(transactionId, "payment cancelled");
		}
	}
}

public static class StoreKitBinding
{
	// Test hook: the next purchase answers paid. Never set by the game or the host.
	public static bool PayNextPurchase;

	public static void purchaseProduct(string productIdentifier, int quantity)
	{
		bool paid = PayNextPurchase;
		PayNextPurchase = false;
		string transactionId = Guid.NewGuid().ToString("N");
		Console.WriteLine("purchaseProduct " + productIdentifier + " x" + quantity + ": " + (paid ? "paid" : "unpaid"));
		JalriTo.Board.WeiboBoard.Answer(() =>
		{
			foreach (StoreKitEventListener listener in StoreKitEventListener.listeners.ToArray())
			{
				if (listener != null)
				{
					listener.Answer(paid, transactionId, productIdentifier, quantity);
				}
			}
		});
	}
}
