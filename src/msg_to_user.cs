/*
 * Keeps the most recent message text and logs each one sent.
 */
using UnityEngine;

public class msg_to_user : MonoBehaviour {

	public string msg;

	public void send_msg(string text){
		msg = text;
		Debug.Log(text);
	}
}
