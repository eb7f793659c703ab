/*
 * Displays a text popup whose title sprite depends on the message type, scales it in over 0.3
 * seconds, and hides allGuns while the popup is active.
 */
using UnityEngine;
using UnityEngine.UI;

public class NewMessage : MonoBehaviour
{
	public Text showMessage;

	public XTweenScale _scale;

	public Image _title;

	public Sprite[] _allTitle;

	public GameObject allGuns;

	public void ShowMessage(string showText, ShowMessageType _titleType)
	{
		showMessage.text = showText;
		// The enum value is used as an index into _allTitle, so the sprite order must follow the
		// order of ShowMessageType.
		_title.overrideSprite = _allTitle[(int)_titleType];
		gameObject.SetActive(true);
		_scale.from = Vector3.one * 0.3f;
		_scale.to = Vector3.one;
		_scale.duration = 0.3f;
		_scale.enabled = true;
	}

	private void OnEnable()
	{
		allGuns.SetActive(false);
	}

	private void OnDisable()
	{
		allGuns.SetActive(true);
	}

	private void Start()
	{
	}

	private void Update()
	{
	}
}
