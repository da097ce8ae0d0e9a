/*
 * Intro scene that hides the common UI, stops music, plays a timed logo sequence and then loads
 * the Patch scene.
 */
using UnityEngine;
using System.Collections;

public class IntroScene : PortraitScene 
{
	public GameObject biSprite_ = null;
	public GameObject biAnimation_ = null;
	public GameObject biCayenne_ = null;

	/// <summary>
	/// Only the first logo object is visible at the start; the other two wait for the coroutine.
	/// </summary>
	public override void OnAwakeScene()
	{
		UnitySingleton<CommonMainUI>.Instance.Detach();
		UnitySingleton<AudioManager>.Instance.StopBGM();
		biCayenne_.SetActive(true);
		biSprite_.SetActive(false);
		biAnimation_.SetActive(false);

		StartCoroutine(PlayAnimation());
	}

	public override void OnDestroyScene()
	{
		// Removes the audio source named after the logo sound played in PlayAnimation.
		UnitySingleton<AudioManager>.Instance.DeleteAudioSource("fenreto_bi_sound");
	}

	public IEnumerator PlayAnimation()
	{
		// Timeline: 2.5 s of the first logo, then the animation with its sound, the final sprite
		// frame 1.65 s later, and the Patch scene 1.2 s after that, about 5.35 s in all.
		yield return new WaitForSeconds(2.5f);
		biCayenne_.SetActive(false);
		biSprite_.SetActive(false);
		biAnimation_.SetActive(true);
		UnitySingleton<AudioManager>.Instance.PlayFX(AudioManager.FXType.NORMAL, "fenreto_bi_sound");
		yield return new WaitForSeconds(1.65f);
		biSprite_.SetActive(true);
		biSprite_.GetComponent<UISprite>().spriteName = "fenreto_bi_25";
		yield return new WaitForSeconds(1.2f);

		UnitySingleton<SceneManager>.Instance.Next("Patch");
	}
}
