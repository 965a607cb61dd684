// Stand-in for 2D Toolkit's tk2dButton: released over its collider while enabled, it sends its message
// with its value to its target; nothing is drawn.
using UnityEngine;

public class tk2dButton : MonoBehaviour
{
	public GameObject targetObject;
	public string messageName;
	public object value;

	void OnMouseUpAsButton() => targetObject.SendMessage(messageName, value);

	public override string ToString() => $"{base.ToString()} -> {messageName} {value}".TrimEnd();
}
