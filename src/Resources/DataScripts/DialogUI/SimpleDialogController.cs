/*
 * Shows a modal message dialog with a title, a scrollable body and one button, then reports the
 * button press to a caller-supplied callback. _showDialog stores the identifier and callback,
 * sizes the background, title bar, button and scroll window from the measured text, shows the
 * panel and registers a vertical scroll handler. OnClickDialogButtonDefault undoes that setup and
 * hands the stored identifier back with ButtonType.OK. The scroll controller object is active only
 * while the dialog is open.
 */
using UnityEngine;
using JalriTo.UI;
using JalriTo.Utils;
using JalriTo.Database;

public class SimpleDialogController : PanelController
{
	private const string KEY_SIMPLE_DIALOG = "default";
	
	/// <summary>
	/// Values passed to DialogCallback; the only button wired here reports OK.
	/// </summary>
	public enum ButtonType
	{
		Cancel = -1,
		OK = 0,
		Button1 = 1,
		Button2 = 2,
		Button3 = 3
	}
	
	public delegate void DialogCallback(object identifer, ButtonType button);
	
	public Camera dialogCamera;
	public UIPanel scrollArea;
	public UIRoot scrollController;
	public Transform scrollCamera;
	public UILabel scrollContent;
	
	/// <summary>
	/// Layout constants in panel units: PADDING is added around the body, and TITLE.y and BUTTON.y
	/// are the heights reserved for the title bar and button row.
	/// </summary>
	public Vector2 PADDING = new Vector2(40, 20);
	public Vector2 TITLE = new Vector2(100, 50);
	public Vector2 BUTTON = new Vector2(100, 70);
	public float MAX_CONTENT_WIDTH = 450f;
	public float MAX_CONTENT_HEIGHT = 200f;
	
	
	private object m_identifer = null;
	private DialogCallback m_callback = null;
	
	
	/// <summary>
	/// Starts hidden with the scroll controller inactive; _showDialog reactivates it and the button
	/// handler deactivates it again.
	/// </summary>
	protected override void Awake1()
	{
		HidePanel();
		Util.DeactiveObject(scrollController.transform);
	}
	
	protected override string getPrefix()
	{
		return "DialogUI_";
	}
	
	protected override bool isModalPanel()
	{
		return true;
	}
	
	public void ShowDialog(object identifer, string title, string content, string defaultButtonText, DialogCallback callback, DialogShowMode mode)
	{
		_showDialog( identifer, title, content, defaultButtonText, callback, mode );
	}
	
	public void ShowDialog(object identifer, string title, string content, string defaultButtonText, DialogCallback callback)
	{
		_showDialog( identifer, title, content, defaultButtonText, callback, DialogShowMode.Fade );
	}
	
	private void _showDialog(object identifer, string title, string content, string defaultButtonText, DialogCallback callback, DialogShowMode mode)
	{
		Util.ActiveObject(scrollController.transform);
		
		m_identifer = identifer;
		m_callback = callback;
		
		UIPanel panel = GetPanel(KEY_SIMPLE_DIALOG);
		UILabel labelTitle = GetChild(panel.transform, "LabelTitle").GetComponent<UILabel>();
		
		// set content & calculate widget size
		labelTitle.text = title;
		scrollContent.text = content;
		scrollContent.cachedTransform.localPosition = Vector3.zero;
		// The measured text size is capped at MAX_CONTENT_WIDTH by MAX_CONTENT_HEIGHT to get the
		// visible window, e.g. 600x300 becomes 450x200.
		Vector2 contentSize = UIHelper.GetWidgetSize(scrollContent);
		if (contentSize.y >= MAX_CONTENT_HEIGHT)
			contentSize.y = MAX_CONTENT_HEIGHT;
		if (contentSize.x >= MAX_CONTENT_WIDTH)
			contentSize.x = MAX_CONTENT_WIDTH;
		
		// calculate dialog panel size
		
		UISlicedSprite bg = GetChild(panel.transform, "Bg").GetComponent<UISlicedSprite>();
		UISlicedSprite bgTitle = GetChild(panel.transform, "BgTitle").GetComponent<UISlicedSprite>();
		// With the 450x200 window this is (450+40, 200+20+50+70) = (490, 340); the other positions
		// below are measured from this box's centre.
		Vector2 totalSize = new Vector2(contentSize.x + PADDING.x, contentSize.y + PADDING.y + TITLE.y + BUTTON.y);
		bg.cachedTransform.localScale = new Vector3(totalSize.x, totalSize.y, 1f);
		bgTitle.cachedTransform.localScale = new Vector3(totalSize.x - 2, TITLE.y, 1);
		// Pins the title bar to the top edge: 340/2 - 50/2 = 145.
		bgTitle.cachedTransform.localPosition = new Vector3(0, totalSize.y / 2.0f - TITLE.y / 2.0f, 1f);
		
		// button
		Transform defaultButton = GetChild(panel.transform, "BtnDefault");
		// Pins the button row to the bottom edge: -170 + 35 = -135.
		defaultButton.transform.localPosition = new Vector3(0, -totalSize.y / 2.0f + BUTTON.y / 2.0f, 0);
		UIButtonOffset rOffset = defaultButton.GetComponent<UIButtonOffset>();
		rOffset.UpdateOriginPosition();

		UILabel defaultButtonLabel = GetChild(defaultButton, "BtnDefaultLabel").GetComponent<UILabel>();
		defaultButtonLabel.text = defaultButtonText;

		// scrollArea
		Transform scrollAreaDefine = GetChild(panel.transform, "ScrollAreaDefine");
		scrollAreaDefine.localScale = new Vector3(contentSize.x, contentSize.y, 0f);
		// Places the window under the title bar: 170 - 100 - 50 - 10 = 10.
		scrollAreaDefine.localPosition = new Vector3(0, totalSize.y / 2.0f - contentSize.y / 2.0f - TITLE.y - PADDING.y / 2.0f, 0f);

		scrollArea.cachedTransform.localPosition = new Vector3(0f, scrollAreaDefine.localScale.y * 0.5f, 0f);
		scrollCamera.localPosition = new Vector3(scrollAreaDefine.localScale.x * 0.5f, 0, 0);

		// title
		labelTitle.cachedTransform.localPosition = new Vector3(0, totalSize.y / 2.0f - TITLE.y / 2.0f, 0);
		
		
		// show panel
		int panelID = ShowPanel(KEY_SIMPLE_DIALOG);

		
		// init scroll area
		Vector3 scrollAreaPosition = UIHelper.GetWigetPosition(dialogCamera, scrollAreaDefine);
		Bounds scrollBounds = new Bounds(scrollAreaPosition, new Vector3(contentSize.x, contentSize.y, 0));
		Vector2 wholeSize = UIHelper.GetWidgetSize(scrollContent);
		// Uses the uncapped text height, so for 320-high text this is 120 and the scroll range
		// passed below runs from -120 to 0.
		float backOffset = wholeSize.y - MAX_CONTENT_HEIGHT;
		ScrollHandler.HandleScroll(KEY_SIMPLE_DIALOG, scrollCamera.transform, scrollBounds, -backOffset, 0.0f, MAX_CONTENT_HEIGHT, ScrollType.Vert, false, true);
		
		playAnimation(KEY_SIMPLE_DIALOG, mode);
		
	}


	void OnClickDialogButtonDefault(GameObject sender)
	{
		GestureHandler.ReleaseHandle(KEY_SIMPLE_DIALOG);
		ScrollHandler.ReleaseHandle(KEY_SIMPLE_DIALOG);
		
		HidePanel();
		Util.DeactiveObject(scrollController.transform);

		// send message
		DialogCallback callback = m_callback;
		object identifer  = m_identifer;
		m_callback = null;
		m_identifer = null;
		if (null != callback)
			callback(identifer, ButtonType.OK);

	}

}
