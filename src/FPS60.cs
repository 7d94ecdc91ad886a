using UnityEngine;

public class FPS60 : MonoBehaviour {
	public int FrameRate;

	void Start () {
		//수직동기화 없애기
		QualitySettings.vSyncCount = 0;
		//프레임 몇으로 고정할지.
		Application.targetFrameRate = FrameRate;
	}
}
