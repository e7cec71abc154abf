// Stands in for 2D Toolkit's tk2dSpriteAnimationClip: a named clip of frameCount frames shown at
// fps frames a second, played once or looped.
public class tk2dSpriteAnimationClip
{
	public enum WrapMode { Once, Loop }

	public string name = "";
	public float fps = 30f;
	public int frameCount = 1;
	public WrapMode wrapMode = WrapMode.Once;

	public float length
	{
		get { return frameCount / fps; }
	}
}
