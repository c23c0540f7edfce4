/*
 * Charges a cost against the registered balance and tells the payer whether it succeeded.
 * Initialization must run first, otherwise SyncCoins only logs an error.
 */
using UnityEngine;

public class SyncManager  {

	private static IBalance balanceController;
	
	private static bool init = false;

	public static void Initialization(IBalance controller)
	{
		init = true;
		balanceController = controller;
	}

    public static void SyncCoins(int cost, IPay worker)
    {
        if (!init)
        {
            Debug.LogError("[SyncManager] Not initialization");
            return;
        }

        // A balance equal to the cost succeeds and leaves zero.
        if (balanceController.GetBalance() >= cost)
        {
			balanceController.AddBalance(-cost);
			worker.SuccessPay();
        }
        else
        {
			worker.FailPay();
        }
    }
}
