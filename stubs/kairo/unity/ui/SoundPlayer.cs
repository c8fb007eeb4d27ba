// Stand-in for the kairo framework's sound player (outside code): keeps per-channel volume (0..255) and mute
// (channel 0 music, 1 effects) and starts sounds; a music sound replaces the music that is playing.
namespace kairo.unity.ui
{
	public class SoundPlayer
	{
		private static SoundPlayer instance_;

		private int[] volume_ = { 255, 255 };
		private bool[] mute_ = new bool[2];
		private SoundBase bgm_;

		public static SoundPlayer GetInstance()
		{
			if (instance_ == null) {
				instance_ = new SoundPlayer();
			}
			return instance_;
		}

		public void SetVolume(int channel, int volume)
		{
			volume_[channel] = volume;
		}

		public int GetVolume(int channel)
		{
			return volume_[channel];
		}

		public void SetMute(int channel, bool mute)
		{
			mute_[channel] = mute;
		}

		public bool IsMute(int channel)
		{
			return mute_[channel];
		}

		// Volume and mute take effect when set: nothing is pending here.
		public void ReflectVolumeAndMute()
		{
		}

		public void Play(SoundBase sound)
		{
			if (sound.GetSoundType() == SoundBase.TYPE_BGM) {
				if (bgm_ != null && bgm_ != sound) {
					bgm_.Stop();
				}
				bgm_ = sound;
			}
			sound.Start();
		}

		// The music sound last started while it is still playing, else null.
		public SoundBase GetPlaying()
		{
			return (bgm_ != null && bgm_.GetState() == SoundBase.STATE_PLAYING) ? bgm_ : null;
		}
	}
}
