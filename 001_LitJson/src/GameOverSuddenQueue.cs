/*
 * Collects sudden-death rules and tries them in order, stopping at the first death.
 */
using UnityEngine;
using System.Collections;
using RenreVik;

public class GameOverSuddenQueue : BaseSingleton<GameOverSuddenQueue> {

	private Queue queue = new Queue ();

	public void EnQueue (IGameOverSuddenManager gameOverSuddenManager) {
		Debug.Log("突然殉職キューに追加");
		queue.Enqueue(gameOverSuddenManager);
	}

	/// <summary>
	/// After a success, the entries not yet tried stay queued for the next ExecuteAll; returns
	/// false when the queue empties with no death.
	/// </summary>
	public bool ExecuteAll () {
		// 全て実行
		while(0 != queue.Count) {
			IGameOverSuddenManager gameOverSuddenManager = (IGameOverSuddenManager)queue.Dequeue();
			Debug.Log ("突然殉職キューを実行");
			bool isSuccess = gameOverSuddenManager.TryDead();

			// 1つでも殉職に成功したら、他の突然殉職シーンは発生しない
			if(isSuccess) { return true; }
		}
		return false;
	}
}
