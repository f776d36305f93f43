using UnityEngine;

namespace ClipboardManagerNet
{
	/// <summary>
	/// This class provides a tiny support for Clipboard Manager Android plugin. We provide here only few simple copy/paste functionalities.
	/// Clipboard is internally represented by String, so copy and paste only supports this data type.
	/// </summary>
	public class ClipboardManager
	{
		/// <summary>
		/// Put a string on the clipboard
		/// </summary>
		/// <param name="input">string to put on the clipboard as an input parameter</param>
		public static void CopyToClipboard(string input)
		{
			// Android only; the build must include the Java class com.androidclicp.ClipboardTools.
			// The current activity is passed as context, and if it is null nothing is copied.
			AndroidJavaObject mClipTool = new AndroidJavaObject("com.androidclicp.ClipboardTools");
			
			
			AndroidJavaObject activity = new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity");
			            

			if(activity == null)
				return;
			 mClipTool.Call("copyTextToClipboard", new object[]{activity, input});
		}
		
	}
}
