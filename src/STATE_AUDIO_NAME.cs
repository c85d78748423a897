/// <summary>
/// The race sounds CT_Audio plays from its own clips: the crash into the scenery and the rider's cry.
/// </summary>
public enum STATE_AUDIO_NAME
{
	FAIL_ENVIRONMENT, BOY_HIT
}
