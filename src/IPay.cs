/// <summary>
/// Told by SyncManager.SyncCoins whether the coins were taken.
/// </summary>
public interface IPay
{
	void SuccessPay();

	void FailPay();
}
