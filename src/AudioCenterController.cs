/*
 * Preloads two named sounds once when the object starts, then plays each one by its stored id.
 */
using UnityEngine;

public class AudioCenterController : MonoBehaviour {

	int soundId1;
	int soundId2;

	void Start () {

        //　サウンドの事前読み込み
		soundId1 = AudioCenter.loadSound("Touch");
        soundId2 = AudioCenter.loadSound("Damage");

    }

    public void PlaySound1()
    {
        //　鳴らす
        AudioCenter.playSound(soundId1);
    }

    public void PlaySound2()
    {
        //　鳴らす
        AudioCenter.playSound(soundId2);
    }



}
