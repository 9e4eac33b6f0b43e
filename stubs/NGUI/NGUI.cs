// Stand-in for the NGUI widgets that the scripts use (UIWidget, UILabel, UITexture, UIInput, UIButtonMessage,
// TweenColor) and for NGUIJson, handed on to System.Text.Json: arrays become ArrayList, objects Hashtable.
using System.Collections;
using System.Linq;
using System.Text.Json;
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public Color color = Color.white;
}

public class UILabel : UIWidget
{
	public string text = "";
}

public class UITexture : UIWidget
{
	public Texture mainTexture;
}

public class UIInput : MonoBehaviour
{
	public UILabel label;

	// The typed text, which shows in the label.
	public string value { get { return label.text; } set { label.text = value; } }
}

public class UIButtonMessage : MonoBehaviour
{
	public GameObject target;
	public string functionName;

	// NGUI sends OnClick to the touched object.
	void OnClick()
	{
		if (enabled) (target != null ? target : gameObject).SendMessage(functionName, gameObject);
	}
}

// The colour tween of the background: the scripts only pause and resume it.
public class TweenColor : Behaviour { }

public static class NGUIJson
{
	public static string jsonEncode(object json) { return JsonSerializer.Serialize(json); }

	public static object jsonDecode(string json)
	{
		try
		{
			using (JsonDocument document = JsonDocument.Parse(json)) return Read(document.RootElement);
		}
		catch (JsonException) { return null; }
	}

	static object Read(JsonElement e)
	{
		switch (e.ValueKind)
		{
			case JsonValueKind.Array: return new ArrayList(e.EnumerateArray().Select(Read).ToArray());
			case JsonValueKind.Object:
				var table = new Hashtable();
				foreach (JsonProperty p in e.EnumerateObject()) table[p.Name] = Read(p.Value);
				return table;
			case JsonValueKind.String: return e.GetString();
			case JsonValueKind.Number: return e.GetDouble();
			case JsonValueKind.True: return true;
			case JsonValueKind.False: return false;
			default: return null;
		}
	}
}
