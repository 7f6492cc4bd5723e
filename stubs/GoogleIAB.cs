// Stand-in for the Google in-app billing plug-in. It reaches no store: each purchase request is
// logged and answered unpaid, nothing is granted, and nothing here can make a purchase paid.
using UnityEngine;

public class GoogleIAB
{
	static readonly GoogleIAB instance = new GoogleIAB();

	public static GoogleIAB Instance ()
	{
		return instance;
	}

	public void Purchase (string productId)
	{
		Runtime.Log("purchase " + productId + ": unpaid");
	}
}
