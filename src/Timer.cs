using UnityEngine;

namespace Assets.Scripts {

	/// <summary>
	/// Counts scaled seconds from the first Start; at the duration it tells the GameController that time is up.
	/// </summary>
	public class Timer : MonoBehaviour {

		private float duration;
		private float begin = -1;
		private bool running;

		public void SetTimeDuration(int seconds){
			duration = seconds;
		}

		// The engine calls Start again after GameController has; only the first call counts.
		public void Start () {
			if (begin < 0) {
				begin = Time.timeSinceLevelLoad;
				running = true;
			}
		}

		public void pause(){
			running = false;
		}

		void Update () {
			if (running) {
				float seconds = Time.timeSinceLevelLoad - begin;
				PlayerPrefs.SetInt ("Seconds", (int) seconds);
				if (seconds >= duration) {
					running = false;
					Camera.main.GetComponent<GameController>().SendMessage("GameOverMessage", 2);
				}
			}
		}
	}
}
