/*
 * Holds the clips and audio sources for the engine, environment and rider sounds, together with
 * engine pitch state. playSound plays only while FileData.sounds equals 1, and it handles only the
 * fail-environment and rider-hit cases, each on its own source.
 */
using UnityEngine;

public class CT_Audio : MonoBehaviour {

	public AudioClip engine;
	public AudioClip failEnvironment;
	public AudioClip boyHit;
	public AudioClip bonesCrash;
	public AudioSource environmentSource;
	public AudioSource personSourceSelf;
	public AudioSource personSourcePassive;
	public AudioSource motorSource;
	public Controler controler;
	public float minMotorPitch = 0.6f;
	public float maxMotorPitch = 1.6f;

	public bool isStartMotor;//说明还未开始路途进行 引擎音效不能起振
	public float motorPitch;
	public float startMotorPitchTime;

	public bool isBonesCrash;

	void Start () {
	
	}

	void Update () {


	}

	public void setMotorEnginePitch(float pitch)
	{
		// The pitch is applied to the motor source directly; motorPitch and the min/max fields are
		// not used here.
		motorSource.pitch = pitch;

	}

	public void startMotorPitch()
	{
		isStartMotor = true;
		// Records when the pitch ramp began, next to the flag that allows engine sound.
		startMotorPitchTime = Time.time;

	}

	public void endMotorPitch()
	{
		isStartMotor = false;
		// Stopping drops the stored pitch back to the lower limit.
		motorPitch = minMotorPitch;
	}

	public void playSound(STATE_AUDIO_NAME soundType)
	{
		if (FileData.sounds == 1)
		{
			switch (soundType)
			{
			case STATE_AUDIO_NAME.FAIL_ENVIRONMENT:
				environmentSource.clip = failEnvironment;
				environmentSource.Play();
				break;
			case STATE_AUDIO_NAME.BOY_HIT:
				personSourceSelf.clip = boyHit;
				personSourceSelf.Play();
				break;
			}
		}
	}

	public void pauseSound(STATE_AUDIO_NAME soundType)
	{
	}
	public void resumeSound(STATE_AUDIO_NAME soundType)
	{

	}

	public void stopSound(STATE_AUDIO_NAME soundType)
	{
	}

	 public void stopEnviment()
	{
	}
}
