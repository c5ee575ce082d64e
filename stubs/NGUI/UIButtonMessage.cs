// Stand-in for NGUI's UIButtonMessage: when its button is clicked it sends the function name
// to the target object.
using UnityEngine;

public class UIButtonMessage : MonoBehaviour
{
	public GameObject target;
	public string functionName;

	void OnClick()
	{
		if (target != null && !string.IsNullOrEmpty(functionName)) target.SendMessage(functionName, gameObject);
	}
}
