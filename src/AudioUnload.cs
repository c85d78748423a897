/*
 * Two static loaders fill public static clip fields from Resources paths named "Audio/" plus the
 * field's name: loadMainAudio fills the menu set and loadGamingAudio the race set. A field stays
 * null until its loader has run, so callers must run the matching loader before reading a clip.
 * The fields are static, so the clips outlive any scene change. Each load casts with "as
 * AudioClip", so a missing asset or one of another type leaves the field null instead of throwing.
 */
using UnityEngine;

/// <summary>
/// Loads the menu and race clips from Resources/Audio once and keeps them, so Audio.setAudio can
/// take them in each scene.
/// </summary>
public class AudioUnload {

	// 主界面声音
	public static AudioClip mainBackground;
	public static AudioClip motorBoomOne;
	public static AudioClip motorBoomTwo;
	public static AudioClip motorBoomThree;
	public static AudioClip motorBoomFour;
	public static AudioClip motorBoomFive;
	public static AudioClip buttonTwo;
	public static AudioClip numberAdd;

	// 游戏中声音
	public static AudioClip pickUpThing;
	public static AudioClip countdownfirst;
	public static AudioClip countdownsecond;
	public static AudioClip personDie;
	public static AudioClip cheer;
	public static AudioClip fireworks;
	public static AudioClip star;
	public static AudioClip personHappy;
	public static AudioClip motorAcc;
	public static AudioClip motorThrol;
	public static AudioClip motorNotAcc;
	public static AudioClip motorNotir;
	public static AudioClip motorDrop;

	/// <summary>
	/// Each path repeats its field's name, so renaming a field without its path still loads the old
	/// asset.
	/// </summary>
	public static void loadMainAudio() {
		mainBackground = Resources.Load("Audio/mainBackground") as AudioClip;
		motorBoomOne = Resources.Load("Audio/motorBoomOne") as AudioClip;
		motorBoomTwo = Resources.Load("Audio/motorBoomTwo") as AudioClip;
		motorBoomThree = Resources.Load("Audio/motorBoomThree") as AudioClip;
		motorBoomFour = Resources.Load("Audio/motorBoomFour") as AudioClip;
		motorBoomFive = Resources.Load("Audio/motorBoomFive") as AudioClip;
		buttonTwo = Resources.Load("Audio/buttonTwo") as AudioClip;
		numberAdd = Resources.Load("Audio/numberAdd") as AudioClip;
	}

	/// <summary>
	/// Calling this again reloads every race clip and replaces the references, while the menu clips
	/// stay as they were.
	/// </summary>
	public static void loadGamingAudio() {
		pickUpThing = Resources.Load("Audio/pickUpThing") as AudioClip;
		countdownfirst = Resources.Load("Audio/countdownfirst") as AudioClip;
		countdownsecond = Resources.Load("Audio/countdownsecond") as AudioClip;
		personDie = Resources.Load("Audio/personDie") as AudioClip;
		cheer = Resources.Load("Audio/cheer") as AudioClip;
		fireworks = Resources.Load("Audio/fireworks") as AudioClip;
		star = Resources.Load("Audio/star") as AudioClip;
		personHappy = Resources.Load("Audio/personHappy") as AudioClip;
		motorAcc = Resources.Load("Audio/motorAcc") as AudioClip;
		motorThrol = Resources.Load("Audio/motorThrol") as AudioClip;
		motorNotAcc = Resources.Load("Audio/motorNotAcc") as AudioClip;
		motorNotir = Resources.Load("Audio/motorNotir") as AudioClip;
		motorDrop = Resources.Load("Audio/motorDrop") as AudioClip;
	}
}
