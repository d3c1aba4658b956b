// Stand-in for the racing kit: the fields and input calls the scripts use; no race is run.
using UnityEngine;

namespace RacingGameKit {
	public class Race_Manager : MonoBehaviour {
		public GameObject WAY_POINTS, SPAWN_POINTS, START_POINT, FINISH_POINT;
		public int RACE_LAPS, NO_OF_PLAYER;
	}

	public class Race_UI_Mobile : MonoBehaviour { }

	public class SpeedometerUI : MonoBehaviour { }
}

namespace RacingGameKit.RGKCar.CarControllers {
	public class RGKCar_C2_Human : MonoBehaviour {
		public float steer, throttle, reverse;
		public void LeftDown () { steer = -1; }
		public void LeftUp () { if (steer < 0) steer = 0; }
		public void RightDown () { steer = 1; }
		public void RightUp () { if (steer > 0) steer = 0; }
		public void ThrottleDown () { throttle = 1; }
		public void ThrottleUp () { throttle = 0; }
		public void ReverseDown () { reverse = 1; }
		public void ReverseUp () { reverse = 0; }
	}
}
