// Stands in for uSequencer's USSequencer: a cutscene whose running time grows by the playback rate each frame until its duration.
using UnityEngine;

namespace WellFired
{
	public class USSequencer : MonoBehaviour
	{
		public float Duration = 10f;
		public float PlaybackRate = 1f;
		public float RunningTime;
		bool playing;

		public bool IsPlaying
		{
			get { return playing; }
		}

		public void Play()
		{
			if (RunningTime >= Duration) RunningTime = 0f;
			playing = true;
		}

		void Update()
		{
			if (!playing) return;
			RunningTime = Mathf.Max(RunningTime + Time.deltaTime * PlaybackRate, 0f);
			if (RunningTime >= Duration)
			{
				RunningTime = Duration;
				playing = false;
			}
		}
	}
}
