// Stand-in for the Unity engine: AudioClip (Resources.Load gives a silent placeholder one second long) and AudioSource (plays nothing).
namespace UnityEngine
{
	public sealed class AudioClip : Object
	{
		public float length { get { return 1f; } }
	}

	public sealed class AudioSource : Behaviour
	{
		public void PlayOneShot(AudioClip clip) { }
	}
}
