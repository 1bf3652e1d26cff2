/*
 * Requests a screenshot, then polls every 0.1 s until the image file appears or MaxWaitTime
 * passes, setting Running and Success and passing the result to callback. The file lands beside
 * the project folder in the editor and under persistentDataPath on devices.
 */
using UnityEngine;

public class ScreenshotManager : MonoBehaviour {

	public static ScreenshotManager ins;

	private Task onTakeScreenshotTask;
	
	public static string Filename = "screenshot.png";
	public static float MaxWaitTime = 8f;

	public bool Running { get; set; }
	public bool Success { get; set; }

	public System.Action<bool> callback;

	void Awake()
	{
		ins = this;
	}

	public string GetScreenshotPath()
	{
		if (Application.isEditor) 
			return System.IO.Path.Combine(System.IO.Path.Combine(Application.dataPath, ".."), Filename);		
		else
			return System.IO.Path.Combine(Application.persistentDataPath, Filename);
	}

	public void TakeScreenshot()
	{
		// A new request stops the previous poll, so only the latest capture reports a result.
		if (onTakeScreenshotTask != null && onTakeScreenshotTask.Running) {
			onTakeScreenshotTask.Stop ();
			onTakeScreenshotTask = null;
		}
		// Cleared on every call, so callers must assign callback after TakeScreenshot returns.
		callback = null;

		Running = true;
		Success = false;

		// Deleting first lets the later existence check detect only the new capture.
		if (System.IO.File.Exists(GetScreenshotPath())) { 
			Debug.Log("Delete existing screenshot... ");
			System.IO.File.Delete(GetScreenshotPath());
		}

		Application.CaptureScreenshot(Filename);

		Debug.Log("Taking screenshot... at path " + GetScreenshotPath());

		onTakeScreenshotTask = new Task (CoOnTakeScreenshot (), true);
	}

	System.Collections.IEnumerator CoOnTakeScreenshot()
	{
		float t = Time.timeSinceLevelLoad;
		while (true) { 
			// With the default 8 s and 0.1 s waits, this gives about 80 checks before the timeout.
			if (Time.timeSinceLevelLoad - t > MaxWaitTime) { 
				Debug.Log("Taking screenshot timeout.");
				Running = false;
				Success = false;

				if (callback != null)
					callback(Success);

				break;
			}

			if (System.IO.File.Exists(GetScreenshotPath())) { 
				Debug.Log ("Taking screenshot done.");
				Running = false;
				Success = true;

				if (callback != null)
					callback(Success);

				yield break;
			}

			yield return new WaitForSeconds(0.1f);
		}
	}
}
