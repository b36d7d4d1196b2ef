// Stand-in for the NGUI user-interface plug-in: labels, a table that lays its rows out, and the
// NGUITools helpers. A click on an object reaches its OnClick through the console player.
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text = string.Empty;
}

public class UITable : MonoBehaviour
{
	public float cellHeight = 0.5f;

	public void Reposition()
	{
		int row = 0;
		foreach (Transform child in transform.children)
		{
			child.localPosition = new Vector3(0f, -cellHeight * row++, child.localPosition.z);
		}
	}
}

public static class NGUITools
{
	public static GameObject AddChild(GameObject parent, GameObject prefab)
	{
		GameObject child = (GameObject)Object.Instantiate(prefab, parent.transform.position, Quaternion.identity);
		child.transform.parent = parent.transform;
		child.transform.localPosition = Vector3.zero;
		return child;
	}

	public static void SetActive(GameObject go, bool state)
	{
		go.SetActive(state);
	}
}
