/*
 * Clip indices for EffectManager.AudioPlay.
 */
public class AUDIO {
	public const int BUTTON_0 = 0;
	public const int BUTTON_1 = 1;
	public const int SYSTEM_FAILED = 2;
	public const int SOUND_CHECK = 4;
}
