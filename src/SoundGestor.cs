/*
 * Controls one music clip's volume through t. In steady mode Update copies t to the volume.
 * Otherwise it raises or lowers t by the frame time until t reaches 1 or 0, then returns to steady
 * mode; AudioGestion picks the mode.
 */
using System;
using UnityEngine;

[Serializable]
public class SoundGestor : MonoBehaviour
{
	public AudioClip track1;
	public float audio1Volume;
	public float t;
	public bool fadeInOut;
	public bool soundNormal;
	public SoundGestor()
	{
		audio1Volume = 1f;
	}
	
	public virtual void Start()
	{
		audio.clip = track1;
	}
	
	public virtual void Update()
	{
		if (soundNormal)
		{
			audio.volume = t;
		}
		else if (fadeInOut)
		{
			fadeIn();
		}
		else
		{
			fadeOut();
		}
	}
	
	public virtual void fadeIn()
	{
		// t moves by 1 per second, so a full fade takes about one second.
		t += Time.deltaTime;
		audio.volume = t;
		if (t > 1)
		{
			audio.volume = 1;
			soundNormal = true;
			t = 1;
		}
	}
	
	public virtual void fadeOut()
	{
		t -= Time.deltaTime;
		audio.volume = t;
		if (t < 0)
		{
			audio.volume = 0;
			t = 0;
			soundNormal = true;
		}
	}
	
	public virtual void AudioGestion(bool normal, bool fades)
	{
		soundNormal = normal;
		fadeInOut = fades;
	}
	
	/// <summary>
	/// Playback starts at audio1Volume, which VolumNo and VolumSi set to 0 or 1. Each also sets t,
	/// so that Update keeps that volume.
	/// </summary>
	public virtual void Playejar()
	{
		audio.volume = audio1Volume;
		t = audio1Volume;
		audio.Play();
	}
	
	public virtual void VolumNo()
	{
		audio1Volume = 0;
		t = 0;
	}
	
	public virtual void VolumSi()
	{
		audio1Volume = 1;
		t = 1;
	}
}
