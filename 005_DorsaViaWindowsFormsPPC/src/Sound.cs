using System.IO;
using System.Media;

namespace DorsaVia
{
	/// <summary>
	/// A WAV sound read from a stream, played asynchronously.
	/// </summary>
	public class Sound
	{
		private SoundPlayer player;

		public Sound(Stream wav)
		{
			player = new SoundPlayer(wav);
		}

		public void Play()
		{
			player.Play();
		}
	}
}
