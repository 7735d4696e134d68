/*
 * On Android, creates a Java plugin object in Awake and passes postFeed messages to its postFeed
 * method; on other platforms both only log when Config.DEBUG is set.
 */
using UnityEngine;

public class TwitterController : MonoBehaviour {
	private AndroidJavaObject jo;
  
	void Awake () {
  		if(Application.platform==RuntimePlatform.Android){
			jo = new AndroidJavaObject("com.heuer.twitterunity.twitterunity");		
  		}
		if (Config.DEBUG)Debug.Log("initTwitter");
	}
	
	public void postFeed(string msg){
	
		if(Application.platform==RuntimePlatform.Android){
			jo.Call("postFeed", msg);
		}

  		if (Config.DEBUG)Debug.Log("postTwitter");
	}

}
