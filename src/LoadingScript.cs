using UnityEngine.UI;
using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadingScript : MonoBehaviour {
	AsyncOperation async;
	public Image loadingBar;

	// Use this for initialization
	void Start () {
		// Loads build index 1 in the background and switches to it as soon as loading ends.
		async = SceneManager.LoadSceneAsync(1);
		async.allowSceneActivation = true;
	}
	
	// Update is called once per frame
	void Update () {
		// progress runs 0 to 1 when activation is allowed, so the bar can be driven by it
		// directly.
		loadingBar.fillAmount = async.progress;
	}
}
