/*
 * Encodes one skin texture to a PNG in the persistent data folder and passes its path to a native
 * iOS routine that writes it to the photo album. ExportCurSkin writes the file, disables the
 * export button, shows a status label and starts two timed coroutines. One calls the native
 * routine after 0.1 s. The other shows a success message after 2 s, then one second later
 * re-enables the button and hides the label.
 */
using UnityEngine;
using System.IO;
using System.Collections;
using System.Runtime.InteropServices;

public class ExportSkin : MonoBehaviour {

	/// <summary>
	/// Set in Awake and cleared in OnDestroy only if it still points to this object, so a newer
	/// instance is not wiped.
	/// </summary>
	public static ExportSkin mInstance;
	public Texture2D[] skinTex = new Texture2D[28];

  public UIImageButton exportBtn;
  public UILabel exportStatus;

	#region iOS plug-in
	[DllImport ("__Internal", EntryPoint="_PngWriteToAlbum")]
	private static extern void _PngWriteToAlbum(string path);
	#endregion
	
	void Awake (){
		mInstance = this;
	}
	void OnDestroy() {
		if (mInstance == this)
		{
			mInstance = null;
		}
	}

	#region Export to album
	public static void ExportSkinToAlbum(string path){
		Debug.Log("ExportSkinToAlbum ExportSkinToAlbum");
		_PngWriteToAlbum(path);
	}
	#endregion
	
	/// <summary>
	/// skinIndex indexes skinTex (28 slots), so it must be 0–27 with a texture set. Each export
	/// overwrites the same CurSkin.png.
	/// </summary>
	public void ExportCurSkin (int skinIndex)
	{	
		Debug.Log("tag = " + skinIndex);
		string CurSkinPath = Application.persistentDataPath + "/CurSkin.png";
		byte[] CurSkinBytes = skinTex[skinIndex].EncodeToPNG();

		File.WriteAllBytes(CurSkinPath, CurSkinBytes);
    exportBtn.GetComponent<UIImageButton>().isEnabled = false;
    exportStatus.text = "Staus: Exporting...";
    exportStatus.gameObject.SetActive(true);

    StartCoroutine(ExportSkinFunction(CurSkinPath));
    // Runs alongside the export coroutine, so the success text depends only on elapsed time, not
    // on the plug-in's outcome; the button returns about 3 s after the click.
    StartCoroutine(ExportStatusSuccess());
	}

  private IEnumerator ExportSkinFunction(string path) {
    yield return new WaitForSeconds(0.1f);
    ExportSkinToAlbum(path);
  }

  private IEnumerator ExportStatusSuccess() {
    yield return new WaitForSeconds(2f);
    exportStatus.text = "Staus: Export Success!";
    exportStatus.color = Color.green;
    StartCoroutine(ExportBtnRecover());
  }
  private IEnumerator ExportBtnRecover(){
    yield return new WaitForSeconds(1f);
    exportBtn.GetComponent<UIImageButton>().isEnabled = true;
    exportStatus.gameObject.SetActive(false);
    exportStatus.color = Color.white;
  }
}
