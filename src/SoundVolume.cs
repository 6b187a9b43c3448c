/*
 * Serializable sound settings; Init restores full BGM and SE volume, unmuted.
 */
using UnityEngine;

[System.Serializable]
public class SoundVolume {

    public bool Mute;

    public float BGM=1f;

    public float SE=1f;

	public void Init(){
		BGM=1f;
		SE=1f;
		Mute=false;
	}

}
