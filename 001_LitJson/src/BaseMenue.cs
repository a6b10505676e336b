using UnityEngine;

/// <summary>
/// This is an empty base whose lifecycle methods are virtual, so derived menus override them and
/// call base. The two callbacks are declared here, but nothing in this class invokes them.
/// </summary>
public class BaseMenue : MonoBehaviour
{
	public delegate void onCompleteEvent();
	/// <summary>Callback to be triggered when the animation has started to open.</summary>
	public onCompleteEvent onCompleteStarted;	
	/// <summary>Callback to be triggered when the animation has completed to close.</summary>
	public onCompleteEvent onCompleteClosed;

	public UIScrollView scrollView;

	#region Monobehaviour initialization

	/// <summary>
	/// Awake this instance.
	/// </summary>
	protected virtual void Awake()
	{
	}

	/// <summary>
	/// Start this instance.
	/// </summary>
	protected virtual void Start()
	{
	}

	/// <summary>
	/// Update this instance.
	/// </summary>
	protected virtual void Update()
	{
	}

	/// <summary>
	/// Lastupdate this instance.
	/// </summary>
	protected virtual void LateUpdate()
	{
	}

	/// <summary>
	/// Called when [enable].
	/// </summary>
	protected virtual void OnEnable()
	{
	}

	/// <summary>
	/// Called when [disable].
	/// </summary>
	protected virtual void OnDisable()
	{
	}

	/// <summary>
	/// Called when [destroy].
	/// </summary>
	protected virtual void OnDestroy()
	{
	}

	#endregion
}
