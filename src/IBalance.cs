/*
 * Reads, adds to or overwrites a coin balance; SyncManager charges through it.
 */
using UnityEngine;

public interface IBalance  {

	int GetBalance();
	
	void AddBalance(int count);
	
	void SetBalance(int count);
}
