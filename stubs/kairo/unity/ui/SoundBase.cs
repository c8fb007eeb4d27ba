// Stand-in for the kairo framework's loaded sound (outside code): nothing is heard; a started sound
// "plays" for PLAY_MS of real time per pass (forever when looping) and then reports that it stopped.
using System.Diagnostics;

namespace kairo.unity.ui
{
	public class SoundBase
	{
		internal const int STATE_IDLE = 0;
		internal const int STATE_PLAYING = 2;
		internal const int STATE_STOPPED = 3;
		internal const int TYPE_BGM = 0;
		internal const int TYPE_SE = 1;
		private const long PLAY_MS = 1500;

		public string Name;
		private int loop_;
		private int type_ = TYPE_SE;
		private int state_ = STATE_IDLE;
		private Stopwatch clock_ = new Stopwatch();

		public SoundBase(string name)
		{
			Name = name;
		}

		public int GetState()
		{
			if (state_ == STATE_PLAYING && loop_ >= 0 && clock_.ElapsedMilliseconds >= PLAY_MS * (loop_ + 1)) {
				state_ = STATE_STOPPED;
			}
			return state_;
		}

		// -1 loops forever; n plays n more passes after the first.
		public void SetLoop(int loop)
		{
			loop_ = loop;
		}

		// TYPE_BGM or TYPE_SE.
		public void SetSoundType(int type)
		{
			type_ = type;
		}

		internal int GetSoundType()
		{
			return type_;
		}

		internal void Start()
		{
			state_ = STATE_PLAYING;
			clock_.Restart();
		}

		internal void Stop()
		{
			if (state_ == STATE_PLAYING) {
				state_ = STATE_STOPPED;
			}
		}
	}
}
