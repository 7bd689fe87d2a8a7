// Stand-in for the audio plug-in (DarkTonic.MasterAudio): it holds the two volumes the game sets and plays nothing.
namespace DarkTonic.MasterAudio {
	public static class MasterAudio {
		public static float PlaylistMasterVolume = 1;
		public static float MasterVolumeLevel = 1;
	}
}
